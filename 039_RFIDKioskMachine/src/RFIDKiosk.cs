/*
 * Runs an RFID kiosk: reads from a tag reader become pending issue transactions for the logged-in
 * employee, and employee badge tags log that employee in. Construction hooks the global sync event
 * and replaces parts of the UI state machine's transition table. Initialize then starts the
 * reader, whose TagListChanged event feeds CreateTransFromTags. While the reader intercepts bar
 * codes, each scanned code is either passed to the reader as an RFID tag or turned into an item,
 * bin or serial transaction. Admin mode and discovery swap the reader's handler for a while and
 * then restore the kiosk handler, and the shared _ignoreForNow list keeps repeated reads of a tag
 * from creating repeated transactions until it is cleared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Collections;
using System.Timers;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;

using ValviVik.ATR;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using static ValviVik.ATR.Controls.UIController;
using ValviVik.ATR.Controls.Screens;

using Csla.WORMapper;
using AccuportHardware;
using CommonResources;
using STATION = ValviVik.ATR.Data.STATION;

namespace RFIDKioskMachine
{
	/// <summary>
	/// The tag dictionary and the ignore list each have their own lock object because both are
	/// touched from reader event handling and from login handling.
	/// </summary>
	public class RFIDKiosk : IMachine, IAdjust, ICount, IPortMachine, IKiosk, IInterceptBarCodes, IRFIDDiscover, IHaveTagReader
	{
		/// <summary>
		/// After slashes are removed and the code is trimmed, a bar code shorter than this is never
		/// treated as an RFID tag; see IsGoodLength.
		/// </summary>
		public const int MinRfidLength = 20;

		private RFIDKioskHardwareInterface _machineInterface = new RFIDKioskHardwareInterface();
		/// <summary>
		/// Set the first time CustomScreenLogic runs, so the transition table is patched only once
		/// even if the delegate is invoked again.
		/// </summary>
		private bool _alreadyFired = false;
		/// <summary>
		/// Created in Initialize from the TagReader setting. Admin mode and discovery rewire its
		/// TagListChanged handlers.
		/// </summary>
		private IRFIDTagReader _reader;

		public RFIDKiosk()
		{
			// Registering here puts the sync hook and the screen-flow patch in place before
			// Initialize starts the reader.
			ATRLiteManager.Global.Syncing += Global_Syncing;
			UIController.Global.CustomScreenFlowDelegate = CustomScreenLogic;
		}

		/// <summary>
		/// Answers the sync event with the work to run for the given state: uploads for Upload, a
		/// full download for SaveAndUpload, and null for any other state.
		/// </summary>
		private Action Global_Syncing(ATRLiteManager arg1, ATRLiteManager.SyncState arg2)
		{
			if (arg2 == ATRLiteManager.SyncState.Upload)
				return () =>
				{
					ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_KIOSK_Transactions);

					// RFID transactions are uploaded before non-RFID ones. The message is then
					// cleared so the status line stops showing the upload text.
					DataUploader.UploadPendingRfidTransactions(true);
					DataUploader.UploadNonRfidPendingTransactions();

					ATRLiteManager.Global.OnActionMessage("");
				};
			else if (arg2 == ATRLiteManager.SyncState.SaveAndUpload)
				return RfidMerge;
			else
				return null;
		}

		private void RfidMerge()
		{
			Log("KIOSK custom dowload");
			// Downloads into this crib, passing the FullTagSync setting along.
			AccuportHardware.AccuportMachine.DownloadEverything(Crib, Properties.Settings.Default.FullTagSync);
		}

		/// <summary>
		/// Rewrites the shared transition table in place. Kiosk handlers replace the default ones
		/// for login, item and bar-code acceptance, and the ShowTransHistory action is wrapped.
		/// </summary>
		private void CustomScreenLogic(ref Dictionary<States, Dictionary<Transitions, Action>> transitionTable)
		{
			if (_alreadyFired) return;
			_alreadyFired = true;
			Log("Adding custom screen flow logic");
			
			// The matching states are copied to a list first so the table can be written while
			// they are visited. Every state that handles LoginAccepted now runs
			// KioskLoginAccepted.
			foreach(var state in (from o in transitionTable where o.Value.ContainsKey(Transitions.LoginAccepted) select o.Key).ToList())
			{
				transitionTable[state][Transitions.LoginAccepted] = KioskLoginAccepted;
			}

			// Both item acceptance and bar-code acceptance lead to ShowTransactionDetail, which
			// applies the red-flag check.
			foreach (var state in (from o in transitionTable where o.Value.ContainsKey(Transitions.ItemAccepted) || o.Value.ContainsKey(Transitions.BarCodeAccepted) select o.Key).ToList())
			{
				if (transitionTable[state].ContainsKey(Transitions.ItemAccepted))
					transitionTable[state][Transitions.ItemAccepted] = ShowTransactionDetail;
				if (transitionTable[state].ContainsKey(Transitions.BarCodeAccepted))
					transitionTable[state][Transitions.BarCodeAccepted] = ShowTransactionDetail;
			}

			// This allows the user to use login on a given employee id while still on the "show" screen
			transitionTable[States.TransactionDetail][Transitions.LoginAccepted] = () =>
			{
				Log("Login accepted while on Show Screen...that's ok!");
			};
			
			// This allows trans to be displayed when the trans history screen is still seeking data (say on first visit after upload trans's)
			foreach (var state in (from o in transitionTable where o.Value.ContainsKey(Transitions.ShowTransHistory) select o.Key).ToList())
			{
				// The original action is captured before it is replaced, so the wrapper calls that
				// action rather than itself.
				Action originalAction = transitionTable[state][Transitions.ShowTransHistory];
				// Wraps the existing ShowTransHistory action: pending transactions without a Mode
				// default to Issue and are saved before the original action runs.
				transitionTable[state][Transitions.ShowTransHistory] = () =>
				{
					// look at any pending transes and re-set the mode to Issue if it is null!  Cool, eh?
					foreach (var s in ATRLiteManager.Global.GetPendingTransactionsInProgress().Select(t => t))
					{
						if (!s.Mode.HasValue)
							s.Mode = (byte)AtrLiteTrans.Modes.Issue;
					}

					// save any changes made above
					ATRLiteManager.Global.SavePendingTranses(Crib, ATRLiteManager.Global.CurrentEmployee);

					// now do the normal action whatever that is
					originalAction();
				};
			}
		}

		/// <summary>
		/// Resets tag state so reads from the previous session are processed again, then suspends
		/// sync and picks the first screen for the new employee.
		/// </summary>
		private void KioskLoginAccepted()
		{
			ClearCurrentTags();

			// When no employee is set, nothing happens beyond the tag reset.
			if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
			{
				ATRLiteManager.Global.SuspendSync = true;

				// Screens are chosen in this order: TransHistoryFirst; then cost centers when
				// configured or when the user table values or trigger access check fail; otherwise
				// the current tag transactions.
				if (ValviVik.ATR.BOL.Properties.Settings.Default.TransHistoryFirst)
				{
					Log("Login accepted: showing trans *history* based on TransHistoryFirst option");
					UIController.Global.SwitchScreens(typeof (TransactionScreen));
				}
				else if (ValviVik.ATR.BOL.Properties.Settings.Default.CostCentersFirst ||
				         !UIController.Global.UserTableValuesOk() ||
				         !ATRLiteManager.Global.CheckTriggerAccess(false))
				{
					Log("Login accepted: showing cost centers");
					UIController.Global.SwitchScreens(typeof (CostCentersGridScreen), true);
				}
				else
				{
					Log("Login accepted: showing current tag transactions");
					ShowTransactionDetail();
				}
			}
		}

		/// <summary>
		/// Serves as the accepted-item handler and as the default after login. If
		/// CheckRedFlagLimits returns true the detail screen is shown; otherwise the flow takes the
		/// ShowTransHistory transition from the current state.
		/// </summary>
		private void ShowTransactionDetail()
		{
			if (UIController.Global.CheckRedFlagLimits())
			{
				UIController.Global.ShowTransactionDetail();
			}
			else
			{
				UIController.Global.TransitionState(UIController.Global.CurrentState, Transitions.ShowTransHistory);
			}
		}
		
		#region " LOGGING "
		
		internal static void Log(string msg)
		{
			// Each kiosk log line carries the managed thread id, which helps tell reader-event
			// calls apart from UI-context calls.
			MachineManager.OnLogEvent("KIOSK", String.Format("KIOSK: {0} on thread {1}", msg, Thread.CurrentThread.ManagedThreadId));
		}

		internal static void Log(string format, params object[] args)
		{
			// A bad format string or an argument mismatch makes string.Format throw. That is
			// caught and the raw format is logged with the error, so the formatting failure does
			// not propagate to the caller.
			try
			{
				Log(string.Format(format, args));
			}
			catch (Exception ex)
			{
				Log("Error logging: " + format + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		#endregion
		
		#region " IMachine "
		/// <summary>
		/// The handler is attached before Initialize and StartHarvesting so tag lists raised once
		/// harvesting begins reach the kiosk. Temperature reports are hooked only for readers that
		/// implement IReportTemperature.
		/// </summary>
		public void Initialize()
		{
			if (HardwareInterface != null)
				HardwareInterface.Initialize();

			_reader = MachineManager.GlobalManager.InstantiateRfidReader(Properties.Settings.Default.TagReader);
			_reader.TagListChanged += _reader_TagListChanged;

			_reader.Initialize();
			if (_reader is IReportTemperature)
				((IReportTemperature)_reader).TemperatureReport += AccuportMachine_TemperatureReport;
			_reader.StartHarvesting();
		}

		private void AccuportMachine_TemperatureReport(IReportTemperature arg1, Temperature arg2)
		{
			// A temperature report is shown only while an admin controller is attached; otherwise
			// it is dropped.
			string msg = string.Format(ATRMessage.Current_reader_temperature_0_F_1_C, arg2.ConvertTo(Temperature.Units.Farenheit), arg2.ConvertTo(Temperature.Units.Celsius));
			if (_currentController != null) _currentController.AddStatusMessage(msg);
		}

		private void _reader_TagListChanged(IRFIDTagReader arg1, List<RFIDTagInfo> tags)
		{
			// Exceptions are logged and not rethrown, so a failure in transaction creation does
			// not escape into the reader's event raising.
			try
			{
				AddToCurrentTags(tags);
				OnTagsAdded(tags);
			}
			catch (Exception ex)
			{
				Log("Unable to add tags: {0}\r\n{1}", ex.Message, ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Guards _currentTags, which holds the latest info for each tag number.
		/// </summary>
		object _tagSync = new object();
		private Dictionary<string, RFIDTagInfo> _currentTags = new Dictionary<string, RFIDTagInfo>();
		/// <summary>
		/// Upserts each tag by TagNumber under the lock, so a tag read again replaces its earlier
		/// info, and yields the tags in input order.
		/// </summary>
		private IEnumerable<RFIDTagInfo> AddToCurrentTags(IEnumerable<RFIDTagInfo> tags)
		{
			foreach (var tagInfo in tags)
			{
				string tagNum = tagInfo.TagNumber;

				lock (_tagSync)
				{
					if (!_currentTags.ContainsKey(tagNum))
						_currentTags.Add(tagNum, tagInfo);
					else
						_currentTags[tagNum] = tagInfo;
				}

				yield return tagInfo;
			}
		}

		private void OnTagsAdded(IEnumerable<RFIDTagInfo> tags)
		{
			// Count() enumerates the list. An empty read does nothing. Any tag creates
			// transactions and restarts the UI timeout, so the session does not time out while
			// tags are being read.
			if (tags.Count() > 0)
			{
				CreateTransFromTags(tags);

				UIController.Global.ResetTimeoutTimer(ValviVik.ATR.BOL.Properties.Settings.Default.CaptureImages, "TAG ADDED");
			}
		}

		/// <summary>
		/// Empties both the tag dictionary and the ignore list, each under its own lock. It is
		/// called at login, when a read arrives with no employee logged in, and on entering admin
		/// mode.
		/// </summary>
		private void ClearCurrentTags()
		{
			lock (_tagSync)
			{
				_currentTags.Clear();
			}
			lock (_ignoreForNowLock)
			{
				_ignoreForNow.Clear();
			}
		}

		/// <summary>
		/// Tag numbers already handled in this session. CreateTransFromTags skips any tag in this
		/// list, so continuous reads of the same tag produce one transaction.
		/// </summary>
		List<string> _ignoreForNow = new List<string>();
		readonly object _ignoreForNowLock = new object();

		private string _rfidEmployee = string.Empty;
		
		/// <summary>
		/// Turns one tag read into a login, pending transactions, or both. With no logged-in
		/// employee the read is discarded and all tag state is cleared. Otherwise, new tag numbers
		/// are claimed in the ignore list and employee tags are split off, which may trigger
		/// authentication. Each remaining tag then becomes a transaction, depending on the lookup
		/// results and the connection state.
		/// </summary>
		private void CreateTransFromTags(IEnumerable<RFIDTagInfo> tags)
		{
			if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
			{
				ClearCurrentTags();
				return;
			}

			List<string> tgs = new List<string>();

			lock (_ignoreForNowLock)
			{
				// Distinct stops a tag listed twice in one read from being processed twice.
				// Filtering and adding happen under one lock, so two overlapping reads cannot both
				// claim the same tag.
				tgs.AddRange((from o in tags
				              where !_ignoreForNow.Contains(o.TagNumber)
				              select o.TagNumber).Distinct());

				foreach (var s in tgs)
				{
					_ignoreForNow.Add(s);
				}
			}

			string empId = string.Empty;
			Func<string, bool> empTagLogger = t =>
			                                  {
			                                  	Log(string.Format("Employee tag found: {0}", t));
			                                  	return true;
			                                  };
			// Every IsEmployeeTag call the query makes writes empId. After enumeration it holds
			// the result for the last tag tested, which is empty if that tag was not an employee
			// tag.
			var empTags =
				new List<string>((from o in tgs
				                  where LocalRFID.IsEmployeeTag(o, out empId)
				                  where empTagLogger(o)
				                  select o).Distinct());
			// Recomputes empId from the first employee tag found. For example, with tags [E1, X9]
			// where only E1 is a badge, the last call on X9 leaves empId empty, and this line
			// restores E1's employee.
			if (empTags != null && empTags.Count > 0 && string.IsNullOrEmpty(empId))
				LocalRFID.IsEmployeeTag(empTags[0], out empId);

			// Employee tags never become transactions.
			tgs = new List<string>(from o in tgs
			                       where !empTags.Any(s => o.Equals(s))
			                       select o);
			
			if (!string.IsNullOrEmpty(empId))
			{
				// Only a badge belonging to a different employee triggers a new login; reading the
				// current employee's badge changes nothing here.
				if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) || empId != ATRLiteManager.Global.CurrentEmployee)
				{
					// requirement:  If we presently have an employee -- bring up the "Hello Employee Screen" first;
					// NOTE:  the audit can't be avoided if the auth fails
					if (UIController.Global.CurrentState != States.PreAuthenticate && UIController.Global.CurrentState != States.CostCenters)
						UIController.Global.TransitionState(UIController.Global.CurrentState, Transitions.ShowTransHistory);

					// With BadgeGoodAsPIN set, the badge alone is enough and no password is asked
					// for.
					Authenticate(empId, !ValviVik.ATR.BOL.Properties.Settings.Default.BadgeGoodAsPIN);

					// Resets the ignore list to just this read's employee tags. Item tags from
					// this read are handled again on a later read after the login, while the badge
					// tags stay ignored and do not trigger authentication again.
					lock (_ignoreForNowLock)
					{
						_ignoreForNow.Clear();
						foreach (string tg in empTags)
						{
							if (LocalRFID.IsEmployeeTag(tg, out empId))
							{
								_ignoreForNow.Add(tg);
							}
						}
					}
				}
			}

			// Authentication is posted to the UI context and completes later, so the tags in this
			// read are recorded under whichever employee is current at this point.
			if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
			{
				// materialize the capture
				var tagValues = (from o in tgs
				                 select o).Distinct();

				IEnumerable<AccuportMachine.TempTagHolder> tmps = null;

				// With FullTagSync the lookup uses the local cache. Otherwise the server view is
				// queried only when connected, and a failed query marks the kiosk disconnected and
				// leaves tmps null.
				if (Properties.Settings.Default.FullTagSync)
				{
					tmps = (from r in ATRLiteRFID.GlobalManager.LocalRFIDCache.GetCacheContents(false)
					        where tagValues.Contains(r.RFID)
					        select new AccuportMachine.TempTagHolder(r));
				}
				else if (ATRLiteManager.Connected)
				{
					try
					{
						tmps =
							(from r in WORMapperBusinessBase<VRFIDSTATUS>.GetReadOnlyList(tagValues, "RFID") select new AccuportMachine.TempTagHolder(r));
					}
					catch (Exception ex)
					{
						ATRLiteManager.SetDisconnected(ex);
					}
				}

				// An offline or failed lookup leaves an empty set, so no tag is found below.
				if (tmps == null)
					tmps = new List<AccuportMachine.TempTagHolder>();

				foreach (string ts in (from o in tgs
				                       select o).Distinct())
				{
					Log(string.Format("Processing tag: {0}", ts));
					
					int? rfidNo = -1;
					int otherRfidNo = -1;
					string ct = string.Empty;
					string cu = string.Empty;
					string cv = string.Empty;

					// we found some tags

					var tagFound = (from o in tmps
					                where o.RFID.Equals(ts, StringComparison.CurrentCultureIgnoreCase)
					                select o).FirstOrDefault();

					// A transaction is made for a known non-employee tag, or for any tag while
					// disconnected. For example, a tag missing from tmps is skipped while
					// connected, but the same tag is recorded when offline.
					bool createTrans = ((tagFound != null && AccuportMachine.GetTagType(tagFound) != RFID.TagTypes.Employee) ||
					                    (!ATRLiteManager.Connected));

					if (createTrans)
					{

						// When offline without full sync, the tag is found in or added to the
						// local cache, and its local number goes into OtherRfidNo instead of
						// RFIDNo.
						if (!ATRLiteManager.Connected && !Properties.Settings.Default.FullTagSync)
						{
							Log("Not connected saving tag locally");
							//** temporary fix to add LocalRFIDNo to the trans..for now, if it's not there we assume there's no internet and thus no sync which gets us around our InitializeRFIDTable issue
							LocalRFID r = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(ts);
							if (r == null)
							{
								r = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew(ts);
								Log("Tag {0} saved locally", ts);
							}
							else
							{
								Log("Tag {0} already exists locally...retrieved successfully!", ts);
							}

							if (r != null)
								otherRfidNo = r.LocalRFIDNo;
						}
						else if (tagFound != null && (AccuportMachine.GetTagType(tagFound) != RFID.TagTypes.Employee))
						{
							// but now reported that we are connected??
							rfidNo = tagFound.RFIDNO;
							ct = tagFound.ITEMNUMBER;

							if (!string.IsNullOrEmpty(tagFound.CRIBBIN))
								// tag itself is assigned
								cu = tagFound.CRIBBIN;
							else if (!string.IsNullOrEmpty(tagFound.SERIALIDCRIBBIN))
								// or serial is assigned
								cu = tagFound.SERIALIDCRIBBIN;
							else
								// or structural is assigned or unique insert for serial will be "empty" crib bin
								cu = string.IsNullOrEmpty(tagFound.ITEMNUMBER) ? string.Empty : LocalRFID.FindItemCribBin(tagFound.ITEMNUMBER);

							cv = tagFound.SERIALID;

							// With RFIDReportMyTagsOnly set, a structural or serial tag whose
							// current crib and home crib are both other cribs is checked into
							// last-seen for this crib while connected. No transaction is made for
							// it.
							if (ValviVik.ATR.BOL.Properties.Settings.Default.RFIDReportMyTagsOnly)
							{
								bool reportTag = false;
								var tagType = AccuportMachine.GetTagType(tagFound);
								if ((tagType == RFID.TagTypes.Structural) || (tagType == RFID.TagTypes.Serial))
								{
									if (ATRLiteManager.Connected)
									{
										try
										{
											var vr = WORMapperBusinessBase<VRFIDSTATUS>.GetFirst("RFID = {0}", string.Empty, tagFound.RFID);
											if (vr != null)
											{
												// A missing crib value compares as 0.
												if (vr.CRIB.GetValueOrDefault(0) != Crib)
												{
													if (vr.HOMECRIB.GetValueOrDefault(0) != Crib)
														reportTag = true;
												}
											}
										}
										catch (Exception ex1)
										{
											ATRLiteManager.SetDisconnected(ex1);
										}
									}
								}
								else if (AccuportMachine.GetTagType(tagFound) == RFID.TagTypes.Employee)
								{
									reportTag = true;
								}

								if (reportTag)
								{
									if (ATRLiteManager.Connected)
									{
										createTrans = false;

										ATRLiteRFID.CheckIntoLastSeen(tagFound.RFIDNO.GetValueOrDefault(-1), string.Format("Crib {0}", Crib));
									}
								}
							}
						}

						// When the reissue screen is active, the tag's item, bin and serial are
						// handed to that screen instead of becoming a pending transaction.
						var usa = UIController.Global.ActiveScreen;
						if (usa is ReIssueItemsScreen)
						{
							((ReIssueItemsScreen) usa).HandleItem(ct, cu, cv);
							createTrans = false;
						}
					}

					if (createTrans)
					{
						// we found some tags that are invalid we save the trans as disconnected
						AtrLiteTrans tr = AtrLiteTrans.Create();
						tr.Crib = Crib;
						// rfidNo holds the server tag number when one was found. Otherwise the
						// local cache number is stored, if there is one. A tag with neither gets
						// no tag reference.
						if (rfidNo != -1)
							tr.RFIDNo = rfidNo;
						else if (otherRfidNo != -1)
							tr.OtherRfidNo = otherRfidNo;

						tr.EmployeeID = string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.DefaultEmployee : ATRLiteManager.Global.CurrentEmployee;
						tr.Item = ct;
						tr.CribBin = cu;
						tr.SerialID = cv;
						tr.TransTime = LocalDateTimeHelper.CurrentTime;
						tr.UpdateStatus = (byte)StatusCodes.Waiting;
						tr.User1 = ATRLiteManager.Global.CurrentUser1;
						tr.User2 = ATRLiteManager.Global.CurrentUser2;
						tr.User3 = ATRLiteManager.Global.CurrentUser3;
						tr.User4 = ATRLiteManager.Global.CurrentUser4;
						tr.User5 = ATRLiteManager.Global.CurrentUser5;
						tr.User6 = ATRLiteManager.Global.CurrentUser6;
						tr.WONo = ATRLiteManager.Global.CurrentWO == null ? (int?)null : ATRLiteManager.Global.CurrentWO.WONo;

						// this causes a Station update (concurrency violation) when pending trans are processsed...hmmmmmmmm
						STATION s = null;
						if (!string.IsNullOrEmpty(cu))
						{
							s = WORMapperBusinessBase<STATION>.Get(cu);
						}

						// Quantity and lot come from the station for the bin. With no bin, or no
						// station for it, the quantity is 1 and no lot is set.
						if (s != null)
						{
							tr.Quantity = s.EffectiveDefaultQty;
							tr.LotNo = s.StationLotNo;
						}
						else
						{
							tr.Quantity = 1;
						}

						// If a pending transaction already has the same server or local tag
						// number, nothing is added, so one tag yields at most one pending entry.
						if (ATRLiteManager.Global.GetPendingTransactionsInProgress().Any(tr2 => (tr2.RFIDNo.HasValue && tr2.RFIDNo.Value == rfidNo) || (tr2.OtherRfidNo.HasValue && tr2.OtherRfidNo.Value == otherRfidNo)))
						{ }
						else
						{
							Log("About to add a pending trans: {0}", tr);
							ATRLiteManager.Global.AddPendingTransaction(tr);
						}
					}
				}
			}
		}

		/// <summary>
		/// Login has to run through the UI synchronization context, so the employee and the
		/// password flag are packed into an object array and posted there. If no context is
		/// returned, nothing is posted.
		/// </summary>
		private void Authenticate(string employee, bool requirePassword)
		{
			Log("Authenticating: {0}", employee);
			object data = new object[] { employee, requirePassword };
			var ctx = UIController.Global.RequestSynchronizationContext();
			if (ctx != null)
				ctx.Post(AuthenticateCallback, data);
		}

		private void AuthenticateCallback(object state)
		{
			object[] data = (object[]) state;
			// A password is asked for only when the engine requires one and the caller did not
			// waive it.
			bool requirePassword = UIController.Global.GetEngine().IsPasswordRequired && (bool) data[1];

			string employee = (string) data[0];

			// A posted call can arrive after that employee's login has already completed; in that
			// case it does nothing.
			if (employee.Equals(ATRLiteManager.Global.CurrentEmployee)) return;

			Employee emp = WORMapperBusinessBase<Employee>.Get(employee);

			string password = null;
			// No prompt is shown when the employee has no password set. The touch keyboard writes
			// the entered text into the hidden control's Text.
			if (requirePassword && !ATRPasswordManager.IsPasswordNull(emp.Id, emp.EmployeePassword))
			{
				Control passwordHolder = new Control();
				TouchKeyboardControl.ShowAsForm(passwordHolder, ATRMessage.Enter_Password, true, 0, "");
				password = passwordHolder.Text;
			}

			string errorMsg = string.Empty;
			// The last argument tells AttemptLogin whether the kiosk was in the pre-authentication
			// state. A rejection is shown to the user with the returned error message.
			if (!UserManager.Global.AttemptLogin(emp, password, true, out errorMsg, requirePassword, UIController.Global.CurrentState == States.PreAuthenticate))
			{
				UIController.Global.UserInteractionRequest(errorMsg, ATRMessage.Login_rejected, MessageBoxButtons.OK, true);
			}
			else
			{
				Log("Employee {0} authenticated", emp.Id);
			}
		}

		#region Misc
		/// <summary>
		/// The setter accepts only an RFIDKioskHardwareInterface; any other implementation fails
		/// the cast.
		/// </summary>
		public IMachineHardwareInterface HardwareInterface
		{
			get { return _machineInterface; }
			set { _machineInterface = (RFIDKioskHardwareInterface)value; }
		}

		/// <summary>
		/// The crib is stored on the hardware interface, so replacing HardwareInterface changes the
		/// crib too.
		/// </summary>
		public int Crib
		{
			get { return _machineInterface.Crib; }
			set { _machineInterface.Crib = value; }
		}

		public IssueMode MachineIssueMode
		{
			get { return IssueMode.Kiosk; }
		}

		public int CribType
		{
			get { return (int) CribTypes.RFIDKiosk; }
		}

		/// <summary>
		/// Harvesting is stopped before the reader is disposed.
		/// </summary>
		public void Dispose()
		{
			if (_reader != null)
			{
				_reader.StopHarvesting();
				_reader.Dispose();
			}

			if (_machineInterface != null)
				_machineInterface.Dispose();
		}
		#endregion
		#endregion

		#region " ICount "

		#region IAdjust Members

		/// <summary>
		/// Reports success without changing anything; cribBin and newQuantity are not read.
		/// </summary>
		public bool Adjust(string cribBin, int newQuantity)
		{
			return true;
		}
		#endregion

		// Device has no quantity to count
		#region ICount Members

		public ValviVik.ATR.Hardware.MachineSpecificBL.PortState CurrentPortState
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
		#endregion
		#endregion

		#region " IPortMachine "

		// The RFID machines don't actually report currently visible bins since everything is RF visible all the time...this functionality will be 
		// more appropriate at the Kiosk level (corresponding to RF Readers)

		#region IPortMachine Members

		public IEnumerable<string> GetCurrentlyVisibleTags()
		{
			throw new NotImplementedException();
		}
		
		/// <summary>
		/// In admin mode the kiosk stops creating transactions, drops this crib's pending
		/// transactions and tag state, and routes reads to the controller instead.
		/// </summary>
		public void EnterAdminState(IPortAdminVisitor controller)
		{
			Log("Entering admin state");
			// pause harvesting
			_reader.TagListChanged -= this._reader_TagListChanged;

			// if anything is in the pending transactions queue, remove it
			ATRLiteManager.Global.ClearPendingTransactions(Crib, true);
			ClearCurrentTags();

			_currentController = controller;
			if (controller != null)
			{
				// Removing before adding keeps the controller subscribed once, even if admin mode
				// is entered twice with the same controller.
				_reader.TagListChanged -= controller.TagListChanged;
				_reader.TagListChanged += controller.TagListChanged;

				if (_reader is IReportTemperature)
				{
					// add any special bits for the power door manager screen at this point
					var tempTimer = new System.Timers.Timer(1000);
					tempTimer.Elapsed += tempTimer_Elapsed;
					tempTimer.Start();
				}
			}
			else
			{
				// With no controller, the kiosk handler goes back on. The net effect is then only
				// the clearing of pending transactions and tags.
				_reader.TagListChanged += this._reader_TagListChanged;
			}
		}

		void tempTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Polls while a controller is attached. Once LeaveAdminState clears it, the next tick
			// stops and disposes the timer.
			if (_currentController != null)
				((IReportTemperature)_reader).RequestTemperature();
			else
			{
				System.Timers.Timer t = sender as System.Timers.Timer;
				t.Stop();
				t.Dispose();
			}
		}

		private IPortAdminVisitor _currentController;
		public void LeaveAdminState(IPortAdminVisitor controller)
		{
			Log("Leaving admin state");
			// Clearing _currentController first also stops the temperature timer on its next tick
			// and blocks further status messages.
			_currentController = null;
			if (controller != null)
				_reader.TagListChanged -= controller.TagListChanged;

			// Removing and then adding leaves a single kiosk subscription, whether or not
			// EnterAdminState had removed it.
			_reader.TagListChanged -= this._reader_TagListChanged;
			_reader.TagListChanged += this._reader_TagListChanged;
		}

		public List<int> AcceptTag(RFIDTagInfo info)
		{
			// Returns a new list with the same four values, whatever info holds.
			return new List<int>(new int[]{1,2,3,4});
		}

		public bool DualPort { get; set; }

		#region IPortMachine Members

		public IEnumerable<IActiveEmployee> GetEmployeesCurrentlyInsidePort()
		{
			// Yields a single null entry rather than an empty sequence, so callers see one
			// element.
			yield return null;
		}

		public bool RemoveEmployeeInsidePort(string id)
		{
			// Returns true for any id without removing anything.
			return true;
		}

		#endregion

		#endregion
		#endregion

		#region " IKiosk "
		#endregion

		#region " IInterceptBarCodes " implementation

		/// <summary>
		/// Decides whether a scanned code is an RFID tag or an ordinary bar code. After slashes are
		/// removed and the code is trimmed, it counts as RFID only if it is uppercase hex, at least
		/// MinRfidLength characters long, and either assign mode is on or the tag is known. Such
		/// codes go to the reader. Any other code is handled only on the transaction history
		/// screen. Returns false when the reader does not intercept bar codes.
		/// </summary>
		public bool AcceptBarCode(string rawBarCode)
		{
			if (_reader is IInterceptBarCodes)
			{
				// note:  this handles the "/" as a delimiter whereas the non CM ids do not
				string rawBarCode2 = rawBarCode.Replace("/", "").Trim();

				// if bar code was truly an rfid tag, then these examples will not qualify and will fall through to the others
				if (!IsHex(rawBarCode2) || !IsGoodLength(rawBarCode2) || !(ATRLiteRFID.GlobalManager.AssignMode || IsInRfidTable(rawBarCode2)))
				{
					// see that the screen is in the location needed
					if (UIController.Global.CurrentState == States.TransactionHistory)
					{
						string id = null;
						
						// The raw code, slashes included, goes to the resolver. I, B and S select
						// item, bin and serial handling, compared without regard to case; any
						// other type is rejected.
						string barCodeID = BarCodeResolver.GetBarCodeID(rawBarCode, out id);

						if (barCodeID.Equals("I", StringComparison.CurrentCultureIgnoreCase))
							return ItemBarCode(id);
						else if (barCodeID.Equals("B", StringComparison.CurrentCultureIgnoreCase))
							return BinBarCode(id);
						else if (barCodeID.Equals("S", StringComparison.CurrentCultureIgnoreCase))
							return SerialBarCode(id);

						return false;
					}
					else
					{
						// rfid "like" and is NOT empTag so ignore
						return false;
					}
				}
				else
					// we are "RFID" so pass to our building 
					return (_reader as IInterceptBarCodes).AcceptBarCode(rawBarCode2);
			}
			else
				return false;
		}

		/// <summary>
		/// Builds an issue transaction for a serial. When connected, the serial's bin and item are
		/// looked up. If the kiosk is offline, the serial is not found, or the lookup fails, the
		/// transaction is still added with an empty bin and item and a quantity of 1.
		/// </summary>
		private bool SerialBarCode(string serialId)
		{
			string bin = string.Empty;
			string itm = string.Empty;

			if (ATRLiteManager.Connected)
			{
				try
				{
					ItemSerial s = WORMapperBusinessBase<ItemSerial>.Get(serialId);
					if (s != null)
					{
						bin = s.CribBin;
						itm = s.ItemNumber;
					}
				}
				catch (Exception ex1)
				{
					ATRLiteManager.SetDisconnected(ex1);
				}
			}

			// Issue trans
			AtrLiteTrans tr = AtrLiteTrans.Create();
			tr.Crib = Crib;
			tr.CribBin = bin;
			tr.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
			tr.Item = itm;
			tr.Mode = (byte)AtrLiteTrans.Modes.Issue;
			tr.SerialID = serialId;
			STATION s2 = null;
			if (!string.IsNullOrEmpty(bin))
			{
				s2 = WORMapperBusinessBase<STATION>.Get(bin);
			}
			if (s2 != null)
			{
				tr.Quantity = s2.EffectiveDefaultQty;
				tr.LotNo = s2.StationLotNo;
			}
			else
			{
				tr.Quantity = 1;
			}
			tr.UpdateStatus = (byte)StatusCodes.Waiting;
			tr.User1 = ATRLiteManager.Global.CurrentUser1;
			tr.User2 = ATRLiteManager.Global.CurrentUser2;
			tr.User3 = ATRLiteManager.Global.CurrentUser3;
			tr.User4 = ATRLiteManager.Global.CurrentUser4;
			tr.User5 = ATRLiteManager.Global.CurrentUser5;
			tr.User6 = ATRLiteManager.Global.CurrentUser6;
			tr.WONo = ATRLiteManager.Global.CurrentWO == null ? (int?)null : ATRLiteManager.Global.CurrentWO.WONo;
			tr.TransTime = LocalDateTimeHelper.CurrentTime;
			ATRLiteManager.Global.AddPendingTransaction(tr);

			return true;
		}

		private bool ItemBarCode(string item)
		{
			// Succeeds only when exactly one station holds the item. Zero or several matches
			// return false, since the bin would be ambiguous.
			if (WORMapperBusinessBase<STATION>.Count("Item = {0}", item) == 1)
			{
				STATION s = WORMapperBusinessBase<STATION>.GetFirst("Item = {0}", string.Empty, item);
				return BinBarCode(s);
			}
			return false;
		}

		private bool BinBarCode(string cribBin)
		{
			STATION s = WORMapperBusinessBase<STATION>.Get(cribBin);
			return BinBarCode(s);
		}

		/// <summary>
		/// A bin already in the pending list has its quantity raised by the station's default
		/// quantity instead of getting a second transaction. For example, a default of 2 on an
		/// existing pending 2 gives 4. A null station returns false.
		/// </summary>
		private bool BinBarCode(STATION station)
		{
			if (station != null)
			{
				var trn = (from o in ATRLiteManager.Global.GetPendingTransactionsInProgress()
				           where o.CribBin.Equals(station.CribBin)
				           select o).FirstOrDefault();

				if (trn != null)
				{
					trn.Quantity += station.EffectiveDefaultQty;
				}
				else
				{
					AtrLiteTrans tr = AtrLiteTrans.Create();
					tr.Crib = Crib;
					tr.CribBin = station.CribBin;
					tr.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
					tr.Item = station.Item;
					tr.Mode = (byte)AtrLiteTrans.Modes.Issue;
					tr.Quantity = station.EffectiveDefaultQty;
					tr.UpdateStatus = (byte)StatusCodes.Waiting;
					tr.User1 = ATRLiteManager.Global.CurrentUser1;
					tr.User2 = ATRLiteManager.Global.CurrentUser2;
					tr.User3 = ATRLiteManager.Global.CurrentUser3;
					tr.User4 = ATRLiteManager.Global.CurrentUser4;
					tr.User5 = ATRLiteManager.Global.CurrentUser5;
					tr.User6 = ATRLiteManager.Global.CurrentUser6;
					tr.TransTime = LocalDateTimeHelper.CurrentTime;
					tr.WONo = ATRLiteManager.Global.CurrentWO == null ? (int?)null : ATRLiteManager.Global.CurrentWO.WONo;
					tr.LotNo = station.StationLotNo;
					ATRLiteManager.Global.AddPendingTransaction(tr);
				}

				return true;
			}

			return false;
		}

		// added to ensure quick filter
		private bool IsHex(string data)
		{
			// Accepts only ASCII 0-9 (48-57) and uppercase A-F (65-70). Lowercase hex fails, so
			// such codes take the bar-code path.
			return (from c in data select new { a = c, b = (byte)c })
				.Select(a => (a.b >= 48 && a.b <= 57) || (a.b >= 65 && a.b <= 70))
				.All(x => x);
		}

		// added to ensure quick filter
		private bool IsGoodLength(string data)
		{
			// With MinRfidLength at 20, a 19-character code fails and a 20-character code passes.
			return data.Length >= MinRfidLength;
		}

		// added to ensure quick filter
		private bool IsInRfidTable(string data)
		{
			// be sure the employee tags are still responded to by passing them back to the machine logic
			string empId = null;
			// Employee tags always count as RFID, so badges still reach the reader logic. Other
			// codes are checked against the RFID table when connected. When offline, or when the
			// lookup fails, the code is assumed to be RFID, and a failure also marks the kiosk
			// disconnected.
			bool ok = LocalRFID.IsEmployeeTag(data, out empId);
			if (!ok)
			{
				if (ATRLiteManager.Connected)
				{
					try
					{
						ok = WORMapperBusinessBase<RFID>.GetFirst("RFID = {0}", "RFID", data) != null;
					}
					catch(Exception ex1)
					{
						ATRLiteManager.SetDisconnected(ex1);
						ok = true;
					}
				}
				else
				{
					ok = true;
				}
			}
			return ok;
		}
		#endregion

		#region IRFIDDiscover Members

		/// <summary>
		/// Blocks the calling thread for discoverTime (20000 ms = 20 s) while counting replies per
		/// tag. The collecting handler added here stops collecting when discovery ends, and the
		/// kiosk handler is re-added and harvesting restarted so tag issuing resumes.
		/// </summary>
		public void StartDiscovery()
		{
			// Collects one entry per tag number. The first read adds it; later reads update
			// LastSeen, increment Reply, and keep the stored UserData unless the new read carries
			// some.
			var knownTags = new List<RFIDTagInfo>();
			bool collecting = true;
			// stop the tag reader first
			_reader.StopHarvesting();
			int discoverTime = 20000;
			_reader.TagListChanged -= this._reader_TagListChanged;
			_reader.TagListChanged += (reader, list) =>
			                          {
			                          	// The collecting flag makes the handler ignore reads
			                          	// raised after the discovery window ends.
			                          	if (!collecting) return;
			                          	foreach (var tagInfo in list)
			                          	{
			                          		var t =
			                          			(from o in knownTags where o.TagNumber == tagInfo.TagNumber select o).FirstOrDefault();
			                          		if (t != null)
			                          		{
			                          			t.LastSeen = tagInfo.LastSeen;
			                          			t.Reply++;
			                          			t.UserData = string.IsNullOrEmpty(tagInfo.UserData) ? t.UserData : tagInfo.UserData;
			                          		}
			                          		else
			                          			knownTags.Add(tagInfo);
			                          	}
			                          };

			_reader.StartHarvesting();
			Thread.Sleep(discoverTime);
			_reader.StopHarvesting();
			collecting = false;

			// Removing and then adding leaves a single kiosk subscription before harvesting
			// resumes.
			_reader.TagListChanged -= this._reader_TagListChanged;
			_reader.TagListChanged += this._reader_TagListChanged;
			_reader.StartHarvesting();

			// The report is raised on the calling thread after harvesting has resumed.
			OnDiscoveryReport(knownTags);
		}

		public event EventHandler<DiscoveryEventArgs> DiscoveryReport;

		private void OnDiscoveryReport(List<RFIDTagInfo> tags)
		{
			// Raises DiscoveryReport with the collected tags only when a handler is attached.
			if (DiscoveryReport != null)
			{
				DiscoveryEventArgs args = new DiscoveryEventArgs();
				args.Tags = tags;
				DiscoveryReport(this, args);
			}
		}

		#endregion
		#region " IHaveTagReader "

		#region IHaveTagReader Members

		public IRFIDTagReader TagReader
		{
			get { return _reader; }
			set
			{
				_reader = value;
			}
		}

		public bool SaveTagsLocally
		{
			// Reads FullTagSync from the crib-specific settings for this machine type, rather than
			// from the default settings that the rest of the class reads.
			get { return ((Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, GetType())).FullTagSync; }
		}

		#endregion
		#endregion
	}
}
