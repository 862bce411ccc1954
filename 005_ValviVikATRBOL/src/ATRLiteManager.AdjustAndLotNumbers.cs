/*
 * Checks item limits against quantities already waiting, builds the take list shown before changes
 * are applied, reads the current employee's transaction history and adjusts bin quantities with
 * lot number rules. Pending quantities come from two places: waiting AtrLiteTrans rows in the
 * database and the in-memory _pendingTrans list. AdjustQuantity depends on the UI setting the
 * GetBinAdjustmentInfo delegate and, through TestForLotNumber, the GetLotNumber delegate. Several
 * paths read Settings.Default and GlobalSettingsCache. On a failed database call they mark the
 * manager disconnected instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CommonResources;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.Hardware;
using log4net;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using System.Text;
using System.IO;
using ValviVik.CribMaster.Data.Util;
using ValviVik.ATR.BOL.Properties;
using System.Windows.Forms;
using System.ComponentModel;
using AtrLiteTrans = ValviVik.ATR.Data.AtrLiteTrans;
using Inventry = ValviVik.ATR.Data.Inventry;
using LocalSerial = ValviVik.ATR.Data.LocalSerial;
using STATION = ValviVik.CribMaster.Data.STATION;
using IssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager;

namespace ValviVik.ATR.BOL
{
	public partial class ATRLiteManager : IComponent, IDisposable
	{
		/// <summary>
		/// Returns Undefined without any query when the EnableItemLimits option is off. Otherwise
		/// the pending item and group totals are added to the request and passed to
		/// IssueManager.IssueBin.CheckItemLimitsStatus. If that call throws, status keeps its
		/// Undefined value and failMessage carries the error text.
		/// </summary>
		public IssueManager.IssueBin.ItemLimitStatus CheckItemLimits(Inventry inv, int quantity, out string failMessage)
		{
			var status = IssueManager.IssueBin.ItemLimitStatus.Undefined;
			failMessage = string.Empty;
			if(GlobalSettingsCache.Get("Options", "EnableItemLimits", false))
			{
				var itemNumber = inv.ItemNumber;
				Logger.InfoFormat("Checking item limits for item {0}", itemNumber);

				var pendingItemQty = 0;
				var pendingGroupQty = 0;
				IList<AtrLiteTrans> inprogressTrans;
				if(string.IsNullOrEmpty(inv.ItemClass))
				{
					// With no item class, only waiting rows for this exact item are read. The
					// class branch below also pulls waiting rows for any item of the same class
					// through the INVENTRY subquery.
					inprogressTrans = AtrLiteTrans.GetReadOnlyList("Item = {0} AND UpdateStatus = {1}", string.Empty, itemNumber, (byte)StatusCodes.Waiting);
				}
				else
				{
					inprogressTrans = AtrLiteTrans.GetReadOnlyList("UpdateStatus = {0} AND (Item = {1} OR EXISTS (SELECT * FROM INVENTRY WHERE ITEM=ITEMNUMBER AND ITEMCLASS={2}))", string.Empty, (byte)StatusCodes.Waiting, itemNumber, inv.ItemClass);
				}
				// The item total filters by item number, ignoring case, so rows fetched for other
				// members of the class are left out. Example: waiting rows A=2 and B=3 in one
				// class plus an in-memory A=1 give pendingItemQty 3 and pendingGroupQty 5+1=6.
				pendingItemQty += inprogressTrans.Where(o => o.Item.Equals(itemNumber, StringComparison.OrdinalIgnoreCase)).Select(o => o.NetQuantity).Sum();
				pendingItemQty += _pendingTrans.Where(o => o.Item.Equals(itemNumber, StringComparison.OrdinalIgnoreCase)).Select(o => o.NetQuantity).Sum();
				Logger.DebugFormat("Pending quantity of {0} found for item {1}", pendingItemQty, itemNumber);

				if(!string.IsNullOrEmpty(inv.ItemClass))
				{
					// Every fetched row counts toward the group total, because the class query
					// already limits rows to this item or items of its class.
					pendingGroupQty += inprogressTrans.Select(o => o.NetQuantity).Sum();
					pendingGroupQty += _pendingTrans.Where(o => o.ItemClass.Equals(inv.ItemClass, StringComparison.OrdinalIgnoreCase)).Select(o => o.NetQuantity).Sum();
					Logger.DebugFormat("Pending quantity of {0} found for group {1}", pendingGroupQty, inv.ItemClass);
				}

				try
				{
					status = IssueManager.IssueBin.CheckItemLimitsStatus(itemNumber, CurrentEmployee, quantity, pendingItemQty, pendingGroupQty, null, out failMessage, true);
					Logger.DebugFormat("CheckItemLimitStatus: Item '{0}', Employee '{1}', Qty {2}, Pending Qty {3}, Pending Group Qty {4} : status is {5} ({6})", itemNumber, CurrentEmployee, quantity, pendingItemQty, pendingGroupQty, status, failMessage);
				}
				catch(Exception ex)
				{
					// A failure to reach the limit check is treated as a lost connection rather
					// than as a limit breach.
					SetDisconnected(ex);
					failMessage = string.Format(ATRMessage.Unable_to_check_Item_Limits_0_, ex.Message);
				}
			}
			return status;
		}
		/// <summary>
		/// When a bin is chosen during an issue, this property contains the bin selected, in case a user needs to undo an issue, the bin can be automatically chosen.
		/// </summary>
		public string MostRecentIssueBin { get; set; }

		/// <summary>
		/// Create a collection of AtrLiteTrans reflecting what the ATR will do upon Apply Changes.
		/// Unless TakeScreenShoppingList is set, stations where Quantity >= Default are added ahead of the pending transactions.
		/// </summary>
		public IEnumerable<AtrLiteTrans> CreateTakeData()
		{
			// Runs lazily, so pending transactions are read at first enumeration, not at the call.
			// Stations from TakeAfterIssue are turned into zero-quantity TakeForPick transactions
			// in Waiting status. The pending transactions are then appended.
			IList<AtrLiteTrans> pending = ATRLiteManager.Global.GetPendingTransactionsInProgress();
			if(!Settings.Default.TakeScreenShoppingList)
			{
				IEnumerable<ATR.Data.STATION> takeList = Global.TakeAfterIssue().Where(o =>
					{
						if(o != null && !string.IsNullOrEmpty(o.Item) && !string.IsNullOrEmpty(o.CribBin))
						{
							// A station qualifies when its bin quantity, with null taken as 0,
							// reaches the effective default. Example: BinQuantity 5 and default 5
							// qualifies, while 4 does not. Non-serialized stations are also
							// skipped if a pending transaction already targets the same CribBin.
							return o.BinQuantity.GetValueOrDefault() >= o.EffectiveDefaultQty && (o.IsSerialized || !pending.Any (p => !string.IsNullOrEmpty (p.CribBin) && p.CribBin.Equals (o.CribBin)));
						}
						return false;
					});

				foreach(ATR.Data.STATION s in takeList)
				{
					if(s.IsSerialized)
					{
						// Serialized stations yield one transaction per available serial, ordered
						// by SERIALID. Serials already named in a pending transaction are skipped,
						// so the same serial is not listed twice.
						var serials = LocalSerial.GetList("CRIBBIN = {0} AND STATUS = {1}", "SERIALID", s.CribBin, (int)SerialStatus.Available);
						foreach(var localSerial in serials.Where (serial => !pending.Any (p => !string.IsNullOrEmpty (p.SerialID) && string.Equals (p.SerialID, serial.SerialID))))
						{
							var serialTrans = AtrLiteTrans.Create(s.Crib);
							serialTrans.CribBin = s.CribBin;
							serialTrans.EmployeeID = Global.CurrentEmployee;
							serialTrans.Item = s.Item;
							serialTrans.TransTime = LocalDateTimeHelper.CurrentTime;
							serialTrans.Mode = (byte)IssueMode.TakeForPick;
							serialTrans.Quantity = 0;
							serialTrans.UpdateStatus = (byte)ATR.StatusCodes.Waiting;
							serialTrans.User1 = Global.CurrentUser1;
							serialTrans.User2 = Global.CurrentUser2;
							serialTrans.User3 = Global.CurrentUser3;
							serialTrans.User4 = Global.CurrentUser4;
							serialTrans.User5 = Global.CurrentUser5;
							serialTrans.User6 = Global.CurrentUser6;
							serialTrans.WONo = CurrentWO == null ? (int?)null : CurrentWO.WONo;
							serialTrans.LotNo = s.StationLotNo;
							serialTrans.SerialID = localSerial.SerialID;
							yield return serialTrans;
						}
					}
					else
					{
						// A non-serialized station yields a single transaction that carries the
						// station's lot and the current employee, user fields and work order.
						var trans = AtrLiteTrans.Create(s.Crib);
						trans.CribBin = s.CribBin;
						trans.EmployeeID = Global.CurrentEmployee;
						trans.Item = s.Item;
						trans.TransTime = LocalDateTimeHelper.CurrentTime;
						trans.Mode = (byte)IssueMode.TakeForPick;
						trans.Quantity = 0;
						trans.UpdateStatus = (byte)ATR.StatusCodes.Waiting;
						trans.User1 = Global.CurrentUser1;
						trans.User2 = Global.CurrentUser2;
						trans.User3 = Global.CurrentUser3;
						trans.User4 = Global.CurrentUser4;
						trans.User5 = Global.CurrentUser5;
						trans.User6 = Global.CurrentUser6;
						trans.WONo = CurrentWO == null ? (int?)null : CurrentWO.WONo;
						trans.LotNo = s.StationLotNo;
						yield return trans;
					}
				}
			}

			// When TakeScreenShoppingList is set, only these pending transactions are returned.
			foreach(AtrLiteTrans t in pending)
			{
				yield return t;
			}
		}

		#region IComponent Members

		/// <summary>
		/// This event simply satisfies the requirement of IComponent and IDispose, nothing more
		/// </summary>
		public event EventHandler Disposed;
		public ISite Site { get; set; }

		#endregion

		/// <summary>
		/// Returns null when no employee is current. Otherwise it returns that employee's issue
		/// rows (and returns when issuesOnly is false), newest first. Each MyCribs entry must parse
		/// as an int, or int.Parse throws.
		/// </summary>
		public IList<TRANS> GetTransactionHistory(DateTime? beginDate, bool issuesOnly, bool allCribs)
		{
			if(!string.IsNullOrEmpty(CurrentEmployee))
			{
				var filterBuilder = new SQLFilterBuilder();
				filterBuilder.AppendFormat("ISSUEDTO = {0}", CurrentEmployee);
				if(issuesOnly)
				{
					filterBuilder.Append(" AND TYPEDESCRIPTION IN ('ISSUE','ISSRT')");
				}
				else
				{
					filterBuilder.Append(" AND TYPEDESCRIPTION IN ('ISSUE','ISSRT','RETN','RETNW')");
				}
				if(!allCribs)
				{
					filterBuilder.Append("AND CRIB IN (");
					foreach(string crib in Settings.Default.MyCribs)
					{
						filterBuilder.AppendFormat("{0},", int.Parse(crib));
					}
					// Removes the trailing comma left by the loop. Example: "1,2," becomes "1,2".
					// With an empty MyCribs the list holds NULL so that no crib matches.
					if (filterBuilder[filterBuilder.Length - 1] == ',')
						filterBuilder.Remove(filterBuilder.Length - 1, 1);
					else
						filterBuilder.Append("NULL");
					filterBuilder.Append(')');
				}
				// The begin date is inclusive. Without one, all dates are returned.
				if(beginDate.HasValue)
					filterBuilder.AppendFormat(" AND TRANSDATE >= {0}", beginDate.Value);
				return TRANS.GetReadOnlyList(filterBuilder.GetFilterString(), "TRANSDATE DESC", filterBuilder.Parameters);
			}
			return null;
		}

		/// <summary>
		/// Returns false unless GetBinAdjustmentInfo is set and returns true, a lot number is
		/// resolved, the broken rules allow it and the hardware adjust succeeds. The changer is
		/// attached to the station so that TestForLotNumber can read NewBinQuantity. Any exception
		/// is reported through OnErrorMessage and yields false.
		/// </summary>
		public bool AdjustQuantity(STATION station, bool adjustNotCount)
		{
			bool success = false;

			try
			{
				bool useAdjustUsage = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false);

				var countOptions = InventoryManager.CountFlags.None;
				if(!adjustNotCount)
				{
					// A count, as opposed to an adjust, sets OverrideIsAdjustCountInbound. The
					// Purchasing AdjustUsage setting adds UseAdjustUsageOption to either mode.
					countOptions = InventoryManager.CountFlags.OverrideIsAdjustCountInbound;
				}

				if(useAdjustUsage)
				{
					countOptions |= InventoryManager.CountFlags.UseAdjustUsageOption;
				}

				var binChanger = BinQuantityChanger.Create(station);
				station.BinQuantityChanger = binChanger;
				// Falls back to DefaultEmployee when no employee is current.
				binChanger.EmployeeId = string.IsNullOrEmpty(Global.CurrentEmployee) ? DefaultEmployee : Global.CurrentEmployee;
				binChanger.CountOptions = countOptions;

				if(GetBinAdjustmentInfo != null)
				{
					// The UI fills in the changer here. The lot branches below still run when it
					// returns false, but the adjust then stops.
					bool getInfoOk = GetBinAdjustmentInfo(adjustNotCount, binChanger);

					bool useLotNumberOverride = Settings.Default.CribBinLotNoProcess;
					bool lotNumberProceed = false;
					//If there is no bin or lot number, then there is no need to scan the lot number
					if (useLotNumberOverride && station.StationLotNo.GetValueOrDefault() == 0 && binChanger.NewBinQuantity == 0 && station.BinQuantity.GetValueOrDefault() == 0)
						lotNumberProceed = true;
					else if (useLotNumberOverride && station.StationLotNo.GetValueOrDefault() != 0 && binChanger.NewBinQuantity <= station.BinQuantity.GetValueOrDefault())
					{
						// Reached when the bin already has a lot and the quantity is not going up,
						// so the bin's own lot is reused without prompting. Example: lot 7 with
						// BinQuantity 10 and NewBinQuantity 4 keeps lot 7.
						var lotNumberInfo = LotNumber.Get(station.StationLotNo.Value);
						if (lotNumberInfo != null)
							binChanger.LotNo = lotNumberInfo.LotNo;
						lotNumberProceed = true;
					}
					else
					{
						LotNumber lotNumberInfo = null;
						// Every other case goes through lot resolution with no source bin, which
						// may prompt the user. When CribBinLotNoProcess is off, it returns true
						// with no lot.
						lotNumberProceed = TestForLotNumber(station, null, out lotNumberInfo);
						if (lotNumberProceed && lotNumberInfo != null)
						{
							binChanger.LotNo = lotNumberInfo.LotNo;
						}
					}

					// The hardware adjustment runs after the broken rules are checked and before
					// the save. The save happens only if the hardware call succeeds.
					if (lotNumberProceed && getInfoOk)
					{
						bool shouldContinue = false;
						// Errors stop the adjust after a message, while warnings let the user
						// choose Yes to continue.
						if(binChanger.BrokenRulesCollection.ErrorCount > 0)
						{
							Global.OnErrorMessage(string.Format(CommonResources.ATRMessage.Unable_to_adjust_quantity_0_, binChanger.BrokenRulesCollection));
						}
						else if(binChanger.BrokenRulesCollection.WarningCount > 0)
						{
							shouldContinue = Global.OnWarningMessage(string.Format(CommonResources.ATRMessage._0_Do_you_want_to_continue, binChanger.BrokenRulesCollection)
								, MessageBoxButtons.YesNo) == DialogResult.Yes;
						}
						else
						{
							shouldContinue = true;
						}
						// Thanks to short-circuiting, the machine is only told to adjust when
						// shouldContinue is true.
						if(shouldContinue && ValviVik.ATR.Hardware.MachineManager.GlobalManager.Adjust(station.CribBin, binChanger.NewBinQuantity))
						{
							// Save returns the saved instance, and it is reassigned so the check
							// below reads the stored quantity.
							station = station.Save();

							success = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				success = false;
				Global.OnErrorMessage(ATRMessage.Unable_to_adjust_bin_quantity, ex.Message, true, ex);
			}

			// Runs after both success and failure, but only acts on success. When the saved
			// quantity is above the ATR station's stored quantity, DateLastReceipt is stamped.
			// Example: 3 to 8 stamps it, while 8 to 3 does not.
			var originalATRStation = ATR.Data.STATION.Get(station.CribBin);
			if(success && originalATRStation != null)
			{
				if (station.BinQuantity > originalATRStation.BinQuantity)
				{
					originalATRStation.DateLastReceipt = LocalDateTimeHelper.CurrentTime;
					originalATRStation = originalATRStation.Save();
				}
			}

			return success;
		}
		/// <summary>
		/// This function returns the current LotNumber if there is one, or if the standard process of resolving the lotnumber does not set one, it calls the GetLotNumber delegate that is sent in
		/// </summary>
		/// <param name="station">The Station object to return the LotNumber to</param>
		/// <param name="lotNumber">Out Value: Returns the LotNumber determined by the Global Setting </param>
		public bool TestForLotNumber(ATR.Data.STATION station, out LotNumber lotNumber)
		{
			bool proceed = true;
			lotNumber = null;
			if(Settings.Default.CribBinLotNoProcess && station != null && station.InventryObject != null)
			{
				int lotNo = station.StationLotNo.GetValueOrDefault();
				bool trackLot = station.InventryObject.TrackLotNumber.GetValueOrDefault(false);

				var type = station.InventryObject.GetItemType();
				var qty = station.BinQuantity.GetValueOrDefault(0);

				if(trackLot)
				{
					proceed = false;

					lotNumber = GetLotNumber(station.InventryObject.ItemNumber, station.StationLotNo);
					if(lotNumber != null)
					{
						// A lot that differs from the bin's current lot is refused while the bin
						// holds stock. The warning is shown only when no station names this bin as
						// its PRIMARYCRIBBIN. An empty bin can be reassigned if the user confirms
						// with OK.
						if(trackLot && lotNo != 0 && lotNumber.LotNo != 0 && lotNumber.LotNo != lotNo)
						{
							string oldLotNumber = LotNumber.GetField<string>("LOTNUMBER", lotNo);
							if(qty > 0)
							{
								if(ValviVik.ATR.Data.STATION.Count("PRIMARYCRIBBIN = {0}", station.CribBin) == 0 )
								{
									var WARN_BIN_CONTAINS_LOT = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_CONTAINSLOT_1_ONLYONELOTNUMBERCANBEASSOCIATEDTOABINATTIME, station.CribBin, oldLotNumber);
									OnWarningMessage(WARN_BIN_CONTAINS_LOT);
								}
							}
							else//Bin is empty, allow reassigning lotnumber with warning
							{
								string newLotNumber = LotNumber.GetField<string>("LOTNUMBER", lotNumber.LotNo);
								var WARN_BIN_ASSIGNED_TO_LOT_WILL_REASSIGN = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_ASSIGNEDTOLOT_1_WILLREASSIGNTOLOT_2_, station.CribBin, oldLotNumber, newLotNumber);
								if(OnWarningMessage(WARN_BIN_ASSIGNED_TO_LOT_WILL_REASSIGN, MessageBoxButtons.OKCancel) == DialogResult.OK)
								{
									station.StationLotNo = lotNumber.LotNo;
									proceed = true;
								}
							}
						}
						else
						{
							// When the lot matches, or the bin has no lot yet, the lot is assigned
							// unless the bin holds stock without a lot. Example: quantity 5 with
							// StationLotNo 0 is refused, while quantity 0 is assigned.
							if(trackLot && qty != 0 && station.StationLotNo.GetValueOrDefault(0) == 0)
							{
								var WARN_BIN_MUST_BE_EMPTY_TO_ASSIGN_LOTNUMBER = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_MUSTBEEMPTYTOASSIGNLOTNUMBER, station.CribBin);
								OnWarningMessage(WARN_BIN_MUST_BE_EMPTY_TO_ASSIGN_LOTNUMBER);
							}
							else
							{
								station.StationLotNo = lotNumber.LotNo;
								proceed = true;
							}
						}
						// ask to activate lot if selected an inactive lot number
						if(proceed && GlobalSettingsCache.Get("Options", "LotActivation", false) && lotNumber.LotNo != 0 && lotNumber.LotInactive)
						{
							// Choosing OK only clears LotInactive on the returned object; nothing
							// here saves it. Cancel turns the whole result into false.
							var WARN_LOT_INACTIVE_WILL_ACTIVATE_LOT = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_LOT_0_INACTIVEWILLACTIVATELOT, lotNumber.LotNumberMember);
							if(OnWarningMessage(WARN_LOT_INACTIVE_WILL_ACTIVATE_LOT, MessageBoxButtons.OKCancel) == DialogResult.OK)
							{
								lotNumber.LotInactive = false;
								proceed = true;
							}
							else
							{
								proceed = false;
							}
						}
					}
				}
			}
			return proceed;
		}

		/// <summary>
		/// This function returns the current LotNumber if there is one, or if the standard process of resolving the lotnumber does not set one, it calls the GetLotNumber delegate that is sent in
		/// </summary>
		/// <param name="station">The station object</param>
		/// <param name="lotNumber">LotNumber found during this function</param>
		public bool TestForLotNumber(STATION station, string binFrom,  out LotNumber lotNumber)
		{
			bool proceed = true;
			lotNumber = null;
			if(Settings.Default.CribBinLotNoProcess && station != null && station.InventoryItem != null)
			{
				int lotNo = station.StationLotNo.GetValueOrDefault();
				bool trackLot = station.InventoryItem.TrackLotNumber;

				var type = station.InventoryItem.GetItemType();
				var qty = station.BinQuantity.GetValueOrDefault(0);

				if(trackLot)
				{
					proceed = false;

					STATION fromStation = null;
					// The assignment inside the condition loads the source station. Its lot is
					// used only when it is nonzero.
					if(!string.IsNullOrEmpty(binFrom) && (fromStation = STATION.Get(binFrom)) != null  && fromStation.StationLotNo.GetValueOrDefault() != 0)
					{
						//Use the lotnumber of the binfrom if it has one
						lotNumber = LotNumber.Get(fromStation.StationLotNo);
					}
					else
					{
						lotNumber = GetLotNumber(station.InventoryItem.ItemNumber, station.StationLotNo);
					}
					if(lotNumber != null)
					{

						if(station.InventoryItem.TrackLotNumber && lotNo != 0 && lotNumber.LotNo != 0 && lotNumber.LotNo != lotNo)
						{
							string oldLotNumber = LotNumber.GetField<string>("LOTNUMBER", lotNo);
							if(qty > 0)
							{
								var WARN_BIN_CONTAINS_LOT = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_CONTAINSLOT_1_ONLYONELOTNUMBERCANBEASSOCIATEDTOABINATTIME, station.CribBin, oldLotNumber);
								OnWarningMessage(WARN_BIN_CONTAINS_LOT);
							}
							else//Bin is empty, allow reassigning lotnumber with warning
							{
								string newLotNumber = LotNumber.GetField<string>("LOTNUMBER", lotNumber.LotNo);
								var WARN_BIN_ASSIGNED_TO_LOT_WILL_REASSIGN = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_ASSIGNEDTOLOT_1_WILLREASSIGNTOLOT_2_, station.CribBin, oldLotNumber, newLotNumber);
								if(OnWarningMessage(WARN_BIN_ASSIGNED_TO_LOT_WILL_REASSIGN, MessageBoxButtons.OKCancel) == DialogResult.OK)
								{
									station.StationLotNo = lotNumber.LotNo;
									proceed = true;
								}
							}
						}
						else
						{
							// Example: a bin with quantity 5 and no lot, whose attached changer
							// sets NewBinQuantity to 0, is allowed the lot, because the bin is
							// being emptied.
							if(station.IsTrackLotNumber && qty != 0 && station.StationLotNo.GetValueOrDefault(0) == 0 && (station.BinQuantityChanger == null || station.BinQuantityChanger.NewBinQuantity > 0))
							{
								var WARN_BIN_MUST_BE_EMPTY_TO_ASSIGN_LOTNUMBER = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_BIN_0_MUSTBEEMPTYTOASSIGNLOTNUMBER, station.CribBin);
								OnWarningMessage(WARN_BIN_MUST_BE_EMPTY_TO_ASSIGN_LOTNUMBER);
							}
							else
							{
								station.StationLotNo = lotNumber.LotNo;
								proceed = true;
							}
						}
						// ask to activate lot if selected an inactive lot number
						if(proceed && !AutoLocalContext<bool>.GetCurrent("SKIPLOTACTIVATIONRULE") && GlobalSettingsCache.Get("Options", "LotActivation", false) && lotNumber.LotNo != 0 && lotNumber.LotInactive)
						{
							var WARN_LOT_INACTIVE_WILL_ACTIVATE_LOT = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_LOT_0_INACTIVEWILLACTIVATELOT, lotNumber.LotNumberMember);
							if(OnWarningMessage(WARN_LOT_INACTIVE_WILL_ACTIVATE_LOT, MessageBoxButtons.OKCancel) == DialogResult.OK)
							{
								lotNumber.LotInactive = false;
								proceed = true;
							}
							else
							{
								// Declining activation returns false at once, the same as setting
								// proceed to false.
								return false; // asked to abort activation
							}
						}
					}
				}
			}

			return proceed;
		}

		#region Delegates

		/// <summary>
		/// This delegate gets a lotnumber from the UI if there is not one already assigned
		/// That functionality should not be in the BOL
		/// </summary>
		public Func<string, int?, LotNumber> GetLotNumber { get; set; }

		/// <summary>
		/// Receives adjustNotCount and the new changer, and returns false to cancel. When the
		/// delegate is null, AdjustQuantity returns false without touching the bin.
		/// </summary>
		public Func<bool, BinQuantityChanger, bool> GetBinAdjustmentInfo { get; set; }

		#endregion

		/// <summary>
		/// The doubled braces keep {0} as the placeholder for keyName, while the table type is
		/// written in as a number. Example: table type 3 gives "KEYNAME = {0} AND TABLETYPE = 3".
		/// </summary>
		public int CountLinkedFiles(string keyName, ValviVik.CribMaster.Data.LinkedFiles.TableTypes tableType)
		{
			string filter = string.Format("KEYNAME = {{0}} AND TABLETYPE = {0}", (int)tableType);
			return ATR.Data.LinkedFiles.Count(filter, keyName);
		}
		/// <summary>
		/// Names ending in html, htm, aspx or exe are kept as they are. Any other name is kept only
		/// if File.Exists finds it. imagesOnly adds an extension filter in SQL. Only the list query
		/// runs inside the try, and a failure there yields an empty sequence. The filtering runs
		/// lazily in the loop below.
		/// </summary>
		public IEnumerable<string> GetLinkedFiles(string keyName, ValviVik.CribMaster.Data.LinkedFiles.TableTypes tableType, bool imagesOnly = false)
		{
			IEnumerable<string> enumerable = null;
			try
			{
				string filter = string.Format("KEYNAME = {{0}} AND TABLETYPE = {0}", (int)tableType);

				if (imagesOnly)
				{

					StringBuilder sb = new StringBuilder(filter);
					sb.Append(" AND (");
					sb.Append("FILENAME LIKE '%.JPG' OR FILENAME LIKE '%.BMP' OR FILENAME LIKE '%.JPEG' OR FILENAME LIKE '%.PNG' OR FILENAME LIKE '%.GIF' OR FILENAME LIKE '%.TIF')");
					filter = sb.ToString();
				}
				enumerable = 
					ATR.Data.LinkedFiles.GetReadOnlyList(filter, "KEYNAME", keyName).Select(o => new { o, f = o.FileName }).Where(
					a => !string.IsNullOrEmpty(a.f) && (a.f.EndsWith("html", StringComparison.CurrentCultureIgnoreCase) || a.f.EndsWith("aspx", StringComparison.CurrentCultureIgnoreCase) || a.f.EndsWith("htm", StringComparison.CurrentCultureIgnoreCase)
					|| a.f.EndsWith("exe", StringComparison.CurrentCultureIgnoreCase) ||
					System.IO.File.Exists(a.f))).Select(a => a.f);
			}
			catch (Exception)
			{ }

			if (enumerable != null)
			{
				foreach (string s in enumerable)
				{
					yield return s;
				}
			}
		}

		/// <summary>
		/// Matches by extension, ignoring case, and unlike the imagesOnly filter it also accepts
		/// .pdf.
		/// </summary>
		public bool IsSupportedImage(string link)
		{
			return !string.IsNullOrEmpty(link) && (link.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) || link.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase) || link.EndsWith(".bmp", StringComparison.CurrentCultureIgnoreCase) || link.EndsWith(".gif", StringComparison.CurrentCultureIgnoreCase)
				|| link.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) || link.EndsWith(".tif", StringComparison.CurrentCultureIgnoreCase) || link.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase));
		
		}

		/// <summary>
		/// Drops the cached filtered station list.
		/// </summary>
		internal void ClearCache()
		{
			_cachedStationFilteredList = null;
		}

		/// <summary>
		/// Returns true when any ItemInventory row exists in a crib served by a connected machine.
		/// The Count &gt; 0 guard means the loop appends at least one entry, so removing the last
		/// character always drops a trailing comma. A query failure marks the manager disconnected
		/// and returns false.
		/// </summary>
		public bool BinsToBeCounted()
		{
			bool bins = false;

			if(Connected && MachineManager.GlobalManager.Machines.Count > 0)
			{
				try
				{
					var countBuilder = new SQLFilterBuilder("ItemInventory.Crib in (");

					foreach(ValviVik.ATR.MachineManagement.IMachine machine in MachineManager.GlobalManager.Machines)
					{
						countBuilder.AppendFormat("{0},", machine.Crib);
					}
					countBuilder.Remove(countBuilder.Length - 1, 1);
					countBuilder.Append(")");

					bins = (ValviVik.CribMaster.Data.ItemInventory.Count(countBuilder.GetFilterString(), countBuilder.Parameters) > 0);
				}
				catch(Exception ex)
				{
					SetDisconnected(ex);
				}
			}
			return bins;
		}

		/// <summary>
		/// Returns the detail number of an open reservation (any status but Closed) for this serial
		/// and bin, reserved for the current employee, when that number differs from the one given.
		/// Example: 10 in with 12 found gives 12. A zero or negative input, or being disconnected,
		/// returns the input unchanged.
		/// </summary>
		private static int GetSerialIDReservationDetailNo(int currentReservationDetailNo, string serialId, string cribBin)
		{
			if(Connected && currentReservationDetailNo > 0)
			{
				var openReservationForSerialID = ReservationDetail.GetList("ReservationCribbin = {0} AND ReservationSerialID = {1} AND ReservationDetailStatus <> {2} AND EXISTS(SELECT ReservationNo from Reservation WHERE ReservationNo = ReservationDetail.ReservationNo AND ReservedForEmployee = {3})",
					string.Empty, cribBin, serialId, (int)ReservationStatus.Closed, Global.CurrentEmployeeOrDefault);
				if(openReservationForSerialID != null && openReservationForSerialID.Count > 0 && openReservationForSerialID.First().ReservationDetailNo != currentReservationDetailNo)
				{
					currentReservationDetailNo = openReservationForSerialID.First().ReservationDetailNo;
				}
			}
			return currentReservationDetailNo;
		}

	}
}
