/*
 * Adds substitute, reservation and toolbag items to the issue pick list, and supplies the repair
 * dialogs that lot-number, item-limit, red-flag and checklist rules open on an issue bin or the
 * issue manager. AddSubstituteItems and AddReservationItems each attach a lambda to
 * PickList.OnAddBin for the length of their loop. The lambda reads local variables that the loop
 * changes before every add, so each new bin is given the usage or reservation settings for its own
 * source row, and a finally block detaches it again. Each repair method casts the BusinessBase it
 * receives, shows a modal form, writes the result back to that object and returns a dirty flag.
 * The event handlers link grid clicks and toolbar items to these methods and to other screens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;

using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Validation;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using Environment = System.Environment;
using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class IssueItemControl : DelayedBindingControl
    {
        #region Methods

        /// <summary>
        /// Each selection key is cast to VCribRelatedItemSummary and its value is the quantity to
        /// add; stUsage may be null, and the default-bin lookup can overwrite it through its out
        /// parameter.
        /// </summary>
        private void AddSubstituteItems(Dictionary<object, int> selections, STATION stUsage)
        {
            // usageType and UsageCribBin are captured by the OnAddBin lambda, so the handler sees
            // whatever the current iteration last assigned them when AddBinItem adds the bin.
            // usageBin holds the candidate usage bin, while UsageCribBin holds the bin actually
            // applied.
            UsageType usageType = UsageType.Disabled;
            string UsageCribBin = (stUsage == null) ? string.Empty : stUsage.CribBin;
            string usageBin = UsageCribBin;
            string usageItem = (stUsage == null) ? string.Empty : stUsage.Item;

            IssuePickList.AddBinEventHandler OnAddBin = (sender, args) =>
            {
                OnSubstituteSetUsage(args.NewObject, usageType, UsageCribBin);
            };

            try
            {
                // The handler is attached before any bin is added and removed in finally, so bins
                // added later by other code do not get substitute usage.
                PickList.OnAddBin += OnAddBin;
                foreach (var item in selections)
                {
                    VCribRelatedItemSummary summary = (VCribRelatedItemSummary)item.Key;
                    int quantity = item.Value;

                    if (summary.UsageType == 2) // Substitute
                    {
                        // Get usage item
                        if (string.IsNullOrEmpty(usageBin) || string.IsNullOrEmpty(usageItem) || !usageItem.Equals(summary.RelatedItemNumber))
                        {
                            // Get usage bin from component
                            if (BinManager.GetDefaultUsageBin((int)summary.Crib, summary.ItemNumber, out stUsage))
                            {
                                // The lookup runs only when no usage item is known yet or the
                                // known one differs from this row's RelatedItemNumber, so
                                // consecutive substitutes for one item reuse it. When
                                // GetDefaultUsageBin returns false, the earlier usageBin and
                                // usageItem stay in place.
                                usageBin = stUsage.CribBin;
                                usageItem = stUsage.Item;
                            }
                        }
                    }

                    // Usage applies only when the usage item matches this row's ItemNumber,
                    // ignoring case. In that case only Override replaces UsageCribBin; other usage
                    // types keep the value it had from the start or from an earlier iteration.
                    if (!string.IsNullOrEmpty(usageItem) && usageItem.Equals(summary.ItemNumber, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        usageType = (UsageType)(summary.UsageType.Value);
                        if (UsageType.Override == usageType)
                        {
                            UsageCribBin = usageBin; // Use Usage Bin
                        }
                    }
                    else
                    {
                        // Clearing the bin makes OnSubstituteSetUsage fall back to the bin's
                        // default usage type, because Disabled is not None.
                        usageType = UsageType.Disabled; // No Usage
                        UsageCribBin = string.Empty; // No Usage Bin
                    }

                    // The bin added is the first station of the related item in the same crib,
                    // ordered by CRIBBIN, and the attached handler stamps it with the usage chosen
                    // above.
                    STATION station = WORMapperBusinessBase<STATION>.GetFirst("CRIB={0} AND ITEM={1}", "CRIBBIN", summary.Crib, summary.RelatedItemNumber);
                    AddBinItem(station, quantity, BinOption.none);
                }
            }
            finally
            {
                PickList.OnAddBin -= OnAddBin;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: None is set directly, and a missing usage bin gives the
        /// default. A usage bin equal to the bin itself also gives the default. Otherwise the type
        /// and bin are copied. For example, Override with usage bin A-1 leaves bin A-1 at its
        /// default, while bin A-2 becomes Override pointing at A-1. The bin comparison is ordinal
        /// and case-sensitive.
        /// </summary>
        private void OnSubstituteSetUsage(IssueBin bin, UsageType usageType, string UsageCribBin)
        {
            //
            // Do substitute usage
            //
            if (UsageType.None == usageType)
            {
                bin.UsageType = UsageType.None;
                return;
            }

            //
            // No Usage Bin
            //
            if (string.IsNullOrEmpty(UsageCribBin))
            {
                bin.SetDefaultUsageType();
                return;
            }

            //
            // Critical bin is part
            //
            if (string.Equals(UsageCribBin, bin.CribBin))
            {
                bin.SetDefaultUsageType();
                return;
            }

            bin.UsageType = usageType;
            bin.UsageCribBin = UsageCribBin;
        }

        /// <summary>
        /// reservationDetail is captured by the handler and reassigned before each add, so every
        /// bin is tagged with the detail that produced it.
        /// </summary>
        private void AddReservationItems(Reservation reservation)
        {
            ReservationDetail reservationDetail = null;

            IssuePickList.AddBinEventHandler OnAddBin = (sender, args) =>
            {
                OnAddSetReservationUsage(reservationDetail, args.NewObject);
            };
            try
            {
                PickList.OnAddBin += OnAddBin;
                for (int i = 0; i < reservation.ReservationDetailList.Count; i++)
                {
                    reservationDetail = reservation.ReservationDetailList[i];
                    // Only the quantity still outstanding is issued. For example, 5 reserved with
                    // 2 already issued gives 3, and details at zero or below are skipped.
                    int qty = reservationDetail.ReservationQuantity - reservationDetail.ReservationActualQuantity;

                    if (qty > 0)
                    {
                        if (string.IsNullOrEmpty(reservationDetail.ReservationCribBin))
                        {
                            // Get bin by status
                            INVENTRY inventory = WORMapperBusinessBase<INVENTRY>.Get(reservationDetail.ReservationItemNumber);
                            // With no reserved bin, GetBin chooses bins from the item's inventory
                            // record for the outstanding quantity.
                            GetBin(inventory, qty);
                        }
                        else if (!string.IsNullOrEmpty(reservationDetail.ReservationSerialID))
                        {
                            // Add bin by serialid
                            AddBinItem(reservationDetail.ReservationSerialID, BinOption.fSetSerialID);
                        }
                        else
                        {
                            // The serial path above passes no quantity. This path adds the
                            // reserved bin with the outstanding quantity and allows missing user
                            // fields.
                            AddBinItem(reservationDetail.ReservationCribBin, qty, BinOption.fAllowMissingUserFields);
                        }
                    }
                }
            }
            finally
            {
                PickList.OnAddBin -= OnAddBin;
            }
        }

        private void OnAddSetReservationUsage(ReservationDetail r, IssueBin bin)
        {
            // A null reservation usage type is cast from 0. The detail number then links the
            // issued bin to its reservation line.
            OnSubstituteSetUsage(bin, (UsageType)(r.UsageType ?? 0), r.UsageCribBin);
            bin.ReservationDetailNo = r.ReservationDetailNo; // Set detail id.
        }

        /// <summary>
        /// Returns true only when the dialog is confirmed with a nonzero lot. If it is cancelled,
        /// LotNo is left untouched, and a null lot from the dialog is stored as 0.
        /// </summary>
        private bool SelectLotNumber(BusinessBase bo)
        {
            bool isDirty = false;
            IssueBin iBin = (IssueBin)bo;

            using (SelectLotNumberForm dlgLot = new SelectLotNumberForm(iBin.ItemNumber) { AllowQuantityChange = true })
            {
                dlgLot.StartPosition = FormStartPosition.CenterParent;
                if (dlgLot.ShowDialog() == DialogResult.OK)
                {
                    iBin.LotNo = dlgLot.LotNo ?? 0;
                    isDirty = (iBin.LotNo != 0);

                    // Fix for one lot per bin
                    if (GlobalSettingsCache.Get("Options", "EnforceOneLotperBin", false) && dlgLot.IsNewLotNumber)
                    {
                        // The prompt appears only when the station has no lot yet and its whole
                        // bin quantity equals the new lot's total. Only then can the new lot
                        // become the bin's default.
                        if ((iBin.StationObject.StationLotNo ?? 0) == 0 && iBin.StationObject.BinQuantity == dlgLot.NewLotNumber.LotTotalQuantity)
                        {
                            if (DialogResult.Yes == WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MAKENEWLOT_0_THEDEFAULTLOTFORBIN_1_, MessageBoxButtons.YesNo, MessageBoxIcon.Question, dlgLot.NewLotNumber.LotNumberMember, iBin.CribBin))
                            {
                                // The station is saved inside a local context keyed
                                // SKIPONELOTPERBINRULE, and only when it is valid. Save returns
                                // the stored object, which replaces StationObject.
                                using (new AutoLocalContext<bool>(true, "SKIPONELOTPERBINRULE"))
                                {
                                    iBin.StationObject.StationLotNo = dlgLot.LotNo;

                                    if (iBin.StationObject.IsValid)
                                        iBin.StationObject = iBin.StationObject.Save();
                                }
                            }
                        }
                    }
                }
            }

            return isDirty;
        }

        /// <summary>
        /// An existing override is reinitialised for this bin, otherwise a new one is created. OK
        /// keeps it and cancel clears the bin's override. The method returns false in every case,
        /// so callers see the change only through ItemLimitOverride.
        /// </summary>
        private bool OverrideItemLimits(BusinessBase bo)
        {
            bool isDirty = false;
            IssueBin iBin = (IssueBin)bo;

            ItemLimitOverride ilo = iBin.ItemLimitOverride;

            if (ilo == null)
                ilo = ItemLimitOverride.Create(iBin);
            else
                ilo.Initialize(iBin);

            using (ItemLimitOverrideForm dlgOver = new ItemLimitOverrideForm() { ItemLimitOverride = ilo })
            {
                dlgOver.StartPosition = FormStartPosition.CenterParent;
                if (dlgOver.ShowDialog() == DialogResult.OK)
                    iBin.ItemLimitOverride = ilo;
                else
                    iBin.ItemLimitOverride = null;
            }

            return isDirty;
        }

        private bool OverrideRedFlagLimits(BusinessBase bo, Csla.Validation.BrokenRule rule)
        {
            bool isDirty = false;
            IssueManager mgr = (IssueManager)bo;

            ItemLimitOverride ilo = mgr.ItemLimitOverride;

            int nCount = 0;
            // The callback counts the broken rules whose registered repair method equals this
            // method. Delegate equality compares both method and target, so nCount tells whether
            // the quantity and weight rules are both broken.
            string message = BrokenRulesAnalyzer.GetErrorString(mgr.BrokenRulesCollection, Environment.NewLine, x =>
            {
                var rd = new RuleDescription(x.RuleName);
                var method = Analyzer.FindRuleRepairMethod(typeof(IssueManager), rd.MethodName);
                bool check = method != null && method.RepairMethod == new Func<BusinessBase, BrokenRule, bool>(OverrideRedFlagLimits);

                if (check) nCount++;

                return check;
            });

            if (ilo == null)
            {
                ilo = ItemLimitOverride.Create(mgr, message);
            }
            else
            {
                ilo.Initialize(mgr, message);
            }
            // The event log gets the same text on one line, with each line break replaced by ", ".
            ilo.EventLogMessage = message.Replace(Environment.NewLine, ", ");

            ItemLimitOverrideForm f = new ItemLimitOverrideForm { ItemLimitOverride = ilo };
            // With more than one rule, the form is resized on Load to the layout's width and
            // minimum root height, then centered, so both override sections fit.
            if (nCount > 1)  // Two rules select(qty and weight)
            {
                f.Load += delegate
                {
                    LayoutControl layoutControl = ControlFactory.FindControl<LayoutControl>(f);
                    if (layoutControl != null)
                    {
                        layoutControl.PerformLayout();
                        Size size = new Size(layoutControl.Width, layoutControl.Root.MinSize.Height);
                        Size prefSize = layoutControl.GetPreferredSize(Size.Empty);
                        f.Size = ControlFactory.GetFormSizeByClientSize(f, size);
                        ValviVik.CribMaster.UI.ControlFactory.Center(f);
                    }
                };
            }
            // Disposing the form is tied to the using block, including the Load handler above. OK
            // stores the override on the manager, cancel clears it, and the method returns false
            // either way.
            using (f)
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog() == DialogResult.OK)
                    mgr.ItemLimitOverride = ilo;
                else
                    mgr.ItemLimitOverride = null;
            }

            return isDirty;
        }

        private bool VerifyCheckList(BusinessBase bo)
        {
            bool isDirty = false;
            IssueBin iBin = (IssueBin)bo;

            // The checklist shown is the item's OnIssue stage, and the form size is restored and
            // saved under the CompleteCheckListForm key.
            using (CompleteCheckListForm dlgChecklist = new CompleteCheckListForm() { ItemObject = iBin.StationObject.InventoryItem, CheckListProcess = (int)CheckListStages.OnIssue, StartPosition = FormStartPosition.CenterParent })
            {
                ControlFactory.RestoreAndSaveFormSize("FormSize", "CompleteCheckListForm", dlgChecklist);
                if (dlgChecklist.ShowDialog() == DialogResult.OK)
                {
                    // Only a confirmed checklist marks the bin complete and reports it dirty. A
                    // cancel leaves CheckListComplete as it was.
                    iBin.CheckListComplete = true;
                    isDirty = true;
                }
            }

            return isDirty;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// The mouse position is hit-tested against the grid to find the cell, then against the
        /// error icon in editor coordinates. The lot dialog opens only when the icon's text matches
        /// the LotNumberRequired rule's description.
        /// </summary>
        private void repositoryItemTextEdit1_Click(object sender, EventArgs e)
        {
            if (sender is TextEdit edit)
            {
                var hitInfo = issueBinGridView.CalcHitInfo(issueBinGridView.GridControl.PointToClient(Control.MousePosition));
                var viewInfo = issueBinGridView.GetGridViewInfo().GetGridCellInfo(hitInfo);
                var point = edit.PointToClient(Control.MousePosition);

                if (viewInfo != null)
                {
                    if (viewInfo.ViewInfo.ErrorIconBounds.Contains(point))
                    {
                        IssueBin iBin = (IssueBin)issueBinGridView.GetRow(hitInfo.RowHandle);
                        if (iBin != null)
                        {
                            BrokenRule rule = BrokenRulesAnalyzer.FindBrokenRule(iBin.BrokenRulesCollection, "LotNumberRequired", string.Empty);
                            if (rule != null && rule.Description == viewInfo.ViewInfo.ErrorIconText)
                            {
                                // The editor is closed before the modal dialog opens, and the row
                                // is redrawn only when a lot was actually chosen.
                                issueBinGridView.CloseEditor();
                                if (SelectLotNumber(iBin))
                                {
                                    issueBinGridView.RefreshRow(hitInfo.RowHandle);
                                }
                            }
                        }
                    }
                }
            }
        }
               
        private void woPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            // The work-order lookup is rebuilt with the issue filter each time the popup requests
            // data.
            args.DataSource = ObjectListFactory.GetLookupList(typeof(WO), WO.GetWOIssueFilter());
        }

        private void barItemClearSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            stationGridView.ClearSearch();
        }

        private void barItemSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The filter editor opens on the focused column, or on the first column when none has
            // focus.
            WxGridView view = stationGridView;
            DevExpress.XtraGrid.Columns.GridColumn column = view.FocusedColumn;
            if (column == null)
                column = view.Columns[0];
            view.ShowFilterEditor(column);
        }

        private void userFieldsControl1_OnGetDependentEmployee(object sender, UserFieldsControl.GetDependentEmployeeArgs args)
        {
            // The user fields resolve employee-dependent values against the employee currently on
            // the issue.
            args.EmployeeID = _manager.EmployeeID;
        }

        private void issueBinGridView_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // Restoring the saved default layout and setting Handled replaces the grid's own
            // column reset.
            issueBinGridView.RestoreLayoutFromStream(_defaultLayout);
            e.Handled = true;
        }

        private void issueBinBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // BeginInvoke needs a created handle. Deferring the best fit lets the grid finish
            // processing the add or reset first.
            if (IsHandleCreated && issueBinGridView.AutoBestFitColumns)
            {
                if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.Reset)
                {
                    BeginInvoke(new Action(() =>
                    {
                        issueBinGridView.CheckAutoBestFit();
                    }));
                }
            }
        }

        /// <summary>
        /// Opens Return Items only for an employee with at least one CHECKOUT row. If the open
        /// return screen holds another employee, it is reset before this employee is set on it.
        /// </summary>
        private void barItemReturn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_manager.Employee != null)
            {
                if (CHECKOUT.Count("EMPLOYEE={0}", _manager.EmployeeID) > 0)
                {
                    Dispatcher.ExecuteCommand("ReturnItems", this);
                    DevExpress.XtraTabbedMdi.XtraMdiTabPage page = (DevExpress.XtraTabbedMdi.XtraMdiTabPage)UIController.FindMdiTabPage(Dispatcher.CommandTable["ReturnItems"]);
                    if (page != null)
                    {
                        ReturnItemsControl control = ControlFactory.FindControl(page.MdiChild, typeof(ReturnItemsControl)) as ReturnItemsControl;
                        if (control != null)
                        {
                            if (!string.Equals(_manager.EmployeeID, control.Manager.EmployeeID))
                                control.Reset();

                            control.Manager.EmployeeID = _manager.EmployeeID;

                        }
                    }
                }
                else
                {
                    WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_EMPLOYEEHASNOITEMSCHECKEDOUT, MessageBoxButtons.OK, _manager.EmployeeID);
                }
            }
        }

        private void barItemToolbag_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IssueToolbagControl dlg = new IssueToolbagControl();
            dlg.SetControlData(CurrentEmployee);
            // The toolbag picker is shown modally with a saved size, and its selection is added
            // only after OK.
            XtraForm f = ControlFactory.CreateControlForm("Select Toolbag", dlg, true, true);
            ControlFactory.RestoreAndSaveFormSize("FormSize", "ToolBagManagementControlPopup", f);
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (dlg.SelectedToolbag != null)
                {
                    AddToolbag(dlg.SelectedToolbag);
                }
            }
        }

        /// <summary>
        /// For each detail, a single bin in the current item filter with enough stock is preferred.
        /// Otherwise the quantity is spread over bins with stock, largest first.
        /// </summary>
        public void AddToolbag(ToolBag toolbag)
        {
            foreach (ToolBagDetail detail in toolbag.ToolBagDetailList)
            {
                // Verify we have the toolbag contents available
                SQLFilterBuilder filter = new SQLFilterBuilder(CurrentItemFilter);
                filter.AppendWhereSQL("AND", "ITEM={0} AND BinQuantity>={1}", detail.ItemNumber, detail.Quantity);
                STATION station = STATION.GetFirst(filter.GetFilterString(), string.Empty, filter.Parameters);
                if (station != null)
                {
                    PickList.AddBin(station).Quantity = detail.Quantity ?? 0;
                }
                else
                {
                    // Try getting the item from multiple crib bins
                    filter = new SQLFilterBuilder(CurrentItemFilter);
                    filter.AppendWhereSQL("AND", "ITEM={0} AND BINQUANTITY>0", detail.ItemNumber);
                    WORMapperReadOnlyListBase<STATION> stationList = STATION.GetReadOnlyList(filter.GetFilterString(), "BinQuantity DESC", filter.Parameters);

                    int? quantity = detail.Quantity;
                    // For example, needing 5 from bins of 3 and 4 takes all 3, then 2 from the
                    // second bin, and stops. If the detail quantity is null, no comparison holds,
                    // so every bin is added at its full quantity.
                    foreach (var detailStation in stationList)
                    {
                        if (quantity <= 0) break;

                        var bin = PickList.AddBin(detailStation);
                        bin.Quantity = detailStation.BinQuantity ?? 0;
                        if (quantity < bin.BinQuantity)
                        {
                            bin.Quantity = quantity ?? 0;
                        }
                        // When total stock is short, the loop ends after all stocked bins are
                        // added at full quantity, and the rest of the quantity stays unfilled.
                        quantity -= bin.Quantity;
                    }
                }
            }
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // control release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
