using CommonResources;
using Csla;
using Csla.WORMapper;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
  public partial class ATRLiteManager
  {
    private void CheckListAfterOpen(Inventry inv, AtrLiteTrans trans, bool saveTrans = false)
    {
      if (Settings.Default.ChecklistAfterOpen)
      {
        if (inv.UseCheckList.GetValueOrDefault() == 1 && Connected)
        {
          try
          {
            INVENTRY bInv = INVENTRY.Get(inv.ItemNumber);
            DateTime start = DateTime.Now;

            bool? checklistResult = VerifyChecklist(bInv, 0);

            if (Settings.Default.RecordChecklistDuration)
            {
              // The result is null on timeout and true or false for confirmed or cancelled.
              trans.Message = string.Format("Checklist Result: {0} in {1:0} seconds",
                checklistResult.HasValue
                  ? (checklistResult ?? false ? "Confirmed" : "Cancelled")
                  : "Timed Out", DateTime.Now.Subtract(start).TotalSeconds);

              // disconnected trans were already saved and will be re-saved in 
              // AddToCheckOut with message; skip this save for disconnected trans:
              if (saveTrans)
              {
                trans = trans.Save();
              }
            }
          }
          catch (Exception ex)
          {
            SetDisconnected(ex);
          }
        }
      }
    }

    private bool InspectKit(string itemNumber, string serialId)
    {
      // Passes when the item needs no issue inspection. Otherwise the result of saving the
      // inspection decides.
      return
        !KitInspection.ItemNeedsInspection(itemNumber, KitInspection.InspectionType.Issue) ||
        KitVerification(itemNumber, serialId, KitInspection.InspectionType.Issue).SaveInspection();
    }

    private bool CheckLotNumberExpired(STATION cribBin)
    {
      if (!cribBin.StationLotNo.HasValue)
      {
        return false;
      }

      // When disconnected and lot confirmation is off, the lot cannot be looked up. The user's
      // answer to the warning decides the result: anything other than OK blocks the issue.
      if (!Connected && !Settings.Default.IssueLotConfirmation)
      {
        if (OnWarningMessage("Issuing in disconnected mode.\r\nCheck lot number for expiration", 
            System.Windows.Forms.MessageBoxButtons.OK) != System.Windows.Forms.DialogResult.OK)
        {
          return true;
        }
        return false;
      }

      string warnMsg = string.Empty;

      DateTime? expiryDate = null;

      if (Connected)
      {
        LotNumber lotNumber = LotNumber.Get(cribBin.StationLotNo.Value);

        if ((lotNumber != null) && lotNumber.LotExpirationDate.HasValue)
        {
          expiryDate = lotNumber.LotExpirationDate;
          warnMsg = string.Format(ATRMessage.Item_0_is_associated_to_Lot_1_which_expires_2,
            lotNumber.LotItemNumber, lotNumber.LotNumberMember, expiryDate.Value.ToShortDateString());
        }
      }
      else
      {
        LocalLotNumber lotNumber = LocalLotNumber.Get(cribBin.StationLotNo.Value);
        if ((lotNumber != null) && lotNumber.LotExpirationDate.HasValue)
        {
          expiryDate = lotNumber.LotExpirationDate;
          warnMsg = string.Format(ATRMessage.Item_0_is_associated_to_Lot_1_which_expires_2,
            lotNumber.LotItemNumber, lotNumber.LotNumberMember, expiryDate.Value.ToShortDateString());
        }
      }

      //  Check to see if the expiration date has already passed, if so it will return True

      if (Settings.Default.IssueLotConfirmation && expiryDate.HasValue && (expiryDate.Value >= DateTime.Now))
      {
        OnWarningMessage(warnMsg, System.Windows.Forms.MessageBoxButtons.OK);
      }

      // True only when an expiry date was found and it has passed. A lot missing from the store
      // counts as not expired.
      return expiryDate.HasValue && (expiryDate.Value < DateTime.Now);
    }

    private AtrLiteTrans HandleNewTrans(STATION cribBin, int quantity, AtrLiteTrans trans)
    {
      // A bin is issued directly only when the crib neither takes after issue nor provides the
      // issue quantity. Otherwise the transaction goes to the machine as pending, and the bin
      // quantity is left alone.
      if (!MachineManager.GlobalManager.CribIsTakeAfterIssue(cribBin.CribBin) &&
          !MachineManager.GlobalManager.CribProvidesIssueQty(cribBin.CribBin))
      {
        trans.TransReasonCode = TransReason;
        trans = trans.Save();

        AddToCheckOut(trans);

        // BinQuantity.Value throws if the bin quantity is null.
        cribBin.BinQuantity = cribBin.BinQuantity.Value - quantity;
      }
      else
      {
        // pending transaction is not yet completed
        // take after issue logic handles setting trans.Quantity so...

        // don't update bin qty; pending trans logic handles bin qty calc

        // issue mustered transaction to machine

        if (!Settings.Default.TakeScreenSeedQuantity)
        {
          // user won't be allowed to update the quantity (handled in machine)
          // the machine has full info not available in a disconnected situation
          trans.Quantity = 0;
        }

        // mm handle transaction processing:
        AddPendingTransaction(trans);
      }
      return trans;
    }

    private static STATION SaveStation(STATION cribBin)
    {
      // Saves through whatever owns the station: an editable root list saves just this item, a
      // business list saves the whole list, and a standalone station saves itself.
      WORMapperEditableRootList<STATION> list = cribBin.GetRootObject() as WORMapperEditableRootList<STATION>;

      IChild child;
      if (list != null)
      {
        int ndx = list.IndexOf(cribBin);
        // Puts the current instance back into the list so that the list saves this copy.
        list[ndx] = cribBin; // insure that list has current item
        cribBin = list.SaveItem(ndx) as STATION;
      }
      else
      {
        WORMapperBusinessListBase<STATION> root = cribBin.GetRootObject() as WORMapperBusinessListBase<STATION>;
        if (root != null)
        {
          // Only the root is reassigned here, so cribBin keeps the pre-save instance. A child is
          // refreshed below.
          root = root.Save();
        }
        else
        {
          cribBin = cribBin.Save();
        }
      }

      child = cribBin as IChild;
      // Child stations are reloaded so the caller gets their current state.
      if (child != null && child.IsChild)
      {
        cribBin = cribBin.Refresh();
      }

      return cribBin;
    }

    private static void RollbackBinQty(STATION cribBin, int quantity)
    {
      // A null quantity is treated as 0 before adding back.
      cribBin.BinQuantity = cribBin.BinQuantity.GetValueOrDefault() + quantity;
    }

    private AtrLiteTrans CreateLocalSerialIssue(STATION cribBin, int quantity,
      string serialId, TimeSpan? checkListTimespan = null, int reservationDetailNo = 0)
    {
      AtrLiteTrans trans = AtrLiteTrans.Create(cribBin.Crib);
      trans.CribBin = cribBin.CribBin;
      trans.EmployeeID = Global.CurrentEmployeeOrDefault;
      trans.Item = cribBin.Item;
      trans.SerialID = serialId;
      // The transaction is marked as updated. The local serial is set to status 2 as issued, and
      // Save reassigns it.
      trans.UpdateStatus = 1; // mark updated
      trans.Mode = 0;
      trans.Quantity = quantity;
      trans.TransTime = LocalDateTimeHelper.CurrentTime;
      trans.TypeDescription = "ISSUE";

      trans.User1 = CurrentUser1;
      trans.User2 = CurrentUser2;
      trans.User3 = CurrentUser3;
      trans.User4 = CurrentUser4;
      trans.User5 = CurrentUser5;
      trans.User6 = CurrentUser6;

      // transfer wo to trans
      trans.WONo = (CurrentWO == null) ? (int?) null : CurrentWO.WONo;

      // The reservation detail is set only for positive numbers. The default of 0 means no
      // reservation.
      if (reservationDetailNo > 0)
      {
        trans.ReservationDetailNo = reservationDetailNo;
      }

      if (Settings.Default.RecordChecklistDuration && (checkListTimespan != null))
      {
        trans.Message = string.Format(ATRMessage.Checklist_completed_in_0_seconds, 
          checkListTimespan.Value.TotalSeconds);
      }

      // update the LocalSerial item as issued
      LocalSerial localSerial = LocalSerial.Get(trans.SerialID);
      if (localSerial != null)
      {
        localSerial.Status = 2;
        localSerial.StatusDate = LocalDateTimeHelper.CurrentTime;
        localSerial.SerialIDEmployee = trans.EmployeeID;
        localSerial = localSerial.Save();
      }

      return trans;
    }

    public List<string> CurrentEmployeeNoCraftCodes(List<string> itemNumbers)
    {
      // When disconnected, no items are reported.
      if (!Connected)
      {
        return new List<string>();
      }

      var retList = new List<string>();
      try
      {
        bool resetLimits = Settings.Default.ReturnsResetItemLimits;
        retList = IssueBin.CheckItemsLimitsStatus(itemNumbers, Global.CurrentEmployee, resetLimits);
        return retList;
      }
      catch (Exception ex)
      {
        SetDisconnected(ex);
      }
      return retList;
    }

    public bool CurrentEmployeeHasItemCraftCode(string itemNumber, out string msg)
    {
      msg = string.Empty;
      // When disconnected, access is allowed. Connection failures also fall through with true.
      if (!Connected)
      {
        return true;
      }
      bool retVal = true;
      try
      {
        bool resetLimits = Settings.Default.ReturnsResetItemLimits;
        retVal =
          IssueBin.CheckItemLimitsStatus(itemNumber, Global.CurrentEmployee, 
            1, null, out msg, resetLimits) != IssueBin.ItemLimitStatus.NotAllowed;
      }
      catch (Exception ex)
      {
        SetDisconnected(ex);
      }
      return retVal;
    }


    /// <summary>
    /// Provides an external object the opportunity to modify the kit crib bins for an item number prior to issue.
    /// </summary>
    public Func<IList<STATION>> TakeAfterIssue { get; set; }

    public IEnumerable<STATION> GetIssueCribBins(Inventry inv, bool kitIssue)
    {
      // Bins whose machine implements IExcludeBins and excludes them are dropped. Cribs with no
      // matching machine keep all their bins.
      return GetIssueCribBins(inv, true, kitIssue).Select(s =>
      {
        return new
        {
          s,
          m = MachineManager.GlobalManager.Machines.Where(mm => (mm.Crib == s.Crib)).FirstOrDefault() as IExcludeBins
        };
      }).Where(a => (a.m == null) || !a.m.Exclude(a.s.CribBin)).Select(a => a.s);
    }

    public List<string> GhostListBin()
    {
      var retval = new List<string>();

      // Bug 26669 - the binstock/mm were confused if a pending issue was present
      // SAME BUG as item is almost worse
      IList<LocalSerial> serialIds = LocalSerial.GetList("STATUS != {0}", "SERIALID", 1);
      foreach (var serialId in serialIds)
        retval.Add(serialId.CribBin);

      // Any bin that also has a serial with STATUS 1 is removed completely, even if other serials
      // in it have a different status.
      serialIds = LocalSerial.GetList("STATUS = {0}", "SERIALID", 1);
      foreach (var serialId in serialIds)
        retval.RemoveAll(item => item == serialId.CribBin);

      retval.RemoveAll(item => string.IsNullOrEmpty(item));
      return retval.Distinct().ToList();
    }

    public List<string> GhostListItem()
    {
      var retval = new List<string>();

      // Bug 26669 - the binstock/mm were confused if a pending issue was present
      // SAME BUG as item is almost worse
      IList<LocalSerial> serialIds = LocalSerial.GetList("STATUS != {0}", "SERIALID", 1);
      foreach (var serialId in serialIds)
        retval.Add(serialId.ItemNumber);

      // Any item that also has a serial with STATUS 1 is removed completely, even if other serials
      // of it have a different status.
      serialIds = LocalSerial.GetList("STATUS = {0}", "SERIALID", 1);
      foreach (var serialId in serialIds)
        retval.RemoveAll(item => item == serialId.ItemNumber);

      retval.RemoveAll(item => string.IsNullOrEmpty(item));
      return retval.Distinct().ToList();
    }

    private IEnumerable<STATION> GetLocalIssueCribBins(Inventry inv, bool kitIssue)
    {
      bool filterCribs = true;
      
      try
      {
        // Cribs are filtered only when connected and every security setting is on. If reading the
        // settings fails, StopLoginOnDisconnect decides instead.
        filterCribs = Connected && Settings.Default.ATRTransSecurity && 
          Settings.Default.CribSecurity && (Settings.Default.MyCribs.Count > 0);
      }
      catch (Exception ex)
      {
        SetDisconnected(ex);
        filterCribs = Settings.Default.StopLoginOnDisconnect;
      }
      Func<STATION, bool> permissionFilter = st=> true;
      if (filterCribs)
      {
        var cribs = PermissionChecker.CheckAllCribsPermissions("Transaction:Issue Items");
        // An empty permission list allows every crib, unless StopLoginOnDisconnect is set, in
        // which case no crib passes.
        if (cribs.Count > 0 || Settings.Default.StopLoginOnDisconnect)
        {
          permissionFilter = st => cribs.Contains(st.Crib);
        }
        else
        {
          permissionFilter = cb => true;
        }
      }

      // Kit issues skip both the quantity checks, so bins that are empty or below the default
      // quantity are still offered.
      if (kitIssue)
      {
        //No longer needed to check for StockStatus(Inventry.isDown()).
        return STATION.GetEditableRootList(
          "Item={0} AND (BINTYPE IS NULL OR BINTYPE <> 1) AND (StopIssue=0 OR StopIssue IS NULL)", "DateLastReceipt", inv.ItemNumber)
          .Where(o => permissionFilter(o));
      }

      return STATION.GetEditableRootList(
        "Item={0} AND (BINTYPE IS NULL OR BINTYPE <> 1) AND BinQuantity > 0 AND (StopIssue=0 OR StopIssue IS NULL)",
        "DateLastReceipt", inv.ItemNumber)
        .Where(o => permissionFilter(o) && (o.BinQuantity.GetValueOrDefault() >= o.EffectiveDefaultQty));
    }

    private static int GetPendingTransQuantity(string cribBin)
    {
      // Sums the signed quantities of every transaction on this bin whose UpdateStatus is not 2.
      // Take-after-issue rows count as positive and all other rows as negative. Example: an issue
      // of 3 plus a take-after-issue of 5 gives +2.
      return (
        from o in AtrLiteTrans.GetReadOnlyList("CRIBBIN = {0} AND UPDATESTATUS <> {1}", "CRIBBIN", cribBin,
          (byte)2)
        let qty = (o.TransType != RFIDTransType.TakeAfterIssue)
          ? -o.Quantity.GetValueOrDefault()
          : o.Quantity.GetValueOrDefault()
        select qty).Sum();
    }

    public bool ItemAccessCheck(Inventry inv, out string msg)
    {
      if (inv == null)
      {
        msg = ATRMessage.Unable_to_check_item_access_code_No_item_supplied;
        return false;
      }

      bool accessChecksOut = true;
      string accessCode = Settings.Default.UseExtendedItemAccessCodes ? inv.AccessCodeEx : inv.AccessCode;

      Employee emp = FetchCurrentEmployee();
      if (emp == null)
      {
        // Bug id 20175.
        // If the employee is not found then the item can only be accessed if the access code of the item either does not exist
        // or is set with '-'.
        // If the item access is denied and the access code does not exist, this will throw an exception in CanAccessItem()
        // so we should not even attempt to call it.
        if (!string.IsNullOrEmpty(accessCode) && accessCode[0] != '-')
        {
          accessChecksOut = false;
        }
      }
      else
      {
        if (!emp.CanAccessItem(accessCode, Settings.Default.UseExtendedItemAccessCodes))
        {
          accessChecksOut = false;
        }
      }

      if (!accessChecksOut)
      {
        msg = string.Format(ATRMessage.Employee_0_does_not_have_the_required_access_code_for_item_1,
          CurrentEmployee, inv.ItemNumber);
      }
      else
      {
        msg = string.Empty;
      }

      return accessChecksOut;
    }

    /// <summary>
    /// Returns the selected serial id for the item number in inv or 
    /// null if the user canceled the dialog
    /// </summary>
    public Func<IList<LocalSerial>, string> SerialIdChooser { get; set; }
    /// <summary>
    /// Returns the selected STATION ( bin ) for the item number in inv or 
    /// null if the user canceled the dialog
    /// </summary>
    public Func<IList<STATION>, string> StationChooser { get; set; }

    public static ReceiveOneItemList GetReceiveList()
    {
      ReceiveSelector selector = ReceiveSelector.Create();
      // The consume filter needs the crib, so all cribs are included.
      selector.AllCribs = true; // consume filter must know crib
      string filter = selector.GetReceiveFilter();

      var cribFilter = new System.Text.StringBuilder(
        "ITEM IS NOT NULL AND CRIBBIN IS NOT NULL AND CRIB IN (");
      foreach (string cribNo in Settings.Default.MyCribs)
      {
        int cribNumber;
        if (int.TryParse(cribNo, out cribNumber))
          cribFilter = cribFilter.AppendFormat("{0},", cribNumber);
      }
      // Strips the trailing comma after the last crib. If MyCribs has no numeric entries, the
      // list holds NULL so that no crib matches.
      if (cribFilter[cribFilter.Length - 1] == ',')
        cribFilter = cribFilter.Remove(cribFilter.Length - 1, 1); // rid last comma
      else
        cribFilter = cribFilter.Append("NULL");
      cribFilter = cribFilter.Append(")");

      if (!string.IsNullOrEmpty(filter))
      {
        filter = cribFilter.Insert(0, string.Format("{0} AND ", filter)).ToString();
      }
      else
      {
        filter = cribFilter.ToString();
      }

      ReceiveOneItemList list = ReceiveOneItemList.GetList(filter);
      return list;
    }

    /// <summary>
    /// Checks the server's connection to the database by executing a
    /// database specific "dummy" connection and/or plugin software 
    /// command that returns the time that the command was issued on 
    /// the crib master server.  The call returns a value, filled with
    /// the time that the crib master server intercepted the call (UTC).
    /// </summary>
    /// <param name="timeout">The timeout in milliseconds</param>
    /// <returns>time it took to ping the server on success; -1 on failure</returns>
    public double PingService(int timeout)
    {
      double result = -1.0;

      // bug id 26660: if the software fails to get connected at launch because the app 
      // was launched over VPN with a low-bandwidth connection, then there is a race 
      // condition between the ping timer and the ResultEvent.  
      // Lock the region to mitigate this race condition.
      lock (_pingLocker)
      {
        try
        {
          DateTime start = DateTime.Now;
          System.Threading.ManualResetEvent resetEvent = new System.Threading.ManualResetEvent(false);
          System.Threading.Thread thread =
            new System.Threading.Thread(
              new System.Threading.ParameterizedThreadStart((object state) =>
              {
                CallServerPing(state as System.Threading.ManualResetEvent);
              }));
          thread.Start(resetEvent);

          // The event is set only when Ping returns true. A false result or an exception therefore
          // shows up here as a timeout.
          if (resetEvent.WaitOne(timeout))
          {
            result = DateTime.Now.Subtract(start).TotalMilliseconds;
            Logger.DebugFormat("Ping returned in {0} milliseconds", result);
            // The elapsed time can exceed the timeout even after a successful wait, for example
            // because of scheduling delay. In that case the ping still counts as failed.
            if (result > timeout)
            {
              result = -1.0;
            }
          }
          else
          {
            // On timeout the ping thread is aborted so the wait does not keep running.
            thread.Abort();
            result = -1.0;
          }
        }
        catch (Exception ex)
        {
          result = -1.0;

          if (ex != null)
          {
            for (Exception currEx = ex; currEx != null; currEx = currEx.InnerException)
            {
              Logger.Warn(string.Format("Error in SERVER PING COMMAND:\r\n{0}\n{1}",
                currEx.Message, currEx.StackTrace));
            }
          }
        }
      }

      return result;
    }
    private static void CallServerPing(System.Threading.ManualResetEvent resetEvent)
    {
      try
      {
        if (ServerPingCommand.Ping(Settings.Default.PingReachesDb))
          resetEvent.Set();
      }
      catch (Exception ex)
      {
        if (ex != null)
        {
          Exception currEx = ex;
          Logger.Warn(string.Format("Error in SERVER PING COMMAND:\r\n{0}\n{1}",
            currEx.Message, currEx.StackTrace));

          while (currEx.InnerException != null)
          {
            currEx = currEx.InnerException;
            Logger.Warn(string.Format("Error in SERVER PING COMMAND:\r\n{0}\n{1}",
              currEx.Message, currEx.StackTrace));
          }
        }
      }
    }

    public bool EnableFingerprintReader
    {
      get { return _fingerprintReader != null; }
    }
    private CribMaster.BOL.Biometrics.FingerPrintReader _fingerprintReader { get; set; }
    private bool _fingerprintReaderInitialized { get; set; }
    /// <summary>
    /// Returns a finger print reader object always. 
    /// This MUST BE checked by client code for NULL reference, 
    /// if an actual finger print reader object does not exist.
    /// Also sets the Finger print reader object if none found.
    /// </summary>
    public CribMaster.BOL.Biometrics.FingerPrintReader FingerPrintReader
    {
      get
      {
        if ((_fingerprintReader == null) && !_fingerprintReaderInitialized)
        {
          // Set before the attempt so a failed load is never retried. The getter then keeps
          // returning null.
          _fingerprintReaderInitialized = true;

          // we log errors but continue, fingerprint reader is optional

          try
          {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            _fingerprintReader = new CribMaster.BOL.Biometrics.FingerPrintReader();
            Logger.Info(
              string.Format("FingerprintReader() completed in {0}ms...", sw.ElapsedMilliseconds));
          }
          catch (Exception ex)
          {
            Logger.Info("Failed to load fingerprint reader: " + ex.Message);
          }
        }

        return _fingerprintReader;
      }
    }

    public DateTime? LastUploadTime
    {
      get { return _lastUploadTime; }
    }
    public void RefreshUploadTime()
    {
      _lastUploadTime = LocalDateTimeHelper.CurrentTime;
    }

    public int ClientCrib
    {
      get
      {
        int crib = 0;

        // The first MyCribs entry is the client crib. A non-numeric or missing entry gives 0 and
        // leaves the context unchanged.
        if ((Settings.Default.MyCribs != null) && (Settings.Default.MyCribs.Count > 0))
          int.TryParse(Settings.Default.MyCribs[0], out crib);
        if ((crib > 0) && (crib != ContextHelper.CurrentCrib))
          ContextHelper.CurrentCrib = crib;

        return crib;
      }
    }

    private IEnumerable<STATION> ReworkAlternate(IEnumerable<STATION> selectedBin, bool kitIssue)
    {
      STATION firstStation = selectedBin.FirstOrDefault();
      if (firstStation != null)
      {
        var currentInventory = firstStation.InventryObject;

        if ((currentInventory != null) && Settings.Default.VendReworkedFirst)
        {
          // For an item of type 1 with VendReworkedFirst on, the bins of the master reworked item
          // are returned before the selected bins. The whole sequence is lazy and enumerated again
          // on each pass.
          if (currentInventory.ItemType.GetValueOrDefault() == 1)
          {
            string masterItem = currentInventory.ReworkedItemNumber;
            if (!string.IsNullOrEmpty(masterItem))
            {
              Inventry inv = Inventry.Get(masterItem);
              if (inv != null)
              {
                var masterBins = GetIssueCribBins(inv, kitIssue);
                foreach (STATION station in masterBins)
                {
                  yield return station;
                }
              }
            }
          }
        }
      }

      foreach (STATION station in selectedBin)
      {
        // return bins of inventory that generated the reserve message
        yield return station;
      }
    }

    public IssueMode IssueMode { get { return MachineManager.GlobalManager.IssueMode; } }
    public string BroadcastMessage { get; internal set; }
  }
}
