/*
 * Runs a DevExpress grid screen that lists purchase-order lines waiting to be received or, in
 * Inspect mode, lines in inspection. Users set received quantities by typing, double-clicking,
 * toolbar buttons or barcode scans. PrebindControls picks the mode from the invoking command,
 * creates the ReceiveSelector, loads the ReceiveOneItemList and subscribes to the static barcode
 * events, which OnHandleDestroyed removes again. The selector (_selector) and the loaded rows
 * (_list) are shared by every handler. The receive, inspect, uninspect and fail actions first
 * gather qualifying rows into _selector.ReceiveList, then persist them and patch or drop the
 * affected rows of _list. The filter combos and the grid's active filter are kept in step in both
 * directions, and the combos are reloaded on a later message whenever the grid data source
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WORMapper = Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using BOLResources = ValviVik.CribMaster.BOL.Properties.Resources;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.Crystal.Interface;
using ValviVik.CPPNativeProxy;
using Csla.WORMapper.Validation;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class ReceiveItemsControl : DelayedBindingControl
    {
        /// <summary>
        /// Result that a per-row check returns to CollectItemsToProcess: OK adds the row, Skip
        /// leaves it out and moves on, and Cancel stops the whole collection so it returns false.
        /// </summary>
        enum Action
        {
            OK,
            Cancel,
            Skip
        };

        /// <summary>
        /// Which workflow the screen runs. It decides which filter RefreshReceiveList loads with
        /// and which toolbar buttons SetMode shows.
        /// </summary>
        public enum mode
        {
            Receive,
            Inspect
        }

        /// <summary>
        /// Parameterless callback queued with BeginInvoke, so the combo reload runs on a later
        /// message and not inside the data source change notification.
        /// </summary>
        private delegate void DelayedDataSourceChangeHandler();

        /// <summary>
        /// Signature of the per-row check handed to CollectItemsToProcess. CheckValid and
        /// CanUninspectItem both match it.
        /// </summary>
        private delegate Action ItemPreprocessor(ReceiveOneItem item);

        /// <summary>
        /// Holds the filter fields bound to the edit controls and, during an action, the rows to
        /// process in ReceiveList. It is passed by ref to the binding helper, so the instance may
        /// be a different one after RebindUI.
        /// </summary>
        private ReceiveSelector _selector;
        /// <summary>
        /// Rows currently shown. Each RefreshReceiveList call replaces it, and the action handlers
        /// edit it in place after saves.
        /// </summary>
        private ReceiveOneItemList _list;
        /// <summary>
        /// These column references are looked up by field name in GetInterestingColumns and stay
        /// null until then. The event handlers compare them with e.Column by reference, so they
        /// must be refreshed whenever the columns are rebuilt.
        /// </summary>
        private GridColumn _colQuantity;
        private GridColumn _colRecdQuantity;
        private GridColumn _colCribBin;
        private GridColumn _colCrib;
        private GridColumn _colVendorNumber;
        private GridColumn _colPONumber;
        /// <summary>
        /// Used by $O scans to locate a row by its original sequence number.
        /// </summary>
        private GridColumn _colOriginalSeqNo;
        /// <summary>
        /// Receive unless PrebindControls switches to Inspect. Assigning the field alone does not
        /// update the toolbar; SetMode does both.
        /// </summary>
        private mode _mode = mode.Receive;
        /// <summary>
        /// PO number passed in before binding. It is applied once as a grid filter after the first
        /// data load and then cleared.
        /// </summary>
        private string _initialPONumber;

        public ReceiveItemsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning the current mode again does nothing, so toolbar visibility is rewritten only
        /// on an actual change.
        /// </summary>
        public mode ScreenMode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    SetMode(value);
                }
            }
        }

        /// <summary>
        /// Stores the mode and sets toolbar visibility to match. In Inspect mode barItemFail's
        /// visibility is not touched here, so it keeps whatever value it had before.
        /// </summary>
        private void SetMode(mode newMode)
        {
            _mode = newMode;
            if (_mode == mode.Inspect)
            {
                barItemMarkComplete.Visibility = BarItemVisibility.Never;
                barItemInspect.Visibility = BarItemVisibility.Never;
                barItemUnToInspection.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barItemMarkComplete.Visibility = BarItemVisibility.Always;
                barItemInspect.Visibility = BarItemVisibility.Always;
                barItemUnToInspection.Visibility = BarItemVisibility.Never;
                barItemFail.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Only stores the value. OnDelayedDataSourceChanged applies it as a VendorPONumber filter
        /// once the list has loaded, so it must be called before the list is bound.
        /// </summary>
        public void SetPONumber(string PONumber)
        {
            _initialPONumber = PONumber;
        }

        /// <summary>
        /// One-time setup before binding, and the order matters. The mode must be set before
        /// RebindUI, because RefreshReceiveList picks the receive or inspect filter from it. The
        /// selector must exist before RebindUI and RefreshReceiveList, which both read it.
        /// </summary>
        protected override void PrebindControls()
        {
            UICommand.InvokeEventArgs eInv;

            // The command that opened the screen is read from the ambient local context. Only the
            // InspectReceipts command gives Inspect mode; a missing context falls back to Receive.
            eInv = WORMapper.AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
            if (eInv != null && eInv.Command.CommandName.Equals("InspectReceipts"))
            {
                SetMode(mode.Inspect);
            }
            else
            {
                SetMode(mode.Receive);
            }

            receiveListWxGrid.ForceInitialize();
            _selector = ReceiveSelector.Create();
            // Hands RefreshReceiveList to the grid as its data generator.
            receiveListWxGrid.DataGenerator = new DataGeneratorHandler(RefreshReceiveList);
            // Binds the selector and loads the first rows through RefreshReceiveList, which also
            // sets _list.
            RebindUI();
            receiveListBindingSource.DataSource = _list;

            // These subscriptions keep the filter combos, the column setup and the editable-column
            // rule in step with the grid view.
            wxGridView1.ActiveFilter.Changed += ActiveFilter_Changed;
            wxGridView1.ResetColumns += wxGridView1_ResetColumns;
            wxGridView1.OnSetReadOnlyColumns += wxGridView1_OnSetReadOnlyColumns;

            // Columns are prepared only after the data source is assigned, so the cached column
            // references match the bound view.
            InitializeColumns();
            // Choose All stays disabled until ActiveFilter_Changed sees a value or custom filter
            // on the PO column, so it only fills quantities for filtered rows.
            barItemChooseAll.Enabled = false;

            // Listen for barcode events
            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            // The barcode manager's events are static, so these handlers stay referenced until
            // OnHandleDestroyed removes them.
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
            BarCodeParsingManager.OnSendAsKeyboard += BarCodeParsingManager_OnSendAsKeyboard;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removes the three static barcode handlers added in PrebindControls.
            base.OnHandleDestroyed(e);

            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
            BarCodeParsingManager.OnSendAsKeyboard -= BarCodeParsingManager_OnSendAsKeyboard;
        }

        /// <summary>
        /// Handles a scan delivered as keyboard input, only while the code box is enabled. The
        /// data, with slashes removed, goes to both the selector and the box, and a non-empty code
        /// is matched against the rows by OnEnterCode. The method returns 1 in every case.
        /// </summary>
        private int BarCodeParsingManager_OnSendAsKeyboard(object sender, BarCodeEventArgs e)
        {
            if (uPCorBarCodeButtonEdit.Enabled)
            {
                _selector.UPCorBarCode = BarCodeParsingManager.RemoveSlashes(e.Data);
                uPCorBarCodeButtonEdit.EditValue = _selector.UPCorBarCode;
                if (!string.IsNullOrEmpty(_selector.UPCorBarCode))
                {
                    OnEnterCode();
                }
                uPCorBarCodeButtonEdit.Focus();
            }
            return 1; // Allowed
        }


        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            // Returns 1 to claim scans whose type is in this list and 0 for any other type. Each
            // listed type has a case in BarCodeParsingManager_OnBarCode.
            if (BarCodeParsingManager.IsBarCodeTypeEx("P;V;I;B;Q;S;$O;$P;$S;$A"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Data without a leading slash is treated as a plain item, UPC or confirm code. Data with
        /// one is split into a prefix and a value. Depending on the prefix, the scan filters the
        /// grid, sets the focused row's quantity, focuses and increments a row, or sets the first
        /// serial ID. Unknown prefixes do nothing, and the method always returns 1.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            CriteriaOperator filter = null;

            if (e.Data[0] != '/')
            {
                _selector.UPCorBarCode = e.Data;
                OnEnterCode();
            }
            else
            {
                string barcodevalue;
                // Each filtering case replaces the whole active filter, which drops any combo
                // filters. For example, a V scan with value 1234 leaves only VendorNumber =
                // '1234'.
                string prefix = BarCodeResolver.GetBarCodeID(e.Data, out barcodevalue);
                switch (prefix)
                {
                    case "$A":
                        ApplyASNFilter(barcodevalue);
                        break;
                    case "$O":
                        {
                            int origSeqNo;
                            // First tries to focus a visible row with that sequence number, which
                            // also increments its quantity. Only when no row is found and the
                            // value is numeric does it filter the grid to that number.
                            if (!SetScanItemFocus(barcodevalue, _colOriginalSeqNo) && int.TryParse(barcodevalue, out origSeqNo))
                            {
                                filter = new OperandProperty("OriginalSeqNo") == new OperandValue(origSeqNo);
                                wxGridView1.ActiveFilterCriteria = filter;
                            }
                        }
                        break;
                    case "$P":
                        {
                            int PONumber;
                            // A non-numeric PO value is ignored, and the filter stays as it was.
                            if (int.TryParse(barcodevalue, out PONumber))
                            {
                                filter = new OperandProperty("PONumber") == new OperandValue(PONumber);
                                wxGridView1.ActiveFilterCriteria = filter;
                            }
                        }
                        break;
                    case "V":
                        filter = new OperandProperty("VendorNumber") == new OperandValue(barcodevalue);
                        wxGridView1.ActiveFilterCriteria = filter;
                        break;
                    case "P":
                        filter = new OperandProperty("VendorPONumber") == new OperandValue(barcodevalue);
                        wxGridView1.ActiveFilterCriteria = filter;
                        break;
                    case "I":
                        filter = new OperandProperty("Item") == new OperandValue(barcodevalue);
                        wxGridView1.ActiveFilterCriteria = filter;
                        break;
                    case "Q":
                        {
                            int qty;
                            // Sets the focused row's received quantity rather than adding to it:
                            // scanning 5 on a row showing 2 makes it 5. A non-numeric value or no
                            // focused row changes nothing.
                            if (!int.TryParse(barcodevalue, out qty))
                            {
                                break;
                            }
                            ReceiveOneItem item = wxGridView1.GetFocusedRow() as ReceiveOneItem;
                            if (item != null)
                            {
                                item.RecdQuantity = qty;
                            }
                        }
                        break;
                    case "B":
                        // Focuses the first row whose CribBin display text matches the scan and
                        // increments its quantity.
                        SetScanItemFocus(barcodevalue, _colCribBin);
                        break;
                    case "S":
                        _selector.FirstSerialID = barcodevalue;
                        break;
                    case "$S":
                        // Passes the field names SERIALID and ALTSCANCODE with the scanned value
                        // to GetField, and stores the returned string as the first serial ID.
                        _selector.FirstSerialID = WORMapper.WORMapperBusinessBase<ItemSerial>.GetField<string>(
                            "SERIALID",
                            "ALTSCANCODE",
                            barcodevalue);
                        break;
                }
            }

            return 1;
        }

        /// <summary>
        /// Filters the grid to rows whose OriginalSeqNo appears in the ASN detail lines matching
        /// the scanned code with CurrentStatus 1. An empty result gives an In filter with no keys.
        /// The 50 passed to the query is compared with the result count, and exactly 50 results
        /// triggers the warning that only the first items were included.
        /// </summary>
        private void ApplyASNFilter(string barcodevalue)
        {
            var list = ASNDETAIL.GetReadOnlyList("CurrentStatus={0} AND ScanCode={1}",
                String.Empty, 50, 1, new object[] { 1, barcodevalue });
            var keys = list.Select(item => item.PODOriginalSeqNo).ToArray();
            var filter = new InOperator("OriginalSeqNo", keys);
            wxGridView1.ActiveFilterCriteria = filter;

            if (list.Count == 50)
            {
                WxMessageBox.Show("Only first {0} items for ASN scan of '{1}' included in filter", MessageBoxButtons.OK, MessageBoxIcon.Warning, list.Count, barcodevalue);
            }
        }

        /// <summary>
        /// Applies this screen's editable-column rule and marks the event handled.
        /// </summary>
        private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            SetReadOnlyColumns();
            e.Handled = true;
        }

        /// <summary>
        /// Order matters: the columns must exist before GetInterestingColumns caches them, and
        /// SetReadOnlyColumns compares columns against those cached references.
        /// </summary>
        private void InitializeColumns()
        {
            SetDefaultColumns();
            GetInterestingColumns();
            SetReadOnlyColumns();
        }

        /// <summary>
        /// Removes this view's entry from the column cache, clears the columns and rebuilds them.
        /// The rebuild also refreshes the cached column fields; the old references would no longer
        /// match e.Column in the handlers.
        /// </summary>
        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            GridViewManager.ColumnCache.Remove(GridViewManager.GetCacheKey(wxGridView1));
            wxGridView1.Columns.Clear();
            InitializeColumns();
            wxGridView1.BestFitColumns();
        }

        //
        //	Make sure the Data Dictionary entries for fields you have Read/Write are correct.
        //
        private void SetDefaultColumns()
        {
            GridViewManager.SetColumns(wxGridView1, typeof(ReceiveOneItem));
        }

        /// <summary>
        /// A lookup returns null when the column is absent. RecdQuantity is the only column created
        /// when missing, so the integer editor always has a column; the others may stay null.
        /// _colPONumber holds the VendorPONumber column.
        /// </summary>
        private void GetInterestingColumns()
        {
            _colQuantity = wxGridView1.Columns["Quantity"];
            _colRecdQuantity = wxGridView1.Columns["RecdQuantity"];
            if (_colRecdQuantity == null)
            {
                _colRecdQuantity = wxGridView1.AddColumn("RecdQuantity", "Recd", FormStyle.PropertyLongName);
            }
            _colRecdQuantity.ColumnEdit = repositoryItemTextEdit1;
            _colCribBin = wxGridView1.Columns["CribBin"];
            _colCrib = wxGridView1.Columns["Crib"];
            _colPONumber = wxGridView1.Columns["VendorPONumber"];
            _colVendorNumber = wxGridView1.Columns["VendorNumber"];
            _colOriginalSeqNo = wxGridView1.Columns["OriginalSeqNo"];
        }

        /// <summary>
        /// Leaves exactly two columns editable, CribBin and RecdQuantity, and gives every other
        /// column the read-only appearance. If the columns are not cached yet they are looked up
        /// first; the check uses _colCribBin, so a lookup happens whenever that column is missing.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            if (_colCribBin == null)
            {
                GetInterestingColumns();
            }
            foreach (GridColumn col in wxGridView1.Columns)
            {
                if (col == _colCribBin ||
                    col == _colRecdQuantity
                    )
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }

        }
        #region CSLA helpers

        /// <summary>
        /// Default rebind: no save, reload the list, rebind the selector.
        /// </summary>
        protected void RebindUI()
        {
            RebindUI(false, true, true);
        }

        /// <summary>
        /// bSave and bRebind go to the binding helper together with the selector, which is passed
        /// by ref. bRefreshList reloads the rows and resets the grid source. Callers that save pass
        /// false for it and patch _list themselves.
        /// </summary>
        protected void RebindUI(bool bSave, bool bRefreshList, bool bRebind)
        {
            CslaBindingHelper.RebindUI<ReceiveSelector>(receiveSelectorBindingSource, ref _selector, bSave, bRebind);

            if (bRefreshList)
            {
                receiveListBindingSource.DataSource = RefreshReceiveList();
            }
        }

        /// <summary>
        /// Loads rows using the receive or inspect filter built from the current selector fields,
        /// chosen by _mode, and stores them in _list. The finally block restores the previous
        /// cursor even if the load throws.
        /// </summary>
        private ReceiveOneItemList RefreshReceiveList()
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _list = ReceiveOneItemList.GetList(
                    _mode == mode.Receive ?
                        _selector.GetReceiveFilter() :
                        _selector.GetInspectFilter()
                    );
            }
            finally
            {
                Cursor.Current = cursor;
            }
            return _list;
        }

        /// <summary>
        /// Empty override: this hook changes neither binding source. RebindUI does that work.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
        }
        #endregion // CSLA helpers

        /// <summary>
        /// Created on first use. It maps two broken-rule names on ReceiveOneItem to repair methods
        /// that open dialogs: LotNumberRequired to SelectLotNumber and CheckListRequired to
        /// VerifyCheckList.
        /// </summary>
        private BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if (_analyzer == null)
                {
                    _analyzer = new BrokenRulesAnalyzer();
                    _analyzer.AddRuleRepairMethod(typeof(ReceiveOneItem), "LotNumberRequired", SelectLotNumber);
                    _analyzer.AddRuleRepairMethod(typeof(ReceiveOneItem), "CheckListRequired", VerifyCheckList);
                }
                return _analyzer;
            }
        }

        private BrokenRulesAnalyzer _analyzer;

        //Lot busines rule handler
        private bool SelectLotNumber(Csla.Core.BusinessBase bo)
        {
            // Returns true only when the dialog is accepted and yields a nonzero lot number. A
            // cancelled dialog, or a null lot that defaults to 0, leaves the rule unrepaired. The
            // dialog does not allow changing the quantity.
            bool bItemSelected = false;
            ReceiveOneItem item = (ReceiveOneItem)bo;

            SelectLotNumberForm dlg = new SelectLotNumberForm(item.Item);
            dlg.AllowQuantityChange = false;
            using (dlg)
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    item.LotNo = dlg.LotNo.GetValueOrDefault();
                    bItemSelected = item.LotNo != 0;
                }
            }
            return bItemSelected;
        }

        //Check lis business rule handler
        private bool VerifyCheckList(Csla.Core.BusinessBase bo)
        {
            // Marks the item's checklist complete and returns true only when the user confirms the
            // checklist dialog with OK; any other result returns false.
            bool bCheckListComplete = false;
            ReceiveOneItem item = (ReceiveOneItem)bo;

            CompleteCheckListForm dlg = new CompleteCheckListForm();
            dlg.ItemObject = INVENTRY.Get(item.Item);
            dlg.CheckListProcess = item.GetCheckListProcess();
            dlg.StartPosition = FormStartPosition.CenterParent;

            ControlFactory.RestoreAndSaveFormSize("FormSize", "CompleteCheckListForm", dlg);
            using (dlg)
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    item.CheckListComplete = true;
                    bCheckListComplete = true;
                }
            }
            return bCheckListComplete;
        }
        #region Toolbar buttons
        private void barItemReceive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs under the wait cursor; true asks RebindUI to rebind the selector after saving.
            ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () => ReceiveItems(true));
        }

        private void barItemMarkComplete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggles the focused row's completion flag. CollectItemsToProcess takes marked rows
            // even when their received quantity is 0, and the Quantity cell then shows Complete.
            var row = (ReceiveOneItem)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (row != null)
            {
                row.MarkedComplete = !row.MarkedComplete;
            }
        }

        private void barItemScrap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var item = (ReceiveOneItem)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (item != null)
            {
                // Scraps the entered quantity if there is one, otherwise the full ordered
                // quantity. For example, Quantity 10 with RecdQuantity 0 scraps 10, while
                // RecdQuantity 4 scraps 4. The button is enabled only for rework sales PO lines
                // (see CheckToolbarButtons).
                int quantity = item.RecdQuantity > 0 ? item.RecdQuantity : item.Quantity;
                var list = ScrapOneItem.Create(item.GetPODetail());
                list.ScrapQuantity = quantity;

                ScrapFromReworkPOForm frm = new ScrapFromReworkPOForm(list);
                using (frm)
                {
                    DialogResult result = frm.ShowDialog();
                    // Only a Yes result saves. If the whole line was scrapped the row leaves the
                    // list; otherwise it is replaced by a new row built from the saved PO detail,
                    // so the remaining quantity shows.
                    if (result == DialogResult.Yes)
                    {
                        list = list.Save();
                        if (list.ScrapQuantity == list.Quantity)
                        {
                            _list.Remove(item);
                        }
                        else
                        {
                            // Quantity scrapped modified, update list
                            var index = _list.IndexOf(item);
                            _list[index] = ReceiveOneItem.Create(list.GetPODetail());
                        }
                        barStatusMessage.Caption = string.Format("{0} of item '{1}' scrapped from PO '{2}'", list.ScrapQuantity, list.Item, list.VendorPONumber);
                    }
                }
            }
        }

        private void barItemInspect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs under the wait cursor. SendItemsToInspection runs no per-row checks.
            ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () => SendItemsToInspection(true));
        }

        private void barItemChooseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Sets each visible row's received quantity to its ordered quantity. The loop walks
            // view row handles, so rows hidden by the filter are left alone.
            for (int i = 0; i < wxGridView1.RowCount; i++)
            {
                var row = (ReceiveOneItem)wxGridView1.GetRow(i);
                row.RecdQuantity = row.Quantity;
            }
        }

        private void barItemClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Zeroes each visible row's received quantity; CustomColumnDisplayText then shows
            // those cells empty.
            for (int i = 0; i < wxGridView1.RowCount; i++)
            {
                ((ReceiveOneItem)wxGridView1.GetRow(i)).RecdQuantity = 0;
            }
        }
        #endregion toolbar buttons

        //
        //  this can get called during object construction
        //
        private void wxGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // A list index of int.MinValue has no source row, so there is nothing to look up in
            // _list.
            if (e.ListSourceRowIndex == int.MinValue)
            {
                return;
            }

            // Display only: rows marked complete show Complete instead of their ordered quantity,
            // and a received quantity of 0 shows as an empty cell. The values themselves are
            // unchanged.
            if (e.Column == _colQuantity)
            {
                var item = _list[e.ListSourceRowIndex];
                if (item != null && item.MarkedComplete)
                {
                    e.DisplayText = "Complete";
                }
            }
            else if (e.Column == _colRecdQuantity &&
                Equals(e.Value, 0))
            {
                e.DisplayText = string.Empty;
            }
        }

        ///
        /// Button to receive an item(s)
        ///
        private void ReceiveItems(bool bRebind)
        {
            // Selector list-changed events are suppressed while rows are collected and saved, and
            // restored in finally even if a save throws. Each row goes through CheckValid, which
            // may open repair dialogs, and a Cancel on any row stops before anything is saved.
            try
            {
                receiveSelectorBindingSource.RaiseListChangedEvents = false;
                EndEditing();

                _selector.ReceiveMode = ReceiveSelector.Mode.Receive;
                if (CollectItemsToProcess(CheckValid))
                {
                    int count = _selector.ReceiveList.Count;
                    barStatusMessage.Caption = string.Format("Receiving {0} items...", count);
                    ControlHelper.ForceBarRepaint(barStatusMessage);

                    // Passes the save flag without reloading the list. Later steps check each
                    // row's IsSaved, and RemoveReceivedItems updates only the affected rows of
                    // _list.
                    RebindUI(true, false, bRebind);

                    // Skipped serial IDs are reported and the report printed before saved rows are
                    // removed from _list.
                    CheckForSkippedSerialIDs();
                    PrintReceivedReport();
                    int num = RemoveReceivedItems();

                    // The count covers every saved row, including partly received rows that stay
                    // in the list.
                    barStatusMessage.Caption = string.Format("{0} items received successfully", num);
                }
            }
            finally
            {
                receiveSelectorBindingSource.RaiseListChangedEvents = true;
            }
        }

        //
        //	Button to InspectReceipts item(s)
        //
        private void SendItemsToInspection(bool bRebind)
        {
            try
            {
                // The selector switches to Inspect mode only after the rows are collected. The
                // finally block sets it back to Receive even when a step fails, so later receives
                // start in Receive mode.
                receiveSelectorBindingSource.RaiseListChangedEvents = false;
                EndEditing();

                if (CollectItemsToProcess(null))
                {
                    _selector.ReceiveMode = ReceiveSelector.Mode.Inspect;
                    int count = _selector.ReceiveList.Count;
                    barStatusMessage.Caption = string.Format("Sending {0} items to inspection...", count);
                    ControlHelper.ForceBarRepaint(barStatusMessage);

                    RebindUI(true, false, bRebind);
                    // Post-processes transfers with false; PrintReceivedReport computes a
                    // serialized flag for the receive path instead.
                    TransferUIAssistant.UIPostProcessTransfers(_selector, false);

                    count = RemoveItemsSentToInspection();

                    barStatusMessage.Caption = string.Format("{0} items successfully sent to inspection", _selector.ProcessedCount);
                }
            }
            finally
            {
                _selector.ReceiveMode = ReceiveSelector.Mode.Receive;
                receiveSelectorBindingSource.RaiseListChangedEvents = true;
            }
        }

        ///
        /// Helper Func for ReceiveItems and InspectReceipts
        /// 
        private void EndEditing()
        {
            // Commits the open cell editor and the pending edits on both sources, so rows and
            // selector hold the latest typed values before they are read.
            wxGridView1.CloseEditor();
            receiveListBindingSource.EndEdit();
            receiveSelectorBindingSource.EndEdit();
        }

        /// <summary>
        /// An invalid row whose broken rules have a repair method gets the repair dialogs, and a
        /// failed repair cancels the whole action. Other rows fall through to ShowWarningsOrErrors,
        /// where a false result also cancels. This check never returns Skip.
        /// </summary>
        private Action CheckValid(ReceiveOneItem item)
        {
            if (!item.IsValid &&
                Analyzer.CanRepairObject(item, Csla.Validation.RuleSeverity.Error) &&
                !Analyzer.RepairObject(item))
            {
                return Action.Cancel;
            }

            if (!ExceptionHelper.ShowWarningsOrErrors(item))
            {
                return Action.Cancel;
            }
            return Action.OK;
        }

        /// <summary>
        /// A row can come back from inspection only if it has a to-inspection date and no received
        /// date. Otherwise a message names its quantity and item, and the action is cancelled. Fail
        /// Inspection uses the same check.
        /// </summary>
        private Action CanUninspectItem(ReceiveOneItem item)
        {
            if (item.ToInspectionDate.HasValue &&
                !item.Received.HasValue)
            {
                return Action.OK;
            }
            WxMessageBox.Show(BOLResources.IDS_MSG_NOTININSPECTION, MessageBoxButtons.OK, item.Quantity, item.Item, item.ItemDescription);
            return Action.Cancel;
        }

        /// <summary>
        /// Rebuilds the selector's list from the visible rows that have a positive received
        /// quantity or a completion mark; with a null checker every such row is taken. It returns
        /// false on a Cancel or when no row qualifies, so callers then save nothing.
        /// </summary>
        private bool CollectItemsToProcess(ItemPreprocessor checker)
        {
            _selector.ReceiveList.Clear();
            for (int rowHandle = 0; rowHandle < wxGridView1.RowCount; rowHandle++)
            {
                var item = (ReceiveOneItem)wxGridView1.GetRow(rowHandle);
                if (item.RecdQuantity > 0 || item.MarkedComplete)
                {
                    if (checker != null)
                    {
                        var action = checker(item);
                        if (action == Action.Skip)
                        {
                            continue;
                        }
                        if (action == Action.Cancel)
                        {
                            return false;
                        }
                    }
                    _selector.Add(item);
                }
            }
            return _selector.ReceiveList.Count > 0;
        }

        private void CheckForSkippedSerialIDs()
        {
            List<ReceiveOneItem> list = new List<ReceiveOneItem>();

            foreach (ReceiveOneItem item in _selector.ReceiveList)
            {
                // Only rows that were saved and report skipped serial IDs get a dialog, one each.
                if (item.IsSaved() && item.SkippedSerialIDCount > 0)
                {
                    list.Add(item);
                }
            }

            for (int i = 0; i < list.Count; i++)
            {
                SkippedSerialIDNotificationForm form = new SkippedSerialIDNotificationForm();
                // The OK-to-all choice appears on every dialog except the last when there are
                // several; with 3 rows it shows on the first two. An Ignore result ends the
                // remaining dialogs.
                form.ShowOKtoAll = list.Count > 1 && i < list.Count - 1;
                form.SetBindingSource(new BindingSource(list[i], string.Empty));
                if (form.ShowDialog() == DialogResult.Ignore)
                {
                    break;
                }
            }
        }

        private void PrintReceivedReport()
        {
            // Received Report
            if (GlobalSettingsCache.Get("Options", "AutoReceiveReport", true))
            {
                // Only when the AutoReceiveReport option is on (true when unset), collects the
                // actual receive IDs of saved rows that were received, or whose actual receive ID
                // is nonzero and differs from their own PO detail ID.
                var sb = new StringBuilder();
                int codes = 0;
                foreach (ReceiveOneItem item in _selector.ReceiveList)
                {
                    if (item.IsSaved())
                    {
                        if (item.Received.HasValue ||
                            (item.ActualPODReceiveID != 0 && item.ActualPODReceiveID != item.PODetailID))
                        {
                            codes++;
                            sb.Append(item.ActualPODReceiveID);
                            sb.Append(',');
                        }
                    }
                }
                if (codes > 0)
                {
                    // For IDs 12 and 15 the text is '12,15,'. The trailing comma is cut and the
                    // selection becomes {PODETAIL.ID} IN [12,15]. With no IDs, nothing is printed.
                    sb.Remove(sb.Length - 1, 1);
                    sb.Insert(0, "{PODETAIL.ID} IN [");
                    sb.Append(']');
                    CmCrystal.PrintAReport("Received.Rpt", PrintCode.Printer, sb.ToString());
                }
            }


            // True only in Inspect mode and only when some saved row's inventory item is
            // serialized; in Receive mode it is always false.
            bool bIsSerialized = _mode == mode.Inspect && _selector.ReceiveList.FirstOrDefault(x=>x.IsSaved() && x.GetPODetail().InventoryItem != null && x.GetPODetail().InventoryItem.IsSerialized) != null;            
            TransferUIAssistant.UIPostProcessTransfers(_selector, bIsSerialized);
        }

        /// <summary>
        /// Counts saved rows. Fully received rows leave _list, and partly received ones replace
        /// their entry with the updated item. Unsaved rows are left as they are.
        /// </summary>
        private int RemoveReceivedItems()
        {
            int num = 0;
            foreach (ReceiveOneItem item in _selector.ReceiveList)
            {
                if (item.IsSaved())
                {
                    num++;
                    if (item.Received.HasValue)
                    {
                        _list.Remove(item);
                    }
                    else
                    {
                        int index = _list.IndexOf(item);
                        if (index >= 0)
                        {
                            _list[index] = item;
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Same pattern as RemoveReceivedItems, but keyed on the to-inspection date instead of the
        /// received date.
        /// </summary>
        private int RemoveItemsSentToInspection()
        {
            int num = 0;
            foreach (ReceiveOneItem item in _selector.ReceiveList)
            {
                if (item.IsSaved())
                {
                    num++;
                    if (item.ToInspectionDate.HasValue)
                    {
                        _list.Remove(item);
                    }
                    else
                    {
                        int index = _list.IndexOf(item);
                        if (index >= 0)
                        {
                            _list[index] = item;
                        }
                    }
                }
            }
            return num;
        }

        private void barItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reloads the rows with the current selector filter and clears the last status
            // message.
            receiveListBindingSource.DataSource = RefreshReceiveList();
            barStatusMessage.Caption = string.Empty;
        }

        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Toggles between receiving nothing and the full ordered quantity. A row ordered 8
            // with 3 entered goes to 0, and a second double-click sets 8.
            ReceiveOneItem row = (ReceiveOneItem)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (row != null)
            {
                if (row.RecdQuantity > 0)
                {
                    row.RecdQuantity = 0;
                }
                else
                {
                    row.RecdQuantity = row.Quantity;
                }
            }
        }

        private void wxGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The focused row decides whether Scrap is enabled.
            ReceiveOneItem r = (ReceiveOneItem)wxGridView1.GetRow(e.FocusedRowHandle);
            CheckToolbarButtons(r);
        }

        private void CheckToolbarButtons(ReceiveOneItem r)
        {
            // Enabled only for a focused row whose PO detail is a rework sales PO; no focused row
            // disables it.
            barItemScrap.Enabled = r != null && r.GetPODetail().IsPOType(Data.PoType.Types.ReworkSales);
        }

        private void barItemUnToInspection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () => UnToInspectItems());
        }

        private void UnToInspectItems()
        {
            // Each collected row is saved through an UninspectOneItem. Rows deleted by the save,
            // or no longer in inspection, are dropped; the rest are rebuilt from the saved PO
            // detail.
            EndEditing();
            int num = 0;
            if (CollectItemsToProcess(CanUninspectItem))
            {
                foreach (ReceiveOneItem item in _selector.ReceiveList)
                {
                    num++;
                    UninspectOneItem uninspectItem = UninspectOneItem.Create(item);
                    uninspectItem = uninspectItem.Save();
                    if (uninspectItem.IsDeleted || !uninspectItem.ToInspectionDate.HasValue)
                    {
                        _list.Remove(item);
                    }
                    else
                    {
                        int index = _list.IndexOf(item);
                        _list[index] = ReceiveOneItem.Create(uninspectItem.GetPODetail());
                    }
                }
            }
            // Rebinds the selector without reloading the list. The message is shown even when
            // nothing was collected, with a count of 0.
            RebindUI(false, false, true);
            barStatusMessage.Caption = string.Format("{0} items successfully cancelled from inspection", num);
        }

        private void receiveListBindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            SignalDelayedDataSourceChange();
        }

        private void SignalDelayedDataSourceChange()
        {
            var del = new DelayedDataSourceChangeHandler(OnDelayedDataSourceChanged);
            // BeginInvoke posts the call to the control's message queue, so the combos are filled
            // on a later message.
            BeginInvoke(del);
        }

        private void OnDelayedDataSourceChanged()
        {
            // Refilling each combo also resets its value. A pending PO number is then applied once
            // and cleared, so later reloads do not apply it again.
            LoadComboEditFromGridValues(poNumberComboBoxEdit, _colPONumber);
            LoadComboEditFromGridValues(vendorNumberComboBoxEdit, _colVendorNumber);
            LoadComboEditFromGridValues(cribComboBoxEdit, _colCrib);
            if (!string.IsNullOrEmpty(_initialPONumber))
            {
                wxGridView1.ActiveFilterCriteria = new OperandProperty("VendorPONumber") == new OperandValue(_initialPONumber);
                _initialPONumber = string.Empty;
            }
        }

        /// <summary>
        /// Only a combo-box repository item is copied in; otherwise the editor keeps its old items.
        /// Setting EditValue to null raises EditValueChanged, which removes that column's grid
        /// filter, and the empty value displays as &lt;All&gt;.
        /// </summary>
        private void LoadComboEditFromGridValues(ComboBoxEdit editor, GridColumn column)
        {
            RepositoryItem repItem = GridCriteriaHelper.CreateDisplayTextEditor(column);
            if (repItem is RepositoryItemComboBox)
            {
                editor.Properties.Assign(repItem);
                editor.Properties.AllowNullInput = DefaultBoolean.True;
                editor.Properties.NullText = "<All>";
                editor.EditValue = null;
            }
        }

        /// <summary>
        /// A null, empty or &lt;All&gt; value removes this column's filter; any other value adds a
        /// value filter on it. Other columns' filters stay, so the three combos combine.
        /// </summary>
        private void ApplyComboEditFilter(ComboBoxEdit editor, GridColumn column)
        {
            if (editor.EditValue == null ||
                string.IsNullOrEmpty(editor.EditValue.ToString()) ||
                Equals(editor.EditValue, "<All>"))
            {
                wxGridView1.ActiveFilter.Remove(column);
            }
            else
            {
                var filterInfo = new ColumnFilterInfo(column, editor.EditValue);
                wxGridView1.ActiveFilter.Add(column, filterInfo);
            }
        }

        /// <summary>
        /// Pushes the grid's filters back into the combos, so filters set by scans or the filter
        /// editor show there. Choose All is enabled only while the PO column has a value or custom
        /// filter.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            barItemChooseAll.Enabled = SetComboEditValueFromGrid(poNumberComboBoxEdit, _colPONumber);
            SetComboEditValueFromGrid(vendorNumberComboBoxEdit, _colVendorNumber);
            SetComboEditValueFromGrid(cribComboBoxEdit, _colCrib);
        }

        private void poNumberComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            ApplyComboEditFilter(poNumberComboBoxEdit, _colPONumber);
        }

        private void vendorNumberComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            ApplyComboEditFilter(vendorNumberComboBoxEdit, _colVendorNumber);
        }

        private void cribComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            ApplyComboEditFilter(cribComboBoxEdit, _colCrib);
        }

        /// <summary>
        /// Clears the combo when the column has no filter and copies the filter value when it is a
        /// value or custom filter. Other filter types leave the combo unchanged and return false.
        /// </summary>
        private bool SetComboEditValueFromGrid(ComboBoxEdit editor, GridColumn column)
        {
            bool filtered = false;
            ViewColumnFilterInfo filter = wxGridView1.ActiveFilter[column];
            if (filter == null || filter.IsEmpty)
            {
                editor.EditValue = null;
                editor.SelectedIndex = -1;
            }
            else if (filter.Filter.Type == ColumnFilterType.Custom ||
                filter.Filter.Type == ColumnFilterType.Value)
            {
                editor.EditValue = filter.Filter.Value;
                filtered = true;
            }
            return filtered;
        }

        private void barItemAllCribs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggles the all-cribs flag, shows it as the button's pressed state and reloads the
            // list with it.
            _selector.AllCribs = !_selector.AllCribs;
            barItemAllCribs.Down = _selector.AllCribs;
            receiveListBindingSource.DataSource = RefreshReceiveList();
        }

        private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the CribBin column gets the lookup. Returning without setting RepositoryItem
            // leaves the column's default editor.
            var item = wxGridView1.GetRow(e.RowHandle) as ReceiveOneItem;
            if (item != null &&
                e.Column == _colCribBin)
            {
                string currentBin = item.CribBin;
                // Starts from the global alternate-bin receive option. An empty bin, or one equal
                // to the alternate receive bin, turns Disallow into Dialog.
                POManager.AltReceiveOption explicitAllow = POManager.AltBinReceiveOption;
                int currentCrib = item.Crib.GetValueOrDefault();

                // Determine if we should clear the allowed bin due to it being the same
                // as the current field, and explicit allow is the default allow
                if (string.IsNullOrEmpty(currentBin) ||
                    currentBin == item.AlternateCribBinForReceive)
                {
                    if (explicitAllow == POManager.AltReceiveOption.Disallow)
                    {
                        // User defined a bin for items on this form flow
                        // to receive into...
                        explicitAllow = POManager.AltReceiveOption.Dialog;
                    }
                }

                // Do not allow lookup, or user must have incoming pick, or explicit order
                if (explicitAllow == POManager.AltReceiveOption.Disallow ||
                    !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Receive Inventory", currentCrib))
                {
                    // No lookup while the option is still Disallow or the user lacks receive
                    // access in the row's crib.
                    return;
                }

                // Build SQL filter to return the bins from the appropriate crib(s)
                var filter = new WORMapper.SQLFilterBuilder();
                // Lists bins holding this item, excluding BinType 1, in cribs where the user may
                // receive. With Dialog, the row's crib adds an area restriction.
                filter.AppendFormat("Item={0} AND  (BinType IS NULL OR BinType <> 1) ", item.Item);
                SecurityManager.Global.AppendCribAccessFilterEx(filter, "CRIB", "Purchasing:Receive Inventory");
                if (explicitAllow == POManager.AltReceiveOption.Dialog)
                {
                    // Append filter for area based on item's current crib
                    Data.Crib crib = Data.Crib.GetCachedCrib(currentCrib);
                    crib.AppendAreaFilter(filter);
                }

                // If user already selected a bin, make sure it will be in the resulting list
                if (!string.IsNullOrEmpty(currentBin))
                {
                    // Wraps the filter so the current bin always appears: a filter F becomes (F)
                    // OR CRIBBIN=current.
                    filter.Insert(0, "(");
                    filter.AppendFormat(") OR CRIBBIN={0}", currentBin);
                }

                var dataSrc = WORMapper.WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CRIBBIN", ((object[])filter.Parameters));

                // The user might be at the max number of bins for this plant and there could be
                // bins with no items and no bin type in the user's area, so bypass the limit
                // for users with the add permission
                bool bAllowAdd = SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Add Crib/Bin");
                // The Plus button is made visible only for users who may add crib bins; for others
                // this code leaves its visibility unchanged.
                if(bAllowAdd)
                {
                    var button = ButtonEditHelper.FindEditorButton(repositoryItemCribBinLookupEdit.Buttons, ButtonPredefines.Plus);
                    if (button != null)
                    {
                        button.Visible = bAllowAdd;
                    }
                }

                // The lookup data is replaced on every edit, because the allowed bins depend on
                // the row.
                repositoryItemCribBinLookupEdit.DataSource = dataSrc;
                e.RepositoryItem = repositoryItemCribBinLookupEdit;
            }
        }

        /// <summary>
        /// Compares the code with each visible row's item, UPC code and confirm number. Only the
        /// first match has its quantity incremented through the selector and gets the focus. An
        /// empty code does nothing, and a miss only sets the status message.
        /// </summary>
        private void OnEnterCode()
        {
            if (!string.IsNullOrEmpty(_selector.UPCorBarCode))
            {
                bool found = false;
                for (int i = 0; i < wxGridView1.RowCount; i++)
                {
                    var row = (ReceiveOneItem)wxGridView1.GetRow(i);
                    if (_selector.UPCorBarCode == row.Item ||
                        _selector.UPCorBarCode == row.UPCCode ||
                        _selector.UPCorBarCode == row.ConfirmNumber)
                    {
                        // Item UPC/BarCode match...increment quantity
                        int originalQty = row.RecdQuantity;
                        _selector.IncrementReceiveQty(row);
                        wxGridView1.FocusedRowHandle = wxGridView1.GetVisibleRowHandle(i);
                        barStatusMessage.Caption = string.Format("Quantity for UPC or other code '{0}' incremented from {1} to {2}", _selector.UPCorBarCode, originalQty, row.RecdQuantity);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    barStatusMessage.Caption = string.Format("UPC or other code '{0}' not found in list", _selector.UPCorBarCode);
                }
            }
        }

        private void uPCorBarCodeButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.OK)
            {
                // Pushes the typed code into the bound selector first; otherwise OnEnterCode could
                // read the previous value.
                ControlHelper.ForceFocusedControlBindingUpdate();
                OnEnterCode();
            }
        }

        private void barItemFail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Collects rows still in inspection and gives a clone of each to the fail dialog. When
            // at least one failure is confirmed, it creates or revises return POs and reloads the
            // list.
            EndEditing();

            if (CollectItemsToProcess(CanUninspectItem))
            {
                var frm = new FailInspectionForm();
                using (frm)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    foreach (var item in _selector.ReceiveList)
                    {
                        frm.AddTransfer(item.Clone());
                    }
                    frm.ShowDialog();

                    if (frm.ConfirmedFailList.Count > 0)
                    {
                        GenerateAndShowFailReturnPurchaseOrders(frm.ConfirmedFailList);

                        RebindUI(false, true, true);

                        barStatusMessage.Caption = string.Format("{0} item(s) successfully failed inspection", frm.ConfirmedFailList.Count);
                    }
                }
            }
        }


        /// <summary>
        /// Rows with a pending order go into one Purchaser, created the first time one is needed.
        /// Rows that already name a return PO only queue that number for printing, and rows with
        /// neither are ignored. After saving, new PO numbers are added and each vendor error is
        /// shown. All queued POs print through one command, or a message says none were created.
        /// </summary>
        private void GenerateAndShowFailReturnPurchaseOrders(List<FailOneItem> list)
        {
            Purchaser purchaser = null;
            List<int> readyToPrint = new List<int>();

            foreach (FailOneItem item in list)
            {
                if (item.PendingOrderID.HasValue)
                {
                    // Pending Order purchase
                    if (purchaser == null)
                    {
                        purchaser = Purchaser.CreateForFailInspectionReturnPO();
                    }
                    // Every pending row assigns this flag, so the last such row's setting is the
                    // one saved.
                    purchaser.AddToOriginalPOforReturns = item.AddToOriginalPOforReturns;

                    var altVendor = WORMapper.WORMapperBusinessBase<VPendingWithAltVendor>.Get(item.PendingOrderID);
                    var pendingData = EachOrderData.Create(altVendor, true);
                    pendingData.CurrentStatus = EachOrderData.InspectionState.Pending;
                    purchaser.EachOrderList.Add(pendingData);
                }
                else if (item.ReturnPONumber.HasValue)
                {
                    // Add or Revise Return PO specified
                    readyToPrint.Add(item.ReturnPONumber.Value);
                }
            }

            if (purchaser != null)
            {
                purchaser.PrePurchaseCheck();
                purchaser = purchaser.Save();
                readyToPrint.AddRange(purchaser.NewPONumberList);

                foreach (AVendor seller in purchaser.AVendorList)
                {
                    if (!String.IsNullOrEmpty(seller.ErrorMessage))
                    {
                        WxMessageBox.Show(seller.ErrorMessage, string.Format("Error purchasing for vendor '{0}'", seller.VendorNumber), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Print POs
            if (readyToPrint != null && readyToPrint.Count > 0)
            {
                Dispatcher.ExecuteCommand("PrintCreatedPOs", this, readyToPrint);
            }
            else
            {
                WxMessageBox.Show("No Return POs Created");
            }
        }

        private void repositoryItemCribBinLookupEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Plus button opens a new-bin dialog prefilled with the row's crib and item. On OK
            // the open editor is closed first, so its value is posted before the row's bin is set.
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                ReceiveOneItem item = wxGridView1.GetFocusedRow() as ReceiveOneItem;
                if (item != null)
                {
                    var station = ValviVik.CribMaster.Data.STATION.Create();
                    station.Crib = (short)item.Crib;
                    station.Item = item.Item;
                    BinInfoForm frm = new BinInfoForm();
                    using (frm)
                    {
                        frm.Station = station;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            wxGridView1.CloseEditor();
                            item.CribBin = frm.Station.CribBin;
                        }
                    }
                }
            }
        }

        private void wxGridView1_ShownEditor(object sender, EventArgs e)
        {
            // Select-all is posted with BeginInvoke so it runs after the editor has finished
            // showing; typing then replaces the old number.
            if (wxGridView1.FocusedColumn == _colRecdQuantity)
            {
                TextEdit editor = wxGridView1.ActiveEditor as TextEdit;
                if (editor != null)
                {
                    BeginInvoke(new System.Action(() => editor.SelectAll()));
                }
            }

        }

        /// <summary>
        /// Null, empty or non-integer text is stored as 0: 'abc' and '' become 0, while '7' is left
        /// for normal parsing. Non-string values pass through unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Force int conversion
            int qty;
            if (e.Value == null ||
                (e.Value is string && 
                (string.IsNullOrEmpty(e.Value.ToString()) ||
                 !int.TryParse(e.Value.ToString(), out qty)))
                )
            {
                e.Value = 0;
            }
        }

        /// <summary>
        /// Finds the first row, from handle 0, whose display text in the column equals the value.
        /// It increments that row's quantity, scrolls to it and focuses it. Returns false for an
        /// empty value or no match, which lets the $O case fall back to filtering.
        /// </summary>
        private bool SetScanItemFocus(string strFind, GridColumn column)
        {
            bool success = false;
            if (!string.IsNullOrEmpty(strFind))
            {
                int nLocation = wxGridView1.LocateByDisplayText(0, column, strFind);
                if (nLocation >= 0)
                {
                    var item = wxGridView1.GetRow(nLocation) as ReceiveOneItem;
                    if (item != null)
                    {
                        _selector.IncrementReceiveQty(item);
                        wxGridView1.MakeRowVisible(nLocation, false);
                        wxGridView1.FocusedRowHandle = nLocation;
                        success = true;
                    }
                }
            }
            return success;
        }
    }
}
