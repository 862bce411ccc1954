/*
 * Holds the connection state and the per-user context that decide which items and bins the issue
 * screen may show. SetDisconnected logs a failure and clears Connected. The Connected setter
 * pushes each change to the light bars and to ConnectedStateChanged subscribers. The two
 * issue-screen queries read Connected, the crib settings and the current user fields, and restrict
 * results through a cached IssueManager bin filter. The file also holds the NetStat check-in
 * throttle, timer teardown, type equivalences and user-table description lookups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.IssueManager;

namespace ValviVik.ATR.BOL
{

	/// <summary>
	/// class for managing everything about Presenting Core Vender
	/// </summary>
	public partial class ATRLiteManager : IDisposable, System.ComponentModel.IComponent
	{
		/// <summary>
		/// Raised once per process, the first time a disconnect is caused by a
		/// DataPortalAccessException; with no subscriber, SetDisconnected throws that exception
		/// instead.
		/// </summary>
		public static event Action<DataPortalAccessException> DataPortalAccessExceptionReceived;

		/// <summary>
		/// Logs the exception chain from outermost to innermost along with the current stack. If
		/// the innermost exception is a DataPortalAccessException and none has been reported yet,
		/// it is handed to the subscribers and later ones are only logged. With no subscriber it is
		/// rethrown, so Connected stays unchanged for that call. A null argument only logs the
		/// stack before going offline.
		/// </summary>
		public static void SetDisconnected(Exception e)
		{
			var st = new StackTrace();
			if (e != null)
			{
				Logger.Warn(string.Format("Going disconnected!\n{0}", st), e);
				var inner = e;
				while (inner.InnerException != null)
				{
					inner = inner.InnerException;
					Logger.Warn(string.Format("{0}\n{1}", inner.Message, inner.StackTrace));
				}

				var innermost = ExceptionHelper.GetInnermostException(e);
				if (innermost is DataPortalAccessException && !_alreadyShowedRegistrationForm)
				{
					if (DataPortalAccessExceptionReceived != null)
					{
						DataPortalAccessExceptionReceived((DataPortalAccessException)innermost);
						_alreadyShowedRegistrationForm = true;
					}
					else
					{
						throw innermost;
					}
				}
			}
			else
			{
				Logger.Warn(string.Format("Going disconnected!\n{0}", st));
			}
			Connected = false;
		}

		/// <summary>
		/// The getter can report offline even while _connected is true. In EDrawer mode only
		/// callers named in _edrawerOnlineCallers see the real state. In SyncOnlyMode only calls
		/// whose upper-cased stack trace contains an entry of _syncModeOnlineCallers see it. The
		/// caller check means that moving a call into a helper method can change what that call
		/// sees.
		/// </summary>
		public static bool Connected
		{
			get
			{
				if (Properties.Settings.Default.EDrawer)
				{
					// Frame 1 is the method that read Connected, and its bare name is compared
					// without regard to case.
					string caller = new StackFrame(1).GetMethod().Name;
					if (!_edrawerOnlineCallers.Any(q => caller.Equals(q.ToString(), StringComparison.InvariantCultureIgnoreCase)))
						return false;
				}
				else if (Properties.Settings.Default.SyncOnlyMode)
				{
					var st = new StackTrace();
					string caller = st.ToString().ToUpper();
					if (!_syncModeOnlineCallers.Any(q => caller.Contains(q.ToString())))
					{
						var frame = st.GetFrame(1);
						var caller2 = String.Format("{0}.{1}",
						                            frame.GetMethod().DeclaringType.Name,
						                            frame.GetMethod().Name).ToUpper();
						Logger.DebugFormat("SyncOnlyMode - Offline Override : {0}", caller2);
						return false;
					}
				}
				return _connected;
			}
			set
			{
				// Notifications fire only on a real change, so setting false twice tells the light
				// bars and subscribers only once.
				if (_connected != value)
				{
					_connected = value;
					Logger.InfoFormat("CONNECTED CHANGING: CONNECTED = {0}", value.ToString());

					// iterate over collection and confirm that light bars know what to do
					foreach (var l in ATRLiteRFID.GetLightBars())
					{
						if (l != null)
							l.ConnectivityChanged(_connected);
					}

					// let the front end subscribe to the connectivity change so the icon can properly display
					if (ConnectedStateChanged != null)
					{
						// Each subscriber is started on its own asynchronous call, so a slow or
						// failing UI handler cannot block the thread that changed the state.
						// EndInvoke is called and any exception it raises is discarded.
						foreach (Action<bool> act in ConnectedStateChanged.GetInvocationList())
							act.BeginInvoke(_connected, r =>
							{
								var result = r as System.Runtime.Remoting.Messaging.AsyncResult;
								if (result != null)
								{
									var action = result.AsyncDelegate as Action<bool>;
									if (action != null)
									{
										try { action.EndInvoke(r); } catch { }
									}
								}
							}, null);
					}
				}
			}
		}
		public static event Action<bool> ConnectedStateChanged;
		public bool SupplierLoggedIn { get; set; }

		/// <summary>
		/// Created on first use and reused after that.
		/// </summary>
		private ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager FilterIssueManager
		{
			get
			{
				if (_filterIssueManager == null)
					_filterIssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager.Create();

				return _filterIssueManager;
			}
		}

		/// <summary>
		/// Returns rows of [CRIBBIN, ITEM] for the bins the current employee, user fields and work
		/// order may pull from. An empty or null crib list returns an empty list with no query. The
		/// lock keeps the cached criteria, filter and list consistent across threads. If the
		/// criteria equal the last ones, the cached list is returned without a data portal fetch.
		/// If the fetch yields the same filter, the SQL query is skipped as well.
		/// </summary>
		private IEnumerable<object[]> GetIssueManagerFilteredBins(IEnumerable<int> cribs)
		{
			if(cribs == null || cribs.Count() == 0) return new List<object[]>();
			lock (_lockIssueFilteredBins)
			{
				var criteria = new ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager.Criteria
				{
					EmployeeID = CurrentEmployee,
					User1 = CurrentUser1,
					User2 = CurrentUser2,
					User3 = CurrentUser3,
					User4 = CurrentUser4,
					User5 = CurrentUser5,
					User6 = CurrentUser6,
					CribList = new List<int>(cribs),
					WONo = this.CurrentWO == null ? (int?)null : this.CurrentWO.WONo
				};

				if (!criteria.Equals(_filterCriteria) || _cachedStationFilteredList == null)
				{
					var filter = Csla.DataPortal.Fetch<ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager>(criteria);
					_filterCriteria = criteria;
					var where = filter.GetBinItemFilter(ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager.FilterOptions.PulledQuantities);

					//only query for detatls if the criteria has changed
					if (_filterIssue == null || !_filterIssue.Equals(where) || _cachedStationFilteredList == null)
					{
						// Column 0 is read as the bin by GetIssueScreenBins and column 1 as the
						// item by GetIssueScreenItems, so the column order must stay as it is.
						var list = SQLDataListParams.Execute(
							"SELECT STATION.CRIBBIN, STATION.ITEM FROM STATION INNER JOIN INVENTRY ON STATION.Item = INVENTRY.ItemNumber WHERE " +
							where.GetFilterString(), where.Parameters);

						_filterIssue = where;
						_cachedStationFilteredList = list;
						return list;
					}

					return _cachedStationFilteredList;
				}

				return _cachedStationFilteredList;
			}
		}

		public Dictionary<string, int> GetItemTotals()
		{
			// Runs ItemQuantityCommand transactionally, starting from an empty dictionary.
			return TransactionalCommand<ValviVik.ATR.Data.ItemQuantityCommand, Dictionary<string, int>>.Execute(new Dictionary<string, int>());
		}
		
		/// <summary>
		/// Gets the Item - CribSrc collection for this workstation at its station and with the context bins
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Inventry> GetIssueScreenItems()
		{
			// Defaults to allowing every item. It is narrowed to the filtered items when the user
			// is restricted, and to none when offline with StopLoginOnDisconnect set.
			Func<string, bool> predicate = i => true;
			if (Connected)
			{
				try
				{
					var cribs = new List<int>();
					bool useCribSecurity = false;
					try
					{
						useCribSecurity = Properties.Settings.Default.ATRTransSecurity 
										&& Properties.Settings.Default.CribSecurity
										&& Properties.Settings.Default.MyCribs.Count > 0;
					}
					catch(Exception ex)
					{
						// A settings failure is treated as a disconnect. Crib security then falls
						// back to whether logins stop on disconnect.
						SetDisconnected(ex);
						useCribSecurity = Properties.Settings.Default.StopLoginOnDisconnect;
					}

					if (useCribSecurity)
					{
						cribs = PermissionChecker.CheckAllCribsPermissions("Transaction:Issue Items");
					}
					else if (cribs.Count == 0)
					{
						//user security not enabled and no cribs, populate from settings
						if (Connected || !Properties.Settings.Default.StopLoginOnDisconnect)
							cribs = new List<int>(Properties.Settings.Default.MyCribs.Cast<string>().Select(c => int.Parse(c)));
					}

					if (IsUserRestricted())
					{
						var binList = GetIssueManagerFilteredBins(cribs);
						predicate = i => binList.Select(o => o[1] as string)
											.Distinct().Contains(i);
					}
				}
				catch(Exception ex)
				{
					SetDisconnected(ex);
					if (Properties.Settings.Default.StopLoginOnDisconnect)
						predicate = i => false;
				}
			}
			else
			{
				if(Properties.Settings.Default.StopLoginOnDisconnect)
					predicate = i => false;
			}

			IEnumerable<Data.STATION> bins = null;
			// With red-flag limits on, bins holds the stations whose issue price is null or 0.
			// While over the limits and not overridden, only items stocked in such a bin pass.
			if (Properties.Settings.Default.EnableRedFlagLimits)
				bins = WORMapperBusinessBase<Data.STATION>.GetReadOnlyList("issueprice is null or issueprice = {0}", "CRIBBIN", 0);

			// The result is lazy, so the predicate and the bin list are evaluated only when the
			// caller enumerates it.
			return   WORMapperBusinessBase<Inventry>.GetEditableRootList("")
								.Where(o => predicate(o.ItemNumber))
								.Where(o => bins == null || !OverRedFlagLimits || RedFlagOverridden || bins.Any(b => b.Item == o.ItemNumber));
		}

		/// <summary>
		/// Returns true after logging out when logins are stopped by a disconnect, and false
		/// otherwise.
		/// </summary>
		private bool CheckStopLoginOnDisconnectLogout()
		{
			if (Properties.Settings.Default.StopLoginOnDisconnect && !Connected)
			{
				Logout();
				return true;
			}
			return false;
		}


		/// <summary>
		/// Gets the STATION collection for this worstation at its station and with the context bins
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Data.STATION> GetIssueScreenBins()
		{
			List<int> cribs = new List<int>();
			bool useCribSecurity = false;
			try
			{
				// Unlike GetIssueScreenItems, being offline with StopLoginOnDisconnect still
				// routes through the permission check for cribs.
				if (Connected)
					useCribSecurity = Properties.Settings.Default.ATRTransSecurity
									&& Properties.Settings.Default.CribSecurity
									&& Properties.Settings.Default.MyCribs.Count > 0;
				else
					useCribSecurity = Properties.Settings.Default.StopLoginOnDisconnect;
			}
			catch (Exception ex)
			{
				SetDisconnected(ex);
				useCribSecurity = Properties.Settings.Default.StopLoginOnDisconnect;
			}

			if (useCribSecurity)
			{
				cribs = PermissionChecker.CheckAllCribsPermissions("Transaction:Issue Items");
			}
			else if (cribs.Count == 0)
			{
				//user security not enabled and no cribs, populate from settings
				if (Connected || !Properties.Settings.Default.StopLoginOnDisconnect)
					cribs = new List<int>(Properties.Settings.Default.MyCribs.Cast<string>().Select(c => int.Parse(c)));
			}

			Func<string, bool> predicate = i => true;
			if (Connected)
			{
				try
				{
					if (IsUserRestricted())
					{
						var binList = GetIssueManagerFilteredBins(cribs);
						// Matches on column 0, the CRIBBIN, so bins are filtered by bin rather
						// than by item.
						predicate = i => binList.Select(o => o[0] as string)
											.Distinct().Contains(i);
					}
				}
				catch(Exception ex)
				{
					SetDisconnected(ex);
					if (Properties.Settings.Default.StopLoginOnDisconnect)
						predicate = i => false;
				}
			}
			else
			{
				if (Properties.Settings.Default.StopLoginOnDisconnect)
					predicate = i => false;
			}

			// Keeps stocked bins that pass the user predicate and are not BinType 1. It drops any
			// bin excluded by the first machine in the same crib that implements IExcludeBins.
			// While over red-flag limits and not overridden, it also drops bins with a nonzero
			// price, for example a bin at 2.50.
			return WORMapperBusinessBase<Data.STATION>
							.GetEditableRootList("ITEM IS NOT NULL")
							.Where(o => predicate(o.CribBin))
							.Where(o => o.BinType == null || o.BinType.Value != 1)
							.Select(o => new
										{
											o = o,
											m = Hardware.MachineManager.GlobalManager.Machines
													.Where(m => m.Crib == o.Crib && m is IExcludeBins)
													.FirstOrDefault() as IExcludeBins
										})
							.Where(a => a.m==null || !a.m.Exclude(a.o.CribBin))
							.Where(a => !OverRedFlagLimits || RedFlagOverridden || (a.o.IssuePrice ?? 0.0m) == 0.0m )
							.Select(a => a.o);
		}

		#region User Context
		/// <summary>
		/// The comparison ignores case, so changing only the letter case keeps the old value and
		/// skips the description lookup. An empty value clears the description instead of looking
		/// it up in user table 1.
		/// </summary>
		public string CurrentUserLocal1
		{
			get { return _userLocal1; }
			set {
					if (string.Equals(_userLocal1, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal1 = value;
				if (string.IsNullOrEmpty(value)) { User1Desc = ""; }
				else { User1Desc = GetUserField(value, 1); }}
		}
		public string CurrentUserLocal2
		{
			get { return _userLocal2; }
			set {
					if (string.Equals(_userLocal2, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal2 = value;
				if (string.IsNullOrEmpty(value)) { User2Desc = ""; }
				else { User2Desc = GetUserField(value, 2); }}
		}
		public string CurrentUserLocal3
		{
			get { return _userLocal3; }
			set {
					if (string.Equals(_userLocal3, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal3 = value;
				if (string.IsNullOrEmpty(value)) { User3Desc = ""; }
				else { User3Desc = GetUserField(value, 3); }}
		}
		public string CurrentUserLocal4
		{
			get { return _userLocal4; }
			set {
					if (string.Equals(_userLocal4, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal4 = value;
				if (string.IsNullOrEmpty(value)) { User4Desc = ""; }
				else { User4Desc = GetUserField(value, 4); }}
		}
		public string CurrentUserLocal5
		{
			get { return _userLocal5; }
			set {
					if (string.Equals(_userLocal5, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal5 = value;
				if (string.IsNullOrEmpty(value)) { User5Desc = ""; }
				else { User5Desc = GetUserField(value, 5); }}
		}
		public string CurrentUserLocal6
		{
			get { return _userLocal6; }
			set {
					if (string.Equals(_userLocal6, value, StringComparison.CurrentCultureIgnoreCase))
						return;
					_userLocal6 = value;
				if (string.IsNullOrEmpty(value)) { User6Desc = ""; }
				else { User6Desc = GetUserField(value, 6); }}
		}

		/// <summary>
		/// With no current employee, the getter returns DefaultUser1 and ignores the stored value.
		/// A non-empty new value is also pushed onto pending transactions before its description is
		/// looked up. The other five user fields follow the same pattern for their own table
		/// number.
		/// </summary>
		public string CurrentUser1
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser1 : _user1; }
			set
			{
				if (string.Equals(_user1, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				
				_user1 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser1(_user1);
				}
				if (string.IsNullOrEmpty(value)) { User1Desc = ""; }
				else { User1Desc = GetUserField(value, 1); }
			}
		}

		public string User1Desc { get; set; }

		public string CurrentUser2
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser2 : _user2; }
			set
			{
				if (string.Equals(_user2, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				_user2 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser2(_user2);
				}
				if (string.IsNullOrEmpty(value)) { User2Desc = ""; }
				else { User2Desc = GetUserField(value, 2); }
			}
		}
		public string User2Desc { get; set; }

		public string CurrentUser3
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser3 : _user3; }
			set
			{
				if (string.Equals(_user3, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				_user3 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser3(_user3);
				}
				if (string.IsNullOrEmpty(value)) { User3Desc = ""; }
				else { User3Desc = GetUserField(value, 3); }
			}
		}
		public string User3Desc { get; set; }

		public string CurrentUser4
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser4 : _user4; }
			set
			{
				if (string.Equals(_user4, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				_user4 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser4(_user4);
				}
				if (string.IsNullOrEmpty(value)) { User4Desc = ""; }
				else { User4Desc = GetUserField(value, 4); }
			}
		}
		public string User4Desc { get; set; }

		public string CurrentUser5
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser5 : _user5; }
			set
			{
				if (string.Equals(_user5, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				_user5 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser5(_user5);
				}
				if (string.IsNullOrEmpty(value)) { User5Desc = ""; }
				else { User5Desc = GetUserField(value, 5); }
			}
		}
		public string User5Desc { get; set; }

		public string CurrentUser6
		{
			get { return string.IsNullOrEmpty(CurrentEmployee) ? DefaultUser6 : _user6; }
			set
			{
				if (string.Equals(_user6, value, StringComparison.CurrentCultureIgnoreCase))
					return;
				_user6 = value;
				if (!string.IsNullOrEmpty(value))
				{
					SetPendingTransesToUser6(_user6);
				}
				if (string.IsNullOrEmpty(value)) { User6Desc = ""; }
				else { User6Desc = GetUserField(value, 6); }
			}
		}
		public string User6Desc { get; set; }

		/// <summary>
		/// toggle whether any tools are restricted
		/// </summary>
		/// <returns></returns>
		public bool IsUserRestricted()
		{
			// if any are checked, then users ARE restricted
			if (Properties.Settings.Default.ATRTransSecurity && Properties.Settings.Default.CribSecurity)
				return true;

			var u = ValviVik.ATR.Data.BinaryImage.GetUserTableInfo();
			if (u.Count(q => q.IsUsed() == true && q.IsRestrictedItem == true) > 0)
				return true;
			
			return false;
		}
		#endregion

		/// <summary>
		/// The Interlocked exchange lets only one caller run a check-in at a time; others return at
		/// once, and the finally block releases the flag. Transaction frequency waits
		/// UploadInterval seconds, and Timer frequency waits the configured minutes times 60. The
		/// default branch checks in on the first call and then at most every 10 minutes.
		/// </summary>
		private void CheckForNetStatReportIn()
		{
			if (Connected && Interlocked.CompareExchange(ref _netStatBusy, 1, 0) == 0)
			{
				try
				{
					int intervalSeconds = 0;
					switch (NetStatX.GetFrequencyType())
					{
						case NetStatX.FrequencyType.Transaction:
							intervalSeconds = Properties.Settings.Default.UploadInterval;
							break;
						case NetStatX.FrequencyType.Timer:
							intervalSeconds = NetStatX.GetFrequencyInterval() * 60;
							break;
						default:
							if (_lastNetStatReport == DateTime.MinValue)
							{
								DataUploader.CheckInToNetStat();
								_lastNetStatReport = DateTime.Now;
							}
							else if ((DateTime.Now - _lastNetStatReport).TotalMinutes >= 10)
							{
								int rowsUploaded;
								var checkins = DataUploader.GetNetStatCheckInList(out rowsUploaded);
								// Example: after 5 rows are uploaded, the check-in runs and the
								// flag is set. If the next window has 0 rows, it runs once more
								// and the flag clears. A third empty window skips the check-in.
								if (rowsUploaded > 0 || _bLastReportError)
								{
									DataUploader.CheckInToNetStat(checkins);
									_bLastReportError = rowsUploaded > 0;
									_lastNetStatReport = DateTime.Now;
								}
							}
							return;
					}

					if (intervalSeconds > 0)
					{
						// While _lastNetStatReport is DateTime.MinValue the elapsed time is huge,
						// so the first call checks in. After that the check-in runs TIMER_FUZZ
						// seconds before the full interval.
						if ((DateTime.Now - _lastNetStatReport).TotalSeconds >= intervalSeconds-TIMER_FUZZ)
						{
							DataUploader.CheckInToNetStat();
							_lastNetStatReport = DateTime.Now;
						}
					}
				}
				catch (Exception ex)
				{
					SetDisconnected(ex);
				}
				finally
				{
					_netStatBusy = 0;
				}
			}
		}
		
		#region Timer Management
		/// <summary>
		/// Stops and disposes every timer, then empties the list so a second call does nothing.
		/// </summary>
		private void StopAllTimers()
		{
			if (_timers != null)
			{
				foreach (System.Timers.Timer t in _timers)
				{
					t.Stop();
					t.Dispose();
				}
				_timers.Clear();
			}

			return;
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Maps CribMaster data types to their local ATR counterparts. It must run before
		/// GetTypeEquivalence, which reads the dictionary.
		/// </summary>
		private void RegisterTypeEquivalence()
		{
			_equivalences = new Dictionary<Type, Type>();
			_equivalences.Add(typeof(EMPLOYEE), typeof(Employee));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User1), typeof(Data.User1));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User2), typeof(Data.User2));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User3), typeof(Data.User3));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User4), typeof(Data.User4));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User5), typeof(Data.User5));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.User6), typeof(Data.User6));
			_equivalences.Add(typeof(INVENTRY), typeof(Inventry));
			_equivalences.Add(typeof(ValviVik.CribMaster.Data.STATION), typeof(Data.STATION));
		}

		/// <summary>
		/// Returns null for any type that has no mapping.
		/// </summary>
		public Type GetTypeEquivalence(Type t)
		{
			if (_equivalences.ContainsKey(t))
				return _equivalences[t];
			return null;
		}
		#endregion

		#region Connected State

        /// <summary>
        /// Fetches the employee once, and only while connected and given an id. Toolbag record
        /// matching is queued on the thread pool, so this method returns before it finishes, and
        /// failures there are only logged. Default user values are applied in every case, with a
        /// null employee when offline or when the id is empty.
        /// </summary>
        public void GetAndApplyFetchOncePackage(string employeeId)
        {
            EMPLOYEE e = null;
            if (Connected && !string.IsNullOrEmpty(employeeId))
            {
                e = CommandWithArg<EMPLOYEE, FetchEmployeeOnceCommand, string>.Execute(employeeId);
                if (e != null && Properties.Settings.Default.AllowToolbags)
                {
                    ThreadPool.QueueUserWorkItem(state =>
                                                     {
                                                         try
                                                         {
                                                         foreach (var t in e.Toolbag)
                                                         {
                                                             ValviVik.ATR.Data.ToolBag.MatchRecord(t);
                                                             foreach (
                                                                 var td in
                                                                     t.ToolBagDetailList)
                                                             {
                                                                 ValviVik.ATR.Data.ToolBagDetail.MatchRecord(
                                                                     td);
                                                             }
                                                         }
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             Logger.Warn("Toolbag record matching failed", ex);
                                                         }
                                                     });
                }

            }
            GetEmployeeDefaultUserValues(e);
        }
		#endregion

		#region UserTable Helpers

		public ValviVik.CribMaster.Data.Util.UserTableInfo GetUserTableInfo(int userNumber)
		{
			UserTableInfoList uList = ValviVik.ATR.Data.BinaryImage.GetUserTableInfo();
			return GetUserTableInfo(uList, userNumber);
		}

		/// <summary>
		/// Returns null for a null list or an unmatched table number. SingleOrDefault throws if two
		/// entries share the number.
		/// </summary>
		public ValviVik.CribMaster.Data.Util.UserTableInfo GetUserTableInfo(ValviVik.CribMaster.Data.Util.UserTableInfoList list, int userNumber)
		{
			if (null == list) return null;
			return list.Where(o => o.TableNumber == userNumber).SingleOrDefault<UserTableInfo>();
		}

		/// <summary>
		/// friendlyUserTable is the 1-to-6 user field number passed by the user setters. The key's
		/// primary description comes from that table.
		/// </summary>
		private string GetUserField(string key, int friendlyUserTable)
		{
			var helper = new UserTableHelper(GetUserTableInfo(friendlyUserTable));
			return helper.PrimaryDescription(key);
		}

		#endregion UserTable Helpers
	}
}
