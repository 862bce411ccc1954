/*
 * Issues a requested quantity from one station bin to the current employee. The bin is checked
 * first: stock, item access, overdue items, item limits, reservations, lot expiry, the pre-open
 * checklist, issue delay and third-party authorisation. Any failing check ends the issue early.
 * Serialized bins then pick a serial, using CribMaster's IssueBin rules when connected and the
 * local serial list when offline. Other bins book a pending AtrLiteTrans, may authorise a card
 * payment, open the hardware and confirm the count, undoing the booking when dispensing fails. The
 * finally block saves the station on every exit, except when an exception escapes or the
 * stop-login check fires.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonResources;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using static ValviVik.ATR.BOL.ThirdPartyAuthorize;
using Csla.Validation;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;


#endregion

namespace ValviVik.ATR.BOL
{
  public partial class ATRLiteManager : IDisposable , System.ComponentModel.IComponent
  {

    /// <summary>
    /// Returns the final value of success, which several paths set to false without returning
    /// early. The hardwareError output is set when the machine refuses to open or reopen. It is
    /// also set when the user cancels at the expired-lot prompt.
    /// </summary>
    public bool Issue(ValviVik.ATR.Data.STATION cribBin, Inventry inv,
      int quantity, out bool hardwareError)
    {
      // Starts true, so a path that changes nothing reports success. Every failure branch must
      // clear it explicitly, because the finally block does not alter it.
      bool success = true;
#pragma warning disable 612
      // Only bins that are CSLA child objects are reloaded. The reassignment means every later
      // read, and the final SaveStation, works on the refreshed instance rather than the one
      // passed in.
      if(cribBin is Csla.WORMapper.IChild && ((Csla.WORMapper.IChild) cribBin).IsChild)
      {
        //Refresh cribBin before using because the qty might have been over written by the previous issue
        cribBin = cribBin.Refresh();
      }
#pragma warning restore 612
      string msg;
      hardwareError = false;
      // Read by the finally block. It is cleared in two cases: when an exception leaves the outer
      // try, and when CheckStopLoginOnDisconnectLogout returns true. Otherwise the station is
      // saved even after an early return.
      var saveStation = true;

      try
      {
        // Zero or negative quantities fail silently, with no message, but the finally block still
        // saves the station.
        if (quantity <= 0)
        {
          return false;
        }

        if (cribBin == null)
        {
          OnWarningMessage(ATRMessage.Selected_item_unavailable, MessageBoxButtons.OK);
          success = false;
        }
        else
        {
          Logger.InfoFormat("Issuing {0} items from cribbin {1}", quantity, cribBin.CribBin);
          var severity = RuleSeverity.Information;
          msg = string.Empty;

          // A null BinQuantity counts as too little stock. For example, BinQuantity 3 and quantity
          // 5 make 3 >= 5 false, so the error is shown and no dispensing is attempted.
          if (cribBin.BinQuantity == null || (cribBin.BinQuantity >= quantity) == false)
          {
            OnErrorMessage(ATRMessage.The_selected_bin_does_not_have_enough_quantity_for_issue);
            success = false;
          }
          else if (ItemAccessCheck(inv, out msg) == false)
          {
            OnErrorMessage(msg);
            success = false;
          }
          else
          {
            // The overdue check only acts when the item's class has restriction option 0, which
            // includes a missing class record. A Warning lets the user continue with OK. An Error
            // always stops the issue. Other severities fall through.
            if (CurrentEmployeeHasOverdueItems(out severity, out msg))
            {
              var record = ITEMCLASS.GetFirst("ItemClass={0}", string.Empty, inv.ItemClass);
              var optionEmployeeRestrictTransactions = record?.ItemRestrictionOption ?? 0;
              if (optionEmployeeRestrictTransactions == 0)
              {
                if (severity == RuleSeverity.Warning)
                {
                  if (OnWarningMessage(msg, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                  {
                    return false;
                  }
                }
                else if (severity == RuleSeverity.Error)
                {
                  OnWarningMessage(msg, MessageBoxButtons.OK);
                  success = false;
                  return false;
                }
              }
            }
            
            // Check ItemLimits

            if(Connected)
              // Check ItemLimits - just to get this done we allow local issuing without itemlimits enforcement
            {
              // Item limits are only checked when connected. When a limit is exceeded, an override
              // object is built and handed, with the message, to the ItemLimitOverrideRequested
              // handler. With no subscriber, the null result reads as false and the issue stops.
              if (CheckItemLimits(inv, quantity, out msg) == IssueBin.ItemLimitStatus.LimitExceeded)
              {
                var crib = ValviVik.CribMaster.Data.STATION.Get(cribBin.CribBin);
                // If CribMaster has no matching station, the exceeded limit does not stop the
                // issue and no override reason is recorded.
                if (crib != null)
                {

                  var issueLimitBin = IssueBin.Create();
                  issueLimitBin.Initialize(crib, quantity, IssueBinFlags.None);
                  var itemLimitOverride = issueLimitBin.ItemLimitOverride;
                  // An existing override attached to the IssueBin is reinitialised. Otherwise a
                  // new one is created from the bin.
                  if (itemLimitOverride == null)
                  {
                    itemLimitOverride = ItemLimitOverride.Create(issueLimitBin);
                  }
                  else
                  {
                    itemLimitOverride.Initialize(issueLimitBin);
                  }
                  itemLimitOverride.IssueToEmployee = CurrentEmployee;

                  var bResult = ItemLimitOverrideRequested?.Invoke(itemLimitOverride, msg);
                  if (!bResult.GetValueOrDefault())
                  {
                    return false;
                  }
                  // The override's reason is kept on the manager, so later transaction code can
                  // use it.
                  TransReason = itemLimitOverride.TransReason;
                }
              }
            }

            // Also reused in the connected multi-serial path to decide whether a chosen serial's
            // own reservation is looked up.
            var resLimitsEnforced = Connected
                                    && GlobalSettingsCache.Get("Options", "EnableItemLimits", false);

            // Zero means no reservation. It stays zero unless the current employee holds an open
            // reservation detail on this bin, and it is passed to every transaction created below.
            var defaultReservationNo = 0;
            {
#region Reservation processing
              if (resLimitsEnforced)
              {
                try
                {
                  // Gives every reservation detail on this bin that has not been issued yet,
                  // whoever it belongs to.
                  var reservedDetailsWithCribBins = ReservationDetail.GetList("ReservationCribbin = {0} AND ReservationDetailStatus <> {1}",
                                                                              string.Empty,
                                                                              cribBin.CribBin,
                                                                              ReservationDetail.Statuses.Issued);
                  if (reservedDetailsWithCribBins.Count > 0)
                  {
                    // Get Reservations for users
                    var currentUserDetails = reservedDetailsWithCribBins.Where((x) =>
                                                                                 x.ReservationObject.ReservedForEmployee.Equals(
                                                                                   CurrentEmployee));

                    if (currentUserDetails.Count() > 0)
                    {
                      // Takes the employee's lowest detail number. For example, open details 12
                      // and 7 give 7.
                      defaultReservationNo = currentUserDetails.OrderBy((x) => x.ReservationDetailNo).First()
                                                               .ReservationDetailNo;
                    }

                    // A null Serialized counts as 0. The reservation time-limit and
                    // reserved-quantity checks run only for non-serialized bins.
                    if ((cribBin.Serialized ?? 0) == 0)
                    {
                      var iBin = ValviVik.CribMaster.Data.STATION.Get(cribBin.CribBin);
                      var issueBinTest = IssueBin.Create();
                      issueBinTest.Initialize(iBin, quantity, IssueBinFlags.None);
                      issueBinTest.ReservationDetailNo = defaultReservationNo;

                      var warningMessage = string.Empty;

                      // Adds the quantities of issue transactions for this bin that are not yet
                      // synced: pending rows in the database plus the in-memory _pendingTrans
                      // list. The limits therefore see the real outstanding amount. For example, a
                      // request of 2 with 3 pending is checked as 5.
                      int pendingQty = 0;
                      var atrLiteTrans = AtrLiteTrans.GetReadOnlyList(
                        "UpdateStatus = {0} AND (CribBin = {1})", "",
                                                                   (byte) AtrLiteTrans.UpdateStatuses.Pending,
                        cribBin.CribBin);
                      pendingQty += atrLiteTrans
                                    .Where(x => x.TransType.Equals(RFIDTransType.ISSUE))
                                    .Select(o => o.NetQuantity)
                                    .Sum();
                      pendingQty += _pendingTrans.Where(x => x.TransType.Equals(RFIDTransType.ISSUE))
                                                 .Select(o => o.NetQuantity)
                                                 .Sum();
                      // A hard time-limit breach stops the issue with the returned message.
                      if(!Reservation.CheckReservationTimeLimits(cribBin.CribBin, quantity + pendingQty,
                        out warningMessage, defaultReservationNo))
                      {
                        success = false;
                        OnWarningMessage(warningMessage);
                        return false;
                      }

                      // Among the broken rules, only one whose name contains CheckReservedQuantity
                      // and whose severity is Error stops the issue. Every other broken rule is
                      // ignored here.
                      if (!issueBinTest.IsValid)
                      {
                        var accessErorr = issueBinTest.BrokenRulesCollection.FirstOrDefault((x) => x.RuleName.Contains("CheckReservedQuantity"));
                        if (accessErorr != null)
                        {
                          if (accessErorr.Severity == RuleSeverity.Error)
                          {
                            OnWarningMessage(accessErorr.Description, MessageBoxButtons.OK);
                            success = false;
                            return false;
                          }

                        }
                      }

                      // Time-limit warnings are shown, but the issue carries on.
                      if (!Reservation.CheckReservationTimeLimitWarnings(cribBin.CribBin, quantity + pendingQty,
                        out warningMessage, defaultReservationNo))
                      {
                        OnWarningMessage(warningMessage);
                      }

                    }
                  }
                }
                catch (Exception e)
                {
                  // Any exception during reservation checks fails the issue. The station is still
                  // saved, because this catch returns normally.
                  success = false;
                  OnErrorMessage("Failed to check reservation limits", e);
                  return false;
                }
              }
#endregion
            }
            //Check lot number expiration
            if (CheckLotNumberExpired(cribBin))
            {
              string message;
              // Offline with IssueLotConfirmation set, the lot comes from the local table. In
              // every other case it is read from CribMaster. Cancel ends the issue and also sets
              // hardwareError.
              if (Connected == false && Settings.Default.IssueLotConfirmation)
              {
                var expiredLotNumber = LocalLotNumber.Get(cribBin.StationLotNo);
                message =
                  $"{string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_LOTEXPIRED, expiredLotNumber.LotNumberMember, expiredLotNumber.LotExpirationDate)}\r\nPress OK to continue or Cancel to stop issue";
              }
              else
              {
                var expiredLotNumber = LotNumber.Get(cribBin.StationLotNo);
                message =
                  $"{string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_LOTEXPIRED, expiredLotNumber.LotNumberMember, expiredLotNumber.LotExpirationDate)}\r\nPress OK to continue or Cancel to stop issue";
              }

              if (OnWarningMessage(message, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
              {
                hardwareError = true;
                success = false;
                return false;
              }

            }

            TimeSpan? duration = null;
            bool? checkResult = null;
            // The checklist runs before opening only when the item uses one, the kiosk is
            // connected, and ChecklistAfterOpen is off. In other cases only the CheckListAfterOpen
            // calls further down run.
            if (inv.UseCheckList == 1
                && Connected
                && Settings.Default.ChecklistAfterOpen == false)
            {
              try
              {
#pragma warning disable 612
                var inventry = INVENTRY.Get(inv.ItemNumber);
#pragma warning restore 612
                var stopWatchStartTime = DateTime.Now;

                // Any result other than true, whether false or null, stops the issue before the
                // hardware is touched.
                checkResult = VerifyChecklist(inventry, 0);

                if (checkResult != true)
                {
                  return false;
                }

                // The duration covers only the VerifyChecklist call and is recorded only when
                // RecordChecklistDuration is set. Otherwise it stays null.
                if (Settings.Default.RecordChecklistDuration)
                {
                  var stopWatchEndTime = DateTime.Now;
                  duration = stopWatchEndTime.Subtract(stopWatchStartTime);
                }
              }
              catch(Exception e)
              {
                // A failure here marks the manager as disconnected and the issue continues without
                // a checklist result.
                SetDisconnected(e);
              }
            }

            if (cribBin.DateLastReceipt != null)
            {
              // The bin's interval takes precedence over the item's, and 0 disables the delay. For
              // example, a receipt 10.7 minutes ago truncates to 10. With a delay of 30, the
              // prompt says 20 minutes are left, and OK continues.
              var issueDelay = cribBin.DelayedIssueInterval ?? inv.DelayedIssueInterval ?? 0;

              if (issueDelay != 0)
              {
                var delayTimeElapsed = (int) (LocalDateTimeHelper.CurrentTime - cribBin.DateLastReceipt.Value).TotalMinutes;
                if (delayTimeElapsed < issueDelay)
                {
                  msg =
                    string.Format(
                                  ATRMessage.Item_0_has_an_1_minutes_left_to_reach_its_issue_delay_time,
                                  cribBin.Item, (issueDelay - delayTimeElapsed));

                  if (OnWarningMessage(msg, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                  {
                    return false;
                  }
                }
              }
            }

            // The external check only runs when a provider other than None is configured. A
            // rejection clears success without returning, so nothing is dispensed and the station
            // is still saved.
            if (Settings.Default.ThirdPartyAuthorization != ThirdParty.None.ToString() && !ThirdPartyAuthorize.Global.Validate(
              CurrentEmployee, inv.ItemNumber, quantity, ClientCrib, out msg))
            {
              OnWarningMessage(msg, MessageBoxButtons.OK);
              success = false;
            }
            else if(cribBin.Serialized == 1)
            {
              // While serials are handled, the CribMaster context is switched to the bin's own
              // crib. It is set back to ClientCrib when this branch finishes without returning.
              ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = MachineManagement.Utilities.CribOf(cribBin.CribBin);
              // The local serials for this bin, kept only when their status allows issuing.
              var localSerials = cribBin.SerialIDCollection.Where(s => IsAllowedIssueSerialStatus(s));


              // Every AtrLiteTrans that has a serial and an UpdateStatus other than 2, across all
              // bins. Serials found here are treated as already in flight.
              var pendingTranses = 
                AtrLiteTrans.GetList("SERIALID IS NOT NULL AND UPDATESTATUS <> 2");

              // This check runs again before each hardware call below. When it returns true, the
              // station is not saved.
              if(CheckStopLoginOnDisconnectLogout())
              {
                saveStation = false;
                return false;
              }
              if(Connected)
              {
                // Initialised with the bin's default quantity so CribMaster can supply the
                // available serial IDs and run its issue rules.
                var issueBin = new IssueBin();
                var cribbin = ValviVik.CribMaster.Data.STATION.Get(cribBin.CribBin);
                if(cribbin == null)
                {
                  // This throw reaches the outer catch, which disables the station save and
                  // rethrows to the caller.
                  throw new System.Exception(ATRMessage.Unable_to_fetch_bin_from_CribMaster_database);
                }

                issueBin.ReservationDetailNo = defaultReservationNo;
                issueBin.Initialize(cribbin, cribbin.EffectiveDefaultQty, IssueBinFlags.None);
                var issueObject = IssueManager.Create();
                issueObject.EmployeeID = CurrentEmployee;
                issueObject.WONo = CurrentWO?.WONo;
                // Each of the six user fields is copied onto the issue only when its user table is
                // in use for the current context.
                var userTableInfoList = BinaryImage.GetUserTableInfo();
                var userTableInfo = GetUserTableInfo(userTableInfoList, 1);
                var userInfo2 = GetUserTableInfo(userTableInfoList, 2);
                var userInfo3 = GetUserTableInfo(userTableInfoList, 3);
                var userInfo4 = GetUserTableInfo(userTableInfoList, 4);
                var userInfo5 = GetUserTableInfo(userTableInfoList, 5);
                var userInfo6 = GetUserTableInfo(userTableInfoList, 6);

                if(userTableInfo.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User1 = CurrentUser1;
                }

                if(userInfo2.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User2 = CurrentUser2;
                }

                if(userInfo3.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User3 = CurrentUser3;
                }

                if(userInfo4.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User4 = CurrentUser4;
                }

                if(userInfo5.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User5 = CurrentUser5;
                }

                if(userInfo6.IsUsed(Global.CurrentUserTableContext))
                {
                  issueObject.User6 = CurrentUser6;
                }

                // Keeps local serials that CribMaster also lists as available and that have no
                // pending transaction.
                List<LocalSerial> receivedSerialIDs = new List<LocalSerial>(from i in issueBin.AvailableSerialIDList
                                                                            from j in localSerials
                                                                            where i.SerialID == j.SerialID 
                                                                            where !pendingTranses.Any(pt =>  pt.SerialID.Equals(j.SerialID))
                                                                            select (j));

                if(receivedSerialIDs.Count == 0)
                {
                  OnErrorMessage(ATRMessage.No_serial_ids_available);
                  success = false;
                  return false;
                }

                // The same list of rule identifiers is passed to every OnWarningOrError call in
                // the connected serialized path.
                var purgeMessage  = new[]
                                      {
                                        "rule://IssuePermissionRequiredExceptOnATR/CribBin",
                                        "rule://ValidateUserField/User1",
                                        "rule://ValidateUserField/User2",
                                        "rule://ValidateUserField/User3",
                                        "rule://ValidateUserField/User4",
                                        "rule://ValidateUserField/User5",
                                        "rule://ValidateUserField/User6",
                                        "rule://CheckListRequired/RequiresCheckList"
                                      };

                // With one serial, the rules are validated before the bin opens for a single unit.
                // The transaction is recorded when the hardware succeeds or BookOnHardwareFailure
                // is set. A refused open just clears success, without setting hardwareError.
                if(receivedSerialIDs.Count == 1)
                {
                  issueBin.SerialID = receivedSerialIDs[0].SerialID;
                  if(OnWarningOrError(issueBin, purgeMessage) && OnWarningOrError(issueObject,purgeMessage))
                  {
                    MostRecentIssueBin = cribBin.CribBin;
                    try
                    {
                    if(CheckStopLoginOnDisconnectLogout())
                    {
                      saveStation = false;
                      return false;
                    }
                      if(MachineManager.GlobalManager.Issue(cribBin.CribBin, 1, cribBin.BinQuantity ?? 0) == true ||
                        Settings.Default.BookOnHardwareFailure)
                      {
                        var trns = CreateLocalSerialIssue(cribBin, quantity, issueBin.SerialID,duration, defaultReservationNo);
                        // The after-open checklist and kit inspection follow creation of the
                        // transaction. A failed inspection returns false after the transaction
                        // already exists.
                        CheckListAfterOpen(inv, trns, false);

                        if (!InspectKit(inv.ItemNumber, issueBin.SerialID))
                        {
                          OnErrorMessage(ATRMessage.Inspection_Failed_Place_Item_Back_In_The_Bin);
                          success = false;
                          return false;
                        }

                        trns = HandleNewTrans(cribBin, quantity,trns);
                      }
                      else
                      {
                        success = false;
                      }

                    }
                    catch(Exception ex)
                    {
                      OnErrorMessage(ATRMessage.Error_issuing_serialized_item, ex);
                      // Here the bin quantity is always rolled back after an exception, whatever
                      // BookOnHardwareFailure says.
                      RollbackBinQty(cribBin, quantity);
                      success = false;

                      return false;
                    }
                  }
                  else
                  {
                    success = false;
                    return false;
                  }
                }
                else if(!receivedSerialIDs.Any(a => a.TransType == (short) RFIDTransType.ISSUE))
                {
                  // Reached with several candidate serials when none of them carries the ISSUE
                  // transaction type.
                  ErrorMessage(ATRMessage.Error_issuing_serialized_item, msg,
                               MessageBoxButtons.OK, true);
                  return false;
                }
                else
                {
                  // With several serials, the bin is opened first. The serial is chosen and
                  // validated afterwards, so each rejected choice needs another open.
                  if(CheckStopLoginOnDisconnectLogout())
                  {
                    saveStation = false;
                    return false;
                  }
                  if(MachineManager.GlobalManager.Issue(cribBin.CribBin,
                                                        cribBin.EffectiveDefaultQty, cribBin.BinQuantity ?? 0) == true)
                  {
                    MostRecentIssueBin = cribBin.CribBin;
                    // The clone is taken before a serial is assigned and serves as the template
                    // for each retry.
                    var cBin = issueBin.Clone();
                    issueBin.SerialID = SerialIdChooser(receivedSerialIDs);

                    if(resLimitsEnforced)
                    {
                      // When reservation limits apply, the reservation is resolved for the chosen
                      // serial, and the IssueBin rules are rerun with that number.
                      defaultReservationNo = GetSerialIDReservationDetailNo(defaultReservationNo, issueBin.SerialID, cribBin.CribBin);
                      issueBin.ReservationDetailNo = defaultReservationNo;
                      issueBin.RecheckRules();
                    }
                    // Each serial that fails the rule checks is removed from the list, and the bin
                    // is opened again for the next choice. If that reopen fails, the issue stops
                    // with a hardware error.
                    while(receivedSerialIDs.Count > 0
                          && (!OnWarningOrError(issueBin, purgeMessage) || !OnWarningOrError(issueObject, purgeMessage)))
                    {
                      receivedSerialIDs.RemoveAll(r => r.SerialID == issueBin.SerialID);
                      if(receivedSerialIDs.Count > 0)
                      {
                        if(MachineManager.GlobalManager.Issue(cribBin.CribBin,
                                                              cribBin.EffectiveDefaultQty, cribBin.BinQuantity ?? 0) ==
                          true)
                        {
                          MostRecentIssueBin = cribBin.CribBin;
                          issueBin = cBin;
                          issueBin.SerialID = SerialIdChooser(receivedSerialIDs);
                        }
                        else
                        {
                          hardwareError = true;
                          success = false;
                          return false;
                        }
                      }
                      else
                      {
                        break;
                      }
                    }
                    // An empty list here means every serial failed the checks. Nothing is
                    // recorded, and the issue fails.
                    if(receivedSerialIDs.Count == 0)
                    {
                      success = false;
                    }
                    if(receivedSerialIDs.Count > 0)
                    {
                      try
                      {
                        var trns = CreateLocalSerialIssue(cribBin, quantity, issueBin.SerialID, duration, defaultReservationNo);
                        CheckListAfterOpen(inv, trns, false);

                        if (!InspectKit(inv.ItemNumber, issueBin.SerialID))
                        {
                          OnErrorMessage(ATRMessage.Inspection_Failed_Place_Item_Back_In_The_Bin);
                          success = false;
                          return false;
                        }

                        trns = HandleNewTrans(cribBin, quantity, trns);
                      }
                      catch(Exception ex)
                      {
                        OnErrorMessage(ATRMessage.Error_issuing_serialized_item, ex);
                        // When BookOnHardwareFailure is set, the bin quantity is left as booked
                        // even though creating the transaction failed.
                        if(Settings.Default.BookOnHardwareFailure == false)
                          RollbackBinQty(cribBin, quantity);
                        success = false;

                        return false;
                      }
                    }
                  }
                  else
                  {
                    // The machine's status is logged before the failure is reported through
                    // hardwareError.
                    var hardwareStatus = MachineManager.GlobalManager.QueryStatus(cribBin.CribBin);
                    Logger.ErrorFormat("Machine error: {0}", hardwareStatus.ToString());
                    hardwareError = true;
                    success = false;
                    return false;
                  }
                }
              }
              else
              {
                // Offline, a serial qualifies if it has no pending transaction, or if its most
                // recent pending transaction is an ISSUE. When the first test fails, a match
                // exists, so FirstOrDefault finds one.
                var receivedSerialIDs = new List<LocalSerial>(
                  from localSerial in localSerials
                  where !pendingTranses.Any(pt => pt.SerialID.Equals(localSerial.SerialID))
                        || pendingTranses.OrderByDescending(t => t.TransTime).FirstOrDefault(t => t.SerialID.Equals(localSerial.SerialID)).TransType.Equals(RFIDTransType.ISSUE)
                  select (localSerial));

                if(receivedSerialIDs.Count == 0)
                {
                  OnErrorMessage(ATRMessage.No_serial_ids_available);
                  success = false;
                  return false;
                }
                // A single offline serial needs no chooser. Its transaction is created before the
                // bin opens, as the comment inside the try notes.
                if(receivedSerialIDs.Count == 1)
                {
                  var serialId = receivedSerialIDs[0].SerialID;
                  MostRecentIssueBin = cribBin.CribBin;
                  try
                  {
                    // Offline, the transaction is created before dispensing. If dispensing fails
                    // and BookOnHardwareFailure is off, it is not booked and the issue fails.
                    var evt = CreateLocalSerialIssue(cribBin, quantity, serialId,duration, defaultReservationNo);
                    if(MachineManager.GlobalManager.Issue(cribBin.CribBin, 1, cribBin.BinQuantity ?? 0) ||
                      Settings.Default.BookOnHardwareFailure)
                    {
                      CheckListAfterOpen(inv, evt, false);
                      if(!InspectKit(inv.ItemNumber, serialId))
                      {
                        OnErrorMessage(ATRMessage.Inspection_Failed_Place_Item_Back_In_The_Bin);
                        success = false;
                        return false;
                      }
                      evt = HandleNewTrans(cribBin, quantity, evt);
                    }
                    else
                    {
                      hardwareError = true;
                      success = false;
                      return false;
                    }
                  }
                  catch(Exception ex)
                  {
                    // This catch does not roll back the bin quantity.
                    OnErrorMessage(ATRMessage.Error_issuing_serialized_item, ex);
                    success = false;
                    return false;
                  }
                }
                else
                {
                  // With several offline serials, the bin opens first for one unit, and
                  // SerialIdChooser then picks among the candidates.
                  if(MachineManager.GlobalManager.Issue(cribBin.CribBin,
                                                        1, cribBin.BinQuantity ?? 0) == true)
                  {
                    MostRecentIssueBin = cribBin.CribBin;
                    var serialID = SerialIdChooser(receivedSerialIDs);
                    try
                    {
                      //if i get here we assume machine issue completed
                      var evt = CreateLocalSerialIssue(cribBin, quantity, serialID,duration,defaultReservationNo);
                      CheckListAfterOpen(inv, evt, false);
                      if(!InspectKit(inv.ItemNumber, serialID))
                      {
                        OnErrorMessage(ATRMessage.Inspection_Failed_Place_Item_Back_In_The_Bin);
                        success = false;
                        return false;
                      }
                      evt = HandleNewTrans(cribBin, quantity, evt);
                    }
                    catch(Exception ex)
                    {
                      OnErrorMessage(ATRMessage.Error_issuing_serialized_item, ex);
                      // As in the connected path, the rollback is skipped when failed dispenses
                      // are booked.
                      if(Settings.Default.BookOnHardwareFailure == false)
                        RollbackBinQty(cribBin, quantity);
                      success = false;
                      return false;
                    }
                  }
                  else
                  {
                    var hardwareStatus = MachineManager.GlobalManager.QueryStatus(cribBin.CribBin);
                    Logger.ErrorFormat("Machine error: {0}", hardwareStatus.ToString());
                    hardwareError = true;
                    success = false;
                    return false;
                  }
                }
              }
              // Puts back the client crib context that was changed at the start of the serialized
              // branch.
              ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = ClientCrib;
            }
            else
            {
              // Non-serialized path. The stop-login check runs before anything is booked, and the
              // station is not saved when it fires.
              if(CheckStopLoginOnDisconnectLogout())
              {
                saveStation = false;
                return false;
              }
              Logger.InfoFormat("About to Issue {0} items from bin {1}", quantity, cribBin.CribBin);
              try
              {
                MostRecentIssueBin = cribBin.CribBin;
                // Built as Pending so later issues on this bin count it in their pending quantity
                // until it is synced.
                var atrLightTran = AtrLiteTrans.Create(cribBin.Crib);
                atrLightTran.CribBin = cribBin.CribBin;
                atrLightTran.EmployeeID = Global.CurrentEmployeeOrDefault;
                atrLightTran.Item = cribBin.Item;
                atrLightTran.UpdateStatus = (byte) AtrLiteTrans.UpdateStatuses.Pending;
                atrLightTran.Mode = (byte) AtrLiteTrans.Modes.Issue;
                atrLightTran.Quantity = quantity;
                atrLightTran.TransTime = LocalDateTimeHelper.CurrentTime;
                atrLightTran.TypeDescription = "ISSUE";
                atrLightTran.User1 = CurrentUser1;
                atrLightTran.User2 = CurrentUser2;
                atrLightTran.User3 = CurrentUser3;
                atrLightTran.User4 = CurrentUser4;
                atrLightTran.User5 = CurrentUser5;
                atrLightTran.User6 = CurrentUser6;
                atrLightTran.WONo = CurrentWO?.WONo;
                atrLightTran.LotNo = cribBin.StationLotNo;
                atrLightTran.ReservationDetailNo = defaultReservationNo;

                if (Settings.Default.RecordChecklistDuration)
                {
                  if (duration != null)
                  {
                    // For example, a confirmed checklist taking 12.4 seconds produces "Checklist
                    // Result: Confirmed in 12 seconds". The duration is only set when checkResult
                    // was set, so the "Timed Out" text cannot appear with a duration.
                    atrLightTran.Message = $"Checklist Result: {(checkResult != null ? ((checkResult == true) ? "Confirmed" : "Cancelled") : "Timed Out")} in {duration.Value.TotalSeconds:0} seconds";
                  }
                }

                // Captured before HandleNewTrans is called. The hardware call below receives this
                // value, not whatever BinQuantity holds afterwards.
                var originalQuantity = cribBin.BinQuantity ?? 0;
                atrLightTran = HandleNewTrans(cribBin,quantity, atrLightTran);

                CCAuthArgs authorizedPayment = null;
                if (Settings.Default.PaymentKiosk)
                {
                  // A missing or declined authorisation undoes everything booked so far: the
                  // in-memory pending entry, the batch rows, the transaction row and the bin
                  // quantity.
                  authorizedPayment = AuthorizePayment(new List<AtrLiteTrans> { atrLightTran });
                  if (authorizedPayment == null || authorizedPayment.Status == CCAuthArgs.ApprovalStatus.Declined)
                  {
                    RemovePendingTransaction(atrLightTran);
                    CCBatchTrans.DeleteAllDirect("ATRLiteTransID = {0}", atrLightTran.Id);
                    AtrLiteTrans.DeleteByKey(atrLightTran.Id);
                    RollbackBinQty(cribBin, quantity);
                    success = false;
                    return false;
                  }
                }

                // A refused dispense is logged with the machine status and flagged through
                // hardwareError before the BookOnHardwareFailure choice.
                if (MachineManager.GlobalManager.Issue(cribBin.CribBin, quantity, originalQuantity) == false)
                {
                  var hardwareStatus = MachineManager.GlobalManager.QueryStatus(cribBin.CribBin);
                  Logger.ErrorFormat("Machine error: {0}", hardwareStatus.ToString());
                  hardwareError = true;
                  // The issue is undone only when BookOnHardwareFailure is off. Otherwise the
                  // transaction stays booked, its accepted payment is captured, and success keeps
                  // the value it had before.
                  if (Settings.Default.BookOnHardwareFailure == false)
                  {
                    if (Settings.Default.PaymentKiosk)
                    {
                      CCBatchTrans.DeleteAllDirect("ATRLITETRANSID = {0}", atrLightTran.Id);
                      VoidPayment(authorizedPayment);
                    }
                    RemovePendingTransaction(atrLightTran);
                    AtrLiteTrans.DeleteByKey(atrLightTran.Id);
                    // The hardware is asked to confirm its count, and the whole requested
                    // quantity is put back because the transaction is deleted.
                    var confirmedQuantity = quantity;
                    MachineManager.GlobalManager.ConfirmQuantityIssued(cribBin.CribBin, ref confirmedQuantity);
                    RollbackBinQty(cribBin, quantity);
                    success = false;
                    return false;
                  }
                  // Reaching this line means authorisation was not null or declined, so reading
                  // Status is safe under PaymentKiosk.
                  if (Settings.Default.PaymentKiosk && authorizedPayment.Status == CCAuthArgs.ApprovalStatus.Accepted)
                    CapturePayment(authorizedPayment);
                }
                else
                {
                  // Payment is captured only after a dispense (or a booked failed one), and only
                  // if authorisation was accepted.
                  if (Settings.Default.PaymentKiosk && authorizedPayment.Status == CCAuthArgs.ApprovalStatus.Accepted)
                  {
                    CapturePayment(authorizedPayment);
                  }

                  // The external provider is told of the issue only after a successful dispense.
                  if(Settings.Default.ThirdPartyAuthorization != ThirdParty.None.ToString())
                    ThirdPartyAuthorize.Global.Submit(CurrentEmployee, inv.ItemNumber, quantity, ClientCrib);

                  CheckListAfterOpen(inv, atrLightTran, true);
                  // The hardware may rewrite the quantity. A negative count means items went back
                  // in. For example, -2 turns the transaction into a Return of 2 labelled "RETN".
                  MachineManager.GlobalManager.ConfirmQuantityIssued(cribBin.CribBin, ref quantity);
                  if(quantity < 0)
                  {
                    atrLightTran.Mode = (byte) AtrLiteTrans.Modes.Return;
                    atrLightTran.TypeDescription = "RETN";
                    quantity = -quantity;
                  }
                  atrLightTran.Quantity = quantity;
                  success = true;
                }
              }
              catch(Exception ex)
              {
                // Any exception in the non-serialized path is reported and fails the issue, but
                // the station is still saved.
                OnErrorMessage(ATRMessage.Error_Issuing_Item, true, ex);
                success = false;
              }
            }
          }
        }
      }
      catch
      {
        // An escaping exception skips the station save, so a half-finished issue is not persisted,
        // and it is then rethrown unchanged.
        saveStation = false;
        throw;
      }
      finally
      {
        if (saveStation)
        {
          // SaveStation's result replaces the local reference. The caller's own reference is not
          // reassigned, because cribBin is passed by value.
          cribBin = SaveStation(cribBin);
        }
      }

      // Only the non-serialized dispense path sets this back to true after a failure could have
      // cleared it.
      return success;
    }

  }
}
