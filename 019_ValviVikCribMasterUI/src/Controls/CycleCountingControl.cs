/*
 * Shows a cycle-counting screen where a crib grid picks which cribs' unreconciled bin inventory
 * rows load into a second grid. In that second grid, counts are entered, adjusted, verified,
 * cleared or removed. Crib selection changes, toolbar buttons and the View menu toggles all end in
 * RefreshDataSource, which runs on the thread whose SynchronizationContext was captured at
 * construction and reloads the inventory grid. The grid's data generator builds an SQL filter from
 * the crib selection and the three Show flags, and it reuses the previously fetched list while the
 * filter stays equal. Per-crib permission checks decide which buttons and cell editors are usable,
 * and bulk actions report progress through a status caption and a progress bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Csla.WORMapper;

using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class CycleCountingControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Captured from the thread that constructs the control. Every Send below runs its callback
        /// on that thread and blocks the caller until the callback returns.
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Cached delegate for ChangeCursor, so cursor changes can be marshalled through
        /// _context.Send with a Cursor as the state object.
        /// </summary>
        private SendOrPostCallback _cursorChanger;
        /// <summary>
        /// Keeps the splitter position under its key. It is created in OnHandleCreated, not in the
        /// constructor.
        /// </summary>
        private SplitterPositionSaver _splitterSaver;
        /// <summary>
        /// Created lazily by GetReadOnlyEditor and GetPasswordEditor. One instance of each is
        /// shared by every row that CustomRowCellEdit assigns it to.
        /// </summary>
        private RepositoryItemTextEdit _readOnlyEditor;
        private RepositoryItemTextEdit _passwordEditor;

        /// <summary>
        /// All three start true, so every row state is shown. Each flag set to false adds one NOT
        /// clause in AdditionalFilter.
        /// </summary>
        private bool _showNeedsAdjust = true;
        private bool _showUncounted = true;
        private bool _showVerified = true;

        // grid filter is being rebuilt right and left, which causes chaos with memoization
        private SQLFilterBuilder _last = null;
        /// <summary>
        /// The list that was fetched for _last. GetItemInventoryList returns this same instance
        /// while the new filter equals _last.
        /// </summary>
        private IList<ItemInventory> _prev = null;

        public CycleCountingControl()
        {
            InitializeComponent();

            // Must be captured before anything calls RefreshDataSource or the bulk actions, since
            // they all go through _context.Send.
            _context = SynchronizationContext.Current;
            _cursorChanger = ChangeCursor;

            this.Load += new EventHandler(CycleCountingControl_Load);
            // When the grid reloads, it asks GenerateGridData for its rows, so every reload passes
            // through the crib selection and the filter cache.
            itemInventoryGrid.DataGenerator = GenerateGridData;

            // Lets a forced reload clear the filter cache; see wxGridView2_OnReloadDataSource.
            wxGridView2.OnReloadDataSource += wxGridView2_OnReloadDataSource;

            wxGridView2.EnableInactiveRecordDisplay(true);
        }

        /// <summary>
        /// The binding source, edit registration, editor show mode and splitter saver are set up
        /// once the window handle exists. The toolbar's quick-customization switch is left alone in
        /// the designer.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            ControlFactory.CreateGridBindingSource("ItemInventory", itemInventoryGrid, typeof(ItemInventory));

            EditManager.Register(itemInventoryGrid);

            // The cell editor opens on mouse release rather than on mouse press.
            wxGridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;

            _splitterSaver = new SplitterPositionSaver(splitContainerControl1, "SPLITTER_CYCLECOUNTING", true);

            if (!DesignMode)
            {
                bar1.OptionsBar.AllowQuickCustomization = false;
            }
        }

        /// <summary>
        /// Returns the shared read-only text editor and creates it on first use.
        /// </summary>
        RepositoryItemTextEdit GetReadOnlyEditor()
        {
            if (_readOnlyEditor == null)
            {
                _readOnlyEditor = new RepositoryItemTextEdit() { ReadOnly = true };
            }

            return _readOnlyEditor;
        }

        /// <summary>
        /// Returns the shared masked editor and creates it on first use.
        /// </summary>
        RepositoryItemTextEdit GetPasswordEditor()
        {
            if (_passwordEditor == null)
            {
                _passwordEditor = new RepositoryItemTextEdit();
                _passwordEditor.PasswordChar = '*';
                // The displayed text is always a single PasswordChar, whatever the value. For
                // example, an expected count of 125 shows as "*", so not even the number of digits
                // shows.
                _passwordEditor.CustomDisplayText += (s, args) => { args.DisplayText = (new String(_passwordEditor.PasswordChar, 1)); };
            }

            return _passwordEditor;
        }

        /// <summary>
        /// Chooses an editor per cell; rows not matched here keep the column's normal editor.
        /// BinCount turns read-only for serialized rows (Serialized == 1) or when the user lacks
        /// "Count Bins" on the row's crib, and ExpectedCount is masked when the row's cycle-count
        /// settings hide it.
        /// </summary>
        void MainGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "BinCount")
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(e.RowHandle) as ItemInventory;
                if (iinv != null)
                {
                    // The || short-circuits, so a serialized row is made read-only without a
                    // permission check.
                    if (iinv.Serialized == 1 || !SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Count Bins", (int)iinv.Crib))
                    {
                        e.RepositoryItem = GetReadOnlyEditor();
                    }
                }
            }
            else if (e.Column.FieldName == "ExpectedCount")
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(e.RowHandle) as ItemInventory;
                if (iinv != null && iinv.CycleCountSettingsObject != null)
                {
                    if (iinv.CycleCountSettingsObject.HideExpectedCountOption == 1)  // 1 == true
                    {
                        e.RepositoryItem = GetPasswordEditor();
                    }
                }
            }
        }

        /// <summary>
        /// A reset type other than none drops the cached filter, so the next GetItemInventoryList
        /// call refetches even with an unchanged filter. A none reset leaves the cache in charge.
        /// </summary>
        void wxGridView2_OnReloadDataSource(object sender, WxGridView.ReloadDataSourceArgs e)
        {
            if (e.ResetType != WxGridView.ResetType.none)
            {
                _last = null;
            }
        }

        /// <summary>
        /// Send blocks until the reload has finished on the context's thread, so callers can rely
        /// on fresh data once it returns.
        /// </summary>
        public void RefreshDataSource(WxGridView.ResetType resetType)
        {
            _context.Send(RefreshDataSource, resetType);
        }

        /// <summary>
        /// Defaults to force. A forced reload clears _last through OnReloadDataSource, so the data
        /// is always fetched again from the database.
        /// </summary>
        public void RefreshDataSource()
        {
            RefreshDataSource(WxGridView.ResetType.force);
        }

        /// <summary>
        /// The object parameter matches SendOrPostCallback. Any state that is not a ResetType falls
        /// back to the parameterless ReloadDataSource. The finally block resets the cursor and the
        /// caption even when the reload throws.
        /// </summary>
        private void RefreshDataSource(object o)
        {
            barStaticItem1.Caption = "Refreshing Data Source";

            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (o is WxGridView.ResetType)
                {
                    wxGridView2.ReloadDataSource((WxGridView.ResetType)o);
                }
                else
                {
                    wxGridView2.ReloadDataSource();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;

                barStaticItem1.Caption = "";
            }

        }

        /// <summary>
        /// When "all cribs" is not pressed, the member numbers of the selected crib rows become the
        /// crib list. An empty selection gives an empty list, and ItemInventoryDataSource then adds
        /// no crib clause, so all cribs are loaded.
        /// </summary>
        IList GenerateGridData()
        {
            IList<ItemInventory> iiList = null;

            int[] selectedCribRows = cribGrid.MainGridView.GetSelectedRows();
            if (!allCribsButton.Down)
            {
                List<int> cribs = new List<int>();

                foreach (int row in selectedCribRows)
                {
                    Crib crib = cribGrid.MainGridView.GetRow(row) as Crib;

                    if (crib != null)
                    {
                        cribs.Add(crib.CribMember);
                    }
                }

                iiList = ItemInventoryDataSource(cribs);
            }
            else
            {
                iiList = ItemInventoryDataSource();
            }

            // The fetched list must also implement the non-generic IList, or this cast throws.
            return (IList)iiList;
        }

        /// <summary>
        /// The crib grid is filled first. Selecting the default crib is queued with BeginInvoke, so
        /// it runs after Load has returned and the grid holds rows.
        /// </summary>
        void CycleCountingControl_Load(object sender, EventArgs e)
        {
            cribGrid.DataSource = WORMapperBusinessBase<Crib>.GetAll("Crib");

            BeginInvoke(new Action(() => { SelectDefaultCrib(); }));
        }

        void SelectDefaultCrib()
        {
            // Locates the row bound to Crib.CurrentCrib. If it is absent, the else branch only
            // attaches the handler.
            int rowhandle = wxGridView1.FindRowHandleByRowObject(Crib.CurrentCrib);
            if (rowhandle != GridControl.InvalidRowHandle)
            {
                wxGridView1.BeginUpdate();
                {
                    wxGridView1.ClearSelection();
                    // The handler is attached here, after the grid is filled, and inside
                    // BeginUpdate, so selecting the default crib raises one refresh instead of a
                    // refresh per intermediate selection change. If Crib.CurrentCrib is not found,
                    // the handler is attached without selecting a default crib.
                    wxGridView1.SelectionChanged += wxGridView1_SelectionChanged;
                    wxGridView1.SelectRow(rowhandle);
                    wxGridView1.FocusedRowHandle = rowhandle;
                }
                wxGridView1.EndUpdate();
            }
            else
            {
                wxGridView1.SelectionChanged += wxGridView1_SelectionChanged;
            }
        }

        public bool ShowNeedsAdjust
        {
            get { return _showNeedsAdjust; }
            set { _showNeedsAdjust = value; }
        }

        public bool ShowUncounted
        {
            get { return _showUncounted; }
            set { _showUncounted = value; }
        }

        public bool ShowVerified
        {
            get { return _showVerified; }
            set { _showVerified = value; }
        }

        /// <summary>
        /// Each clause starts with " AND " because it is appended after the base condition. For
        /// example, with ShowUncounted and ShowVerified false, only counted rows whose BinCount
        /// differs from BinQuantity remain. For a counted row whose BinCount or BinQuantity is
        /// NULL, the comparison is unknown, so the row is dropped if either the needs-adjust clause
        /// or the verified clause is active.
        /// </summary>
        SQLFilterBuilder AdditionalFilter()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();

            if (!_showNeedsAdjust)
            {
                filter.Append(" AND NOT (DateCounted IS NOT NULL AND BinCount <> ItemInventory.BinQuantity)");
            }

            if (!_showUncounted)
            {
                filter.Append(" AND NOT DateCounted IS NULL");
            }

            if (!_showVerified)
            {
                filter.Append(" AND NOT (DateCounted IS NOT NULL AND BinCount = ItemInventory.BinQuantity)");
            }

            return filter;
        }

        /// <summary>
        /// Builds the base filter from a string. It restricts the rows to those not yet reconciled,
        /// then adds the view-flag clauses.
        /// </summary>
        SQLFilterBuilder GetBaseFilter()
        {
            SQLFilterBuilder filter = "DateReconciled IS NULL";

            filter.Append(AdditionalFilter());

            return filter;
        }

        /// <summary>
        /// Fetches rows only when the filter differs from the last one, then calls ShowIndicator on
        /// each row. On a hit, the same list instance is returned, so rows keep their in-memory
        /// edits. Every call builds a new builder, so hits depend on SQLFilterBuilder.Equals
        /// comparing content. A null _last never matches on the first call.
        /// </summary>
        IList<ItemInventory> GetItemInventoryList(SQLFilterBuilder filter)
        {
            if (!filter.Equals(_last))
            {
                // concerns have been raised about the potential of returning a large amount of data to the UI
                // however, this COUNTING screen, as it is, considering all the computations that the user
                // has to work thru WHILE doing the counting, SHOULD NOT hold enough records to cause any issues
                _prev = WORMapperBusinessBase<ItemInventory>.GetEditableRootList(filter.GetFilterString(), "ITEMINVENTORY.CRIBBIN", filter.Parameters);

                foreach (ItemInventory iinv in _prev)
                {
                    iinv.ShowIndicator();
                }

                _last = filter;
            }

            return _prev;
        }

        IList<ItemInventory> ItemInventoryDataSource()
        {
            SQLFilterBuilder filter = GetBaseFilter();

            return GetItemInventoryList(filter);
        }

        /// <summary>
        /// Adds an IN clause when cribs are given. For example, cribs [3, 7] append " AND
        /// ItemInventory.Crib IN (3,7,", the trailing comma is removed and ")" closes it, giving
        /// "(3,7)". Crib numbers are ints and are written into the text, not passed as parameters.
        /// An empty list adds nothing.
        /// </summary>
        IList<ItemInventory> ItemInventoryDataSource(List<int> cribs)
        {
            SQLFilterBuilder filter = GetBaseFilter();

            if (cribs.Count > 0)
            {
                filter.Append(" AND ItemInventory.Crib IN (");
                {
                    foreach (int i in cribs)
                    {
                        filter.AppendFormat("{0},", i);
                    }

                    // lose the trailing comma
                    filter.Remove(filter.Length - 1, 1);
                }
                filter.Append(')');
            }

            return GetItemInventoryList(filter);
        }

        /// <summary>
        /// Runs the bin scheduler once per selected crib, then forces a reload so newly scheduled
        /// bins appear.
        /// </summary>
        private void schedAddtlBinsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (int row in cribGrid.MainGridView.GetSelectedRows())
            {
                Crib crib = cribGrid.MainGridView.GetRow(row) as Crib;
                Dispatcher.ExecuteCommand("BinSchedulerCommand", this, crib);
            }

            RefreshDataSource();
        }

        /// <summary>
        /// The inventory grid is unregistered from EditManager while counts are validated, and the
        /// finally block registers it again even if validation or the command throws. If validation
        /// returns adjustments, the grid reloads before the quantity-change command runs. The grid
        /// is reloaded again after re-registration.
        /// </summary>
        private void markVerifiedButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            WORMapperEditableRootList<ItemInventory> iiList = ((BindingSource)itemInventoryGrid.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;

            if (iiList != null)
            {
                try
                {
                    ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () =>
                    {
                        EditManager.Unregister(itemInventoryGrid);

                        List<BinQuantityChangerArgs> binAdjustmentList = BinCountValidator.ValidateBinCounts(iiList);
                        if (binAdjustmentList.Count > 0)
                        {
                            RefreshDataSource();

                            Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, binAdjustmentList);
                        }
                    });
                }
                finally
                {
                    EditManager.Register(itemInventoryGrid);
                }

                RefreshDataSource();
            }
        }

        private void scheduleOptionsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("CycleCountingOptions", sender);
        }

        /// <summary>
        /// Runs on the UI thread, so each Send runs inline. UpdateBarText refreshes the caption so
        /// that it paints before the blocking scheduling call.
        /// </summary>
        private void autoScheduleAllCribsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // show WAITING cursor, run auto schedule job, and report.
            _context.Send(_cursorChanger, Cursors.WaitCursor);

            _context.Send(UpdateBarText, "Auto-scheduling all cribs");

            BinScheduler.AutoScheduleAllCribs(true);

            RefreshDataSource();

            // show ready cursor.
            _context.Send(UpdateBarText, "");
            _context.Send(_cursorChanger, Cursors.Default);
        }

        /// <summary>
        /// Entry point for the context menu. It passes null click args, which
        /// removeButton_ItemClick does not read.
        /// </summary>
        public void Remove(object sender, EventArgs e)
        {
            removeButton_ItemClick(sender, null);
        }

        /// <summary>
        /// Deletes the selected rows one at a time, always taking the first selected handle.
        /// Removing a row from the bound list drops it from the selection, and rows that are not
        /// ItemInventory are unselected, so the selection shrinks on every pass and the loop ends.
        /// Afterwards, bin data is re-initialized for each selected crib and the grid is forced to
        /// reload.
        /// </summary>
        private void removeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] rows = itemInventoryGrid.MainGridView.GetSelectedRows();
            if (rows.Length == 0)
            {
                return;
            }

            WORMapperEditableRootList<ItemInventory> iiList = ((BindingSource)itemInventoryGrid.MainGridView.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;
            int originalCount = itemInventoryGrid.MainGridView.SelectedRowsCount;

            while ((rows = itemInventoryGrid.MainGridView.GetSelectedRows()).Length != 0)
            {
                int rowhandle = rows[0];
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(rowhandle) as ItemInventory;

                if (iinv != null)
                {
                    // The progress is computed before the current row goes. For example, with 4
                    // rows originally selected and 2 left, 100 * (1 - 2/4) = 50; the first pass
                    // shows 0.
                    int percent = (int)(100 * (1 - ((double)rows.Length / (double)originalCount)));

                    barStaticItem1.Caption = string.Format("Deleting {0}", iinv);
                    barEditItem1.EditValue = percent;

                    iinv.Delete();
                    iiList.Remove(iinv);
                }
                else
                {
                    itemInventoryGrid.MainGridView.UnselectRow(rowhandle);
                }
            }

            foreach (int row in cribGrid.MainGridView.GetSelectedRows())
            {
                Crib crib = cribGrid.MainGridView.GetRow(row) as Crib;
                if (crib != null)
                {
                    InventoryManager.InitBinData((int)crib.CribMember);
                }
            }

            RefreshDataSource();

            barEditItem1.EditValue = 0;
            barStaticItem1.Caption = "";
        }

        public void Adjust(object sender, EventArgs e)
        {
            adjustButton_ItemClick(sender, null);
        }

        private void adjustButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // the count typed is saved first: the reload after the adjustment cancels what is still in edit
            EditManager.SaveDataForControl(itemInventoryGrid);
            // Only selected rows that have both a count and a quantity, and whose values differ,
            // become adjustments. For example, BinCount 8 against BinQuantity 10 yields (CribBin,
            // 8, true). Equal or missing values are skipped.
            List<BinQuantityChangerArgs> args = new List<BinQuantityChangerArgs>();
            foreach (int rowhandle in itemInventoryGrid.MainGridView.GetSelectedRows())
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(rowhandle) as ItemInventory;

                if (iinv != null)
                {
                    if (iinv.BinCount.HasValue && iinv.BinQuantity.HasValue && iinv.BinCount.Value != iinv.BinQuantity.Value)
                    {
                        BinQuantityChangerArgs bqca = new BinQuantityChangerArgs(iinv.CribBin, iinv.BinCount.Value, true);
                        args.Add(bqca);
                    }
                }
            }

            // The command and the reload run only when at least one row needs adjusting.
            if (args.Count > 0)
            {
                Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, args);

                RefreshDataSource();
            }
        }

        /// <summary>
        /// Toggling "all cribs" changes which branch GenerateGridData takes, so the grid is forced
        /// to reload.
        /// </summary>
        private void allCribsButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            RefreshDataSource();
        }

        /// <summary>
        /// Reports only on the focused crib row, not on the whole crib selection.
        /// </summary>
        private void printButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Crib crib = cribGrid.MainGridView.GetRow(cribGrid.MainGridView.FocusedRowHandle) as Crib;
            if (crib != null)
            {
                Dispatcher.ExecuteCommand("CycleCountReports", this, crib);
            }
        }

        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            WxGrid grid = GetFocusedGrid();
            if (grid != null)
            {
                grid.MainGridView.ClearSearch();
            }
        }

        /// <summary>
        /// Opens the filter editor on the focused column, or on the first column when none is
        /// focused.
        /// </summary>
        private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            WxGrid grid = GetFocusedGrid();
            if (grid != null)
            {
                WxGridView gridView = grid.MainGridView;
                GridColumn col = gridView.FocusedColumn;
                if (col == null)
                {
                    col = gridView.Columns[0];
                }

                gridView.ShowFilterEditor(col);
            }
        }

        /// <summary>
        /// Uses the focused control if it is a grid, otherwise its nearest parent grid. If neither
        /// is found, it falls back to the inventory grid.
        /// </summary>
        WxGrid GetFocusedGrid()
        {
            Control c = ControlHelper.GetFocusedControl();
            if (!(c is WxGrid))
            {
                c = ControlFactory.FindParentControl<WxGrid>(c);
            }
            if (c == null)
            {
                c = itemInventoryGrid;
            }

            return c as WxGrid;
        }

        /// <summary>
        /// Clears BinCount on the selected rows only, in memory. Nothing is saved here.
        /// </summary>
        public void ClearCount(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            foreach (int rowhandle in itemInventoryGrid.MainGridView.GetSelectedRows())
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(rowhandle) as ItemInventory;

                if (iinv != null)
                {
                    iinv.BinCount = null;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears BinCount on every row of the bound list, including rows hidden by a grid search,
        /// since the search does not change the list.
        /// </summary>
        public void ClearAllCounts(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            WORMapperEditableRootList<ItemInventory> iinvList = ((BindingSource)itemInventoryGrid.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;

            if (iinvList != null)
            {
                foreach (ItemInventory item in iinvList)
                {
                    if (item.BinCount != null)
                    {
                        item.BinCount = null;
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        public void AdjustAll(object sender, EventArgs e)
        {
            // The adjustment runs on the UI thread, because it reads the bound list and runs a
            // command owned by this control. RefreshDataSource also marshals to the UI thread itself.
            AdjustAll(null);
        }

        /// <summary>
        /// Uses the same difference rule as the selected-row Adjust, but over every row in the
        /// bound list. Cursor and caption changes go through _context.Send, and the reload happens
        /// only when something was adjusted.
        /// </summary>
        public void AdjustAll(object o)
        {
            _context.Send(_cursorChanger, Cursors.WaitCursor);

            WORMapperEditableRootList<ItemInventory> iinvList = ((BindingSource)itemInventoryGrid.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;
            List<BinQuantityChangerArgs> args = new List<BinQuantityChangerArgs>();

            _context.Send(UpdateBarText, "Creating list for adjustment");

            if (iinvList != null)
            {
                foreach (ItemInventory iinv in iinvList)
                {
                    if (iinv != null)
                    {
                        if (iinv.BinCount.HasValue && iinv.BinQuantity.HasValue && iinv.BinCount.Value != iinv.BinQuantity.Value)
                        {
                            BinQuantityChangerArgs bqca = new BinQuantityChangerArgs(iinv.CribBin, iinv.BinCount.Value, true);
                            args.Add(bqca);
                        }
                    }
                }
            }

            if (args.Count > 0)
            {
                Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, args);

                RefreshDataSource();
            }

            _context.Send(UpdateBarText, "");
            _context.Send(_cursorChanger, Cursors.Default);
        }

        public void RemoveAll(object sender, EventArgs e)
        {
            // The removal runs on a pool thread and reaches the UI only through
            // _context.Send.
            ThreadPool.QueueUserWorkItem(RemoveAll);
        }

        /// <summary>
        /// Each removal, caption change and progress change is marshalled to the UI thread with
        /// Send. The loop re-reads Count each pass and ends when the list is empty. For example,
        /// with 10 rows and 6 left, the progress is 100 * (1 - 6/10) = 40. Rows only leave the
        /// bound list: unlike Remove, no Delete call or InitBinData is made here.
        /// </summary>
        public void RemoveAll(object o)
        {
            _context.Send(_cursorChanger, Cursors.WaitCursor);

            // grab all the inventory items
            WORMapperEditableRootList<ItemInventory> iiList = ((BindingSource)itemInventoryGrid.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;
            int originalCount = iiList != null ? iiList.Count : 0;
            SendOrPostCallback updateBar = UpdateBarText;
            SendOrPostCallback updateProgressBar = UpdateProgressBar;
            SendOrPostCallback howToRemoveFirstItem = RemoveFirstListItem;

            if (iiList != null)
            {
                while (iiList.Count > 0)
                {
                    // calculate the work done
                    int percent = (int)(100 * (1 - ((double)(iiList.Count()) / (double)(originalCount))));

                    _context.Send(updateBar, string.Format("Removing {0}", iiList[0]));
                    _context.Send(howToRemoveFirstItem, iiList);
                    _context.Send(updateProgressBar, percent);
                }
            }

            _context.Send(updateBar, "");
            _context.Send(updateProgressBar, 0);
            _context.Send(_cursorChanger, Cursors.Default);
        }

        /// <summary>
        /// Shaped as a SendOrPostCallback, so the removal itself runs on the context's thread.
        /// Non-list state is ignored.
        /// </summary>
        private void RemoveFirstListItem(object listObject)
        {
            IList list = listObject as IList;

            if (list != null)
            {
                list.RemoveAt(0);
            }
        }

        /// <summary>
        /// Refresh makes the caption paint at once, even while the UI thread is busy with the work
        /// that follows.
        /// </summary>
        private void UpdateBarText(object o)
        {
            barStaticItem1.Caption = o.ToString();
            barStaticItem1.Refresh();
        }

        /// <summary>
        /// Any state that is not an int resets the progress bar to 0.
        /// </summary>
        private void UpdateProgressBar(object o)
        {
            if (o is int)
            {
                barEditItem1.EditValue = (int)(o);
            }
            else
            {
                barEditItem1.EditValue = 0;
            }

            barEditItem1.Refresh();
        }

        /// <summary>
        /// Any state that is not a Cursor leaves the current cursor unchanged.
        /// </summary>
        private void ChangeCursor(object o)
        {
            Cursor cursor = o as Cursor;
            if (cursor == null)
            {
                return;
            }

            Cursor = cursor;
        }

        /// <summary>
        /// StartNewGroup splits the menu into four groups: Adjust, Clear, Remove and View. The
        /// ClickHandler delegate type picks the (sender, EventArgs) overloads of AdjustAll and
        /// RemoveAll. So AdjustAll runs on the clicking thread, and RemoveAll queues its work to
        /// the thread pool.
        /// </summary>
        public static void CycleCountScreenMenuItems(DXPopupMenu e, CycleCountingControl cycleCountControl)
        {
            // menu creation
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Adjust", StartNewGroup = true, Enabled = true, ClickHandler = cycleCountControl.Adjust });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Adjust All", Enabled = true, ClickHandler = cycleCountControl.AdjustAll, });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Clear Count", Enabled = true, StartNewGroup = true, ClickHandler = cycleCountControl.ClearCount, });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Clear All Counts", Enabled = true, ClickHandler = cycleCountControl.ClearAllCounts, });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Remove", Enabled = true, StartNewGroup = true, ClickHandler = cycleCountControl.Remove, });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e) { Caption = "Remove All", Enabled = true, ClickHandler = cycleCountControl.RemoveAll, });
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e) { Caption = "View", Enabled = true, StartNewGroup = true, Tag = cycleCountControl, }, ViewSubMenu);
        }

        /// <summary>
        /// Builds the View submenu from the control stored in the submenu item's Tag. Each flag is
        /// read once into a local. Each check item sets its flag to the opposite of that captured
        /// value and forces a reload, so a flag flips relative to its state when the submenu was
        /// built.
        /// </summary>
        public static void ViewSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem menuItem = sender as DXSubMenuItem;
            if (menuItem == null)
            {
                return;
            }

            CycleCountingControl cycleCountControl = menuItem.Tag as CycleCountingControl;
            if (cycleCountControl != null)
            {        // menu creation

                bool cUncounted = cycleCountControl.ShowUncounted;
                bool cVerified = cycleCountControl.ShowVerified;
                bool cAdjustments = cycleCountControl.ShowNeedsAdjust;

                DXMenuCheckItem uncountedBins = new DXMenuCheckItem("Uncounted Bins", cUncounted, null, new EventHandler(
                (a, b) =>
                {
                    cycleCountControl.ShowUncounted = !cUncounted;
                    cycleCountControl.RefreshDataSource();
                }));
                uncountedBins.Enabled = true;
                menuItem.Items.Add(uncountedBins);

                DXMenuCheckItem verifiedBins = new DXMenuCheckItem("Verified Bins", cVerified, null, new EventHandler(
                (a, b) =>
                {
                    cycleCountControl.ShowVerified = !cVerified;
                    cycleCountControl.RefreshDataSource();
                }));
                verifiedBins.Enabled = true;
                menuItem.Items.Add(verifiedBins);

                DXMenuCheckItem requiresAdjustmentBins = new DXMenuCheckItem("Bins Requiring Adjustment", cAdjustments, null, new EventHandler(
                (a, b) =>
                {
                    cycleCountControl.ShowNeedsAdjust = !cAdjustments;
                    cycleCountControl.RefreshDataSource();
                }));
                requiresAdjustmentBins.Enabled = true;
                menuItem.Items.Add(requiresAdjustmentBins);
            }
        }

        /// <summary>
        /// For each selected serialized row, it runs the serial item count command. A null
        /// Serialized counts as 0, so such rows are skipped.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (int rowhandle in itemInventoryGrid.MainGridView.GetSelectedRows())
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(rowhandle) as ItemInventory;

                if (iinv != null)
                {
                    if (iinv.Serialized.GetValueOrDefault() != 0)
                    {
                        Dispatcher.ExecuteCommand("SerialItemCountCommand", this, iinv);
                    }
                }
            }
        }

        /// <summary>
        /// The serialized button starts disabled, so an empty selection leaves it off. It is
        /// enabled if any selected row is serialized and the user has "Count Bins" on that row's
        /// crib. A row with no crib never enables it.
        /// </summary>
        private void wxGridView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            barSerializedButton.Enabled = false;

            foreach (int rowhandle in itemInventoryGrid.MainGridView.GetSelectedRows())
            {
                ItemInventory iinv = itemInventoryGrid.MainGridView.GetRow(rowhandle) as ItemInventory;

                if (iinv != null)
                {
                    bool hasAccess = false;
                    if (iinv.Crib != null)
                        hasAccess = SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Count Bins", (int)iinv.Crib);
                    if (iinv.Serialized == 1 && hasAccess)
                    {
                        barSerializedButton.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each permission must hold for every selected crib. Once one crib denies a permission,
        /// that permission is not checked again. With no crib selected, all three stay true.
        /// </summary>
        private void wxGridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            bool canVerify = true;
            bool canAdjust = true;
            bool canSchedule = true;

            foreach (int rowhandle in cribGrid.MainGridView.GetSelectedRows())
            {
                int cribMember = (cribGrid.MainGridView.GetRow(rowhandle) as Crib).CribMember;

                if (canVerify)
                    canVerify = SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Count Bins", cribMember);
                if (canAdjust)
                    canAdjust = SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Adjust Bins", cribMember);
                if (canSchedule)
                    canSchedule = SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Schedule Options", cribMember);
            }

            markVerifiedButton.Enabled = canVerify;
            adjustButton.Enabled = canAdjust;
            scheduleOptionsButton.Enabled = canSchedule;

            // Assumes each SuperTip holds two items. Removing index 1 and adding one line keeps
            // that count, so the next selection change replaces the same second line.
            markVerifiedButton.SuperTip.Items.RemoveAt(1);
            adjustButton.SuperTip.Items.RemoveAt(1);
            scheduleOptionsButton.SuperTip.Items.RemoveAt(1);

            // The doubled braces survive this first Format as "{0}". The permission name fills
            // that placeholder in the second Format. For example, user 42 yields "User 42 does not
            // have Cycle Counting:Count Bins permissions for the selected crib(s)".
            string statement = string.Format("User {0} does not have {{0}} permissions for the selected crib(s)", EMPLOYEE.GetCurrentUserId());

            if (canVerify)
                markVerifiedButton.SuperTip.Items.Add("Mark bins with verified counts as counted");
            else
                markVerifiedButton.SuperTip.Items.Add(string.Format(statement, "Cycle Counting:Count Bins"));
            if (canAdjust)
                adjustButton.SuperTip.Items.Add("Adjust or record bin count");
            else
                adjustButton.SuperTip.Items.Add(string.Format(statement, "Cycle Counting:Adjust Bins"));
            if (canSchedule)
                scheduleOptionsButton.SuperTip.Items.Add("Display bin scheduling options");
            else
                scheduleOptionsButton.SuperTip.Items.Add(string.Format(statement, "Cycle Counting:Schedule Options"));

            // A none reset keeps the filter cache. A different crib selection changes the IN list
            // and refetches, while the same selection returns the cached list.
            RefreshDataSource(WxGridView.ResetType.none);
        }

        /// <summary>
        /// The toolbar button takes the same path as the context menu, so the removal runs on a
        /// pool thread.
        /// </summary>
        private void removeAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveAll(sender, e);
        }
    }
}
