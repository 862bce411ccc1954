/*
 * Shows cribs in a left grid and the bins of the selected cribs in a right grid, under a toolbar
 * whose commands go through Dispatcher. OnHandleCreated does all data setup: it loads the crib
 * grid and focuses the current crib, then gives the bin grid a generator that filters by the crib
 * selection and loads it. Crib selection changes reload the bins. Focus changes between the grids
 * update _focusedGrid, and SetEnabled then recomputes every button from that grid, its selection
 * and the warehouse flag. ToggleWarehouseView swaps both grids to DW types and paged server-mode
 * lists, and keeps the normal generator, data source and binding source in fields so it can
 * restore them on the way back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraGrid.Views.Base;
using System.Reflection;
using ValviVik.CribMaster.BOL.Util;
using System.ComponentModel;
using ValviVik.CribMaster.BOL.Managers;
using DW = ValviVik.CribMaster.Data.DW;
using Security = ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class CribBinListControl : XtraUserControl
    {
		/// <summary>
		/// Keeps the splitter position under "SPLITTER_CRIBBINLIST"; created at the end of
		/// OnHandleCreated.
		/// </summary>
		private SplitterPositionSaver _splitterSaver;
		/// <summary>
		/// Grid to focus again when the control is re-entered. OnLeave sets it from FocusedGrid,
		/// and OnHandleCreated starts it at binGrid.
		/// </summary>
		private WxGrid _lastFocused;
        private BindingSource _cribBindingSource;
        private BindingSource _binBindingSource;

        /// <summary>
        /// True when the last bin load used an empty filter, meaning all cribs. GetBinGrids can
        /// then return the loaded list without querying again. A load with a non-empty filter
        /// clears it, and so does a force or refresh reload.
        /// </summary>
        private bool allCribsRetrieved = false;
        /// <summary>
        /// The one list whose AddingNew event is routed to binlist_AddingNew, or null; HookBinList
        /// replaces it.
        /// </summary>
        private IBindingList _hookedBinList;
        /// <summary>
        /// Grid that Properties, Delete, Filter, Clear Filter and the enable checks act on. Only
        /// FocusGrid and OnHandleCreated change it.
        /// </summary>
        private WxGrid _focusedGrid;
        /// <summary>
        /// True while the grids show DW types. The enable checks and ReloadBins take the warehouse
        /// path while it is set.
        /// </summary>
        private bool _bWarehouse;

        /// <summary>
        /// Normal bin generator, binding source and data source, saved when warehouse view is
        /// entered and put back when it is left.
        /// </summary>
        private DataGeneratorHandler _normalBinHandler;
        private BindingSource _normalBinBS;
        private object _normalBinDS;

        /// <summary>
        /// Crib grid counterparts of the saved bin fields, used the same way by
        /// ToggleWarehouseView.
        /// </summary>
        private DataGeneratorHandler _normalCribHandler;
        private BindingSource _normalCribBS;
        private object _normalCribDS;

        /// <summary>
        /// Wires only handlers that need no data; loading waits for OnHandleCreated.
        /// </summary>
        public CribBinListControl()
        {
            InitializeComponent();
            this.wxGridView1.SaveCustomView += new WxGridView.GridEventHandler(GridViewManager.DefaultSaveCustomViewHandler);
            this.wxGridView2.SaveCustomView += new WxGridView.GridEventHandler(GridViewManager.DefaultSaveCustomViewHandler);

		    this.wxGridView2.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(wxGridView2_OnSetColumnEdits);
            this.wxGridView2.OnReloadDataSource += new WxGridView.ReloadDataSourceEventHandler(wxGridView2_OnReloadDataSource);

            this.wxGridView1.SavingCustomView += new WxGridView.SavingCustomViewEventHandler(wxGridView_SavingCustomView);
            this.wxGridView2.SavingCustomView += new WxGridView.SavingCustomViewEventHandler(wxGridView_SavingCustomView);

            this.wxGridView1.RowCountChanged += wxGridView1_RowCountChanged;
        }

        /// <summary>
        /// Selects the first row when the remembered last row index is 0 or no longer maps to a
        /// visible row. For example, if the list drops from 10 rows to 3 while LastRowIndex is 7,
        /// index 7 gives Int32.MinValue, so row 0 is selected and the index is reset to 0.
        /// </summary>
        private void wxGridView1_RowCountChanged(object sender, EventArgs e)
        {
            int lastRowIndex = this.wxGridView1.LastRowIndex;
            int visibleRowHandle = this.wxGridView1.GetVisibleRowHandle(lastRowIndex);
            if (lastRowIndex == 0 || visibleRowHandle == Int32.MinValue)
            {
                wxGridView1.ClearSelection();
                wxGridView1.SelectRow(0);
                this.wxGridView1.LastRowIndex = 0;
            }
        }

        /// <summary>
        /// Records the warehouse flag under "DW" in every saved custom view of either grid.
        /// </summary>
        private void wxGridView_SavingCustomView(object sender, WxGridView.SavingCustomViewArgs e)
        {
            e.ViewInfo["DW"] = _bWarehouse;
        }

		/// <summary>
		/// Gives the bin grid's Item column a popup grid editor on INVENTRY by ItemNumber; views
		/// without an Item column are left unchanged.
		/// </summary>
		void wxGridView2_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
		{
			DevExpress.XtraGrid.Columns.GridColumn column = e.View.Columns.ColumnByFieldName ("Item");
			if (column != null)
			{
			    column.ColumnEdit = ColumnEditHelper.GetPopupGridEdit("INVENTRY", "ItemNumber");
			}
		}

        /// <summary>
        /// Skipped in the designer. The order of steps matters: the crib grid is loaded and the
        /// current crib focused before SelectionChanged is reattached, and the bin grid gets its
        /// generator after that, before ReloadBins runs once.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (!DesignMode)
            {
                if (!GlobalSettingsCache.IsWarehouseEnabled)
                    this.warehouseButton.Visibility = BarItemVisibility.Never;

                BarManagerHelper.DisableCustomization(barManager1);
                // Detaches the designer-wired handler, so the first crib load and focus do not
                // call ReloadBins before binGrid has a DataGenerator.
                this.wxGridView1.SelectionChanged -= new SelectionChangedEventHandler(wxGridView1_SelectionChanged);

                wxGridView1.RememberRowSelection = true;
                wxGridView2.RememberRowSelection = true;
                // A crib focus change resets the bin view's remembered row, except during
                // RefreshDataControls, where the bin row position must survive the reload.
                wxGridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(WxGridView1_FocusedRowChanged);

                _cribBindingSource = new BindingSource();
                cribGrid.BindingSource = _cribBindingSource;
                cribGrid.EntityType = typeof(Crib);
                // An empty filter loads every crib.
                cribGrid.DataGenerator = delegate
                {
                    return WORMapperBusinessBase<Crib>.GetEditableRootList("");
                };
                wxGridView1.ReloadDataSource();

                // set edit permission for crib grid
                EditManager.Register(cribGrid);

                // If the current crib is in the list, ForceInitialize makes the grid ready before
                // its selection is cleared and the focus moved to that row.
                int cribHandle = wxGridView1.FindRowHandleByRowObject(Crib.CurrentCrib);
                if (cribHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                {
                    this.wxGridView1.GridControl.ForceInitialize();
                    this.wxGridView1.ClearSelection();
                    wxGridView1.FocusedRowHandle = cribHandle;
                    wxGridView1.TopRowIndex = cribHandle;
                }
                wxGridView1.SelectionChanged += new SelectionChangedEventHandler(wxGridView1_SelectionChanged);
                cribGrid.Enter += new EventHandler(cribGrid_Enter);

                // GetBinGrids reads the crib grid's selection, so this comes after the crib grid
                // is loaded.
                binGrid.DataGenerator = GetBinGrids;
                _binBindingSource = new BindingSource();
                binGrid.BindingSource = _binBindingSource;
                binGrid.EntityType = typeof(STATION);

                ReloadBins();
                
                // set edit permission for bin grid
                EditManager.Register(binGrid);

                binGrid.Enter += new EventHandler(binGrid_Enter);

                // Commands start out targeting the crib grid, while re-entering the control
                // focuses the bin grid.
                _focusedGrid = this.cribGrid;
                _lastFocused = this.binGrid;

                // Both grids start read-only until Edit Grid is pressed.
                EnableGridEditing(false);

                // get splitter container saver
                CribBinsWithProperties PropParent = ControlFactory.FindParent<CribBinsWithProperties>(this);
                _splitterSaver = new SplitterPositionSaver(this.splitContainerControl1, "SPLITTER_CRIBBINLIST", true);
                _splitterSaver.Parent = PropParent;
            }
        }

        /// <summary>
        /// _refreshingData keeps a refresh from losing the bin row position.
        /// </summary>
        private void WxGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (!_refreshingData)
                wxGridView2.ResetLastRowIndex();
        }

        protected override void OnEnter(EventArgs e)
        {
			// needs to be done on Enter, so when clicking back in the screen, the grid is focused with the whole row highlighted.
			// if done from OnLoad grid changes are not visible.
			base.OnEnter(e);

            if (_lastFocused != null)
            {
                RefreshLastFocus();
            }
        }

        /// <summary>
        /// Focus is applied through BeginInvoke, so it runs after the current message handling
        /// ends. FocusGrid then updates _focusedGrid and the buttons.
        /// </summary>
        private void RefreshLastFocus()
        {
            Action a = delegate()
            {
                _lastFocused.Focus();
                FocusGrid(_lastFocused);
            };
            BeginInvoke(a);
        }

        /// <summary>
        /// needs to be done on leave, to maintain focus gui functionality when moving between pages that pertain to crib control, i.e properties and rework
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            _lastFocused = FocusedGrid;
			base.OnLeave(e);
        }


        /// <summary>
        /// Exposes the Properties check button so a parent can read or set its Down state.
        /// </summary>
        public BarLargeButtonItem PropertyPageButton
        {
            get { return propertiesButton; }
        }

        public BindingSource CribBindingSource
        {
            get { return _cribBindingSource; }
        }

        public WxGrid CribGrid
        {
            get { return cribGrid; }
        }

        public WxGrid BinGrid
        {
            get { return binGrid; }
        }

        /// <summary>
        /// Builds the bin list for the normal view. In selected-crib mode the filter comes from
        /// GetSelectedCribs; in all-cribs mode it stays empty. A paged server list is used when
        /// ObjectListFactory recommends server mode for that filter, otherwise a full editable
        /// list. The wait cursor is restored in finally even if the query throws.
        /// </summary>
        private IList GetBinGrids()
        {
            IList bins = null;

            Cursor oldCursor = Cursor.Current;
            try
            {
                bool bAllCribs = allCribsButton.Down;
                SQLFilterBuilder filter = new SQLFilterBuilder();
                if (!bAllCribs)
                {
                    filter = Crib.GetCribListFilter(GetSelectedCribs(),"CRIB");
                }
                
                // Example: with All Cribs down, the first call queries everything and sets
                // allCribsRetrieved. The next call returns the bound list with no query, until a
                // force or refresh reload clears the flag.
                if ( allCribsRetrieved && filter.IsEmpty )
                {
                    // This early return skips HookBinList, because the returned list was hooked
                    // when it was loaded.
                    return binGrid.BindingSource.List;
                }

                Cursor.Current = Cursors.WaitCursor;
                if (ObjectListFactory.ServerModeRecommended(typeof(STATION), filter.GetFilterString(), ObjectListFactory.ServerModeThreshold, filter.Parameters))
                {
                    bins = PagedEditableRootListBase<STATION>.Get(filter.GetFilterString(), "CRIBBIN", filter.Parameters);
                }
                else
                {
                    bins = WORMapperBusinessBase<STATION>.GetEditableRootList(filter.GetFilterString(), "CribBin", filter.Parameters);
                }
                allCribsRetrieved = filter.IsEmpty;
                HookBinList(bins);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            return bins;
        }
 
        /// <summary>
        /// Collects CribMember from the selected Crib rows and skips rows of other types. With
        /// nothing usable selected it falls back to Crib.CurrentCribNo, so the list is never empty,
        /// which binlist_AddingNew relies on.
        /// </summary>
        private List<int> GetSelectedCribs()
        {
            List<int> list = new List<int>(cribGrid.MainGridView.SelectedRowsCount);
            foreach (int rowhandle in cribGrid.MainGridView.GetSelectedRows())
            {
                Crib crib = cribGrid.MainGridView.GetRow(rowhandle) as Crib;
                if (crib != null)
                {
                    list.Add((int)crib.CribMember);
                }
            }

            if (list.Count == 0)
            {
                list.Add(Crib.CurrentCribNo);
            }

            return list;
        }
        
        /// <summary>
        /// IList has no AddingNew, so the event is found by reflection, and only lists that expose
        /// it are hooked. Hooking the same list again is skipped so it is never subscribed twice.
        /// For a list without the event, the old hook is still removed and _hookedBinList stays
        /// null.
        /// </summary>
        private void HookBinList(IList list)
        {
           
            if (!ReferenceEquals(list, _hookedBinList))
            {
                UnhookBinList();

                var evt = list.GetType().GetEvent("AddingNew");
                if (evt != null)
                {
                    evt.AddEventHandler(list, new AddingNewEventHandler(binlist_AddingNew));
                    _hookedBinList = list as IBindingList;
                }
            }
        }

        /// <summary>
        /// A new bin row is created for the first selected crib, or the current crib if none is
        /// selected.
        /// </summary>
        void binlist_AddingNew(object sender, AddingNewEventArgs e)
        {
            List<int> list = GetSelectedCribs();
            e.NewObject = STATION.Create(list[0]);
        }

        /// <summary>
        /// Removal works because a new delegate for the same method and target is equal to the one
        /// that was added.
        /// </summary>
        private void UnhookBinList()
        {
            if( _hookedBinList != null)
            {
                var evt = _hookedBinList.GetType().GetEvent("AddingNew");
                if (evt != null)
                {
                    evt.RemoveEventHandler(_hookedBinList, new AddingNewEventHandler(binlist_AddingNew));
                }
                _hookedBinList = null;
            }
        }

        public void RefreshBinGrid()
        {
            ReloadBins();
        }

        /// <summary>
        /// FocusedRowChanged is detached while rows change, so SetEnabled runs once at the end
        /// instead of for each focus move; finally reattaches it. The normal view reloads through
        /// the view, which raises OnReloadDataSource. Warehouse view assigns the generator's result
        /// directly.
        /// </summary>
        private void ReloadBins()
        {
            try
            {
                this.wxGridView2.FocusedRowChanged -= new FocusedRowChangedEventHandler(wxGridView2_FocusedRowChanged);
                if (!_bWarehouse)
                    binGrid.MainGridView.ReloadDataSource();
                else
                    binGrid.DataSource = binGrid.DataGenerator();

                wxGridView2.EnableInactiveRecordDisplay(true);

                // On the first call from OnHandleCreated, _focusedGrid is still null, so buttons
                // are not evaluated then.
                if (_focusedGrid != null)
                    SetEnabled();
            }
            finally
            {
                this.wxGridView2.FocusedRowChanged += new FocusedRowChangedEventHandler(wxGridView2_FocusedRowChanged);
            }
        }

        /// <summary>
        /// After a force or refresh reset, a cached all-crib list may be stale, so the next
        /// GetBinGrids must query again.
        /// </summary>
        void wxGridView2_OnReloadDataSource(object sender, WxGridView.ReloadDataSourceArgs e)
        {
            if (e.ResetType == WxGridView.ResetType.force || e.ResetType == WxGridView.ResetType.refresh)
                allCribsRetrieved = false;
        }


        /// <summary>
        /// A new crib selection reloads its bins and makes the crib grid the command target.
        /// </summary>
        private void wxGridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ReloadBins();

            FocusGrid(cribGrid);
	        SetEnabled();
        }

        void wxGridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetEnabled();
        }

        private void wxGridView2_DataReloaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps at least the focused crib selected after a reload, so the bin filter follows the
        /// visible focus.
        /// </summary>
        private void wxGridView1_DataReloaded(object sender, EventArgs e)
        {
            if (this.wxGridView1.SelectedRowsCount == 0)
                this.wxGridView1.SelectFocusedRow();
        }

        private void newCribButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("NewObject:Crib", this);
        }

        /// <summary>
        /// In warehouse view this returns false without asking Dispatcher; the next two checks work
        /// the same way.
        /// </summary>
        private bool NewCribEnabled()
        {
            return !_bWarehouse && Dispatcher.IsEnabled("NewObject:Crib", this);
        }

        private void newBinButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Crib crib = cribGrid.MainGridView.GetSelectedObject() as Crib;
            Dispatcher.ExecuteCommand("NewStationFromCrib", this, crib);
        }

        private bool NewBinEnabled()
        {
            Crib crib = cribGrid.MainGridView.GetSelectedObject() as Crib;
            return !_bWarehouse && Dispatcher.IsEnabled("NewStationFromCrib", this, crib);
        }
        
        private void newItemButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("NewObject:INVENTRY", this);
        }

        private bool NewItemEnabled()
        {
            return !_bWarehouse && Dispatcher.IsEnabled("NewObject:INVENTRY", this);
        }
        
        /// <summary>
        /// When subscribed, this event replaces the default PropertyPage command in
        /// DoShowProperties.
        /// </summary>
        public event Action<object> PropertiesButtonClicked;
        
        /// <summary>
        /// Wired to DownChanged, so it runs both when the check button is pressed and when it is
        /// released.
        /// </summary>
        private void propertiesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoShowProperties();
        }

        /// <summary>
        /// raises show properties command
        /// </summary>
        private void DoShowProperties()
        {
            if (PropertiesButtonClicked != null)
                PropertiesButtonClicked(this);
            else
            {
                object o = _focusedGrid.MainGridView.GetSelectedObject();
                Dispatcher.ExecuteCommand("PropertyPage", this, o);
            }
        }

        private bool PropertiesEnabled()
        {
            // if in warehouse mode, disallow
            if (_bWarehouse)
                return false;

            object o = _focusedGrid.MainGridView.GetSelectedObject();
            return Dispatcher.IsEnabled("PropertyPage", this, o);
        }

        private void deleteButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            object o = _focusedGrid.MainGridView.GetSelectedObject();

            Dispatcher.ExecuteCommand("DeleteObjectRecord", this, o);
        }

        /// <summary>
        /// Depends only on Dispatcher and the focused grid's selected object, not on the warehouse
        /// flag.
        /// </summary>
        private bool DeleteEnabled()
        {
            object o = _focusedGrid.MainGridView.GetSelectedObject();
            return Dispatcher.IsEnabled("DeleteObjectRecord", this, o);
        }

        private void examineButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            STATION bin = binGrid.MainGridView.GetSelectedObject() as STATION;
            
            Dispatcher.ExecuteCommand("ExamineItem", this, bin);
        }

        /// <summary>
        /// Reads _focusedGrid, so it returns false whenever the crib grid is focused, because a
        /// Crib row fails the STATION cast.
        /// </summary>
        private bool ExamineEnabled()
        {
            STATION bin = _focusedGrid.MainGridView.GetSelectedObject() as STATION;
            if (bin == null)
                return false;

            return Dispatcher.IsEnabled("ExamineItem", this, bin);
        }

        private void binToReworkButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            STATION bin = binGrid.MainGridView.GetSelectedObject() as STATION;

            Dispatcher.ExecuteCommand("BinToRework", this, bin);
        }

        private bool BinToReworkEnabled()
        {
            STATION bin = _focusedGrid.MainGridView.GetSelectedObject() as STATION;
            if (bin == null)
                return false;

            return Dispatcher.IsEnabled("BinToRework", this, bin);
        }

        /// <summary>
        /// Builds one entry per selected STATION row, with a null BinQuantity taken as 0. The bins
        /// are reloaded only when at least one entry was sent, so the grid shows the changed
        /// counts.
        /// </summary>
        private void adjustButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<BinQuantityChangerArgs> list = new List<BinQuantityChangerArgs>();
            foreach (int handle in binGrid.MainGridView.GetSelectedRows())
            {
                STATION bin = binGrid.MainGridView.GetRow(handle) as STATION;
                if (bin != null)
                {
                    BinQuantityChangerArgs args = new BinQuantityChangerArgs(bin.CribBin, bin.BinQuantity ?? 0, true);
                    list.Add(args);
                }
            }

            if (list.Count > 0)
            {
                Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, list);
                ReloadBins();          
            }
        }

        /// <summary>
        /// False while the crib grid is focused. Otherwise it builds the same per-bin list as the
        /// Adjust click and needs at least one STATION among the selected bin rows.
        /// </summary>
        private bool AdjustEnabled()
        {
            if ( _focusedGrid == cribGrid )
                return false;

            List<BinQuantityChangerArgs> list = new List<BinQuantityChangerArgs>();
            foreach (int handle in binGrid.MainGridView.GetSelectedRows())
            {
                STATION bin = binGrid.MainGridView.GetRow(handle) as STATION;
                if (bin != null)
                {
                    BinQuantityChangerArgs args = new BinQuantityChangerArgs(bin.CribBin, bin.BinQuantity ?? 0);
                    list.Add(args);
                }
            }

            return list.Count > 0 && Dispatcher.IsEnabled("BinQuantityChangeCommand", this, list);
        }

        private void transferButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            STATION bin = binGrid.MainGridView.GetSelectedObject() as STATION;
            Dispatcher.ExecuteCommand("TransferItems", this, bin);
        }

        private bool TransferEnabled()
        {
            STATION bin = _focusedGrid.MainGridView.GetSelectedObject() as STATION;
            if (bin == null)
                return false;

            return Dispatcher.IsEnabled("TransferItems", this, bin);
        }

        /// <summary>
        /// Switches the bin filter between the selected cribs and all cribs; GetBinGrids reads the
        /// button's Down state.
        /// </summary>
        private void allCribsButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            ReloadBins();
        }

        private void filterButton_ItemClick(object sender, ItemClickEventArgs e)
		{
            _focusedGrid.MainGridView.ShowFilterEditor(_focusedGrid.MainGridView.FocusedColumn);
        }

        private void clearFilterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clears the focused grid's search through ClearSearch.
            _focusedGrid.MainGridView.ClearSearch();
        }

        private void binGrid_Enter(object sender, EventArgs e)
        {
            FocusGrid(binGrid);
        }
        
        private void cribGrid_Enter(object sender, EventArgs e)
        {
            FocusGrid(cribGrid);
        }


        /// <summary>
        /// Acts only when the target grid changes: it raises GridRefocused first, then SetEnabled.
        /// Repeat calls for the same grid do nothing.
        /// </summary>
        private void FocusGrid(WxGrid grid)
        {
            if (_focusedGrid != grid)
            {
                _focusedGrid = grid;
                if (GridRefocused != null)
                    GridRefocused(this, System.EventArgs.Empty);

                SetEnabled();
            }
        }

        /// <summary>
        /// Raised by FocusGrid each time the command target switches between the two grids.
        /// </summary>
        public event EventHandler GridRefocused;

        public WxGrid FocusedGrid
        {
            get { return _focusedGrid; }
        }

        /// <summary>
        /// Recomputes every button from the mode, the focused grid and the selections. Each grid's
        /// new-item row and BindingSource.AllowNew follow its New button, so rows can be added in
        /// the grid only when the command is allowed. A Properties button left down while disabled
        /// is popped up.
        /// </summary>
        private void SetEnabled()
        {
            newCribButton.Enabled = NewCribEnabled();
            ShowNewItemRow(cribGrid.MainGridView, newCribButton.Enabled);
            if (cribGrid.BindingSource != null)
                cribGrid.BindingSource.AllowNew = newCribButton.Enabled;

            newBinButton.Enabled = NewBinEnabled();
            ShowNewItemRow(binGrid.MainGridView, newBinButton.Enabled);
            if (binGrid.BindingSource != null)
                binGrid.BindingSource.AllowNew = newBinButton.Enabled;

            newItemButton.Enabled = NewItemEnabled();

            propertiesButton.Enabled = PropertiesEnabled();

            if (!propertiesButton.Enabled && propertiesButton.Down)
                propertiesButton.Down = false;

            deleteButton.Enabled = DeleteEnabled();
            examineButton.Enabled = ExamineEnabled();
            binToReworkButton.Enabled = BinToReworkEnabled();
            adjustButton.Enabled = AdjustEnabled();
            transferButton.Enabled = TransferEnabled();
            barItemEditGrid.Enabled = !_bWarehouse;
        }

        /// <summary>
        /// Shows the NEW ITEM row in the grid, so the user knows what the grid defaults to if they
        /// want to create a record.
        /// </summary>
        /// <param name="bShow">Whether to show or hide the  NEW ITEM row</param>
        private static void ShowNewItemRow(WxGridView view, bool bShow)
        {
            // The bottom new-item row appears only when the view is editable, creation is allowed
            // and the grid is not in server mode; otherwise it is hidden.
            if (view.OptionsBehavior.Editable && bShow && !view.GridControl.ServerMode)
            {
                view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            }
            else
            {
                view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }
        }

        /// <summary>
        /// With no Crib selected, editing depends on view permission for the Crib type. With a Crib
        /// selected, it needs modify permission on that row.
        /// </summary>
        private void wxGridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // disallow editing if in view mode for crib
            Crib Crib = wxGridView1.GetSelectedObject() as Crib;
            if (Crib == null)
            {
                e.Cancel = !RetrieveBase<Crib>.HasObjectPermission(PermissionType.View);
                return;
            }

            if (!Security.SecurityMgrProxy.HasObjectPermission( Crib, PermissionType.Modify))
                e.Cancel = true;
        }
        
        /// <summary>
        /// The same permission rule as the crib grid, applied to STATION rows.
        /// </summary>
        private void wxGridView2_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // disallow editing if in view mode for bin
            STATION Station = wxGridView2.GetSelectedObject() as STATION;
            if (Station == null)
            {
                e.Cancel = !RetrieveBase<STATION>.HasObjectPermission(PermissionType.View);
                return;
            }

            if (!Security.SecurityMgrProxy.HasObjectPermission(Station, PermissionType.Modify))
                e.Cancel = true;
        }

        /// <summary>
        /// Acts only on double-clicks over a data row, so clicks on headers or empty space are
        /// ignored. It opens properties when that button is enabled and beeps otherwise.
        /// </summary>
        void Grid_DoubleClick(object sender, EventArgs e)
        {
            if (sender is WxGrid && ((WxGrid)sender).MainGridView.MousePositionIsInRow())
            {
                if (this.propertiesButton.Enabled)
                    DoShowProperties();
                else
                {
                    System.Media.SystemSounds.Beep.Play();
                }
            }
        }

        private void helpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("CribMasterHelp",this);
        }

        private void wxGridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Warehouse rows are never grayed for edit permission, while the view's own row
            // styling always runs.
            if (!this._bWarehouse)
                WxGridView.GrayTextRowIfNoEditPermission(sender, e);
            this.wxGridView1.WxGridView_RowCellStyle(sender, e);
        }

        private void barItemEditGrid_DownChanged(object sender, ItemClickEventArgs e)
        {
            EnableGridEditing(this.barItemEditGrid.Down);
        }

        /// <summary>
        /// The Edit Grid toggle applies to both grids with their normal entity types.
        /// </summary>
        private void EnableGridEditing(bool bEnable)
        {
            this.wxGridView1.EnableGridEditing(bEnable, typeof(Crib));
            this.wxGridView2.EnableGridEditing(bEnable, typeof(STATION));
        }

        private void RefreshButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshDataControls();
        }

        public void RefreshControl()
        {
            RefreshDataControls();
        }

        /// <summary>
        /// Set only while RefreshDataControls runs, so WxGridView1_FocusedRowChanged keeps the bin
        /// row position.
        /// </summary>
        private bool _refreshingData { get; set; }

        /// <summary>
        /// In the normal view the crib grid is reloaded through its view and then focused; in
        /// warehouse view it gets a fresh result from its generator. The bins reload in both cases.
        /// </summary>
        private void RefreshDataControls()
        {
            _refreshingData = true;
            if (!_bWarehouse)
            {
                this.wxGridView1.ReloadDataSource();
                this.cribGrid.Focus();
            }
            else
            {
                cribGrid.DataSource = cribGrid.DataGenerator();
            }
            ReloadBins();
            _refreshingData = false;
        }

        private void warehouseButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ControlHelper.ExecuteWithCursor( Cursors.WaitCursor, delegate ()
            {
                ToggleWarehouseView();
            });
        }

        /// <summary>
        /// Entering warehouse view saves the normal generator, data source and binding source for
        /// both grids. It then caches the current columns, sets DW columns and types, and switches
        /// both grids to paged server-mode DW lists. Leaving restores the saved values, infers
        /// server mode from whether each saved data source is an IListServer, turns grouping back
        /// on and refocuses the last grid.
        /// </summary>
        private void ToggleWarehouseView()
        {
            if (!_bWarehouse)
            {
                _normalBinHandler = binGrid.DataGenerator;
                _normalBinDS = binGrid.DataSource;
                _normalBinBS = binGrid.BindingSource;
                // The flag and the bin generator are set before the crib selection changes at
                // SelectRow. A SelectionChanged raised there runs ReloadBins, which then takes the
                // warehouse path.
                _bWarehouse = true;

                GridViewManager.CacheColumns(wxGridView2);
                Type t = typeof (DW.STATION);
                GridViewManager.SetColumns(wxGridView2, t);
                wxGridView2.EntityType = t;

                binGrid.DataGenerator = delegate
                {
                    return GetWarehouseBinGrids();
                };

                this._normalCribHandler = cribGrid.DataGenerator;
                this._normalCribDS = cribGrid.DataSource;
                this._normalCribBS = cribGrid.BindingSource;

                GridViewManager.CacheColumns(wxGridView1);
                t = typeof(DW.Crib);
                GridViewManager.SetColumns(wxGridView1, t);
                wxGridView1.EntityType = t;

                // Loads all warehouse cribs with an empty filter; the generator repeats the same
                // query on refresh.
                IList cribs = ObjectListFactory.GetPagedEditableRootList(typeof (DW.Crib), string.Empty);

                cribGrid.DataGenerator = delegate
                {
                    // no need for anything but all-crib items
                    return ObjectListFactory.GetPagedEditableRootList(typeof(DW.Crib), string.Empty);
                };

                cribGrid.ServerMode = true;
                cribGrid.DataSource = cribs;
                wxGridView1.SelectRow(cribGrid.MainGridView.GetVisibleRowHandle(0));

                wxGridView1.EnableInactiveRecordDisplay(false);
                // The group panel is offered only when the paged list does not restrict paging.
                wxGridView1.EnableGroupPanel(!((IPagedEditableRootListBase)cribs).IsPagingRestricted);

                IList bins = GetWarehouseBinGrids();

                binGrid.ServerMode = true;
                binGrid.DataSource = bins;

                // Properties and Edit Grid are popped up because warehouse view allows neither.
                propertiesButton.Down = false;
                barItemEditGrid.Down = false;
                wxGridView2.EnableGroupPanel(!((IPagedEditableRootListBase)bins).IsPagingRestricted);
            }
            else
            {
                _bWarehouse = false;

                GridViewManager.CacheColumns(wxGridView2);
                Type t = typeof(STATION);
                GridViewManager.SetColumns(wxGridView2, t);
                wxGridView2.EntityType = t;

                this.binGrid.DataGenerator = this._normalBinHandler;
                binGrid.ServerMode = _normalBinDS is DevExpress.Data.IListServer;
                binGrid.DataSource = this._normalBinDS;
                binGrid.BindingSource = this._normalBinBS;

                GridViewManager.CacheColumns(wxGridView1);
                t = typeof(Crib);
                GridViewManager.SetColumns(wxGridView1, t);
                wxGridView1.EntityType = t;


                this.cribGrid.DataGenerator = this._normalCribHandler;
                this.cribGrid.ServerMode = _normalCribDS is DevExpress.Data.IListServer; ;
                this.cribGrid.DataSource = this._normalCribDS;
                this.cribGrid.BindingSource = this._normalCribBS;

                wxGridView1.EnableGroupPanel(true);
                wxGridView2.EnableGroupPanel(true);

                RefreshLastFocus();
            }
            
        }

        /// <summary>
        /// Warehouse bins are matched by CRIB and SITENO pairs joined with OR. Two selected cribs
        /// give "(STATION.CRIB={0} AND STATION.SITENO={1}) OR (...)". In selected-crib mode with no
        /// DW crib selected the filter becomes "1=0", so no rows are returned. All-cribs mode uses
        /// an empty filter, and the result is always a paged list.
        /// </summary>
        private IList GetWarehouseBinGrids()
        {
            IList bins = null;

            Cursor oldCursor = Cursor.Current;
            try
            {
                bool bAllCribs = allCribsButton.Down;
                SQLFilterBuilder filter = new SQLFilterBuilder();
                if (!bAllCribs)
                {
                    foreach (DW.Crib crib in GetSelectedWarehouseCribs())
                        filter.AppendWhereSQL(" OR ", "(STATION.CRIB={0} AND STATION.SITENO={1})", crib.CribMember, crib.SiteNo);

                    if (filter.IsEmpty)
                    {
                        filter = (SQLFilterBuilder)"1=0";
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                bins = PagedEditableRootListBase<DW.STATION>.Get(filter.GetFilterString(), "CRIBBIN", filter.Parameters);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            return bins;
        }

        /// <summary>
        /// Returns only the selected DW.Crib rows, with no fallback to a current crib, so the list
        /// can be empty.
        /// </summary>
        private List<DW.Crib> GetSelectedWarehouseCribs()
        {
            List<DW.Crib> list = new List<DW.Crib>(cribGrid.MainGridView.SelectedRowsCount);
            foreach (int rowhandle in cribGrid.MainGridView.GetSelectedRows())
            {
                DW.Crib crib = cribGrid.MainGridView.GetRow(rowhandle) as DW.Crib;
                if (crib != null)
                {
                    list.Add(crib);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns null when the selected crib row is not a Crib, for example in warehouse view.
        /// </summary>
        internal Crib GetCurrentCrib()
        {
            return this.wxGridView1.GetSelectedObject() as Crib;
        }

    }
}
