/*
 * Issues items from crib bins for the current employee. GetBin places a needed quantity on the
 * pick list: it first tops up lines already picked for the item, then queries bin stations,
 * falling back to other cribs or showing out-of-stock messages. IssueItems runs PreIssueCheck,
 * which repairs broken rules through the Analyzer's registered repair methods, and then commits
 * each uncommitted pick list line one at a time through _manager. It swaps each line for the
 * manager's result and finishes with PostProcessIssues, which handles reservations, custom field
 * reviews, calibration notices and printing. Because issuing replaces _manager, BindIssueManager
 * re-attaches the binding sources and events afterwards.
 */
namespace ValviVik.CribMaster.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.BOL.Managers.IssueManager;
    using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
    using ValviVik.CribMaster.BOL.Properties;
    using ValviVik.CribMaster.BOL.Util;
    using ValviVik.CribMaster.Crystal;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.UI.Commands;
    using ValviVik.CribMaster.UI.Forms;
    using ValviVik.CribMaster.UI.Util;
    using log4net;
    using static ValviVik.CribMaster.BOL.Managers.KitManager;
    using System.Linq;

    using Csla.WORMapper;
    using Csla;
    using Csla.Validation;
    using Csla.WORMapper.Validation;
    using ExceptionHelper = ValviVik.CribMaster.Util.ExceptionHelper;


    /// <summary>
    /// Control used to issue Item from Bins
    /// </summary>
    public partial class IssueItemControl : DelayedBindingControl
    {

        #region bind management

        /// <summary>
        /// The station at the binding source's current position, or null when there is none or the
        /// current object is not a STATION.
        /// </summary>
        STATION CurrentStation
        {
            get
            {
                return sTATIONBindingSource.Current as STATION;
            }
        }

        /// <summary>
        /// The adjust button is enabled only when a station is current and the dispatcher reports
        /// the quantity change command enabled for it; with no current station it is disabled.
        /// </summary>
        private void sTATIONBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            STATION bin = CurrentStation;
            if (bin != null)
            {
                barItemAdjust.Enabled = Dispatcher.IsEnabled("BinQuantityChangeCommand", this, bin);
            }
            else
            {
                barItemAdjust.Enabled = false;
            }
        }

        #endregion bind management

        /// <summary>
        /// Returns the quantity still unplaced, so 0 means the need was fully placed. The first
        /// phase fills existing pick list lines for the item, and the second phase adds new lines
        /// from queried stations. Only the new lines from the second phase go into pickedBinList,
        /// and only when it is not null. Example: need 5, with an existing line at Quantity 3 of
        /// BinQuantity 4, leaves that line at 4 and 4 still needed.
        /// </summary>
        int GetBin(INVENTRY r, int nNeedQty, int WOTaskItemNo, List<IssueBin> pickedBinList, bool bAllowExisting)
        {
            int BinQty;
            int nRemainingQty = nNeedQty;

            SQLFilterBuilder filter = null;
            SQLFilterBuilder prefilter = null;
            List<string> binSkipList = new List<string>();
            SQLFilterBuilder binItemFilter;
            IssueBin bin = null;

            #region pick bin where this item is assigned in FIFO order
            // Starting at -1 makes the first FindItem search begin at index 0, and each later pass
            // resumes just after the previous match through the out index.
            int i = -1;
            while (nRemainingQty > 0 && (bin = _pickList.FindItem(r.ItemNumber, i + 1, out i)) != null)
            {
                // For serialized items the loop stops at the first matching line. If its crib bin
                // is not yet fully issued across the pick list, the bin stays eligible for the
                // query below; otherwise it is excluded.
                if (r.IsSerialized)
                {
                    if (_pickList.GetTotalCribBinIssueQty(bin.CribBin) < bin.BinQuantity)
                        break;

                    binSkipList.Add(bin.CribBin);
                    break;
                }

                BinQty = bin.Quantity;
                // A line is topped up only when bAllowExisting is set and the line is below its
                // bin quantity; otherwise it falls through and is excluded from the query.
                if (BinQty < bin.BinQuantity && bAllowExisting)
                {
                    // A WOTaskItemNo of zero or less accepts any line; a positive value accepts
                    // only lines for the same task.
                    if (WOTaskItemNo <= 0 || WOTaskItemNo == bin.WOTaskItemNo)
                    {
                        // Example: BinQuantity 10 and Quantity 6 leave room for 4. A need of 3
                        // gives Quantity 9 with 0 remaining, and a need of 7 gives Quantity 10
                        // with 3 remaining.
                        int nRemainingBinQty = bin.BinQuantity - BinQty;
                        if (nRemainingQty < nRemainingBinQty)
                        {
                            BinQty += nRemainingQty;
                            nRemainingQty = 0;
                        }
                        else
                        {                        
                            BinQty = bin.BinQuantity;
                            nRemainingQty -= nRemainingBinQty;
                        }
                        bin.Quantity = BinQty;
                    }
                    else if (WOTaskItemNo > 0)
                    {
                        // A line for another work order task ends the search. Its crib bin stays
                        // queryable only while the pick list has not issued all of that bin's
                        // quantity.
                        if (PickList.GetTotalCribBinIssueQty(bin.CribBin) < bin.BinQuantity)
                            break;

                        binSkipList.Add(bin.CribBin);
                        break;
                    }
                }
                // Each line handled here has its crib bin excluded from the station query below,
                // so the same bin is not added as a second line.
                binSkipList.Add(bin.CribBin);
            }
            #endregion pick bin where this item is assigned in FIFO order

            // The second phase runs only when existing lines could not absorb the whole need.
            if (nRemainingQty > 0) //pick additional bins if needed
            {
                #region pick bins
                // The recent-issue check is consulted only when no existing line for the item was
                // met; when it returns true, the whole remaining need is returned without querying
                // any bins.
                if (binSkipList.Count == 0)
                {
                    if (CheckIssuedLast3Days(r.ItemNumber))
                        return nRemainingQty;
                }

                // The base filter selects bins of this item with stock on hand, leaving out
                // BinType 1, and doubles single quotes in the item number for the SQL literal.
                prefilter = new SQLFilterBuilder(" (BinType IS NULL OR BinType <> 1) ");
                prefilter.Append("AND BinQuantity > 0 AND Item = '");
                prefilter.Append(r.ItemNumber?.Replace("'", "''"));
                prefilter.Append('\'');

                // Each crib bin collected in the first phase is excluded here.
                foreach (string cribBin in binSkipList)
                {
                    prefilter.AppendFormat(" AND CribBin <> {0}", cribBin);
                }

                //first time
                binItemFilter = _manager.GetBinItemFilter(IssueManager.FilterOptions.LimitToCrib);

                // The first query limits bins to the crib. The manager's filter is parenthesised
                // so that any OR inside it stays grouped under the AND.
                filter = new SQLFilterBuilder(prefilter);
                if (!binItemFilter.IsEmpty)
                {
                    filter.Append(" AND (");
                    filter.Append(binItemFilter);
                    filter.Append(')');
                }
                IList<STATION> binList = STATION.GetReadOnlyList(filter.GetFilterString(), string.Empty, filter.Parameters);

                // Other cribs are searched only when the crib query found nothing and the setting
                // allows it; this second list is ordered by CRIBBIN.
                if (binList.Count == 0 && IssueManager.AllowIssueFromOtherCribs)
                {
                    binItemFilter = _manager.GetBinItemFilter(IssueManager.FilterOptions.AllItems);

                    filter = new SQLFilterBuilder(prefilter);
                    if (!binItemFilter.IsEmpty)
                    {
                        filter.Append(" AND (");
                        filter.Append(binItemFilter);
                        filter.Append(')');
                    }
                    binList = STATION.GetEditableRootList(filter.GetFilterString(), "CRIBBIN", filter.Parameters);
                }

                // The enumerator is advanced once up front, and the loop treats a null Current as
                // having run out of bins.
                IEnumerator<STATION> e = binList.GetEnumerator();
                e.MoveNext();

                // Each pass takes the smaller of the remaining need and the bin's quantity.
                // Example: needing 7 from bins holding 5 and 4 gives lines of 5 and 2, leaving 0.
                while (nRemainingQty > 0)
                {
                    // Bins ran out while quantity is still needed.
                    if (e.Current == null)
                    {
                        // The employee's item limits are left out, the crib limit kept.
                        SQLFilterBuilder unrestricted = new SQLFilterBuilder(prefilter);
                        unrestricted.Append(" AND (");
                        unrestricted.Append(_manager.GetBinItemFilter(IssueManager.FilterOptions.LimitToCrib | IssueManager.FilterOptions.AllItems));
                        unrestricted.Append(')');
                        // The access restriction warning appears only when the queries found no
                        // bins at all but the broader count finds some, so the employee's limits
                        // are what hid them. The remaining quantity is returned.
                        if (binList.Count == 0 && STATION.Count(unrestricted.GetFilterString(), unrestricted.Parameters) > 0)
                        {
                            WxMessageBox.Show(Resources.IDS_MSG_ACCESSRESTRICTIONS,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, r.ItemNumber, _manager.EmployeeID);
                            break;
                        }
                        else
                        {
                            // Service items stop silently and return the remaining quantity.
                            if (r.IsItemType(ItemTypes.Service)) //This item is a service item with no bins
                                break;

                            // The message depends on whether other cribs were searched. Either way
                            // the shortage is recorded as out of stock before the loop ends.
                            if (!IssueManager.AllowIssueFromOtherCribs)
                            {
                                WxMessageBox.Show(Resources.IDS_ITEMISOUTOFSTOCKINCRIB,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, r.ItemNumber, Crib.CurrentCrib.CribMember, nRemainingQty);
                            }
                            else
                            {
                                WxMessageBox.Show(Resources.IDS_ITEMISOUTOFSTOCKINALLCRIBS,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, r.ItemNumber, nRemainingQty);
                            }

                            BinHelperFunctions.RecordOutOfStock(string.Empty, r.ItemNumber, r.Description1);
                            break;
                        }
                    }

                    // Example: need 3 against a bin holding 8 issues 3, and need 12 against the
                    // same bin issues 8.
                    int binIssueQty = nRemainingQty;
                    if (binIssueQty > e.Current.BinQuantity.GetValueOrDefault())
                        binIssueQty = e.Current.BinQuantity.GetValueOrDefault();

                    // OnPreAddItem can veto the line, which ends placement with the remaining
                    // quantity returned.
                    if (!OnPreAddItem(e.Current, binIssueQty))
                        break;

                    // The second argument is true only when a work order task applies, and the
                    // task number is then stored on the new line.
                    bin = _pickList.AddBin(e.Current, WOTaskItemNo > 0);

                    bin.Quantity = binIssueQty;
                    if (WOTaskItemNo > 0)
                        bin.WOTaskItemNo = WOTaskItemNo;

                    // A serial ID is chosen automatically unless the global option is off (it
                    // defaults to on), and it is assigned only when one is found.
                    if (r.IsSerialized && GlobalSettingsCache.Get("Options", "AutoSelectSerialID", true))
                    {
                        ItemSerial serial = AutoSelectSerialID(e.Current.CribBin);
                        if (serial != null)
                            bin.ItemSerialObject = serial;
                    }

                    nRemainingQty -= binIssueQty;
                    if (pickedBinList != null)
                    {
                        pickedBinList.Add(bin);
                    }
                    e.MoveNext();
                }
                #endregion
            }

            return nRemainingQty;
        }

        #region action handlers

        /// <summary>
        /// Binds the serial ID picker to the serial IDs the given pick line reports as available.
        /// </summary>
        private void UpdateSerialIDList(IssueBin currentIssueBin)
        {
            IList<ItemSerial> availableSerialIDs = currentIssueBin.AvailableSerialIDList;
            itemSerialBindingSource.DataSource = availableSerialIDs;

        }

        private void barItemAllCribs_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The flag is flipped before the reload so that RefreshBinList sees the new value. The
            // cursor is restored in the finally block even if the reload throws.
            _allCribs = !_allCribs;
            try
            {
                Cursor = Cursors.WaitCursor;
                RefreshBinList();
                LocalSettingsCache.Write("Issue Item", "AllCribs", _allCribs);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The quantity spinner for the focused line uses DefaultQty as both its minimum and its
        /// step, up to MaxQty. Example: DefaultQty 2 and MaxQty 10 allow 2, 4, 6, 8 and 10.
        /// </summary>
        private void issueBinGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (CurrentIssueBin != null)
            {
                repositoryItemSpinEdit1.MinValue = CurrentIssueBin.DefaultQty;
                repositoryItemSpinEdit1.Increment = CurrentIssueBin.DefaultQty;
                repositoryItemSpinEdit1.MaxValue = CurrentIssueBin.MaxQty;
            }
        }

        private void barItemRestricted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The flag copies the button's pressed state rather than toggling, so the two cannot
            // drift apart.
            _restrictedItemsOnly = barItemRestricted.Down;
            RefreshBinList();
        }

        private void popupGridEdit1_EditValueChanged(object sender, EventArgs e)
        {
            EMPLOYEE emp = _manager.Employee;
        }

        private void barItemRecentlyIssued_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This view flag is toggled and the list reloaded, but unlike the all-cribs and
            // all-items flags it is not written to local settings.
            _recentlyIssued = !_recentlyIssued;
            RefreshBinList();
        }

        private void barItemAllItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _allItems = !_allItems;
            RefreshBinList();
            // The all-items flag is persisted under the "AllBins" key.
            LocalSettingsCache.Write("Issue Item", "AllBins", _allItems);
        }

        private void barItemIssue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Issuing starts only when the pick list has lines, and the manager is rebound
            // afterwards.
            if (PickList.Count > 0)
                IssueItems(true);
        }


        /// <summary>
        /// Print labels for each serialized or self-kit item issued
        /// </summary>
        void PrintIssueLabels(int batchID)
        {
            // IssueManager chooses the lines and supplies each record filter and crib number; each
            // label prints TransLab.Rpt to that crib's label printer.
            IssueManager.PrintIssueLabels(PickList, batchID, delegate(string filter, int crib)
            {
                CmCrystal.PrintOneRecordReport("TransLab.Rpt", filter, global::ValviVik.Crystal.Interface.PrintCode.Printer,
                                                Crib.GetCachedCrib(crib).LabelPrinterName);
            });
        }

        void PrintIncompleteKitReports()
        {
            // Nothing is printed unless the local IssueIncompleteKitReport option is on; then one
            // Kit Status report prints per matching line.
            if(LocalSettingsCache.Get("Options", "IssueIncompleteKitReport", false))
            {
                for (int i = 0; i < PickList.Count; i++)
                {
                    IssueBin bin = PickList[i];
                    // Only lines that are committed are reported.
                    if (bin.IsCommitted && bin.IsFlagSet(IssueBinFlags.HasIncompleteKit))
                    {
                        CmCrystal.PrintAReport("Kit Status.Rpt", global::ValviVik.Crystal.Interface.PrintCode.PrinterNoDialog, "", "",
                                string.Format("Kit Issued Short - Serial ID = '{0}'", bin.SerialID), "TheItem", bin.ItemNumber, "TheSerialID", bin.SerialID);
                    }
                }
            }

        }

        /// <summary>
        /// Returns whether the AutoPrintReserve option is on, which is also whether the reservation
        /// report was printed.
        /// </summary>
        private bool AutoPrintReservation(Reservation r)
        {
            bool bRet = LocalSettingsCache.Get("Options", "AutoPrintReserve", false);
            if (bRet)
            {
                CmCrystal.PrintOneRecordReport("Reserve.rpt", "Reservation.ReservationNo", r.ReservationNo, global::ValviVik.Crystal.Interface.PrintCode.PrinterNoDialog);
            }
            return bRet;
        }


        /// <summary>
        /// Returns true at the first uncommitted line flagged as an FOD event, and false for an
        /// empty list or when no such line exists.
        /// </summary>
        private bool IsFODTransaction()
        {
            bool ret = false;
            for (int i = 0; i < PickList.Count; i++)
            {
                IssueBin bin = PickList[i];
                if (!bin.IsCommitted && bin.IsFlagSet(IssueBinFlags.FodEvent))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Work that needs a positive batch ID runs first: the reservation completion check, custom
        /// field reviews, calibration notices and pick ticket printing. Issue labels and the
        /// checkout report need only a non-null batch ID, and the incomplete kit reports run in
        /// every case.
        /// </summary>
        void PostProcessIssues()
        {

            if (_manager.BatchId.GetValueOrDefault() > 0)
            {
                Reservation r = _manager.GetReservation();
                if (r != null)
                    r.CheckReservationComplete();

                int batchID = _manager.BatchId.Value;
                int option;


                //Copy Kit Custom Field to SerialID after issue
                option = GlobalSettingsCache.Get("Options", "CopyKitCFtoSIDCFOnIssue", 0);
                // Only option value 2 reviews kit components. Each serialized component of a
                // serialized line that has a serial ID and kit components opens a review dialog.
                // Cancel leaves only that line's component loop, so later lines are still
                // reviewed.
                if (2 == option)
                {
                    ItemSerial serial = null;

                    foreach (var issueBin in PickList)
                    {
                        if (issueBin.IsFlagSet(IssueBinFlags.IsSerialized) && !string.IsNullOrEmpty(issueBin.SerialID) && (issueBin.KitComponentList.Count > 0))
                        {
                            foreach (var kitComponent in issueBin.KitComponentList)
                            {
                                if (kitComponent.Serialized == true)
                                {
                                    serial = ItemSerial.Get(kitComponent.SerialId);
                                    if (serial != null)
                                    {
                                        SerialIDCustomFieldReviewControl control = new SerialIDCustomFieldReviewControl()
                                        {
                                            Instructions = string.Format(Resources.IDS_MSG_REVIEWKITCOMPCUSTOMFIELDS, serial.SerialID, kitComponent.ParentId),
                                            ItemSerialObject = serial
                                        };

                                        DevExpress.XtraEditors.XtraForm form = ControlFactory.CreateControlForm(Resources.IDS_TITLE_REVIEWKITCUSTOMFIELDS, control, true, true);

                                        ControlFactory.RestoreAndSaveFormSize("FormSize", "ReviewSerialIDCustomFields", form);
                                        if (form.ShowDialog() == DialogResult.Cancel)
                                        {
                                            break;
                                        }
                                   }
                                }
                            }
                        }
                    }
                }

                // Option 1 reviews every serialized line with a serial ID. Any other positive
                // value reviews only item types whose per-type setting is non-zero; for example,
                // item type 3 reads IssueEditCFType3. Cancel ends the reviews for all remaining
                // lines.
                option = GlobalSettingsCache.Get("Options", "IssueEditCF", 0);
                //Edit custom field
                if (option > 0)
                {
                    ItemSerial serial1 = null;

                    foreach (var issueBin in PickList)
                    {
                        if (issueBin.IsFlagSet(IssueBinFlags.IsSerialized) && !string.IsNullOrEmpty(issueBin.SerialID))
                        {
                            string key = string.Format("IssueEditCFType{0}", (int)issueBin.ItemType);
                            if (option == 1 || GlobalSettingsCache.Get("Options", key, 0) != 0)
                            {
                                serial1 = ItemSerial.Get(issueBin.SerialID);
                                if (serial1 != null)
                                {
                                    SerialIDCustomFieldReviewControl control = new SerialIDCustomFieldReviewControl()
                                    {
                                        Instructions = string.Format(Resources.IDS_MSG_REVIEWSERIALIDCUSTOMFIELDS, serial1.SerialID),
                                        ItemSerialObject = serial1
                                    };
                                    DevExpress.XtraEditors.XtraForm form = ControlFactory.CreateControlForm(Resources.IDS_TITLE_REVIEWSERIALIDCUSTOMFIELDS, control, true, true);


                                    ControlFactory.RestoreAndSaveFormSize("FormSize", "ReviewSerialIDCustomFields", form);
                                    if (form.ShowDialog() == DialogResult.Cancel)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                //check for gauge calibration
                if (_manager.GaugeCalibrationStatusCount > 0)
                {
                    // One status form is reused and shown modally once for each calibration
                    // status, then disposed when the using block ends.
                    using (GaugeCalibrationStatusForm f = new GaugeCalibrationStatusForm())
                    {
                        f.StartPosition = FormStartPosition.CenterParent;
                        foreach (GaugeCalibrationStatus status in _manager.GaugeCalibrationStatusList)
                        {
                            f.SerialID = status.SerialID;
                            // A null next certify date switches to the blank-date message;
                            // otherwise the date is shown in short date form.
                            if (status.NextCertifyDate != null)
                            {
                                f.StatusText = String.Format(Resources.IDS_MSG_NEWCALIBRATIONDATEIS,
                                          status.SerialID,
                                          status.NextCertifyDate.Value.Date.ToShortDateString());
                            }
                            else
                            {
                                f.StatusText = String.Format(Resources.IDS_MSG_NEWCALIBRATIONDATEISBLANK,
                                          status.SerialID);
                            }
                            f.ShowDialog();
                        }
                    }
                }


                // The batchID > 0 test already holds inside this block, so only the AutoPrint
                // option decides. The second pick report prints only if its report file exists.
                if (LocalSettingsCache.Get("Options", "AutoPrint", false) && batchID > 0)
                {
                    CmCrystal.PrintOneRecordReport("TranPick.rpt", "Trans.BatchID", batchID, global::ValviVik.Crystal.Interface.PrintCode.Printer);

                    CmCrystal.PrintAReportIfExists("TranPic2.Rpt", global::ValviVik.Crystal.Interface.PrintCode.Printer, "{Trans.BatchId} = " + batchID);
                }

            }
            // Unlike the block above, a batch ID of 0 also passes this test.
            if (_manager.BatchId != null)
            {
                PrintIssueLabels(_manager.BatchId.Value);

                if (LocalSettingsCache.Get("Options", "CheckOutReportIssue", false))
                {
                    // The checkout report prints when the FOD-only option is off, or when the
                    // employee's FOD control value is greater than 0.
                    if (!LocalSettingsCache.Get("Options", "CORptIssueFODOnly", false) || (LocalSettingsCache.Get("Options", "CORptIssueFODOnly", false) && _manager.Employee.EmployeeFODControl.GetValueOrDefault(0) > 0))
                        CmCrystal.PrintOneRecordReport("EmployeeCheckout.Rpt", "Employee.ID", _manager.EmployeeID, global::ValviVik.Crystal.Interface.PrintCode.Printer);
                }

            }
            PrintIncompleteKitReports();
        }

        /// <summary>
        /// After a line commits, this asks the user to confirm an empty bin, but only when
        /// VerifyZeroCount is on and the station quantity is 0 (null counts as 0). Yes saves a
        /// count of 0.
        /// </summary>
        private static void CheckVerifyZeroQuantity(IssueBin bin)
        {
            if (GlobalSettingsCache.Get("Options", "VerifyZeroCount", false))
            {
                if (bin.StationObject.BinQuantity.GetValueOrDefault(0) == 0)
                {
                    if (WxMessageBox.Show(Resources.IDS_BINSSHOULDBEEMPTYPRESSYESTOVERIFYTHAT, MessageBoxButtons.YesNo, bin.CribBin) == DialogResult.Yes)
                    {
                        BinCountValidator validator = null;
                        try
                        {
                            validator = BinCountValidator.Create(
                                bin.CribBin,
                                0);

                            validator.Save();
                        }
                        catch (Exception ex)
                        {
                            // The innermost exception is examined because the validation exception
                            // may arrive wrapped.
                            ValidationExceptionEx vex = ExceptionHelper.GetInnermostException(ex) as ValidationExceptionEx;

                            // A validation failure raised by a BinQuantityChanger is handed to the
                            // quantity change command when that command is enabled. Any other
                            // exception is rethrown with its original stack.
                            if (vex != null && vex.BusinessObject is BinQuantityChanger && Dispatcher.IsEnabled("BinQuantityChangeCommand", null, (BinQuantityChanger)vex.BusinessObject))
                            {

                                Dispatcher.ExecuteCommand("BinQuantityChangeCommand", null, (BinQuantityChanger)vex.BusinessObject);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
        }

        #endregion handlers


        #region validation

        /// <summary>
        /// Created once on first use, it maps broken rule names on IssueBin and IssueManager to
        /// repair methods. The red flag repairs are registered only if EnableRedFlagLimits is on at
        /// that moment; later changes to the setting are not picked up because the analyzer is
        /// cached.
        /// </summary>
        BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if (_analyzer == null)
                {
                    _analyzer = new BrokenRulesAnalyzer();
                    _analyzer.AddRuleRepairMethod(typeof(IssueBin), "LotNumberRequired", SelectLotNumber);
                    _analyzer.AddRuleRepairMethod(typeof(IssueBin), "CheckItemLimits", OverrideItemLimits);
                    _analyzer.AddRuleRepairMethod(typeof(IssueBin), "CheckListRequired", VerifyCheckList);

                    if (GlobalSettingsCache.Get("Options", "EnableRedFlagLimits", false))
                    {
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeWeeklyRedFlagLimit", OverrideRedFlagLimits);
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeMonthlyRedFlagLimit", OverrideRedFlagLimits);
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeYearlyRedFlagLimit", OverrideRedFlagLimits);
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldWeeklyRedFlagLimit", OverrideRedFlagLimits);
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldMonthlyRedFlagLimit", OverrideRedFlagLimits);
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldYearlyRedFlagLimit", OverrideRedFlagLimits);

                    }
                }
                return _analyzer;
            }
        }
        /// <summary>
        /// Returns false only when the user cancels a time limit dialog. It returns true early when
        /// a line has a broken rule that cannot be repaired, leaving that line to the warning
        /// checks in IssueItems.
        /// </summary>
        bool PreIssueCheck()
        {
            if (PickList.Count > 0)
            {
                // The manager is repaired first, and lines are repaired only once the manager is
                // valid on its own.
                if (!_manager.IsSelfValid && Analyzer.CanRepairObject(_manager))
                {
                    Analyzer.RepairObject(_manager);
                }
                if (!PickList.IsValid && _manager.IsSelfValid)
                {
                    // Every invalid line is checked for repairability before any repair dialog
                    // opens, so the user is not walked through repairs when one line cannot be
                    // fixed. The repair loop stops at the first failed repair.
                    foreach (IssueBin bin in PickList)
                    {
                        if (!bin.IsValid && !Analyzer.CanRepairObject(bin))
                            return true;
                    }

                    foreach (IssueBin bin in PickList)
                    {
                        if (!bin.IsValid && !Analyzer.RepairObject(bin))
                            break;
                    }
                }

                // Each line with the time-limit rule broken opens a dialog bound to that line, and
                // cancelling any one of them stops the issue.
                if (_manager.IsValid)
                {
                    foreach (IssueBin bin in PickList)
                    {
                        if (BrokenRulesAnalyzer.RuleIsBroken(bin.BrokenRulesCollection, "AllowOverrideTimeLimit"))
                        {
                            TimeLimitControl control = new TimeLimitControl();

                            control.SetBindingSource(new BindingSource() { DataSource = bin });
                            using (DevExpress.XtraEditors.XtraForm form = ControlFactory.CreateControlForm("Select Time Limit", control, false))
                            {
                                if (form.ShowDialog() == DialogResult.Cancel)
                                    return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        void IssueItems(bool rebind)
        {
            // Pending grid and binding edits are pushed into the objects before they are counted
            // and validated.
            EndEditing();
            issueManagerBindingSource.EndEdit();

            int CurrentPickCount = PickList.Count;
            int IssueCount = 0;

            if (!PreIssueCheck())
                return;

            if (CurrentPickCount > 0)
            {
                try
                {
                    barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barStaticItem1.Caption = $"Issuing {PickList.Count} items...";

                    // Lines are issued only when both warning checks return true; the pick list
                    // check runs only if the manager check passed.
                    if (ValviVik.CribMaster.UI.Util.ExceptionHelper.ShowWarningsOrErrors(_manager) && ValviVik.CribMaster.UI.Util.ExceptionHelper.ShowWarningsOrErrors(PickList, PickList.IsValid))
                    {
                        for (int i = 0; i < CurrentPickCount; i++)
                        {
                            IssueBin sourceBin = PickList[i];
                            // Committed lines are skipped, so running this again after a partial
                            // failure issues only the rest.
                            if (!sourceBin.IsCommitted)
                            {
                                // IssueSingleBin returns a manager that replaces _manager, which
                                // is why the bindings are rebuilt afterwards.
                                _manager = _manager.IssueSingleBin(sourceBin);

                                // Integer percent of lines processed. Example: with 3 lines the
                                // bar shows 33, 66 and then 100.
                                barProgress.EditValue = ((i + 1) * 100) / CurrentPickCount;
                                barProgress.Refresh();

                                if (_manager.SingleBin.IsCommitted)
                                {
                                    CheckVerifyZeroQuantity(_manager.SingleBin);
                                    IssueCount += 1;
                                }
                                PickList.PostTransactionRefresh(i);
                                // The manager's SingleBin for this line is put into that slot.
                                PickList[i] = _manager.SingleBin;
                            }
                        }
                    }
                }
                catch (ValidationExceptionEx vex)
                {
                    // A validation failure stops the loop, but lines committed before it stay
                    // committed. When the exception carries no message, the error rules of the
                    // first broken object are shown instead.
                    string customMessage = vex.Message;

                    if (string.IsNullOrEmpty(vex.Message))
                    {
                        BrokenObjectsCollection objects = BrokenObjectsCollection.Create(_manager, RuleSeverity.Error);
                        if (objects.Count > 0)
                        {
                            customMessage = objects[0].BrokenRulesCollection.ToString(RuleSeverity.Error);
                        }
                    }
                    WxMessageBox.Show(customMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Events are re-enabled and bindings refreshed even after a failure, and the
                    // caption reports how many lines actually committed.
                    issueManagerBindingSource.RaiseListChangedEvents = true;
                    issueManagerBindingSource.ResetBindings(false);
                    barStaticItem1.Caption = $"Issued {IssueCount} of {CurrentPickCount} item(s) successfully";

                    if (rebind)
                    { BindIssueManager(); }

                }

                // Post-processing also runs after a caught validation failure, and the control
                // resets only when every line is committed.
                PostProcessIssues();
                if (PickList.AllItemsCommitted)
                {
                    Reset();
                }
            }
        }


        #endregion validation

        /// <summary>
        /// Binding events are suspended while the data source is swapped. Clearing it first forces
        /// the binding source to bind to the new manager instance.
        /// </summary>
        private void BindIssueManager()
        {
            bool prevRaise = issueManagerBindingSource.RaiseListChangedEvents;
            if (prevRaise)
            {
                issueManagerBindingSource.RaiseListChangedEvents = false;
            }
            try
            {
                issueManagerBindingSource.DataSource = null;
                issueManagerBindingSource.DataSource = _manager;

                // Each handler is removed before it is added, so repeated calls attach it only
                // once to the same manager.
                _manager.EmployeeChanged -= new EventHandler(IssueManager_EmployeeChanged);
                _manager.EmployeeChanged += new EventHandler(IssueManager_EmployeeChanged);

                _manager.UserFieldContextChanged -= new EventHandler(_manager_UserFieldContextChanged);
                _manager.UserFieldContextChanged += new EventHandler(_manager_UserFieldContextChanged);

                _manager.WorkOrderChanged -= new EventHandler(_manager_WorkOrderChanged);
                _manager.WorkOrderChanged += new EventHandler(_manager_WorkOrderChanged);

                userFieldsBindingSource.DataSource = _manager;
                userFieldsControl1.SetBindingSource(userFieldsBindingSource);
            }
            finally
            {
                // Events are restored and bindings reset only if they were raised before this
                // call.
                if (prevRaise)
                {
                    issueManagerBindingSource.RaiseListChangedEvents = true;
                    issueManagerBindingSource.ResetBindings(false);
                }
            }
        }

        /// <summary>
        /// The work order is applied only when the manager returns one.
        /// </summary>
        private void _manager_WorkOrderChanged(object sender, EventArgs e)
        {
            WO wo = _manager.GetWO();
            if (wo != null)
            {
                SetWO(wo);
            }
        }




    }
}
