/*
 * The control lists restock transfer requests in the top grid. Below it, two grids offer
 * destinations: existing stations (bins) and crib spaces, and each is reloaded through a SQL
 * filter built from the focused transfer request. Users enter a transfer quantity, a space and a
 * box size in three unbound editable columns. Space and box size are held in two dictionaries
 * keyed by the request object, and whether both are set decides if completion targets a new bin in
 * a crib space or an existing station. Entering any grid calls FocusGrid, which records the active
 * grid that UpdateToolbarButtons and the toolbar handlers consult. Completing a transfer builds a
 * TransferManager through AppendTransfer, which may prompt for a lot number or serial IDs, then
 * saves and reloads all three grids.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Commands;
using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Displays a list of restock transfers and bin names
    /// </summary>
    public partial class RestockTransfersControl : DelayedBindingControl
    {
        /// <summary>
        /// Result of CanCompleteTransfer: fNone disables both complete buttons, fToNew enables
        /// Complete To New and fToExisting enables Complete.
        /// </summary>
        private enum CompleteType { fNone, fToNew, fToExisting };

        /// <summary>
        /// These three column references are looked up by field name or created in
        /// TransfersListGrid_CreateUnboundGridColumns, and the grid event handlers compare against
        /// them by reference to tell which column raised the event.
        /// </summary>
        private GridColumn _colTsfQuantity;
        private GridColumn _colSpaceSize;
        private GridColumn _colBoxSize;
        /// <summary>
        /// Overwritten by every call to GetTransferList, so it holds the most recently fetched
        /// list.
        /// </summary>
        private TransferRequestList _list;
        /// <summary>
        /// Mirrors the Inspected toggle button and is passed to GetRestockTransferList on every
        /// fetch.
        /// </summary>
        private bool bFilterInspected;
        private TransferRequest.Assistant _transferAssistant;
        /// <summary>
        /// The grid remembered in OnLeave and refocused in the next OnEnter; _focusedGrid below is
        /// changed only through FocusGrid.
        /// </summary>
        private WxGrid _lastFocused;
        private WxGrid _focusedGrid;
        /// <summary>
        /// Both caches use the transfer row object itself as key, so a value belongs to one
        /// TransferRequest instance. Filters and CanCompleteTransfer treat a missing key, a space
        /// of zero or less, and a null or empty box size the same way: as no value.
        /// </summary>
        private Dictionary<object, int> _cribSpaceValueCache;
        private Dictionary<object, string> _boxSizeValueCache;
        /// <summary>
        /// Created on first use by the Analyzer property, which also registers the lot-number
        /// repair.
        /// </summary>
        private BrokenRulesAnalyzer _analyzer;

        public RestockTransfersControl()
            : base()
        {
            // InitializeComponent must run first because it creates the repository items
            // configured on the next lines.
            InitializeComponent();

            // Both spin editors have a floor of zero. The quantity editor's ceiling is set per row
            // in wxGridView1_ShowingEditor.
            repositoryItemSpinEdit1.MinValue = 0;
            repositoryItemSpinEdit2.MinValue = 0;
        }

        #region Binding

        /// <summary>
        /// The transfer grid is prepared first because the bin and crib-space filters read the
        /// focused row of wxGridView1.
        /// </summary>
        protected override void PrebindControls()
        {
            PrebindTransferListGrid();
            PrebindBinsListGrid();
            PrebindCribSpacesListGrid();

            //This was needed to resolve SM-1623 (after a new property is assigned on the Q&R page, the new info was not displayed on any tabs until the user changed tabs. When the user returned
            //to the Q&R page, the information was updated e.g. the new height and area properties were not displayed until the user toggled to a different tab and back. This was found in
            //relation to the new capacity filtering being used, but could have been found independently of that)
            transferRequestListBindingSource.CurrentItemChanged += transferRequestListBindingSource_CurrentItemChanged;
        }

        #region grid hookup

        /// <summary>
        /// Columns are configured before the first load. The assistant is created before
        /// RefreshTransferList, because GetTransferList calls it.
        /// </summary>
        private void PrebindTransferListGrid()
        {
            wxGridView1.EnableInactiveRecordDisplay(true);

            TransfersListGrid_SetDefaultColumns();
            TransfersListGrid_CreateEditableColumns();
            TransfersListGrid_SetReadOnlyColumns();

            _transferAssistant = new TransferRequest.Assistant();
            RefreshTransferList();
           
            // The reset handlers are attached after the first load. A column reset rebuilds the
            // columns, and these handlers restore the entity type, the unbound columns and the
            // read-only flags.
            wxGridView1.ResettingColumns += wxGridView1_ResettingColumns;
            wxGridView1.ResetColumns += wxGridView1_ResetColumns;
            wxGridView1.OnSetReadOnlyColumns += wxGridView1_OnSetReadOnlyColumns;
            // The grid receives the same fetch method that RefreshTransferList uses, so any reload
            // through it also updates _list and applies bFilterInspected.
            transfersListGrid.DataGenerator = GetTransferList;
        }

        private void PrebindBinsListGrid()
        {
            // No data is bound here; the bin list is filled by RefreshRestockBinsList when a
            // transfer row gains focus or its values change.
            binsListGrid.EntityType = typeof(StationWithCribSpace);
        }

        private void PrebindCribSpacesListGrid()
        {
            // The first crib-space load uses whatever transfer row is focused at this point; with
            // none focused, the filter is the area filter alone.
            RefreshCribSpacesList();
            cribSpacesListGrid.DataGenerator = GetCribSpacesList;
        }

        #endregion

        /// <summary>
        /// Does nothing. The binding sources in this control are filled by the Refresh methods
        /// instead.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
        }

        #region grid handling

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Focus is restored only if a grid was captured when the control was last left.
            if (_lastFocused != null)
            {
                System.Action focus = () =>
                {
                    _lastFocused.Focus();
                    // OnEnter occurs after the ClientWindow had been focused, set the grid focus again
                    FocusGrid(_lastFocused);
                };
                // BeginInvoke posts the lambda to the message queue, so it runs after the current
                // Enter processing has finished rather than during it.
                BeginInvoke(focus);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Captures the active grid before leaving, so OnEnter can restore it.
            _lastFocused = FocusedGrid;
            base.OnLeave(e);
        }

        public WxGrid FocusedGrid { get => _focusedGrid; }

        /// <summary>
        /// Raised by FocusGrid, and only when the active grid actually changes.
        /// </summary>
        public event EventHandler GridRefocused;

        // Focus the specified grid
        private void FocusGrid(WxGrid grid)
        {
            // Re-entering the same grid returns here, so GridRefocused is not raised again for it.
            if (_focusedGrid == grid)
                return;
            _focusedGrid = grid;
            if (GridRefocused != null)
                GridRefocused(this, EventArgs.Empty);
        }

        #region Transfer Grid

        /// <summary>
        /// Columns are cleared only when the entity type differs. A second call, when the type is
        /// already Transfers, keeps the existing columns.
        /// </summary>
        private void TransfersListGrid_SetDefaultColumns()
        {
            if (wxGridView1.EntityType != typeof(Transfers))
            {
                wxGridView1.Columns.Clear();
                wxGridView1.EntityType = typeof(Transfers);
            }
        }

        private void TransfersListGrid_CreateEditableColumns()
        {
            TransfersListGrid_CreateUnboundGridColumns();
        }

        /// <summary>
        /// Each unbound column is reused if one with that field name already exists, and added
        /// otherwise. The method can therefore run repeatedly, from prebind, OnSetColumnEdits and
        /// ResetColumns, without duplicating columns.
        /// </summary>
        private void TransfersListGrid_CreateUnboundGridColumns()
        {
            // TsfQuantity.
            _colTsfQuantity = wxGridView1.Columns["TsfQuantity"];
            if (_colTsfQuantity == null)
            {
                _colTsfQuantity = wxGridView1.AddColumn("TsfQuantity", "Tsf Qty",
                 DevExpress.Data.UnboundColumnType.String);
            }
            _colTsfQuantity.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            // The Sum summary totals TsfQuantity across the rows of the column.
            _colTsfQuantity.SummaryItem.SummaryType = SummaryItemType.Sum;

            // Box Size.
            _colBoxSize = wxGridView1.Columns["BoxSize"];
            if (_colBoxSize == null)
            {
                // Added with the Object type, then retyped to String to match the strings stored
                // in BoxSizeValueCache; SpaceSize below is retyped to Integer to match
                // CribSpaceValueCache.
                _colBoxSize = wxGridView1.AddColumn("BoxSize", "Box Size",
                 DevExpress.Data.UnboundColumnType.Object);
                _colBoxSize.UnboundType = DevExpress.Data.UnboundColumnType.String;
            }
            _colBoxSize.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;

            // Space.
            _colSpaceSize = wxGridView1.Columns["SpaceSize"];
            if (_colSpaceSize == null)
            {
                _colSpaceSize = wxGridView1.AddColumn("SpaceSize", "Space",
                 DevExpress.Data.UnboundColumnType.Object);
                _colSpaceSize.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            }
            _colSpaceSize.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        }

        /// <summary>
        /// Exactly three columns stay editable; every other column, including the bound
        /// TransferRequest fields, is locked against editing.
        /// </summary>
        private void TransfersListGrid_SetReadOnlyColumns()
        {
            foreach (GridColumn col in wxGridView1.Columns)
            {
                if (col == _colTsfQuantity || col == _colSpaceSize || col == _colBoxSize)
                    col.OptionsColumn.AllowEdit = true;
                else
                    col.OptionsColumn.AllowEdit = false;
            }
        }

        #endregion

        #region Refresh

        private void RefreshTransferList()
        {
            // Selection is cleared before the new list is bound, so no selection carries over the
            // reload.
            wxGridView1.ClearSelection();
            transferRequestListBindingSource.DataSource = GetTransferList();
        }

        private TransferRequestList GetTransferList()
        {
            return _list = _transferAssistant.GetRestockTransferList(bFilterInspected);
        }

        #endregion
       
        #endregion

        #endregion

        #region Grid handling and command availability

        /// <summary>
        /// The rowHandle belongs to whichever grid raised the event. It is used directly only when
        /// the transfers grid is active; otherwise the first selected transfer row is used.
        /// Retrieve and Properties need a selection in the active destination grid. Set CribBin
        /// Full needs the named permission and at least one bin row.
        /// </summary>
        private void UpdateToolbarButtons(int rowHandle)
        {
            if (FocusedGrid == binsListGrid)
            {
                retrieveTrayButton.Enabled = binsListGrid.MainGridView.SelectedRowsCount > 0;
                setCribBinFullButton.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Order Information") && (binsListGrid.MainGridView.RowCount > 0);
                propertiesButton.Enabled = binsListGrid.MainGridView.SelectedRowsCount > 0;
            }
            else if (FocusedGrid == cribSpacesListGrid)
            {
                retrieveTrayButton.Enabled = cribSpacesListGrid.MainGridView.SelectedRowsCount > 0;
                setCribBinFullButton.Enabled = false;
                propertiesButton.Enabled = cribSpacesListGrid.MainGridView.SelectedRowsCount > 0;
            }
            else
            {
                retrieveTrayButton.Enabled = false;
                setCribBinFullButton.Enabled = false;
                propertiesButton.Enabled = false;
            }

            // Example: with the bins grid active, rowHandle is a wxGridView2 handle, so it is
            // ignored and CanCompleteTransfer() looks at the first selected transfer row instead.
            CompleteType compButtonType = (FocusedGrid == transfersListGrid) ? this.CanCompleteTransfer(rowHandle) : this.CanCompleteTransfer();

            completeButton.Enabled = compButtonType.Equals(CompleteType.fToExisting);
            completeToNewButton.Enabled = compButtonType.Equals(CompleteType.fToNew);
        }

        /// <summary>
        /// Takes the first handle from GetSelectedRows; with no selection the result is fNone.
        /// </summary>
        private CompleteType CanCompleteTransfer()
        {
            if (transfersListGrid.MainGridView.SelectedRowsCount > 0)
            {
                int row = transfersListGrid.MainGridView.GetSelectedRows()[0];
                return CanCompleteTransfer(row);
            }

            return CompleteType.fNone;
        }

        /// <summary>
        /// A TsfQuantity of zero or less gives fNone. When both a positive space and a non-empty
        /// box size are cached, a selected crib space gives fToNew; otherwise a selected bin gives
        /// fToExisting. Example: TsfQuantity 3, space 2, box "Small" and one crib space selected
        /// gives fToNew. The same row with no cached space and a bin selected gives fToExisting.
        /// </summary>
        private CompleteType CanCompleteTransfer(int rowHandle)
        {
            if (rowHandle != GridControl.InvalidRowHandle)
            {
                var tr = wxGridView1.GetRow(rowHandle) as TransferRequest;
                if (tr != null)
                {
                    if (tr.TsfQuantity <= 0)
                        return CompleteType.fNone;

                    if (CribSpaceValueCache.ContainsKey(tr) &&
                        CribSpaceValueCache[tr] > 0 &&
                        BoxSizeValueCache.ContainsKey(tr) &&
                        !String.IsNullOrEmpty(BoxSizeValueCache[tr]))
                    {
                        if (cribSpacesListGrid.MainGridView.SelectedRowsCount > 0)
                        {
                            // rowHandle is reused here for the crib-space grid's handle, only to
                            // check that the selection is valid.
                            rowHandle = cribSpacesListGrid.MainGridView.GetSelectedRows()[0];
                            if (rowHandle != GridControl.InvalidRowHandle)
                                return CompleteType.fToNew;
                        }
                    }
                    else
                    {
                        if (binsListGrid.MainGridView.SelectedRowsCount > 0)
                        {
                            rowHandle = binsListGrid.MainGridView.GetSelectedRows()[0];
                            if (rowHandle != GridControl.InvalidRowHandle)
                                return CompleteType.fToExisting;
                        }
                    }
                }
            }

            return CompleteType.fNone;
        }

        /// <summary>
        /// Both destination filters depend on the focused transfer, so both lists are reloaded
        /// before the buttons are recomputed.
        /// </summary>
        private void wxGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshRestockBinsList();
            RefreshCribSpacesList();
            UpdateToolbarButtons(e.FocusedRowHandle);
        }

        #region grid editing

        /// <summary>
        /// The unbound columns are looked up or recreated first, so the field references point at
        /// the current column objects before editors are assigned.
        /// </summary>
        private void wxGridView1_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            TransfersListGrid_CreateUnboundGridColumns();
            _colTsfQuantity.ColumnEdit = repositoryItemSpinEdit1;
            _colSpaceSize.ColumnEdit = repositoryItemSpinEdit2;
            _colBoxSize.ColumnEdit = repositoryItemComboBox1;
        }

        private void wxGridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if ((e.Column == _colTsfQuantity) ||
             (e.Column == _colSpaceSize))
            {
                // A value of zero in Tsf Qty or Space is shown as a blank cell.
                if (Object.Equals(e.Value, 0))
                {
                    e.DisplayText = string.Empty;
                }
            } else if (e.Column == _colBoxSize)
            {
                // A null or non-string value in Box Size is shown as empty text.
                if (string.IsNullOrEmpty(e.Value as string))
                {
                    e.DisplayText = string.Empty;
                }
                else
                {
                    e.DisplayText = e.Value as string;
                }
            }
        }

        private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The combo list is rebuilt each time a Box Size editor opens. The chosen text goes
            // into BoxSizeValueCache and is later compared with CRIBSPACE BoxSize in both filters.
            if (e.Column == _colBoxSize)
            {
                repositoryItemComboBox1.Items.Clear();
                repositoryItemComboBox1.Items.Add("Small");
                repositoryItemComboBox1.Items.Add("Medium");
                repositoryItemComboBox1.Items.Add("Large");
                e.RepositoryItem = repositoryItemComboBox1;
            }
        }

        private void wxGridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            TransferRequest transReq = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (wxGridView1.FocusedColumn == _colTsfQuantity)
            {
                // Caps the quantity spinner at the row's ordered Quantity, so the editor cannot
                // exceed it. Example: Quantity 4 allows 0 to 4.
                repositoryItemSpinEdit1.MaxValue = transReq.Quantity;
            }
        }

        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click toggles the row. Example: Quantity 4 and TsfQuantity 0 becomes 4, and
            // a second double-click sets it back to 0.
            TransferRequest tr = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);

            if (tr != null)
                tr.TsfQuantity = (tr.TsfQuantity > 0) ? 0 : tr.Quantity;
        }

        private void wxGridView1_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // Restores the default columns and then reapplies the Transfers entity type; Handled
            // marks the reset as done here.
            wxGridView1.ResetDefaultColumns();
            TransfersListGrid_SetDefaultColumns();
            e.Handled = true;
        }

        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            // After a reset, the unbound columns are looked up or recreated.
            this.TransfersListGrid_CreateEditableColumns();
        }

        private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // Reapplies the three-editable-columns rule and marks the event handled.
            TransfersListGrid_SetReadOnlyColumns();
            e.Handled = true;
        }

        /// <summary>
        /// Created on first access, so callers never receive null.
        /// </summary>
        public Dictionary<object, int> CribSpaceValueCache
        {
            get
            {
                if (this._cribSpaceValueCache == null)
                    this._cribSpaceValueCache = new Dictionary<object, int>();
                return this._cribSpaceValueCache;
            }
        }

        public Dictionary<object, string> BoxSizeValueCache
        {
            get
            {
                if (this._boxSizeValueCache == null)
                    this._boxSizeValueCache = new Dictionary<object, string>();
                return this._boxSizeValueCache;
            }
        }

        /// <summary>
        /// The values for the Space and Box Size columns live only in the two caches. A get with no
        /// cached entry leaves e.Value unset, and a cached null box size is returned as an empty
        /// string.
        /// </summary>
        private void wxGridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Row == null)
                return;

            object key = e.Row;
            if (key == null)
                return;

            if (e.IsGetData)
            {
                // Get
                if (e.Column == this._colSpaceSize)
                {
                    int cribSpaceSize;
                    if (this.CribSpaceValueCache.TryGetValue(key, out cribSpaceSize))
                        e.Value = cribSpaceSize;
                }
                else if (e.Column == this._colBoxSize)
                {
                    string boxSize;
                    if (this.BoxSizeValueCache.TryGetValue(key, out boxSize))
                        e.Value = boxSize == null ? string.Empty : boxSize;
                }
            }
            else if (e.IsSetData)
            {
                // Set
                if (e.Column == this._colSpaceSize)
                {
                    // A null, zero or negative space removes the entry. Example: typing 0 after 2
                    // removes the key, and CanCompleteTransfer falls back to the existing-bin
                    // branch.
                    if (e.Value == null || (int)e.Value <= 0)
                        this.CribSpaceValueCache.Remove(key);
                    else
                        this.CribSpaceValueCache[key] = (int)e.Value;
                }
                else if (e.Column == this._colBoxSize)
                {
                    // An empty string removes the box size. Any other value, including null, is
                    // stored; a stored null still counts as no box size in the filters.
                    if (e.Value is string && string.IsNullOrEmpty((string)e.Value))
                        this.BoxSizeValueCache.Remove(key);
                    else
                        this.BoxSizeValueCache[key] = (string)e.Value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Space and Box Size edits change both destination filters, so both lists are reloaded.
        /// Any valid edit, Tsf Qty included, recomputes the buttons.
        /// </summary>
        private void wxGridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.RowHandle == GridControl.InvalidRowHandle)
                return;

            if ((e.Column == _colSpaceSize) || (e.Column == _colBoxSize))
            {
                RefreshRestockBinsList();
                RefreshCribSpacesList();
            }
            UpdateToolbarButtons(wxGridView1.FocusedRowHandle);
        }

        /// <summary>
        /// When the current transfer item reports a change, the bin list is reloaded, because its
        /// filter reads that item's ItemNumber and TsfQuantity.
        /// </summary>
        private void transferRequestListBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            RefreshRestockBinsList();
        }

        private void transfersListGrid_Enter(object sender, EventArgs e)
        {
            // Records this grid as active, then recomputes the buttons with its focused row.
            FocusGrid(transfersListGrid);
            UpdateToolbarButtons(wxGridView1.FocusedRowHandle);
        }

        #region grid interaction

        #region bin grid

        private void wxGridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateToolbarButtons(e.FocusedRowHandle);
        }

        private string GetRestockBinsListFilter()
        {
            // The base clause on BinType applies even when no transfer row is focused; every other
            // clause is added only when a row is focused.
            var fb = new SQLFilterBuilder("(BinType IS NULL OR BinType <> 1)");
            var transferRequest = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            if (transferRequest != null)
            {
                if (!string.IsNullOrEmpty(transferRequest.ItemNumber))
                {
                    // Single quotes are doubled for the SQL literal, so an item O'RING becomes
                    // 'O''RING'. The area filter is qualified with STATION.CRIB, and both clauses
                    // are skipped when the item number is empty.
                    fb.AppendWhereSQL("AND", string.Format("Item = '{0}'", transferRequest.ItemNumber.Replace("'", "''")));

                    var stationCribPrefix = "STATION.CRIB";
                    fb.AppendWhereSQL("AND", Crib.CurrentCrib.GetAreaFilter(stationCribPrefix));
                }

                fb.AppendWhereSQL("AND", "EXISTS (SELECT * FROM CRIB WHERE STATION.CRIB = CRIB.CRIB AND TRACKSPACEOPTION = 1)");  // Only get stations that track space

                // This clause applies only when both a positive space and a box size are cached.
                // Example: space 2 and box "Small" keep a station whose linked crib space has
                // FreeSpace 3 and a NULL BoxSize. They drop one with FreeSpace 1, and they drop
                // any station without a CRIBSPACEID.
                if (CribSpaceValueCache.ContainsKey(transferRequest) && (CribSpaceValueCache[transferRequest] > 0) && BoxSizeValueCache.ContainsKey(transferRequest) && !String.IsNullOrEmpty(BoxSizeValueCache[transferRequest]))
                {
                    // For A linked cribspace, the Station must have a cribspaceId, and such cribspace should have sufficient space and the correct box size
                    fb.AppendWhereSQL("AND", String.Format("EXISTS (SELECT * FROM CRIBSPACE WHERE STATION.CRIBSPACEID = CRIBSPACE.CRIBSPACEID AND ((FreeSpace IS NULL OR FreeSpace >= {0}) AND (BoxSize IS NULL OR BoxSize = '{1}')))", CribSpaceValueCache[transferRequest], BoxSizeValueCache[transferRequest].Replace("'", "''")));
                }

                // Example: TsfQuantity 5 keeps a bin with capacity 20 holding 15, which has 5
                // free, and drops one holding 16. Bins with a NULL BinCapacity always pass this
                // clause.
                if (transferRequest.TsfQuantity > 0)
                {
                    //If the user has specified a quantity greater than zero, only show storage locations that can fit the amount of material being used
                    fb.AppendWhereSQL("AND", String.Format("(BinCapacity IS NULL OR ((BinCapacity-BinQuantity) >= {0}))", transferRequest.TsfQuantity));
                }
            }

            return fb.GetFilterString();
        }

        private void RefreshRestockBinsList()
        {
            // Clearing the selection first means the Retrieve, Properties and Complete checks see
            // no stale bin selection after the reload.
            wxGridView2.ClearSelection();
            restockBinListBindingSource.DataSource = GetRestockBinsList();
        }

        private FieldSetList<StationWithCribSpace> GetRestockBinsList()
        {
            return FieldSet<StationWithCribSpace>.GetList(GetRestockBinsListFilter());
        }

        private void binsListGrid_Enter(object sender, EventArgs e)
        {
            FocusGrid(binsListGrid);
            UpdateToolbarButtons(wxGridView2.FocusedRowHandle);
        }

        private void binsListGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens properties for the focused bin, through the same path as the
            // Properties button.
            ShowPropertiesTab();
        }

        #endregion bin grid

        #region cribspace grid

        private void wxGridView3_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateToolbarButtons(e.FocusedRowHandle);
        }

        /// <summary>
        /// Starts from the current crib's area filter. The FreeSpace and BoxSize clause is added
        /// only when both cached values are set. Unlike the bin filter, it has no IS NULL escape,
        /// so crib spaces with a NULL FreeSpace or BoxSize fail the comparison and drop out.
        /// </summary>
        private string GetCribSpacesListFilter()
        {
            var fb = new SQLFilterBuilder(Crib.CurrentCrib.GetAreaFilter());

            var transferRequest = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as TransferRequest;
            if (transferRequest != null && CribSpaceValueCache.ContainsKey(transferRequest) &&
                 CribSpaceValueCache[transferRequest] > 0 && BoxSizeValueCache.ContainsKey(transferRequest) &&
                 !String.IsNullOrEmpty(BoxSizeValueCache[transferRequest]))
            {
                fb.AppendWhereSQL("AND", String.Format("FreeSpace >= {0} AND BoxSize = '{1}'", CribSpaceValueCache[transferRequest], BoxSizeValueCache[transferRequest].Replace("'", "''")));
            }

            return fb.GetFilterString();
        }

        private void RefreshCribSpacesList()
        {
            // The selection is cleared so a crib space selected earlier cannot enable Complete To
            // New after the reload.
            wxGridView3.ClearSelection();
            cribSpaceListBindingSource.DataSource = GetCribSpacesList();
        }

        private WORMapperReadOnlyListBase<CribSpace> GetCribSpacesList()
        {
            return CribSpace.GetReadOnlyList(GetCribSpacesListFilter());
        }

        private void cribSpacesListGrid_Enter(object sender, EventArgs e)
        {
            // Records the crib-space grid as active, then recomputes the buttons with its focused
            // row.
            FocusGrid(cribSpacesListGrid);
            UpdateToolbarButtons(wxGridView3.FocusedRowHandle);
        }

        private void cribSpacesListGrid_DoubleClick(object sender, EventArgs e)
        {
            ShowPropertiesTab();
        }

        #endregion

        #endregion

        #endregion

        #region event handling

        private void chooseAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The whole action runs only if ApplyTransactionLimits accepts the row count. Rows are
            // walked through GetVisibleRowHandle, so rows hidden by a filter are left alone, and
            // rows whose CanChangeRestockQuantity is false keep their quantity.
            if (TransLimitHelper.ApplyTransactionLimits(wxGridView1.RowCount))
            {
                // Find all rows and check all quantities.
                for (int i = 0; i < wxGridView1.RowCount; i++)
                {
                    var tr = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as TransferRequest;
                    if (tr != null && tr.CanChangeRestockQuantity)
                        tr.TsfQuantity = tr.Quantity;
                }
            }
        }

        private void clearAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clears visible, changeable rows to zero; unlike Choose All, it applies no
            // transaction-limit check.
            for (int i = 0; i < wxGridView1.RowCount; i++)
            {
                var tr = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as TransferRequest;
                if (tr != null && tr.CanChangeRestockQuantity)
                    tr.TsfQuantity = 0;
            }
        }

        private void filterButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Acts on whichever grid FocusGrid last recorded, opening the editor on that grid's
            // focused column.
            _focusedGrid.MainGridView.ShowFilterEditor(_focusedGrid.MainGridView.FocusedColumn);
        }

        private void clearFilterButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _focusedGrid.MainGridView.ClearSearch();
        }

        /// <summary>
        /// For a bin, the retrieve call gets the reloaded STATION's CribBin; for a crib space, it
        /// gets the crib space's CribBinPrefix. Other active grids do nothing.
        /// </summary>
        private void retrieveTrayButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (FocusedGrid == binsListGrid)
            {
                if (binsListGrid.MainGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
                {
                    STATION station = GetStationFromBinListGrid();

                    if (station != null)
                    {
                        BinManager.RetrieveBin(station.CribBin);
                    }
                }
            }
            else if (FocusedGrid == cribSpacesListGrid && cribSpacesListGrid.MainGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                var cribSpace = cribSpacesListGrid.MainGridView.GetRow(cribSpacesListGrid.MainGridView.FocusedRowHandle) as CribSpace;
                if (cribSpace != null)
                {
                    BinManager.RetrieveBin(cribSpace.CribBinPrefix);
                }
            }
        }

        private void setCribBinFullButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reads the bins grid's focused row whatever grid is active; the button is enabled
            // only while the bins grid is active.
            if (binsListGrid.MainGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                STATION station = GetStationFromBinListGrid();

                if (station != null)
                {
                    BinManager.SetCribBinToFull(station.CribBin);
                    // The bin list is reloaded after marking the bin full, because the capacity
                    // clause of its filter may now exclude that bin.
                    RefreshRestockBinsList();
                }
            }
        }

        /// <summary>
        /// Opens the PropertyPage command with a STATION for the bins grid or a CribSpace for the
        /// crib-space grid, depending on the active grid.
        /// </summary>
        private void ShowPropertiesTab()
        {
            if (FocusedGrid == binsListGrid)
            {
                if (binsListGrid.MainGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
                {
                    STATION station = GetStationFromBinListGrid();
                    Dispatcher.ExecuteCommand("PropertyPage", this, station);
                }
            }
            else if (FocusedGrid == cribSpacesListGrid && cribSpacesListGrid.MainGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                var cribSpace = cribSpacesListGrid.MainGridView.GetRow(cribSpacesListGrid.MainGridView.FocusedRowHandle) as CribSpace;
                Dispatcher.ExecuteCommand("PropertyPage", this, cribSpace);
            }
        }

        private void propertiesButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowPropertiesTab();
        }

        /// <summary>
        /// The prefix and id come from the first selected crib space; with none selected, the
        /// prefix stays empty and the id null.
        /// </summary>
        private void completeToNewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string cribSpaceBinPrefix = string.Empty;
            string generatedCribBin = string.Empty;
            int? cribSpaceId = null;

            if (cribSpacesListGrid.MainGridView.SelectedRowsCount > 0)
            {
                // Get from the selected cribspace prefix.
                var cs = cribSpacesListGrid.MainGridView.GetRow(cribSpacesListGrid.MainGridView.GetSelectedRows()[0]) as CribSpace;
                cribSpaceBinPrefix = cs.CribBinPrefix;
                cribSpaceId = cs.CribSpaceId;
            }

            var tr = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);

            if (tr == null)
            {
                WxMessageBox.Show("There is no transfer selected to complete.", MessageBoxButtons.OK);
                return;
            }

            string strItem = string.Empty;
            string cribBinTo = tr.CribBinTo;
            STATION station = WORMapperBusinessBase<STATION>.Get(cribBinTo);
            // If CribBinTo names an existing station, the new bin takes that station's item;
            // otherwise it takes the request's own item number.
            if (!string.IsNullOrEmpty(cribBinTo) && station != null)
            {
                strItem = station.Item;
            }
            else
            {
                strItem = tr.ItemNumber;
            }

            // Reads the cached space; fToNew, which enables this button, requires that entry to
            // exist.
            int nSpace = CribSpaceValueCache[tr];

            // When no crib space is selected, -1 is passed as the id. The transfer is completed
            // only if a unique bin was generated, and it is redirected to that bin.
            if (BinManager.CreateUniqueCribBinWithPrefixEx(cribSpaceBinPrefix, strItem, out generatedCribBin, 5, nSpace, cribSpaceId.GetValueOrDefault(-1)))
            {
                CompleteTransfer(x => x.Save(true), generatedCribBin, cribSpaceId, true);
            }
        }

        private STATION GetStationFromBinListGrid()
        {
            // The grid row is a StationWithCribSpace. The full STATION is loaded by its CribBin,
            // and null is returned when the row is not of that type.
            StationWithCribSpace stationWithCribSpace = binsListGrid.MainGridView.GetRow(binsListGrid.MainGridView.FocusedRowHandle) as StationWithCribSpace;

            return stationWithCribSpace != null ? WORMapperBusinessBase<STATION>.Get(stationWithCribSpace.CribBin) : null;
        }

        private void completeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string strCribBin = string.Empty;
            int? nCribSpaceId = null;

            // The bin and crib-space id come from the focused bin row. With no bin selected, the
            // destination stays empty and the request keeps its own CribBinTo.
            if (binsListGrid.MainGridView.SelectedRowsCount > 0)
            {
                var station = GetStationFromBinListGrid();
                strCribBin = station.CribBin;
                nCribSpaceId = station.CribSpaceId;
            }

            CompleteTransfer(x => x.Save(true), strCribBin, nCribSpaceId);
        }

        /// <summary>
        /// These overloads fill in defaults: no alternate bin, no crib space and bToNewBin false.
        /// </summary>
        private void CompleteTransfer(Func<TransferManager, TransferManager> TransferProcessor)
        {
            CompleteTransfer(TransferProcessor, string.Empty, null, false);
        }

        private void CompleteTransfer(Func<TransferManager, TransferManager> TransferProcessor, string strAltCribBin, int? nCribSpaceId)
        {
            CompleteTransfer(TransferProcessor, strAltCribBin, nCribSpaceId, false);
        }

        private void CompleteTransfer(Func<TransferManager, TransferManager> TransferProcessor, string strAltCribBin, int? nCribSpaceId, bool bToNewBin)
        {
            // Closing the editor and ending the edit first commits a value still being typed, such
            // as a new Tsf Qty, into the TransferRequest before it is read.
            wxGridView1.CloseEditor();
            transferRequestListBindingSource.EndEdit();

            TransferManager mgr = TransferManager.Create();

            var tr = (TransferRequest)wxGridView1.GetRow(wxGridView1.FocusedRowHandle);
            // An alternate bin redirects the request, and CribTo is derived from that bin so the
            // two stay consistent.
            if (!string.IsNullOrEmpty(strAltCribBin))
            {
                tr.CribBinTo = strAltCribBin;
                tr.CribTo = STATION.CribOf(strAltCribBin);
            }
            // AppendTransfer returns false when the user cancels a prompt or a rule cannot be
            // repaired. A request with no quantity returns true but adds nothing, and the Count
            // check then skips the save.
            if (AppendTransfer(mgr, tr, TransferFlags.fRestock))
            {
                if (mgr.TransferList.Count > 0)
                {
                    // The processor passed by both complete buttons calls Save(true) and returns
                    // the manager, whose IsValid decides between refreshing and reporting.
                    mgr = TransferProcessor(mgr);
                    if (mgr.IsValid)
                    {
                        TransferUIAssistant.UIPostProcessTransfers(mgr);

                        // Free space is recalculated only for a positive crib-space id, after
                        // post-processing and before the lists reload.
                        if (nCribSpaceId.HasValue  && nCribSpaceId > 0)
                            BinManager.CalculateCribBinFreeSpace(nCribSpaceId.Value);

                        RefreshTransferList();
                        RefreshRestockBinsList();
                        RefreshCribSpacesList();
                    }
                    else // Must be a transfer error
                    {
                        // Only the first transfer's ErrorMessage is shown, even when the manager
                        // holds several split requests.
                        WxMessageBox.Show(mgr.TransferList[0].ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the specified TransferRequest to the manager if the TransferRequest is valid.
        /// The valid means:
        ///  1. There are sufficient materials in the source CribBin
        ///  2. The destination CribBin has sufficient space to add materials from the source CribBin
        /// </summary>
        /// <param name="mgr">The TransferManager containing the list of TransferRequests</param>
        /// <param name="tr">The TransferRequest to add</param>
        /// <param name="flag">Transfer flags for the TransferRequest</param>
        /// <returns>false to cancel the current operation</returns>
        private bool AppendTransfer(TransferManager mgr, TransferRequest tr, TransferFlags flag)
        {
            // ErrorMessage is cleared and the flag set before validation, so the checks see this
            // attempt's state. A request with zero or negative TsfQuantity is skipped but still
            // returns true.
            if (tr.TsfQuantity > 0)
            {
                tr.ErrorMessage = string.Empty;
                tr.Flags = flag;

                // CheckFixableRules may open the lot-number dialog. A failed repair, or
                // ShowWarningsOrErrors returning false, cancels the whole completion.
                if (!CheckFixableRules(tr) || !ExceptionHelper.ShowWarningsOrErrors(tr))
                    return false;

                if (tr.Serialized)
                {
                    // Serial IDs are asked for when the request covers more than one unit or has
                    // no serial yet. A single unit with a serial is added directly.
                    if ((tr.Quantity > 1) || string.IsNullOrEmpty(tr.SerialId))
                    {
                        SerialIDSelector selector = new SerialIDSelector();
                        selector.TargetQuantity = tr.TsfQuantity;
                        selector.ItemNumber = tr.ItemNumber;
                        selector.CribBin = tr.CribBinFrom;

                        // Cancelling the dialog, or confirming it with nothing selected, returns
                        // false and cancels the completion.
                        if (SelectSerialIDs(selector) == DialogResult.OK && selector.SelectedSerialIDList.Count > 0)
                        {
                            ValviVik.CribMaster.Data.Transfers oldTransfer = tr.GetTransfer();
                            foreach (ItemSerial ser in selector.SelectedSerialIDList)
                            {
                                // This is checked against the request rebuilt from the remaining
                                // source transfer, so the branch taken can change between serials.
                                // Example: Quantity 3 with serials A and B chosen splits off a
                                // one-unit request for A, then for B, and each one is added to the
                                // manager.
                                if (tr.Quantity > 1)
                                {
                                    TransferSplitter transferSplit = TransferSplitter.AssignSerialID(oldTransfer, tr, ser.SerialID);
                                    tr = TransferRequest.Create(transferSplit.NewTransfer, flag);
                                    tr.TsfQuantity = 1;
                                    mgr.AddTransfer(tr);

                                    oldTransfer = transferSplit.SourceTransfer;
                                    tr = TransferRequest.Create(oldTransfer, flag);
                                }
                                else
                                {
                                    // A single-unit request takes the chosen serial and is added
                                    // with a quantity of 1.
                                    tr.SerialId = ser.SerialID;
                                    tr.TsfQuantity = 1;
                                    mgr.AddTransfer(tr);
                                }
                            }
                        }
                        else
                            return false;
                    }
                    else
                    {
                        mgr.AddTransfer(tr);
                    }
                }
                else
                {
                    mgr.AddTransfer(tr);
                }
            }

            return true;
        }

        private bool CheckFixableRules(TransferRequest transferRequest)
        {
            bool bresult = true;
            Csla.Validation.BrokenRule ruleResult;
            // Repair is attempted only on an invalid request; a valid one passes without
            // prompting. When repair fails, the description of the broken rule is shown.
            if (!transferRequest.IsValid && !Analyzer.RepairObject(transferRequest, out ruleResult))
            {
                WxMessageBox.Show(ruleResult.Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bresult = false;
            }
            return bresult;
        }

        private BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if (this._analyzer == null)
                {
                    this._analyzer = new BrokenRulesAnalyzer();

                    // Links the broken rule LotNumberRequiredForLotTrackedItem on TransferRequest
                    // to SelectLotNumber, so CheckFixableRules can repair it by asking the user.
                    this._analyzer.AddRuleRepairMethod(typeof(TransferRequest), "LotNumberRequiredForLotTrackedItem", (Func<Csla.Core.BusinessBase, bool>)SelectLotNumber);
                }
                return this._analyzer;
            }
        }

        private bool SelectLotNumber(Csla.Core.BusinessBase bo)
        {
            bool result = false;
            TransferRequest req = (TransferRequest)bo;

            using (SelectLotNumberForm f = new SelectLotNumberForm(req.ItemNumber))
            {
                f.StartPosition = FormStartPosition.CenterParent;

                // The repair succeeds only when the dialog is confirmed with a non-zero lot. A
                // cancel, or a form returning no lot (defaulted to 0), counts as not repaired.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    req.LotNo = f.LotNo.GetValueOrDefault();

                    result = req.LotNo != 0;
                }
            }

            return result;
        }

        public DialogResult SelectSerialIDs(SerialIDSelector selector)
        {
            // The selector is shared with the caller, which reads SelectedSerialIDList from it
            // after the dialog closes.
            SerialIDSelectorControl userControl = new SerialIDSelectorControl()
            {
                Selector = selector,
            };
            // The control's size is captured before hosting and used as the client size when
            // sizing the form.
            Size size = userControl.Size;
            using (DevExpress.XtraEditors.XtraForm form = ControlFactory.CreateControlForm(
                BOL.Properties.Resources.IDS_SELECTSERIALIDTOTRANSFER, userControl, true, (x, args) =>
                {
                    // The form's OK callback sets the dialog result and closes the form; this
                    // result is what SelectSerialIDs returns.
                    x.DialogResult = DialogResult.OK;
                    x.Close();
                }))
            {
                form.Size = ControlFactory.GetFormSizeByClientSize(form, size);
                return form.ShowDialog();
            }
        }

        private DateTime diagStart;

        private void StartDiag()
        {
            // Records the current time in diagStart.
            diagStart = DateTime.Now;
        }

        private void EndDiag(string message)
        {
        }

        private void filterInspected_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copies the toggle state into bFilterInspected, then reloads the list so the next
            // fetch applies it; the reload also clears the selection.
            if (filterInspected.Down)
            {
                bFilterInspected = true;
            }
            else
            {
                bFilterInspected = false;
            }
            RefreshTransferList();
        }
        #endregion

    }
}
