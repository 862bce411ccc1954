/*
 * Shows pending transfer requests in an editable grid where the user sets quantities, bins, serial
 * IDs and reasons, then initiates, completes, tracks, resets, deletes or substitutes them.
 * PrebindControls sets up the columns, loads the list through TransferRequest.Assistant into _list
 * and the binding source, and hooks the barcode events. _list is the list that later actions read
 * from and patch in place. A submit closes the grid editor, records the highest transfer counter,
 * and appends rows with a positive transfer quantity to a new TransferManager. It stops if any row
 * is stale, otherwise it saves and merges the results back into _list. Scanned barcodes can toggle
 * a row, filter by batch, or press the Choose All and Complete buttons.
 */
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Managers;
using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;

namespace ValviVik.CribMaster.UI.Controls
{
    public class CompleteTransfersControl : DelayedBindingControl
    {
        /// <summary>
        /// Cached column references, filled by GetInterestingColumns and compared by reference in
        /// SetReadOnlyColumns and the editor events; a column missing from the view leaves its
        /// field null, so it matches nothing.
        /// </summary>
        private GridColumn _colTsfQuantity;
        private GridColumn _colCribBinFrom;
        private GridColumn _colCribBinTo;
        private GridColumn _colSerialId;
        private GridColumn _colReasonCode;
        /// <summary>
        /// Created in PrebindControls; it carries the AllCribs and AssemblyTransfers switches and
        /// supplies the transfer list, the bin lookup lists and the list filter. Its being non-null
        /// also marks that binding has already run.
        /// </summary>
        private TransferRequest.Assistant _transferAssistant;
        /// <summary>
        /// The TransferRequestList last handed to the grid; stale checks, post-save updates and
        /// deletions all edit this list by index instead of reloading it.
        /// </summary>
        private TransferRequestList _list;
        /// <summary>
        /// Toggle states behind the All Cribs and Assembly Transfers check buttons;
        /// RefreshTransferList copies them into the assistant before each reload.
        /// </summary>
        private bool _allCribs;
        private bool _assemblyTransfers;
        /// <summary>
        /// Highest Transfers COUNTER seen just before a save; UpdateTransferList compares it with
        /// the new maximum to find rows the save created.
        /// </summary>
        private int LastTransferCounter;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private WxGrid transferRequestListWxGrid;
        private System.Windows.Forms.BindingSource transferRequestListBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemComplete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemInitiate;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDelete;
        private DevExpress.XtraBars.BarLargeButtonItem barItemExamine;
        private DevExpress.XtraBars.BarLargeButtonItem barItemChooseAll;
        private DevExpress.XtraBars.BarLargeButtonItem barItemClearAll;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSubstitute;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAllCribs;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpCribBinFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpCribBinTo;
        private System.Windows.Forms.BindingSource stationBindingSourceFrom;
        private System.Windows.Forms.BindingSource stationBindingSourceTo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAssemblyTransfers;
        private DevExpress.XtraBars.BarLargeButtonItem barItemReset;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSelectSerialID;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpReason;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSynchronize;

        /// <summary>
        /// Set before binding to limit the grid to one kit; when it is non-empty, PrebindControls
        /// applies it and ignores TransferBatchId.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string KitSerialId { get; set; }

        /// <summary>
        /// Set before binding to limit the grid to one local transfer batch; it is only used when
        /// greater than zero and KitSerialId is empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TransferBatchId { get; set; }

        public CompleteTransfersControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Steps run in a fixed order: the entity type and columns must exist before the read-only
        /// flags can be set, and the assistant must exist before the first load. The filters come
        /// after the load, because ForceAllCribsIfNoRowsVisible inspects the row count.
        /// </summary>
        protected override void PrebindControls()
        {
            // Lets the view display inactive records as well as active ones.
            wxGridView1.EnableInactiveRecordDisplay(true);
            SetDefaultColumns();
            GetInterestingColumns();
            SetReadOnlyColumns();
            // Created before RefreshTransferList, which reads and writes this assistant.
            _transferAssistant = new TransferRequest.Assistant();
            RefreshTransferList();

            // Dissolve the "+" edit button on the "To" column if the user cannot add a
            // new crib/bin.  Spec #109121.
            if (!SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Add Crib/Bin"))
            {
                // Hides the plus button on the To editor, so a user without that permission cannot
                // open the new-bin path in repositoryItemLookUpCribBinTo_ButtonClick.
                ButtonEditHelper.ShowEditorButton(repositoryItemLookUpCribBinTo, ButtonPredefines.Plus, false);
            }

            // CM0013260 - Transfer materials returned from the job "jumps" when clicking on the "To" arrow
            if (!Data.Util.GlobalSettingsCache.Get("Purchasing", "ReceiveToAltLocationEmpty", true))
            {
                // The Left button opens the empty-bin picker; it is removed when the Purchasing
                // setting ReceiveToAltLocationEmpty is false (the default here is true).
                ButtonEditHelper.ShowEditorButton(repositoryItemLookUpCribBinTo, ButtonPredefines.Left, false);
            }

            // These handlers rebuild the columns when the user resets the layout; they are
            // attached after the first setup, so the initial setup does not go through them.
            wxGridView1.ResettingColumns += wxGridView1_ResettingColumns;
            wxGridView1.ResetColumns += wxGridView1_ResetColumns;
            wxGridView1.OnSetReadOnlyColumns += wxGridView1_OnSetReadOnlyColumns;
            wxGridView1.ToolTipEntityType = typeof(Transfers);
            // The grid calls GetTransferList when it regenerates its data, and that call also
            // refreshes _list.
            transferRequestListWxGrid.DataGenerator = GetTransferList;
            if (!string.IsNullOrEmpty(KitSerialId))
            {
                // The kit filter takes priority; the batch filter is only applied when no kit
                // serial ID was given.
                wxGridView1.ActiveFilterCriteria = new OperandProperty("KitSerialId") == new OperandValue(KitSerialId);
            }
            else if (TransferBatchId > 0)
            {
                SetTransferBatchId(TransferBatchId);
            }

            // The reason lookup is filled from the cached reason list and used as the editor for
            // the TransReasonCode column set up in CheckReasonCodeColumn.
            ColumnEditHelper.InitTableLookupEditor(repositoryItemGridLookUpReason, typeof(TransReason), "Reason", true);
            repositoryItemGridLookUpReason.DataSource = TransReason.ReasonCodeCache.GetList();

            // CM0009243: Transfer screen scanning issue - need to refresh the current grid rows
            // CM0013892: transfer barcode issue
            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            // These are static events, so the handlers must be removed again in OnHandleDestroyed,
            // otherwise the manager keeps calling a destroyed control.
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
        }

        /// <summary>
        /// Replaces the active grid filter with a batch filter; bIntersite picks the
        /// SiteTransferBatchId field instead of TransferBatchId. Called from PrebindControls and
        /// from the $UG and $TG scans.
        /// </summary>
        private void SetTransferBatchId(int TransferBatchId,bool bIntersite=false)
        {
            if(bIntersite == false)
            wxGridView1.ActiveFilterCriteria = new OperandProperty("TransferBatchId") == new OperandValue(TransferBatchId);
            else
            wxGridView1.ActiveFilterCriteria = new OperandProperty("SiteTransferBatchId") == new OperandValue(TransferBatchId);

            // A batch may belong to another crib, so an empty result switches to all cribs and
            // reloads once.
            ForceAllCribsIfNoRowsVisible();
        }

        /// <summary>
        /// PerformClick runs barItemAllCribs_ItemClick, which flips _allCribs and reloads. Because
        /// of the !_allCribs guard it only ever switches All Cribs on, never off; if rows are
        /// already visible, nothing happens.
        /// </summary>
        private void ForceAllCribsIfNoRowsVisible()
        {
            if (!_allCribs && wxGridView1.RowCount == 0)
            {
                barItemAllCribs.PerformClick();
            }
        }
       
        private void GetMaxCounter()
        {
            // GetScalar returns a nullable value; an empty Transfers table yields null, which
            // becomes 0, so every later counter counts as new.
            LastTransferCounter = Transfers.GetScalar<int>("MAX(COUNTER)", string.Empty) ?? 0;
        }

        /// <summary>
        /// Runs the local read-only rule in place of the view's own and marks the event handled.
        /// </summary>
        private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            SetReadOnlyColumns();
            e.Handled = true;
        }

        /// <summary>
        /// Unhooks the static barcode events; OnHandleCreated hooks them again if the handle is
        /// recreated.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Hooks the barcode handlers again when the handle is created after binding has run.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_transferAssistant != null)
            {
                // Removing before adding keeps exactly one subscription per event, even if the
                // handlers are still attached from PrebindControls.
                BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
                BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
                BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
                BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
            }
        }

        /// <summary>
        /// Restores the default layout and the Transfers entity type, then marks the event handled.
        /// </summary>
        private void wxGridView1_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            wxGridView1.ResetDefaultColumns();
            SetDefaultColumns();
            e.Handled = true;
        }

        /// <summary>
        /// Only acts when the entity type differs. The column cache is cleared only when there was
        /// a previous type, then the columns are dropped and the view is switched to Transfers. If
        /// the type already matches, the user's columns are kept.
        /// </summary>
        private void SetDefaultColumns()
        {
            if (wxGridView1.EntityType != typeof (Transfers))
            {
                if (wxGridView1.EntityType != null)
                {
                    GridViewManager.ClearColumnCache(wxGridView1);
                }
                wxGridView1.Columns.Clear();
                wxGridView1.EntityType = typeof (Transfers);
            }
        }

        /// <summary>
        /// After a column reset the cached references point at removed columns, so they are fetched
        /// again before best-fitting.
        /// </summary>
        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            GetInterestingColumns();
            wxGridView1.BestFitColumns();
        }

        /// <summary>
        /// Must run before SetReadOnlyColumns, because the editable set is decided by comparing
        /// columns with these cached references.
        /// </summary>
        private void GetInterestingColumns()
        {
            CheckTsfQuantityColumn();
            CheckReasonCodeColumn();
            // Add a total to the tsfQuantity column in the footer
            wxGridView1.OptionsView.ShowFooter = true;
            _colCribBinFrom = wxGridView1.Columns["CribBinFrom"];
            _colCribBinTo = wxGridView1.Columns["CribBinTo"];
            _colSerialId = wxGridView1.Columns["SerialId"];
        }

        private void CheckTsfQuantityColumn()
        {
            // The TsfQuantity column is special.  It is a computed column which is
            // created on the fly in the TransferRequest class.  However it is not
            // loaded automatically when resetting default storage, so it has be done here.
            _colTsfQuantity = wxGridView1.Columns["TsfQuantity"];
            if (_colTsfQuantity == null)
            {
                // Added at visible index 4 with caption "Tsf Qty" when the saved layout lacks the
                // column.
                _colTsfQuantity = wxGridView1.AddColumn("TsfQuantity", "Tsf Qty", 4);
            }
            _colTsfQuantity.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            // The footer sums the quantity to transfer across the rows; repeated calls only set
            // the same values again.
            _colTsfQuantity.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
        }

        private void CheckReasonCodeColumn()
        {
            // The ReasonCode column is special.  I created a read/write property
            // on the TransferRequest class that is mapped back to the Transfers table.
            // Until it is inserted into the default columns, I have to create it here.
            _colReasonCode = wxGridView1.Columns["TransReasonCode"];
            if (_colReasonCode == null)
            {
                // Added at visible index 13 with caption "Reason" when missing; the grid lookup
                // filled in PrebindControls becomes its editor.
                _colReasonCode = wxGridView1.AddColumn("TransReasonCode", "Reason", 13);
            }
            _colReasonCode.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            _colReasonCode.ColumnEdit = repositoryItemGridLookUpReason;

        }

        /// <summary>
        /// Only the From bin, To bin, serial ID, transfer quantity and reason columns stay
        /// editable; every other column is locked. Each row can still cancel an edit in
        /// wxGridView1_ShowingEditor.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (GridColumn col in wxGridView1.Columns)
            {
                // Set the columns that can be edited by the user
                if (col == _colCribBinFrom || col == _colCribBinTo || col == _colSerialId || col == _colTsfQuantity || col == _colReasonCode)
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                }

            }
        }

        /// <summary>
        /// Empty override: the binding source is filled only through RefreshTransferList.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
        }

        /// <summary>
        /// Shows a zero transfer quantity as a blank cell, so rows not chosen for transfer look
        /// empty; other columns and values are left alone.
        /// </summary>
        private void wxGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == _colTsfQuantity && Equals(e.Value, 0))
            {
                e.DisplayText = string.Empty;
            }
        }

        /// <summary>
        /// Makes sure the TsfQuantity column exists before assigning the spin editor, since the
        /// view may raise this event after a layout reset removed it.
        /// </summary>
        private void wxGridView1_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            CheckTsfQuantityColumn();
            _colTsfQuantity.ColumnEdit = repositoryItemSpinEdit1;
        }

        /// <summary>
        /// Built on first use. It maps two broken rules of TransferRequest to dialogs that can
        /// repair them: a missing lot number opens SelectLotNumber, and a missing scrap reason
        /// opens SelectReasonCode.
        /// </summary>
        private BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if ( _analyzer == null)
                {
                    _analyzer = new BrokenRulesAnalyzer();
                    _analyzer.AddRuleRepairMethod(typeof(TransferRequest), "LotNumberRequiredForLotTrackedItem", SelectLotNumber);
                    _analyzer.AddRuleRepairMethod(typeof(TransferRequest), "ScrapReasonCodeRequired", SelectReasonCode);
                }
                return _analyzer;
            }

        }

        private BrokenRulesAnalyzer _analyzer;

        /// <summary>
        /// Returns true only when the dialog closes with OK and a non-zero lot is set; a null lot
        /// from the form becomes 0, which counts as failure.
        /// </summary>
        private bool SelectLotNumber(BusinessBase bo)
        {
            bool result = false;
            var request = (TransferRequest)bo;
            using (var form = new SelectLotNumberForm(request.ItemNumber))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    request.LotNo = form.LotNo ?? 0;
                    result = request.LotNo != 0;
                }
            }
            return result;
        }

        /// <summary>
        /// The label shows the description of the broken ScrapReasonCodeRequired rule on
        /// TransReasonCode. The result is true only when the user confirms a TransReason row, which
        /// writes its code into the request.
        /// </summary>
        private bool SelectReasonCode(BusinessBase bo)
        {
            bool result = false;
            var request = (TransferRequest)bo;
            using (var form = new GenericLookupForm
            {
                LabelText = BrokenRulesAnalyzer.FindBrokenRule(bo.BrokenRulesCollection, "ScrapReasonCodeRequired", "TransReasonCode").Description,
                Text = "Select Reason Code",
                DataSource = TransReason.ReasonCodeCache.GetList()
            })
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var row = form.SelectedRow as TransReason;
                    if (row != null)
                    {
                        request.TransReasonCode = row.TransReasonCode;
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A valid request passes at once. An invalid one goes to the analyzer, and if no repair
        /// method fixes it, the broken rule's description is shown and false is returned, which
        /// makes the whole append stop.
        /// </summary>
        private bool CheckFixableRules(TransferRequest transferRequest)
        {
            bool ok = true;
            BrokenRule rule;
            if (!transferRequest.IsValid && !Analyzer.RepairObject(transferRequest, out rule))
            {
                WxMessageBox.Show(rule.Description, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Shows zero as an empty editor; with AllowNullInput set on this spin editor, the cell can
        /// then be left blank.
        /// </summary>
        private void repositoryItemSpinEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // CM0009227: Transfer initiation screen not recognize blank value
            if (Equals(e.Value, 0))
            {
                e.Value = null;
            }
        }

        /// <summary>
        /// Picks the lookup editor for the bin cells of data rows only; group and other non-data
        /// rows keep the default editor.
        /// </summary>
        private void wxGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (wxGridView1.IsDataRow(e.RowHandle))
            {
                //1. display xxxlistFrom and xxxlistTo correctly (if needed)
                if (e.Column == _colCribBinFrom)
                {
                    var transferRequest = (TransferRequest)wxGridView1.GetRow(e.RowHandle);
                    if (transferRequest.CanChangeCribBinFrom)
                    {
                        IList<STATION> lst = _transferAssistant.GetCribBinFromList(transferRequest);
                        // If there's only one item return, the cell is read-only
                        if (lst.Count > 1 || (lst.Count == 1 && string.IsNullOrEmpty(transferRequest.CribBinFrom)))
                        {
                            repositoryItemLookUpCribBinFrom.DataSource = lst;
                            e.RepositoryItem = repositoryItemLookUpCribBinFrom;
                        }
                    }
                }
                else if (e.Column == _colCribBinTo)
                {
                    var transferRequest = (TransferRequest)wxGridView1.GetRow(e.RowHandle);
                    // The To list is rebuilt from the assistant for each row before editing, so
                    // the drop-down always matches that row's item.
                    repositoryItemLookUpCribBinTo.DataSource = _transferAssistant.GetCribBinToList(transferRequest);
                    e.RepositoryItem = repositoryItemLookUpCribBinTo;
                }
            }
        }

        /// <summary>
        /// Handles the extra buttons on the To editor. Left picks an existing empty bin and assigns
        /// the row's item to it; Plus creates a new bin through BinInfoForm. In both cases the
        /// chosen bin ends up in CribBinTo.
        /// </summary>
        private void repositoryItemLookUpCribBinTo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var tsfRequest = wxGridView1.GetFocusedRow() as TransferRequest;
            if (tsfRequest == null)
            {
                return;
            }

            // check for available bin
            if (e.Button.Kind == ButtonPredefines.Left)
            {
                //create a bin information form to allow user select an avalable bin for the item
                SQLFilterBuilder binFilter = new SQLFilterBuilder("ITEM IS NULL"); //only pick empty bin
                POManager.AltReceiveOption useOption = POManager.AltBinReceiveOption;
                // The bin list is limited to the current crib's area unless All Cribs is on and
                // the option is not Preferred.
                if (!_transferAssistant.AllCribs || useOption == POManager.AltReceiveOption.Preferred)
                {
                    Crib crib = Crib.CurrentCrib;
                    if (crib != null)
                        crib.AppendAreaFilter(binFilter);
                }

                IList bins = ObjectListFactory.GetLookupList(typeof(STATION), binFilter, "CRIBBIN");

                //display the available bins
                GenericLookupForm form = new GenericLookupForm
                {
                    Text = Resources.IDS_TITLE_SELECTUNASSIGNEDBIN,
                    DataSource = bins
                };

                using (form)
                {
                    if (form.ShowDialog() == DialogResult.OK && form.SelectedRow is STATION)
                    {
                        STATION station = form.SelectedRow as STATION;
                        // If CribBinTo was already edited in this session, an empty string is
                        // passed as the current bin instead of the edited value.
                        if (ReceiveOneItem.ValidateAltLocation(tsfRequest.IsDirtyProperty("CribBinTo") ? string.Empty : tsfRequest.CribBinTo,
                                                                tsfRequest.CribTo, station.CribBin, (int) station.Crib, true))
                        {
                            //CHECK IF THE USER WANTS TO ASSIGN THE ITEM TO THIS BIN
                            DialogResult assignItemResult =
                                WxMessageBox.Show(Resources.IDS_MSG_CONFIRMBINITEMASSIGNMENT,
                                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                                  tsfRequest.ItemNumber, station.CribBin);
                            // Yes and No both assign the item to the bin (Yes also opens its
                            // details afterwards); Cancel leaves the station and the row
                            // unchanged.
                            if (assignItemResult != DialogResult.Cancel)
                            {
                                // Permission is checked against the chosen station itself; without
                                // it, the method stops before anything is saved.
                                if (!SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Edit Crib/Bin", station))
                                {
                                    WxMessageBox.Show(Resources.IDS_MSG_TRANSPERMISSIONREQUIRED, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Hand, EMPLOYEE.GetCurrentUserId(),
                                                      "Crib/Bin:Edit Crib/Bin",
                                                      station.Crib); //security "Crib/Bin:Edit Crib/Bin";
                                    return;
                                }

                                // The station is re-read before editing so the save works on
                                // current data; the item is assigned and both usage figures are
                                // cleared.
                                station = station.Refresh();
                                station.Item = tsfRequest.ItemNumber;
                                station.UsageThisMonth = null;
                                station.MonthlyUsage = null;

                                // Saves only when ShowWarningsOrErrors returns true; otherwise the
                                // method exits without changing the row.
                                if (ExceptionHelper.ShowWarningsOrErrors(station))
                                    station = station.Save();
                                else
                                    return;

                                if (assignItemResult == DialogResult.Yes)
                                {
                                    //display more info about this bin
                                    using (BinInfoForm infoForm = new BinInfoForm())
                                    {
                                        infoForm.Station = station;
                                        infoForm.ShowDialog();
                                    }
                                }

                                // The open editor is closed first, so its value is posted before
                                // the new bin is written to the row rather than after it.
                                wxGridView1.CloseEditor();
                                tsfRequest.CribBinTo = station.CribBin;
                            }
                        }
                        else
                        {
                            WxMessageBox.Show(Resources.IDS_MSG_INVALIDALTCRIBBIN, MessageBoxButtons.OK,
                                              MessageBoxIcon.Hand, station.CribBin);
                        }
                    }
                }
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                //use bin information form to create a new bin for this item

                // Create a new object and specify the criteria, rather than using the object shown
                // in the grid (which was bound to arbitrary criteria to make the query fast when only
                // dealing with one row), so the refreshed object is guaranteed to have the SerialID.
                STATION station = STATION.Create();
                // The new station is created for the row's destination crib and item; only a
                // confirmed dialog writes its CribBin back to the row.
                station.Crib = (short) tsfRequest.CribTo;
                station.Item = tsfRequest.ItemNumber;

                using (var infoForm = new BinInfoForm())
                {
                    infoForm.Station = station;
                    if (infoForm.ShowDialog(this) == DialogResult.OK)
                    {
                        wxGridView1.CloseEditor();
                        tsfRequest.CribBinTo = infoForm.Station.CribBin;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels editing per row, using the request's own permission flags for the From bin, To
        /// bin and quantity columns; serial ID and reason are not checked here.
        /// </summary>
        private void wxGridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            var tsfRequest = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (wxGridView1.FocusedColumn == _colCribBinFrom)
            {
                // Already initiated transfers' CribBinFrom cannot be changed if the part is not a special part.
                if (!tsfRequest.CanChangeCribBinFrom)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (wxGridView1.FocusedColumn == _colCribBinTo)
            {
                // Completed transfers' CribBinTo cannot be changed.
                if (!tsfRequest.CanChangeCribBinTo)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (wxGridView1.FocusedColumn == _colTsfQuantity)
            {
                // Completed transfers cannot have their TsfQuantity changed.
                if (!tsfRequest.CanChangeQuantity)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void barItemChooseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Nothing is changed when the visible row count exceeds the transaction limit.
            if (!TransLimitHelper.ApplyTransactionLimits(wxGridView1.RowCount))
            {
                // exit if too many records are being copied
                return;
            }

            // propagate all the available qty to the tsfQty
            for (int i = 0; i < wxGridView1.RowCount; i++)
            {
                var transferRequest =
                    wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as TransferRequest;
                if (transferRequest != null)
                {
                    int tsfQty = transferRequest.Quantity;
                    
                    // Unless the available quantity is fixed, the quantity is capped by the bin's
                    // stock. Example: Quantity 10 with BinQuantity 6 gives 6; a null BinQuantity
                    // counts as 0 and gives 0.
                    if (!transferRequest.IsFixedAvailableQuantity())
                    {
                        if (transferRequest.BinQuantity.GetValueOrDefault(0) < tsfQty)
                            tsfQty = transferRequest.BinQuantity.GetValueOrDefault(0);
                    }
                    transferRequest.TsfQuantity = tsfQty;
                }
            }
        }

        /// <summary>
        /// Sets the transfer quantity of every data row to zero, so the next submit skips them all.
        /// </summary>
        private void barItemClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //set all tsf qty to 0
            for (int i = 0; i < wxGridView1.DataRowCount; i++)
            {
                var transferRequest = (TransferRequest)wxGridView1.GetRow(i);
                transferRequest.TsfQuantity = 0;
            }
        }

        private void barItemExamine_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var transferRequest = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (transferRequest != null)
            {
                // Opens the item examine command for the focused row's item; nothing happens
                // without a focused row.
                Dispatcher.ExecuteCommand("ExamineItem", this, transferRequest.ItemNumber);
            }
        }

        private void wxGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateToolbarButtons(e.FocusedRowHandle);
        }

        /// <summary>
        /// A handle without a TransferRequest (no row focused) leaves the three buttons as they
        /// were.
        /// </summary>
        private void UpdateToolbarButtons(int rowHandle)
        {
            var transferRequest = wxGridView1.GetRow(rowHandle) as TransferRequest;
            if (transferRequest != null)
            {
                barItemDelete.Enabled = transferRequest.CanDelete();
                barItemReset.Enabled = transferRequest.CanReset();
                barItemSelectSerialID.Enabled = transferRequest.Serialized;
            }
        }

        private void barItemAllCribs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _allCribs = !_allCribs;
            RefreshTransferList();
        }

        /// <summary>
        /// Copies the toggle states into the assistant, drops the selection and reloads. The reload
        /// replaces _list, so row handles and indexes taken before this call are no longer valid.
        /// </summary>
        private void RefreshTransferList()
        {
            _transferAssistant.AllCribs = _allCribs;
            _transferAssistant.AssemblyTransfers = _assemblyTransfers;
            wxGridView1.ClearSelection();
            transferRequestListBindingSource.DataSource = GetTransferList();
        }

        private TransferRequestList GetTransferList()
        {
            // Stores the new list in _list as it returns it; this keeps the field and the grid's
            // DataGenerator results the same object.
            return _list = _transferAssistant.GetTransferList();
        }

        private void barItemAssemblyTransfers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _assemblyTransfers = !_assemblyTransfers;
            RefreshTransferList();
        }

        private void barItemComplete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CompleteOrInitiateTransfers(TransferFlags.CompleteTransfers);
        }

        /// <summary>
        /// The default processor saves the manager with Save(true).
        /// </summary>
        private void CompleteOrInitiateTransfers(TransferFlags flag)
        {
            CompleteOrInitiateTransfers(flag,
                x => x.Save(true));
        }

        /// <summary>
        /// The default appender adds every row with a positive transfer quantity.
        /// </summary>
        private void CompleteOrInitiateTransfers(TransferFlags flag,Func<TransferManager, TransferManager> TransferProcessor)
        {
            CompleteOrInitiateTransfers(flag, AppendTransfersWithQuantity, TransferProcessor);
        }

        /// <summary>
        /// Shared submit pipeline. The appender picks the rows and the processor saves or tracks
        /// them. Closing the editor and ending the binding edit come first so typed values reach
        /// the objects; the counter is captured before the save so UpdateTransferList can spot rows
        /// the save inserts.
        /// </summary>
        private void CompleteOrInitiateTransfers(TransferFlags flag, Func<TransferManager, TransferFlags, bool> TransferAppender, Func<TransferManager, TransferManager> TransferProcessor)
        {
            wxGridView1.CloseEditor();
            transferRequestListBindingSource.EndEdit();

            GetMaxCounter();
            TransferManager mgr = TransferManager.Create();

            // A false result (bad rule, cancelled dialog) aborts before anything is saved.
            if (!TransferAppender(mgr, flag))
            {
                return;
            }

            // Check for transfers that are stale (i.e. another person initiated this transfer)
            if (!CheckForStaleTransfers(mgr))
            {
                WxMessageBox.Show("Some transfers cannot be processed because of changes elsewhere.\r\nReview the list of transfers and resubmit.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An empty manager, such as when every quantity is zero, skips processing and leaves
            // the status bar unchanged.
            if (mgr.TransferList.Count > 0)
            {
                mgr = TransferProcessor(mgr);
                TransferUIAssistant.UIPostProcessTransfers(mgr);
                UpdateTransferList(mgr);
                UpdateToolbarButtons(wxGridView1.FocusedRowHandle);
            }
        }

        /// <summary>
        /// CheckTransferStatuses returns each stale request with its current record, or null if
        /// that record is gone. Any entry at all makes this return false after _list is patched.
        /// </summary>
        private bool CheckForStaleTransfers(TransferManager mgr)
        {
            var stales = mgr.CheckTransferStatuses();
            if (stales.Count > 0)
            {
                UpdateStaleTransfers(stales);
                UpdateToolbarButtons(wxGridView1.FocusedRowHandle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used by TrackFocusedTransfer: only the focused row is sent, with its whole quantity.
        /// </summary>
        private bool AppendFocusedTransfer(TransferManager mgr, TransferFlags flag)
        {
            var tr = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as TransferRequest;
            if (tr == null)
            {
                return false;
            }
            tr.TsfQuantity = tr.Quantity;
            return AppendTransfer(mgr, tr, flag);
        }

        /// <summary>
        /// One ignore list is shared across the rows, so a warning the user chooses to ignore is
        /// not shown again for later rows in the same submit. The first failing row aborts the
        /// whole batch.
        /// </summary>
        private bool AppendTransfersWithQuantity(TransferManager mgr, TransferFlags flag)
        {
            // [CM0010230] A list of transfers to ignore warning messages for
            List<String> IgnoredTransfers = new List<String>();

            for (int i = 0; i < wxGridView1.DataRowCount; i++)
            {
                var tr = (TransferRequest) wxGridView1.GetRow(i);
                if (!AppendTransfer(mgr, tr, flag, IgnoredTransfers))
                {
                    return false;
                }
            }
            return true;
        }

        private bool AppendTransfer(TransferManager mgr, TransferRequest tr, TransferFlags flag)
        {
            return AppendTransfer(mgr, tr, flag, null);
        }

        /// <summary>
        /// A row with zero or negative transfer quantity is skipped and counts as success.
        /// Otherwise the row is tagged with the flag, its fixable rules and warnings are checked,
        /// and for serialized items serial IDs may be chosen before it is added to the manager.
        /// </summary>
        private bool AppendTransfer(TransferManager mgr, TransferRequest tr, TransferFlags flag, List<String> ignoreRules)
        {
            // I tried to avoid the case of calling AddTransfer(BindingSource) by 
            // using the grid.FocusedRow property used in the FocusedItemChanged handler, but that did not 
            // work when a user just tabs through transfer records and doesn't focus on any rows.
            if (tr.TsfQuantity > 0)
            {
                tr.ErrorMessage = String.Empty;
                tr.Flags = flag;
                // The two-argument warning check is used when there is no ignore list; with a
                // list, the overload that can add entries to it is used.
                if (!CheckFixableRules(tr) || 
                        (ignoreRules == null && !ExceptionHelper.ShowWarningsOrErrors(tr) ||  // standard procedure, display any and all errors + warnings
                        (ignoreRules != null && !ExceptionHelper.ShowWarningsOrErrors(tr,ignoreRules,"Ignore this warning for remaining transfers")))) // [CM0010230] an optimized form that may be told to ignore certain warnings
                {
                    return false;
                }
                // Serial selection is needed when a serialized request covers more than one unit
                // or has no serial ID yet.
                if (tr.Serialized && (tr.Quantity > 1 || String.IsNullOrEmpty(tr.SerialId))) 
                {
                    // CM0009242: Can't transfer temp kit/serial ID created from job number
                    if ((flag & TransferFlags.CompleteTransfers) == TransferFlags.CompleteTransfers || tr.TransferStatus != TransferStatuses.Initiated || tr.PODetailID == 0) // CM0011022 - if transfer already exists, do not pop up serial selection window
                    {
                        // Check if this a serialized item that requires Serial IDs to be chosen.
                        SerialItemManager.SerialIDSelector selector = new SerialItemManager.SerialIDSelector();
                        // The selector asks for as many serial IDs as the transfer quantity, taken
                        // from the row's From bin.
                        selector.TargetQuantity = tr.TsfQuantity;
                        selector.ItemNumber = tr.ItemNumber;
                        selector.CribBin = tr.CribBinFrom;
                        if (SelectSerialIDs(selector) == DialogResult.OK && selector.SelectedSerialIDList.Count > 0)
                        {
                            //append a list of transfers from the selector to the  main transfer list
                            Transfers transfer = tr.GetTransfer();
                            foreach (ItemSerial i in selector.SelectedSerialIDList)
                            {
                                if (tr.Quantity > 1)
                                {            //need to split transfer record
                                    // Each chosen serial on a multi-unit row splits off a new
                                    // transfer holding that serial, which is added with quantity
                                    // 1. The remaining source transfer becomes the current request
                                    // for the next serial and is not itself added.
                                    TransferSplitter trs = TransferSplitter.AssignSerialID(transfer, tr, i.SerialID);
                                           
                                    tr = TransferRequest.Create(trs.NewTransfer, flag);
                                    tr.TsfQuantity = 1;
                                    mgr.AddTransfer(tr);

                                    transfer = trs.SourceTransfer;

                                    tr = TransferRequest.Create(transfer, flag);
                                }
                                else
                                {
                                    tr.SerialId = i.SerialID;
                                    tr.TsfQuantity = 1;
                                    mgr.AddTransfer(tr);
                                }
                            }
                            // Returning here skips the plain AddTransfer below, because the serial
                            // rows were already added.
                            return true; // goto next row
                        }
                        else
                        {
                            // A cancelled selector or an empty selection returns false, which
                            // stops the whole submit.
                            return false; // DialogResult.Cancel
                        }
                    }
                }
                mgr.AddTransfer(tr);
            }
            return true;
        }

        /// <summary>
        /// Sends only the focused row back to open status with its full quantity. It uses the same
        /// sequence as the submit pipeline (close editor, capture counter, stale check, Save(true),
        /// merge), but with one row and no fixable-rule repair.
        /// </summary>
        private void ResetTransfer()
        {
            wxGridView1.CloseEditor();
            transferRequestListBindingSource.EndEdit();

            GetMaxCounter();
            TransferManager mgr = TransferManager.Create();

            var tr = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as TransferRequest;
            if (tr != null)
            {
                tr.ErrorMessage = String.Empty;
                tr.Flags = TransferFlags.Reset;
                tr.TsfQuantity = tr.Quantity;

                if (ExceptionHelper.ShowWarningsOrErrors(tr))
                {
                    mgr.AddTransfer(tr);

                    // The stale check runs after the row is added, since it examines the manager's
                    // list.
                    if (!CheckForStaleTransfers(mgr))
                        return;

                    mgr = mgr.Save(true);
                    TransferUIAssistant.UIPostProcessTransfers(mgr);
                    UpdateTransferList(mgr);
                    UpdateToolbarButtons(wxGridView1.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// A null current record removes the row from _list; otherwise the row is replaced by a
        /// fresh request built from the current record with no flags.
        /// </summary>
        private void UpdateStaleTransfers(Dictionary<TransferRequest, Transfers> stales)
        {
            foreach (KeyValuePair<TransferRequest, Transfers> kvp in stales)
            {
                int idx = _list.IndexOf(kvp.Key);
                if (idx >= 0)
                {
                    if (kvp.Value == null)
                    {
                        _list.RemoveAt(idx);
                    }
                    else
                    {
                        _list[idx] = TransferRequest.CreateRefreshedRecord(kvp.Value, TransferFlags.None);
                    }
                }
            }
        }

        /// <summary>
        /// Merges saved requests back into _list and reports the result. Completed rows are
        /// removed, initiated, created or reset rows are rebuilt, failures are kept with their
        /// errors shown, and rows unknown to _list force a full reload. Example: 3 submitted, 2
        /// completed, 1 invalid gives "2 of 3 transfers processed successfully".
        /// </summary>
        private void UpdateTransferList(TransferManager mgr)
        {
            int deletedCount = 0;
            int numProcessed = mgr.TransferList.Count;
            bool needRefresh = false;

            // deletedCount counts every processed row, whether it was removed or only rebuilt.
            foreach (TransferRequest tr in mgr.TransferList)
            {
                int idx = _list.IndexOf(tr);
                if (idx >= 0)
                {
                    if (tr.IsFlagSet(TransferFlags.CompleteTransfers) && tr.IsFlagSet(TransferFlags.TransferProcessed))
                    {
                        // If the transfer was successfully completed, remove this transfer from the list.
                        _list.RemoveAt(idx);
                        deletedCount++;
                    }
                    else if (tr.IsFlagSet(TransferFlags.InitiateTransfers | TransferFlags.CreateTransfer | TransferFlags.Reset) && tr.IsFlagSet(TransferFlags.TransferProcessed))
                    {
                        // If the transfer has been processed, refresh the object.
                        _list[idx] = TransferRequest.Create(tr.GetTransfer(), TransferFlags.None);
                        deletedCount++;
                    }
                    else
                    {
                        // Update the list
                        _list[idx] = tr;
                        // Failed rows stay in the grid with their edits, and their broken rules
                        // are shown one row at a time.
                        if (!tr.IsValid)
                            ExceptionHelper.ShowBrokenObjectErrors(tr);
                    }
                }
                else
                {
                    // The row was technically processed, since it was inserted.
                    if (tr.IsFlagSet(TransferFlags.TransferProcessed))
                        deletedCount++;

                    needRefresh = true;
                }
            }

            if (needRefresh)
            {
                RefreshTransferList();
            }
            else if (LastTransferCounter < Transfers.GetScalar<int>("MAX(COUNTER)", "COUNTER > {0}", LastTransferCounter).GetValueOrDefault(LastTransferCounter))
            {
                // which parts are affected?
                SQLFilterBuilder affectedRows = new SQLFilterBuilder();
                affectedRows.AppendFormat("COUNTER > {0}", LastTransferCounter);
                // The new rows are also limited by the assistant's current list filter, so only
                // rows this view would show are appended.
                affectedRows.AppendWhereSQL("AND", _transferAssistant.GetTranferListFilter());
                foreach (var result in Transfers.GetReadOnlyList(affectedRows.GetFilterString(), "", (object[])affectedRows.Parameters))
                {
                    _list.Add(TransferRequest.Create(result, TransferFlags.None));
                }
            }

            barStaticItem1.Caption = string.Format("{0} of {1} transfers processed successfully", deletedCount, numProcessed);
        }

        private void barItemInitiate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // [CM0009750] initiation is resuming in track mode, if in on-the-fly mode, do not call tracking pop up but do initiate transfer.
            if (ContextHelper.IsEnterprise && Data.Util.GlobalSettingsCache.Get("Options", "CribTrackingPrompt", false))
            {
                TrackSelectedTransfers();
            }
            else
            {
                CompleteOrInitiateTransfers(TransferFlags.InitiateTransfers);
            }
        }

        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            var tr = (TransferRequest) wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            ToggleTransfer(tr);
        }

        /// <summary>
        /// A positive quantity goes to zero and anything else to the full quantity; a null request
        /// is ignored. Used by double-click and by counter barcode scans.
        /// </summary>
        private static void ToggleTransfer(TransferRequest tr)
        {
            // Support double-click toggling
            if (tr != null)
            {
                if (tr.TsfQuantity > 0)
                {
                    tr.TsfQuantity = 0;
                }
                else
                {
                    tr.TsfQuantity = tr.Quantity;
                }
            }
        }

        private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var sel = wxGridView1.GetSelectedRows();
            DeleteTransfers(sel);
        }

        /// <summary>
        /// Nothing happens for an empty selection or one over the transaction limit. The first row
        /// that cannot be deleted shows its message and cancels everything before the dialog opens.
        /// After the dialog, only the rows it reports as deleted are removed from _list.
        /// </summary>
        internal void DeleteTransfers(int[] selection)
        {
            if (selection.Length == 0 || !TransLimitHelper.ApplyTransactionLimits(selection.Length))
            {
                // exit if too many records are being copied
                return;
            }
            // Prompt the user to confirm transfer deletion
            using (ConfirmTransferDeletionForm dialog = new ConfirmTransferDeletionForm())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // The selection holds row handles from the grid, so each handle is mapped back to
                // its request.
                foreach (int i in selection)
                {
                    var tr = wxGridView1.GetRow(i) as TransferRequest;
                    if (tr != null)
                    {
                        string msg;
                        if (!tr.CanDelete(out msg))
                        {
                            XtraMessageBox.Show(msg);
                            return;
                        }
                        dialog.AddTransfer(tr);
                    }
                }
                dialog.ShowDialog();

                foreach (TransferRequest tr in dialog.DeletedList)
                {
                    int idx = _list.IndexOf(tr);
                    if (idx >= 0)
                    {
                        _list.RemoveAt(idx);
                    }
                }
            }
        }

        /// <summary>
        /// Used as a processor: the tracking dialog saves its own manager only when it is not
        /// cancelled and something was tracked. Otherwise the manager passed in is returned
        /// unsaved, so UpdateTransferList still reports on it.
        /// </summary>
        private TransferManager TrackSelectedTransfers(TransferManager mgr)
        {
            using (TrackTransferForm dialog = new TrackTransferForm(mgr))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    if (dialog.TrackedList.Count > 0)
                    {
                        mgr = dialog.TransferManager.Save();
                    }
                }
                return mgr;
            }
        }

        internal void TrackSelectedTransfers()
        {
            // Appends all rows with a positive quantity using no flag, then hands them to the
            // tracking dialog.
            CompleteOrInitiateTransfers(TransferFlags.None, TrackSelectedTransfers);
        }

        internal void TrackFocusedTransfer()
        {
            // Same tracking path as above, but with only the focused row at its full quantity.
            CompleteOrInitiateTransfers(TransferFlags.None, AppendFocusedTransfer, TrackSelectedTransfers);
        }

        private void barItemReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ResetTransfer();
        }

        private void barItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshTransferList();
        }

        /// <summary>
        /// Hosts the serial ID selector in a generated form whose accept callback closes it with
        /// OK. The control's size is read before it is hosted and used to size the form's client
        /// area; the selector object is filled in place and the caller reads its selection.
        /// </summary>
        public DialogResult SelectSerialIDs(SerialItemManager.SerialIDSelector selector)
        {
            SerialIDSelectorControl ctrl = new SerialIDSelectorControl { Selector = selector };
            var ctrlClientSize = ctrl.Size;

            using (XtraForm form = ControlFactory.CreateControlForm(Resources.IDS_SELECTSERIALIDTOTRANSFER, ctrl, true, delegate(Form x, EventArgs args) { x.DialogResult = DialogResult.OK; x.Close(); }))
            {
                form.Size = ControlFactory.GetFormSizeByClientSize(form, ctrlClientSize);
                return form.ShowDialog();
            }
        }

        private void transferRequestListBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            var s = _colTsfQuantity.SummaryItem.SummaryValue;
        }

        /// <summary>
        /// Chooses serial IDs for the focused row outside the submit pipeline and writes them
        /// straight to the transfers, then reloads the whole list.
        /// </summary>
        private void barItemSelectSerialID_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            wxGridView1.CloseEditor();
            transferRequestListBindingSource.EndEdit();
            var transferRequest = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as TransferRequest;
            if (transferRequest != null)
            {       // Check transfer status
                    // Only unsatisfied transfers may have their serial IDs changed; any other
                    // status is rejected with a message.
                    if (transferRequest.TransferStatus != TransferStatuses.Unsatisfied)
                    {
                        WxMessageBox.Show(Resources.IDS_MSG_TRANSFERSERIALIDCANNOTBECHANGED,
                                          MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        transferRequest.ErrorMessage = String.Empty;
                        if (!ExceptionHelper.ShowWarningsOrErrors(transferRequest))
                        {
                            return;
                        }
                    }
                    if (transferRequest.Serialized)
                    {
                        SerialItemManager.SerialIDSelector selector = new SerialItemManager.SerialIDSelector();
                        // Asks for the transfer quantity when one is set, otherwise for the row's
                        // full quantity.
                        if (transferRequest.TsfQuantity > 0)
                        {
                            selector.TargetQuantity = transferRequest.TsfQuantity;
                        }
                        else
                        {
                            selector.TargetQuantity = transferRequest.Quantity;
                        }
                        selector.ItemNumber = transferRequest.ItemNumber;
                        selector.CribBin = transferRequest.CribBinFrom;
                        if (SelectSerialIDs(selector) == DialogResult.OK && selector.SelectedSerialIDList.Count > 0)
                        {
                            //append a list of transfers from the selector to the  main transfer list
                            Transfers transfer = transferRequest.GetTransfer();
                            foreach (ItemSerial i in selector.SelectedSerialIDList)
                            {
                                // On multi-unit rows each serial splits off its own transfer; the
                                // remaining source transfer carries on to the next serial. A
                                // single-unit row gets the serial written and saved directly.
                                if (transferRequest.Quantity > 1)
                                { //need to split transfer record
                                    TransferSplitter trs = TransferSplitter.AssignSerialID(transfer, transferRequest, i.SerialID);
                                    transferRequest = TransferRequest.Create(trs.NewTransfer, TransferFlags.None);
                                    
                                    transfer = trs.SourceTransfer;
                                    transferRequest = TransferRequest.Create(transfer, TransferFlags.None);

                                }
                                else
                                {
                                    transfer.SerialId = i.SerialID;
                                    transfer = transfer.Save();
                                }
                            }
                            // The list is reloaded because splits create rows that _list does not
                            // contain.
                            RefreshTransferList();

                        }
                    }
            }

        }

        /// <summary>
        /// Substitutes items for the current row through SubstituteItemsForm, limited to the row's
        /// needed quantity, then reloads the list.
        /// </summary>
        private void barItemSubstitute_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus();

            // This transaction will exist outside the Undo stack.
            wxGridView1.CloseEditor();

            using (SubstituteItemsForm subform = new SubstituteItemsForm())
            {
                subform.StartPosition = FormStartPosition.CenterParent;
                // The current row comes from the binding source rather than the grid's focused
                // handle; without one, nothing happens.
                TransferRequest tr = transferRequestListBindingSource.Current as TransferRequest;
                if (tr == null)
                {// should never happen.
                    return;
                }

                subform.DefaultItemNumber = tr.ItemNumber;
                subform.NeedQty = tr.Quantity;
                subform.LimitQuantity = true; // Enforce reasonable selections of substitute items.
                if (subform.ShowDialog() == DialogResult.OK)
                {
                    // The transfer, the request and the form's value cache are handed to the
                    // substitution command.
                    TransferManager.SubstituteItemsCommand.Execute(tr.GetTransfer(), tr, subform.ValueCache);//need to call the sproc using the values in the hash table
                    RefreshTransferList();
                }
            }
        }

        private void searchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the filter editor for the focused column; Clear Filter removes the search.
            wxGridView1.ShowFilterEditor(wxGridView1.FocusedColumn);
        }

        private void clearSearchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            wxGridView1.ClearSearch();
        }

        /// <summary>
        /// Tells the barcode manager whether this control handles the scan: 1 for the $T, $UG or
        /// $TG types, or for a "-" code whose number is one of the two values OnBarCode maps to
        /// buttons; 0 otherwise.
        /// </summary>
        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            bool found = BarCodeParsingManager.IsBarCodeTypeEx("$T;$UG;$TG");
            if (!found && BarCodeParsingManager.IsBarCodeType("-"))
            {
                string code;
                BarCodeResolver.GetBarCodeID(e.Data, out code);
                int type;
                // A non-numeric "-" code is refused here rather than accepted and beeped at later.
                found = int.TryParse(code, out type);
                if (found)
                {
                    found = type == 32929 || type == 40675;
                }
            }
            if (!found)
            {
                return 0;
            }
            // We found whatever we were looking for.
            return 1;
        }


        /// <summary>
        /// Acts on a scan and always returns 1. $T finds a row by counter and toggles its quantity,
        /// $UG and $TG filter by intersite or local batch, and "-" presses a toolbar button.
        /// Unknown types are ignored without a beep.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string scannedData;
            string barcodeType = BarCodeResolver.GetBarCodeID(e.Data, out scannedData);
            switch (barcodeType)
            {
                case "$T":
                    int counter;
                    Boolean found;
                    if (!int.TryParse(scannedData, out counter))
                    {
                        SystemSounds.Beep.Play();
                        break;
                    }
                    
                    // A counter scan first switches to all cribs if no rows are visible, so the
                    // search has something to look through.
                    ForceAllCribsIfNoRowsVisible();
                    
                    int index = 0;
                    found = false;
                    // Linear search over the data rows, comparing each row's Counter cell as an
                    // integer; the first match is selected, toggled, and ends the loop.
                    while (index < wxGridView1.DataRowCount)
                    {
                        var cellValue = wxGridView1.GetRowCellValue(index, "Counter");
                        int api;
                        if (cellValue != null && int.TryParse(cellValue.ToString(), out api))
                        {
                            if (counter == api)
                            {
                                var transferRequest = wxGridView1.GetRow(index) as TransferRequest;
                                if (transferRequest != null)
                                {
                                    // scroll to this transfer record
                                    wxGridView1.SelectRow(index);
                                    ToggleTransfer(transferRequest);
                                    found = true;
                                }
                                break;
                            }
                        }
                        index++;
                    }
                    // A missing counter gets the same beep as an unreadable one.
                    if (!found)
                        SystemSounds.Beep.Play();
                    break;
                case "$UG":
                    int batchid;
                    // A batch number that does not parse is ignored without a beep, unlike the
                    // other scan types.
                    if(int.TryParse(scannedData, out batchid))
                    {
                        SetTransferBatchId(batchid,true); //intersite transfers
                    }
                    break;
                case "$TG":
                    if (int.TryParse(scannedData, out batchid))
                    {
                        SetTransferBatchId(batchid, false); //non intersite transfers
                    }
                    break;
                case "-":
                    int maskNum;
                    if (!int.TryParse(scannedData, out maskNum))
                    {
                        SystemSounds.Beep.Play();
                        break;
                    }
                    // Each number presses its button only while the button is enabled, so a scan
                    // cannot run an action the toolbar has disabled; any other number beeps.
                    switch (maskNum)
                    {
                        case 32929:
                            if (barItemChooseAll.Enabled)
                            {
                                barItemChooseAll.PerformClick();
                            }
                            else
                            {
                                SystemSounds.Beep.Play(); //invalid function key.
                            }
                            break;
                        case 40675:
                            if (barItemComplete.Enabled)
                            {
                                barItemComplete.PerformClick();
                            }
                            else
                            {
                                SystemSounds.Beep.Play();  //invalid function key.
                            }
                            break;
                        default:
                            SystemSounds.Beep.Play();  //invalid function key.
                            break;
                    }
                    break;
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Runs the intersite synchronization, reloads the list and shows the returned text in the
        /// status bar.
        /// </summary>
        private void barItemSynchronize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string result=SiteTransfersSynchronizer.SynchronizeIntersiteTransfers();
            RefreshTransferList();
            barStaticItem1.Caption = result;
        }

        /// <summary>
        /// Disposes the components container, which owns the binding sources and the bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, grid, toolbar and status bar and wires the handlers above. The To
        /// editor gets its Left (empty bin) and Plus (new bin) buttons here, which PrebindControls
        /// may hide, and the grid is bound to transferRequestListBindingSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.transferRequestListWxGrid = new WxGrid();
            this.transferRequestListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemComplete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemInitiate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemReset = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemExamine = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemChooseAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemClearAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSelectSerialID = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSubstitute = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAssemblyTransfers = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSynchronize = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemLookUpCribBinFrom = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpCribBinTo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.stationBindingSourceTo = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemGridLookUpReason = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.stationBindingSourceFrom = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListWxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCribBinFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCribBinTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSourceTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSourceFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.transferRequestListWxGrid);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(933, 409);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // transferRequestListWxGrid
            // 
            this.transferRequestListWxGrid.DataSource = this.transferRequestListBindingSource;
            this.transferRequestListWxGrid.Location = new System.Drawing.Point(12, 12);
            this.transferRequestListWxGrid.MainView = this.wxGridView1;
            this.transferRequestListWxGrid.MasterDetailMode = false;
            this.transferRequestListWxGrid.MenuManager = this.barManager1;
            this.transferRequestListWxGrid.Name = "transferRequestListWxGrid";
            this.transferRequestListWxGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemLookUpCribBinFrom,
            this.repositoryItemLookUpCribBinTo,
            this.repositoryItemGridLookUpReason});
            this.transferRequestListWxGrid.Size = new System.Drawing.Size(909, 385);
            this.transferRequestListWxGrid.TabIndex = 4;
            this.transferRequestListWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.transferRequestListWxGrid.ViewName = "TRANSFERS";
            // 
            // transferRequestListBindingSource
            // 
            this.transferRequestListBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.TransferRequest);
            this.transferRequestListBindingSource.CurrentItemChanged += new System.EventHandler(this.transferRequestListBindingSource_CurrentItemChanged);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = "COMPLETETRANSFERS";
            this.wxGridView1.GridControl = this.transferRequestListWxGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = "TransferRequest";
            this.wxGridView1.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetColumnEdits);
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            this.wxGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView1_FocusedRowChanged);
            this.wxGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.wxGridView1_CustomColumnDisplayText);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3,
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemComplete,
            this.barItemInitiate,
            this.barItemDelete,
            this.barItemExamine,
            this.barItemChooseAll,
            this.barItemClearAll,
            this.barItemSubstitute,
            this.barItemAllCribs,
            this.barItemAssemblyTransfers,
            this.barItemReset,
            this.barItemRefresh,
            this.barStaticItem1,
            this.barItemSelectSerialID,
            this.searchButton,
            this.clearSearchButton,
            this.barItemSynchronize});
            this.barManager1.MaxItemId = 18;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Id = 11;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem1.Width = 32;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemInitiate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExamine, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemChooseAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSelectSerialID),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSubstitute),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllCribs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSynchronize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAssemblyTransfers),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh)});
            this.bar1.Text = "Custom 3";
            // 
            // barItemComplete
            // 
            this.barItemComplete.Caption = "Complete";
            this.barItemComplete.Glyph = ValviVik.CribMaster.UI.Properties.Resources.cabinet_ok_32;
            this.barItemComplete.Hint = "Complete transfers";
            this.barItemComplete.Id = 0;
            this.barItemComplete.Name = "barItemComplete";
            this.barItemComplete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemComplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemComplete_ItemClick);
            // 
            // barItemInitiate
            // 
            this.barItemInitiate.Caption = "Initiate";
            this.barItemInitiate.Glyph = ValviVik.CribMaster.UI.Properties.Resources.cabinet_next_32;
            this.barItemInitiate.Hint = "Initiate transfers";
            this.barItemInitiate.Id = 1;
            this.barItemInitiate.Name = "barItemInitiate";
            this.barItemInitiate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemInitiate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemInitiate_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.barItemDelete.Hint = "Delete transfers";
            this.barItemDelete.Id = 2;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // barItemReset
            // 
            this.barItemReset.Caption = "Reset Transfer";
            this.barItemReset.Hint = "Reset transfer to open status";
            this.barItemReset.Id = 9;
            this.barItemReset.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.cabinet_back_32;
            this.barItemReset.Name = "barItemReset";
            this.barItemReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReset_ItemClick);
            // 
            // barItemExamine
            // 
            this.barItemExamine.Caption = "Examine";
            this.barItemExamine.Glyph = ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.barItemExamine.Hint = "Examine Item";
            this.barItemExamine.Id = 3;
            this.barItemExamine.Name = "barItemExamine";
            this.barItemExamine.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExamine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExamine_ItemClick);
            // 
            // barItemChooseAll
            // 
            this.barItemChooseAll.Caption = "Choose All";
            this.barItemChooseAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
            this.barItemChooseAll.Hint = "Enter quantity for all selected transfers";
            this.barItemChooseAll.Id = 4;
            this.barItemChooseAll.Name = "barItemChooseAll";
            this.barItemChooseAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemChooseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemChooseAll_ItemClick);
            // 
            // barItemClearAll
            // 
            this.barItemClearAll.Caption = "Clear All";
            this.barItemClearAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_cancel_32;
            this.barItemClearAll.Hint = "Clear quantity for all selected transfers";
            this.barItemClearAll.Id = 5;
            this.barItemClearAll.Name = "barItemClearAll";
            this.barItemClearAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearAll_ItemClick);
            // 
            // barItemSelectSerialID
            // 
            this.barItemSelectSerialID.Caption = "Serial ID";
            this.barItemSelectSerialID.Glyph = ValviVik.CribMaster.UI.Properties.Resources.Gauge_32;
            this.barItemSelectSerialID.Hint = "Select serial ID(s) to be transferred";
            this.barItemSelectSerialID.Id = 12;
            this.barItemSelectSerialID.Name = "barItemSelectSerialID";
            this.barItemSelectSerialID.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemSelectSerialID.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSelectSerialID_ItemClick);
            // 
            // barItemSubstitute
            // 
            this.barItemSubstitute.Caption = "Substitute";
            this.barItemSubstitute.Glyph = ValviVik.CribMaster.UI.Properties.Resources.tools_down_32;
            this.barItemSubstitute.Hint = "Substitute item being transferred";
            this.barItemSubstitute.Id = 6;
            this.barItemSubstitute.Name = "barItemSubstitute";
            this.barItemSubstitute.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemSubstitute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSubstitute_ItemClick);
            // 
            // barItemAllCribs
            // 
            this.barItemAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAllCribs.Caption = "All Cribs";
            this.barItemAllCribs.Glyph = ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.barItemAllCribs.Id = 7;
            this.barItemAllCribs.Name = "barItemAllCribs";
            this.barItemAllCribs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAllCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAllCribs_ItemClick);
            // 
            // barItemAssemblyTransfers
            // 
            this.barItemAssemblyTransfers.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAssemblyTransfers.Caption = "Assembly Transfers";
            this.barItemAssemblyTransfers.Glyph = ValviVik.CribMaster.UI.Properties.Resources.brcase_down_32;
            this.barItemAssemblyTransfers.Id = 8;
            this.barItemAssemblyTransfers.Name = "barItemAssemblyTransfers";
            this.barItemAssemblyTransfers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAssemblyTransfers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAssemblyTransfers_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Filter";
            this.searchButton.Id = 13;
            this.searchButton.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Filter";
            this.clearSearchButton.Id = 16;
            this.clearSearchButton.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // barItemRefresh
            // 
            this.barItemRefresh.Caption = "Refresh";
            this.barItemRefresh.Glyph = ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.barItemRefresh.Id = 10;
            this.barItemRefresh.Name = "barItemRefresh";
            this.barItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
            // 
            // barItemSynchronize
            // 
            this.barItemSynchronize.Caption = "Synchronize";
            this.barItemSynchronize.Glyph = ValviVik.CribMaster.UI.Properties.Resources.location_clock_32;
            this.barItemSynchronize.Hint = "Synchronize local and intersite transfer records";
            this.barItemSynchronize.Id = 17;
            this.barItemSynchronize.Name = "barItemSynchronize";
            this.barItemSynchronize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemSynchronize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSynchronize_ItemClick);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.repositoryItemSpinEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemSpinEdit1_FormatEditValue);
            // 
            // repositoryItemLookUpCribBinFrom
            // 
            this.repositoryItemLookUpCribBinFrom.AutoHeight = false;
            this.repositoryItemLookUpCribBinFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpCribBinFrom.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribBin", "Crib-Bin"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BinQuantity", "Bin Quantity")});
            this.repositoryItemLookUpCribBinFrom.DisplayMember = "CribBin";
            this.repositoryItemLookUpCribBinFrom.Name = "repositoryItemLookUpCribBinFrom";
            this.repositoryItemLookUpCribBinFrom.NullText = "";
            this.repositoryItemLookUpCribBinFrom.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.repositoryItemLookUpCribBinFrom.ValueMember = "CribBin";
            // 
            // repositoryItemLookUpCribBinTo
            // 
            this.repositoryItemLookUpCribBinTo.AutoHeight = false;
            this.repositoryItemLookUpCribBinTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Choose empty bin location", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Create new bin location", null, null, true)});
            this.repositoryItemLookUpCribBinTo.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribBin", "Crib-Bin"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BinQuantity", "Bin Quantity")});
            this.repositoryItemLookUpCribBinTo.DataSource = this.stationBindingSourceTo;
            this.repositoryItemLookUpCribBinTo.DisplayMember = "CribBin";
            this.repositoryItemLookUpCribBinTo.Name = "repositoryItemLookUpCribBinTo";
            this.repositoryItemLookUpCribBinTo.NullText = "";
            this.repositoryItemLookUpCribBinTo.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.repositoryItemLookUpCribBinTo.ValueMember = "CribBin";
            this.repositoryItemLookUpCribBinTo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemLookUpCribBinTo_ButtonClick);
            // 
            // stationBindingSourceTo
            // 
            this.stationBindingSourceTo.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // repositoryItemGridLookUpReason
            // 
            this.repositoryItemGridLookUpReason.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemGridLookUpReason.AutoHeight = false;
            this.repositoryItemGridLookUpReason.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpReason.Name = "repositoryItemGridLookUpReason";
            this.repositoryItemGridLookUpReason.NullText = "";
            this.repositoryItemGridLookUpReason.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(933, 409);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.transferRequestListWxGrid;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(913, 389);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // stationBindingSourceFrom
            // 
            this.stationBindingSourceFrom.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // CompleteTransfersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CompleteTransfersControl";
            this.Size = new System.Drawing.Size(933, 497);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListWxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCribBinFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCribBinTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSourceTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSourceFrom)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
