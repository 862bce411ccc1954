/*
 * Builds and edits the pick list of bins to be issued to an employee through an IssueManager
 * instance. Items come from several sources: selected station grid rows, typed or scanned bar
 * codes, RFID tags, work order task items, kit bills of material and serial IDs. All of these end
 * in the AddBinItem overloads, which check the manager's validity, issue permission, access codes,
 * crib area, duplicate serial IDs and bin stock before they add or update an IssueBin on PickList.
 * _manager and PickList.Manager share one manager instance, and Reset replaces that instance in
 * both places.
 */
using System;

using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;

using ValviVik.CribMaster.UI.Forms;
using System.Collections;
using Csla.WORMapper.Validation;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using System.Collections.Generic;

using ValviVik.CPPNativeProxy;
using System.Media;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using Csla.WORMapper;



using static ValviVik.CribMaster.BOL.Managers.KitManager;
using ValviVik.CribMaster.Util;



using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using Csla.Core;
using ValviVik.CribMaster.BOL.Util;
using Csla.Validation;
using System.Linq;
using ValviVik.CribMaster.Data.Util;
using Resources = ValviVik.CribMaster.BOL.Properties.Resources;

namespace ValviVik.CribMaster.UI.Controls
{
  public partial class IssueItemControl : DelayedBindingControl
  {
    /// <summary>
    /// The manager that holds the employee and pick list state. Reset replaces it wholesale, so
    /// code must not cache a reference to it across a reset.
    /// </summary>
    private IssueManager _manager;
    private BrokenRulesAnalyzer _analyzer;
    private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemLookUpEdit1;

    #region Methods

    /// <summary>
    /// Each entry must be a WOTaskItem, because the foreach cast throws InvalidCastException for
    /// anything else. Items whose number resolves to no inventory record are skipped silently, and
    /// items the employee can't access are reported one at a time.
    /// </summary>
    private void AddWOItems(IList iList)
    {
      foreach (WOTaskItem item in iList)
      {
        INVENTRY itemidentity = INVENTRY.Get(item.ItemNumber);

        // Just in case the item number wasn't supplied for the
        // work order add
        if (itemidentity != null)
        {
          // Chooses between the extended and the plain access code from a global setting, the same
          // way the STATION overload of AddBinItem does, so both paths apply the same restriction.
          string AccessCode = GlobalSettingsCache.UseExtendedItemAccessCodes
            ? itemidentity.AccessCodeEx : itemidentity.AccessCode;

          // The access check runs only when an employee is set on the manager, so with no employee
          // every item passes.
          if (_manager.Employee != null && !_manager.Employee.CanAccessItem(AccessCode))
          {
            WxMessageBox.Show(Resources.IDS_MSG_ACCESSRESTRICTIONS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, itemidentity.ItemNumber, _manager.EmployeeID);
          }
          else
          {
            // A task line with nothing remaining still adds one unit: RemainingQuantity 0 becomes
            // a request for 1, while 4 stays 4.
            int needq = item.RemainingQuantity;
            if (needq == 0)
              needq = 1;
            // Passes the task item number so the bins that GetBin adds are tied to this work order
            // line.
            GetBin(itemidentity as ValviVik.CribMaster.Data.INVENTRY, needq, item.WOTaskItemNo);
          }
        }
      }
    }

    /// <summary>
    /// Only a one-character ID can be a user table prefix. When that character has an association,
    /// the bar code value is written by reflection into the manager property named by
    /// info.FieldName, and the method returns true to show the code was handled.
    /// </summary>
    private bool TryUserTableBarCode(string barcodevalue, string id)
    {
      bool bResult = false;
      if (id.Length == 1)
      {
        UserTableInfo info = UserTableInfo.GetBarCodeAssociation(id[0]);
        if (info != null)
        {
          bResult = true;
          ReflectHelper.SetPropertyValue
            (_manager, info.FieldName, barcodevalue);
        }
      }
      return bResult;
    }

    /// <summary>
    /// Values that aren't integers are ignored without a message: "123" sets reservation 123, while
    /// "12A" does nothing.
    /// </summary>
    private void SetReservationBarCode(string barcodevalue)
    {
      int nReservationNo = 0;
      if (int.TryParse(barcodevalue, out nReservationNo))
      {
        this.SetReservationNo(nReservationNo);
      }
    }

    /// <summary>
    /// Returning 1 accepts the scanned bar code for this control and 0 rejects it. Accepted codes
    /// are the listed types, "-" codes with one specific ID, single-character prefixes that have a
    /// user table association, and RFID tags.
    /// </summary>
    private int BarCodeParsingManager_OnQueryBarCode(object sender, ValviVik.CPPNativeProxy.BarCodeEventArgs e)
    {
      int iResult = 0;
      // if bar code type is in allowable types return 1
      if (BarCodeParsingManager.IsBarCodeType("E"))
      {
        // resolve to an employee, then employee must exist and employee must not be for current user
        // or employee system associated with the bar code value
        string id = string.Empty;
        // The returned prefix is discarded here; only the ID part is needed to resolve the
        // employee.
        BarCodeResolver.GetBarCodeID(e.Data, out id);
        EMPLOYEE emp;
        // An employee code is rejected only when it resolves to an employee other than the current
        // user who also has a system user account for that ID. Every other employee code,
        // including an unresolved one, is accepted.
        if (EMPLOYEE.ResolveEmployee
            (out emp, id) && !EMPLOYEE.GetCurrentUserId().Equals(emp.Id))
        {
          if (WxSystem.UserManager.GetUser(id) != null)
            return 0;
        }
        return 1;
      }
      else if (BarCodeParsingManager.IsBarCodeTypeEx("I;B;S;W;R;$S;$TB"))
      {
        return 1;
      }
      else
      {
        string sID;
        string prefix = BarCodeResolver.GetBarCodeID(e.Data, out sID);
        // A "-" prefix is decided here and never reaches the RFID check below, so any "-" code
        // other than the one listed ID is rejected.
        if ("-".Equals(prefix))
        {
          if ("32820".Equals(sID))
            return 1;
          return 0;
        }
        else if (prefix.Length == 1)
        {
          // A single-character prefix without an association falls through to the RFID test
          // instead of being rejected straight away.
          if (UserTableInfo.GetBarCodeAssociation(prefix[0]) != null)
            return 1;
        }
        if (BarCodeParsingManager.IsRFIDTag(e.RawData))
        {
          return 1;
        }
      }

      return iResult;
    }

    protected override void UpdateBindingSource(BindingSource src)
    {
    }

    private void barItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      AddSelectedBins();
    }

    private void barItemReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Reset();
    }

    /// <summary>
    /// A new manager always replaces the old one. EmployeeChanged is raised afterwards only if an
    /// employee was set before and an EmployeeChanging handler is attached, so listeners hear about
    /// the employee being cleared.
    /// </summary>
    public void Reset()
    {
      string ExistingEmployeeID = string.Empty;
      if (_manager != null && EmployeeChanging != null)
      {
        ExistingEmployeeID = _manager.EmployeeID;
      }
      // The manager must be created before BindIssueManager and the PickList.Manager assignment,
      // so that the bindings and the pick list refer to the new instance and not the discarded
      // one.
      _manager = ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager.Create();

      BindIssueManager();
      PickList.Manager = _manager;
      PickList.Clear();
      RefreshBinList();
      barProgress.Visibility = BarItemVisibility.Never;

      AutoSetRestrictedButton();

      // reset barcode data entry items
      barItemDataEntry.EditValue = string.Empty;

      if (!string.IsNullOrEmpty(ExistingEmployeeID))
      {
        RaiseEmployeeChanged();
      }
    }

    private void barItemRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Posts and closes any active cell editor first, so an unfinished edit is not left pointing
      // at the row being removed.
      issueBinGridView.CloseEditor();
      PickList.Remove(CurrentIssueBin);
    }

    private void stationGridView_DoubleClick(object sender, EventArgs e)
    {
      AddSelectedBins();
      return;

    }
    #endregion

    #region Serialized Item Selection

    /// <summary>
    /// LocateBins returns a BOM whose components carry per-bin quantities. If any component is
    /// short, the user must confirm in a dialog, and cancelling adds nothing from the kit at all. A
    /// component needing 5 and split as bin A 3 and bin B 2 becomes two AddBinItem calls.
    /// </summary>
    private void AddKitItems(KitBOM bom)
    {
      bom = bom.LocateBins();
      List<KitEssence> list = new List<KitEssence>(bom.Components);
      list.Sort(new KitEssence.KitNumberSorter());

      bool bIssueIncompleteItems = false;
      IList<KitEssence> shortaged = bom.ComputeShortages();
      // When nothing is short, no dialog appears and every component is added.
      if (shortaged.Count > 0)
      {
        var disp = new KitShortageDisplay(shortaged);
        using (disp)
        {
          if (disp.ShowDialog() != DialogResult.OK)
          {
            return;
          }

          bIssueIncompleteItems = disp.IssueIncompleteItems;
        }
      }

      foreach (KitEssence item in list)
      {

        // Components with no shortage are always added; short components are added only if the
        // user chose to issue incomplete items.
        if (bIssueIncompleteItems || item.Shortage == 0)
        {
          // add bin suggestions for this item for optimum efficiency
          foreach (KitEssence.ComponentQuantity quant in item.BinQuantities)
          {
            if (quant.Quantity > 0)
            {
              // fNoAccessCheck skips the employee access-code, bin filter and crib-area checks,
              // but manager validity and issue permission are still checked.
              AddBinItem(quant.CribBin, quant.Quantity, BinOption.fNoAccessCheck);
            }
          }
        }
      }

      return;
    }

    #region Auto Select Serial ID
    /// <summary>
    /// Function selects serial id based on option selected and inventory based upon savings settings
    /// </summary>
    private ItemSerial AutoSelectSerialID(string CribBin)
    {
      // The setting defaults to true when absent. A serial is picked automatically only when the
      // selection type is non-zero or there is exactly one candidate. The first candidate not
      // already in the pick list is returned, and null means the user must choose.
      if (GlobalSettingsCache.Get("Options", "AutoSelectSerialID", true))
      {
        AutoSerialIDSelector list = AutoSerialIDSelector.GetList(CribBin);

        if (list.Count > 0)
        {
          if (AutoSerialIDSelector.GetSelectionType() != 0 || list.Count == 1)
          {
            foreach (AutoSerialID item in list)
            {
              // skip items that are already selected
              if (PickList.FindSerialId(item.SerialId) == null)
              {
                // since serial id info has been fetched, use it
                return item.ItemSerialObject;
              }
            }
          }
        }
      }

      return null;
    }
    #endregion
    /// <summary>
    /// A serial with no bin assignment can't be issued. A serial already in the pick list is
    /// refused here before the serial overload of AddBinItem is called with fSetSerialID.
    /// </summary>
    private IssueBin AddSerialId(ItemSerial s, bool bSetExisting)
    {
      IssueBin b = null;
      if (!string.IsNullOrEmpty(s.CribBin))
      {
        // make sure the serial id doesn't already exist in the pick list
        if (PickList.FindSerialId(s.SerialID) != null)
        {
          WxMessageBox.Show(Resources.IDS_ITEMWITHSERIALIDALREADY, MessageBoxButtons.OK, s.SerialID);
          return null;
        }

        b = AddBinItem(s.SerialID, BinOption.fSetSerialID);
      }
      else
      {
        WxMessageBox.Show(Resources.IDS_SERIALIDSDOESNOTHAVEABINASSIGNMENT, MessageBoxButtons.OK, MessageBoxIcon.Error, s.SerialID);
      }

      return b;
    }

    private bool OnPreAddItem(STATION r, int nQty)
    {
      return true;
    }

    /// <summary>
    /// Each selected station row is added with its effective default quantity. Rows for which
    /// GetRow yields null are skipped.
    /// </summary>
    private void AddSelectedBins()
    {
      int[] selected = stationGridView.GetSelectedRows();
      for (int i = 0; i < selected.Length; i++)
      {
        STATION r = (STATION)stationGridView.GetRow(selected[i]);
        if (r != null)
        {
          AddBinItem(r, r.EffectiveDefaultQty, BinOption.none);
        }
      }
    }

    /// <summary>
    /// Null when nothing is current or the current binding item is not an IssueBin.
    /// </summary>
    IssueBin CurrentIssueBin
    {
      get { return issueBinBindingSource.Current as ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBin; }
    }

    #endregion

    #region Adding and Removing items to the picklist

    private bool CheckIssuedLast3Days(string ItemNumber)
    {
      return false;
    }

    /// <summary>
    /// Broken rules of Error severity that the analyzer can repair don't block adding. With bMsg
    /// set, a refusal shows the broken rules collection text.
    /// </summary>
    private bool CanAddItems(bool bMsg)
    {
      // adding items doesn't require a valid manager but can't accept any invalid objects
      bool bValid = _manager.IsValid || Analyzer.CanRepairObject(_manager, Csla.Validation.RuleSeverity.Error);

      if (!bValid)
      {
        if (bMsg)
        {
          string sText = ((Csla.Core.BusinessBase)_manager)
            .BrokenRulesCollection.ToString();

          WxMessageBox.Show(sText);
        }
      }
      return bValid;
    }

    /// <summary>
    /// The order of checks is manager validity (unless fAllowMissingUserFields), issue permission
    /// for the bin's crib, bin existence, then the employee bin filter (unless fNoAccessCheck). A
    /// bin that the filter removes leaves r null, which shows the access restriction message.
    /// </summary>
    private IssueBin AddBinItem(string CribBin, int nQty, BinOption nOption)
    {
      SQLFilterBuilder BinFilter = null;

      // check permission before doing anything else
      if ((nOption & BinOption.fAllowMissingUserFields) == 0 && !CanAddItems(true))
      {
        return null;
      }

      if (!ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Transaction:Issue Items", STATION.CribOf(CribBin)))
      {
        WxMessageBox.Show(Resources.IDS_MSG_NOISSUEPERMISSIONFORBIN, MessageBoxButtons.OK, MessageBoxIcon.Error, CribBin);
        return null;
      }

      STATION r = STATION.Get(CribBin);
      if (r != null)
      {
        // filter the ability for employee to access the item
        string item = r.Item;
        if ((nOption & BinOption.fNoAccessCheck) == 0)
        {
          IssueManager.FilterOptions filterOptions = 0;
          // When issuing from other cribs is allowed, the manager's filter is widened to all
          // cribs.
          if (IssueManager.AllowIssueFromOtherCribs)
          {
            filterOptions |= IssueManager.FilterOptions.GlobalCrib;
          }

          SQLFilterBuilder BinItemFilter = _manager.GetBinItemFilter(filterOptions);
          BinFilter = new SQLFilterBuilder();

          // The bin code condition is joined to the manager's filter with AND, so the bin is found
          // only if it also passes the employee restrictions.
          BinFilter.AppendFormat("CribBin = {0}", CribBin);
          if (!BinItemFilter.IsEmpty)
          {
            BinFilter.Append(" AND ");
            BinFilter.Append(BinItemFilter);
          }
          r = STATION.GetFirst(BinFilter.GetFilterString(), "CRIBBIN", BinFilter.Parameters);
        }

        if (r == null)
        {
          WxMessageBox.Show(Resources.IDS_MSG_ACCESSRESTRICTIONS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, item, _manager.EmployeeID);
        }
        else
        {
          // A quantity of zero or less means "use the bin default"; RFID bin tags pass -1 for this
          // reason.
          nQty = nQty > 0 ? nQty : r.EffectiveDefaultQty;
          // Serialized bins are added one unit per call, each of which may auto-select a serial.
          // The loop stops at the first failure, so the result is null if any call fails, even
          // after earlier units were added.
          if (r.Serialized == 1)
          {
            IssueBin MultiSerialBin = null;
            for (int i = 0; i < nQty; i++)
            {
              if ((MultiSerialBin = AddBinItem(r, 1, nOption)) == null)
                break;
            }
            return MultiSerialBin;
          }
          else
          {
            return AddBinItem(r, nQty, nOption);
          }
        }
      }
      else
      {
        WxMessageBox.Show(Resources.IDS_BINNOTFOUNDPLEASE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, CribBin);
      }
      return null;
    }

    /// <summary>
    /// A serial can be issued when it is available or reserved. It can also be reissued when it is
    /// checked out, the reissue setting is on, and its holder is not the manager's employee.
    /// </summary>
    private IssueBin AddBinItem(string SerialId, BinOption nOption)
    {
      Data.ItemSerial s = Data.ItemSerial.Get(SerialId);
      IssueBin b = null;
      if (s != null)
      {
        //If Setting.SerialReissue == false only issuing serial id is allowed
        if (s.IsStatus(GaugeStatuses.Available) ||
            s.IsStatus(GaugeStatuses.Reserved) ||
            (s.IsStatus(GaugeStatuses.CheckedOut) &&
            GlobalSettingsCache.Get("Options", "EnableSerialIDReissue", false)
            && !string.Equals(_manager.EmployeeID, s.SerialIDEmployee)))
        {
          // Gauges that are not being reissued must also pass the gauge issue check.
          if ((
            // if it's reissue skip this check
            !s.IsStatus(GaugeStatuses.CheckedOut) &&
            s.IsItemType(ItemTypes.Gauge) &&
            !SerialItemManager.CanIssueGauge(s)
            ))
          {
            // exit
            return null;
          }
          else if (s.IsStatus(GaugeStatuses.CheckedOut))
          {
            // Anything but Yes cancels the reissue.
            if (WxMessageBox.Show(Resources.IDS_MSG_CONFIRMSERIALIDREISSUE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, SerialId, s.SerialIDEmployee, _manager.EmployeeID) !=
              DialogResult.Yes)
            {
              return null;
            }

            if (!ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Transaction:Reissue Items", STATION.CribOf(s.CribBin)))
            {
              WxMessageBox.Show(Resources.IDS_MSG_TRANSPERMISSIONREQUIRED,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                EMPLOYEE.GetCurrentUserId(),
                                "Transaction:Reissue Items",
                                STATION.CribOf(s.CribBin));
              return null;
            }
            // fReissue lets the STATION overload skip the stock checks, since a checked-out serial
            // is not counted in the bin.
            nOption |= BinOption.fReissue;
          }

          STATION r = STATION.Get(s.CribBin);
          if (r != null)
          {
            b = AddBinItem(r,
                           1,
                           nOption,
                           s.SerialID);

            // A newly created line does not get the given serial from the STATION overload,
            // because auto-selection runs only without a serial ID, so the serial is attached
            // here.
            if (b != null && string.IsNullOrEmpty(b.SerialID))
            {
              b.ItemSerialObject = s;
            }
          }
        }
        else
        {
          // The status shown is the display text looked up from the serial status list by its key.
          WxMessageBox.Show(Resources.IDS_MSG_CHECKOUTSERIALIDSTATUS, MessageBoxButtons.OK, MessageBoxIcon.Error, SerialId, SerialStatusList.GetList().GetItemByKey(s.Status.Value));
        }
      }
      else
      {
        WxMessageBox.Show(Resources.IDS_MSG_INVALIDSERIALID, MessageBoxButtons.OK, MessageBoxIcon.Error, SerialId);
      }
      return b;
    }

    private IssueBin AddBinItem(STATION r, int nQty, BinOption nOption)
    {
      return AddBinItem(r, nQty, nOption, string.Empty);
    }

    /// <summary>
    /// The shared end point for every add path. It checks validity, permission, access and crib
    /// area, then the stock in the bin, and either creates a new line or updates the quantity of an
    /// existing one.
    /// </summary>
    private IssueBin AddBinItem(STATION r, int nQty, BinOption nOption, string SerialId)
    {
      // check permission before doing anything else
      if ((nOption & BinOption.fAllowMissingUserFields) == 0 && !CanAddItems(true))
      {
        return null;
      }

      if (!ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Transaction:Issue Items", STATION.CribOf(r.CribBin)))
      {
        WxMessageBox.Show(Resources.IDS_MSG_NOISSUEPERMISSIONFORBIN, MessageBoxButtons.OK, MessageBoxIcon.Error, r.CribBin);
        return null;
      }

      int nNewQty;
      int nAllocatedQty = 0;
      ItemSerial autoSerial = null;

      if ((nOption & BinOption.fNoAccessCheck) == 0)
      {
        string AccessCode = GlobalSettingsCache.UseExtendedItemAccessCodes
          ? r.InventoryItem.AccessCodeEx : r.InventoryItem.AccessCode;

        if (_manager.Employee != null && !_manager.Employee.CanAccessItem(AccessCode))
        {
          WxMessageBox.Show(Resources.IDS_MSG_ACCESSRESTRICTIONS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, r.Item, _manager.EmployeeID);
          return null;
        }

        // Without cross-crib issue, the bin's crib must be in the same area as the current crib.
        if (!IssueManager.AllowIssueFromOtherCribs && !Crib.InSameArea(Crib.CurrentCribNo, (int)r.Crib))
        {
          WxMessageBox.Show(Resources.IDS_BINISCRIBITEMCANNOTBEISSUED, MessageBoxButtons.OK, MessageBoxIcon.Information, r.CribBin, r.Crib, Crib.CurrentCribNo);
          return null;
        }
      }

      IssueBin bin = null;

      // make sure the serial id doesn't already exist in the pick list
      if (!string.IsNullOrEmpty(SerialId) && PickList.FindSerialId(SerialId) != null)
      {
        WxMessageBox.Show(Resources.IDS_ITEMWITHSERIALIDALREADY, MessageBoxButtons.OK, SerialId);
        return null;
      }

      if (r.Serialized == 1)
      {
        // When a serial is supplied with fSetSerialID, an existing serialized line for the same
        // item is looked up so the serial can be filled into it.
        if ((nOption & BinOption.fSetSerialID) == BinOption.fSetSerialID && !string.IsNullOrEmpty(SerialId))
        {
          bin = PickList.FindSerializedItem(r.Item, false);
        }

        // The units already picked from this bin count against its stock. Reusing an existing line
        // takes one off, since that line's unit is already counted. Example: bin holds 2 and 2 are
        // picked, one of them the reused line, so allocated is 1 and 2 > 1 passes.
        nAllocatedQty = PickList.GetTotalCribBinIssueQty(r.CribBin);
        if (bin != null && nAllocatedQty > 0)
        {
          nAllocatedQty--;
        }
        nNewQty = 1;
      }
      else
      {
        bin = PickList.FindCribBin(r.CribBin);
        if (bin == null)
        {
          nNewQty = nQty;
          if (CheckIssuedLast3Days(r.Item))
          {
            return null;
          }
        }
        else
        {
          // Adding to an existing line accumulates the quantity: a line of 3 plus 2 more gives 5.
          nNewQty = bin.Quantity + nQty;
        }
      }

      // For non-serialized bins the allocated count stays 0, so this test only requires some
      // stock. Reissue bypasses it entirely.
      if (r.BinQuantity.GetValueOrDefault(0) > nAllocatedQty || (nOption & BinOption.fReissue) == BinOption.fReissue)
      {
        if ((nOption & BinOption.fReissue) == 0 && nNewQty > r.BinQuantity.GetValueOrDefault(0))
        {
          if (DialogResult.No == WxMessageBox.Show(Resources.IDS_BINDOESNOTCONTAINADDITIONAL, MessageBoxButtons.YesNo, MessageBoxIcon.Question, r.CribBin, nQty))
          {
            return null;
          }
          // Accepting the prompt caps the line at the bin quantity: a bin of 4 with a request of 5
          // gives 4.
          nNewQty = r.BinQuantity.GetValueOrDefault(0);
        }

        if (bin == null)
        {
          if (!OnPreAddItem(r, nQty))
          {
            return null;
          }

          bin = PickList.AddBin(r);
          if (r.Serialized == 1 && string.IsNullOrEmpty(SerialId))
          {
            autoSerial = AutoSelectSerialID(r.CribBin);
          }
          if (r.Serialized == 1 && autoSerial != null)
          {
            bin.ItemSerialObject = autoSerial;
          }
        }
        else if ((nOption & BinOption.fSetSerialID) == BinOption.fSetSerialID)
        {
          // An existing line reused for a supplied serial gets that serial from a fresh lookup.
          bin.ItemSerialObject = ItemSerial.Get(SerialId);
        }
        // Assigns the combined total; it is not added to the existing quantity a second time.
        bin.Quantity = nNewQty;
      }
      else
      {
        WxMessageBox.Show(Resources.IDS_INSUFFICIENTSTOCKINBIN, MessageBoxButtons.OK, MessageBoxIcon.Information, r.CribBin);
      }
      // On insufficient stock, an existing line found earlier is returned unchanged, or null if
      // there was none.
      return bin;
    }

    /// <summary>
    /// A tag already on the pick list only moves the grid focus to its line. Otherwise the tag type
    /// decides between the serial, bin and item paths, and a beep marks any tag that yields no
    /// line, including unknown tags.
    /// </summary>
    private void IssueRFIDTag(string rfid)
    {
      Data.RFID tag =
        RFID.GetFirst("RFID={0}", string.Empty, rfid);

      IssueBin foundSerializedRFID = null;
      if (tag != null)
      {
        foundSerializedRFID = PickList.Find((x) => x.RFIDNo == tag.RFIDNo);
        if (foundSerializedRFID != null)
        {
          issueBinGridView.SetFocusedObject(foundSerializedRFID, false);
        }
        else
        {
          switch (tag.TagType)
          {
            case RFID.TagTypes.SerialID:
              foundSerializedRFID = AddBinItem(tag.SerialID, BinOption.fSetSerialID);
              if (foundSerializedRFID != null)
              {
                foundSerializedRFID.RFIDObject = tag;
              }
              break;
            case RFID.TagTypes.Bin:
              // -1 makes the CribBin overload use the bin's default quantity.
              foundSerializedRFID = AddBinItem(tag.CribBin, -1, BinOption.none);
              if (foundSerializedRFID != null)
              {
                foundSerializedRFID.RFIDObject = tag;
              }
              break;
            case RFID.TagTypes.Item:
              if (tag.ItemObject != null)
              {
                List<IssueBin> added = new List<IssueBin>();
                // The item's default quantity is used, or 1 when it is unset. Zero means no work
                // order task, and the bins that are added are collected into the list.
                GetBin(tag.ItemObject, tag.ItemObject.DefaultQty.GetValueOrDefault(1), 0, added, false);
                // Only an unambiguous result is kept. If the item landed in several bins, all of
                // them are removed again and the scan beeps.
                if (added.Count == 1)
                {
                  foundSerializedRFID = added[0];
                  foundSerializedRFID.RFIDObject = tag;

                }
                else if (added.Count > 0)
                {
                  foreach (IssueBin res in added)
                  {
                    PickList.Remove(res);
                  }
                }
              }
              break;
          }
        }

      }

      if (foundSerializedRFID == null)
      {
        SystemSounds.Beep.Play();
      }
    }
    #endregion

    private int GetBin(INVENTRY r, int nNeedQty)
    {
      // Zero means the bins are not tied to any work order task item.
      return GetBin(r, nNeedQty, 0);
    }

    private int GetBin(INVENTRY r, int nNeedQty, int WOTaskItemNo)
    {
      // Passes no collecting list and true for the final flag, which differs from the RFID item
      // path.
      return GetBin(r, nNeedQty, WOTaskItemNo, null, true);
    }
  }
}
