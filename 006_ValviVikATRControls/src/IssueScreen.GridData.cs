/*
 * Loads, filters, binds and lays out the issue screen's bin (STATION) and item (Inventry) grids,
 * and decides which rows count as "ghost" rows. GetGridData starts a background worker, and
 * worker_RunWorkerCompleted binds its result after optional access, door and craft-code filtering
 * in getAuthorizedItemsOnly. Both Ghost overloads memoize their answers in _ghostStation and
 * _ghostInv, and Ghost(Inventry) also loads _allLocalSerials, which the bin test then reads.
 * ConfigureCardViewLayouts sizes both tile views from the grid's size and the card-count setting.
 * GetFavsFilterList builds a per-database query for the employee's most-issued items, and
 * IssueScreen_Disposed tears the controls down.
 */
#pragma warning disable 436
#pragma warning disable 1423

using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ValviVik.ATR;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Design;
using System.Data;
using Csla.WORMapper;
using DevExpress.XtraVerticalGrid.Events;

namespace ValviVik.ATR.Controls
{
    public partial class IssueScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar
    {
        /// <summary>
        /// Shows the work-order items toggle only when a current work order exists and work orders
        /// are allowed. Its pressed state starts from LimitItemsForWorkOrder.
        /// </summary>
        private void HandleWoButton()
        {
            woItemsButton.Visibility = (ATRLiteManager.Global.CurrentWO == null || !Settings.Default.AllowWorkOrders) ? BarItemVisibility.Never : BarItemVisibility.Always;
            // The handler is detached before Down is set, so this programmatic change does not
            // raise woItemsButton_DownChanged. It is reattached only when the button is visible,
            // so a hidden button stays detached.
            woItemsButton.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(woItemsButton_DownChanged);
            if (woItemsButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                woItemsButton.Down = Settings.Default.LimitItemsForWorkOrder && ATRLiteManager.Global.CurrentWO != null;
                woItemsButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(woItemsButton_DownChanged);
                woItemsButton.Enabled = ATRLiteManager.Global.CurrentWO != null;
            }
        }

        /// <summary>
        /// Returns true when a bin cannot be issued from, and caches the answer per CribBin until
        /// _ghostStation is reset. A null station counts as ghost but is not cached.
        /// </summary>
        private Boolean Ghost(STATION station)
        {
            if (_ghostStation == null)
            {
                _ghostStation = new Dictionary<string, bool>();
            }

            if (station == null)
            {
                return true;
            }

            if (!_ghostStation.ContainsKey(station.CribBin))
            {
                // A placeholder false is stored before evaluation, so any lookup of this CribBin
                // during the evaluation below returns false rather than re-entering.
                _ghostStation.Add(station.CribBin, false);
                // Prefers the loaded _allItems entry for the bin's item and falls back to the
                // station's own InventryObject.
                Inventry inv = _allItems.ContainsKey(station.Item) ? _allItems[station.Item] : station.InventryObject;
                // The order matters: a null inv short-circuits to true before Ghost(inv), and when
                // inv is not null Ghost(inv) runs first, which loads _allLocalSerials before the
                // serial test reads it. A non-kit bin with BinQuantity 3 and EffectiveDefaultQty 5
                // is ghosted because 3 < 5. Null and zero quantities are tested explicitly,
                // because a null BinQuantity compares false.
                _ghostStation[station.CribBin] = inv == null || Ghost(inv) ||
                                                (station.IsSerialized &&
                                                    !_allLocalSerials.Any(i => string.Equals(i.CribBin, station.CribBin, StringComparison.InvariantCultureIgnoreCase) &&
                                                                ATRLiteManager.Global.IsAllowedIssueSerialStatus(i))) ||
                                                GhostSerialStation(station) ||
                                                (!station.IsKitBin &&
                                                (station.BinQuantity == null ||
                                                station.BinQuantity == 0 ||
                                                (station.BinQuantity < station.EffectiveDefaultQty))) ||
                                                station.StopIssue == true;
            }

            return _ghostStation[station.CribBin];
        }

        /// <summary>
        /// Returns true when an item cannot be issued. On the first call it builds a ghost flag for
        /// every entry in _allItems in one pass; later calls are dictionary lookups.
        /// </summary>
        private Boolean Ghost(Inventry inv)
        {
            if (_ghostInv == null)
            {
                _ghostInv = new Dictionary<string, bool>();
                // Local serials are loaded once here and shared with Ghost(STATION) and with the
                // serial test below.
                _allLocalSerials = LocalSerial.GetAll();
                // In ListByItem mode the item totals must already be loaded. If they or _allItems
                // are missing, _ghostInv is reset to null so the next call tries the build again,
                // and this call reports ghost.
                if (_allItems != null && (!Settings.Default.ListByItem || _itemTotals != null))
                {
                    string messageOut = string.Empty;
                    foreach (KeyValuePair<string, Inventry> item in _allItems)
                    {
                        // An item is ghost if the access check fails, if in ListByItem mode its
                        // total is absent or at most zero, or if it is serialized and no local
                        // serial with its item number has an issue-allowed status.
                        _ghostInv.Add(item.Key,
                                (!ATRLiteManager.Global.ItemAccessCheck(item.Value, out messageOut)) ||
                                    (Settings.Default.ListByItem && ((!_itemTotals.ContainsKey(item.Key) || _itemTotals[item.Key] <= 0)))
                                    || (item.Value.Serialized == 1 && !_allLocalSerials.Any(i => string.Equals(i.ItemNumber, item.Value.ItemNumber, StringComparison.InvariantCultureIgnoreCase)
                                                            && ATRLiteManager.Global.IsAllowedIssueSerialStatus(i)))
                        );

                    }
                }
                else
                {
                    _ghostInv = null;
                    return true;
                }
            }

            // A null item, or an item number that was not in _allItems when the cache was built,
            // is treated as not ghost.
            return inv == null ? false : (_ghostInv.ContainsKey(inv.ItemNumber) ? _ghostInv[inv.ItemNumber] : false);
        }

        /// <summary>
        /// Maps NumberOfCards to a tile grid: 2 gives 1x2, 4 gives 2x2, 8 gives 2x4 and 12 gives
        /// 3x4. Any other value keeps the 2x3 default.
        /// </summary>
        private void ConfigureCardViewLayouts()
        {
            int cardSetting = Settings.Default.NumberOfCards;
            int rows = 2, cols = 3;
            switch (cardSetting)
            {
                case 2:
                    rows = 1;
                    cols = 2;
                    break;
                case 4:
                    rows = 2;
                    cols = 2;
                    break;
                case 8:
                    rows = 2;
                    cols = 4;
                    break;
                case 12:
                    rows = 3;
                    cols = 4;
                    break;
            }
            ConfigureCardViewLayouts(rows, cols);
        }

        /// <summary>
        /// Sizes the item and bin tile views so rowCount by columnCount tiles fit the visible grid
        /// area, and gives both views the same settings.
        /// </summary>
        private void ConfigureCardViewLayouts(int rowCount, int columnCount)
        {
            try
            {
                // calculate total width of ribbon's nav buttons
                int barBx = 0;
                int offset = 12;
                // Each button link with a nonzero screen X that differs from the previous counted
                // X adds its width to the offset. Links reporting X = 0 are skipped, and
                // consecutive links at the same X are counted once.
                foreach (BarLargeButtonItemLink itemLink in bar1.ItemLinks)
                {
                    if (itemLink.ScreenBounds.X != 0 && itemLink.ScreenBounds.X != barBx)
                    {
                        barBx = itemLink.ScreenBounds.X;
                        offset += itemLink.Bounds.Width;
                    }
                }

                // get height and width of main window
                int cardViewHeight = CurrentView.GridControl.Bounds.Height;
                // The usable width is the control width less the bar offset, capped at the grid's
                // own width.
                int cardViewWidth = Width - offset;
                if (CurrentView.GridControl.Bounds.Width < cardViewWidth)
                {
                    cardViewWidth = CurrentView.GridControl.Bounds.Width;
                }

                itemTile.OptionsTiles.ColumnCount = binTile.OptionsTiles.ColumnCount = columnCount;
                itemTile.OptionsTiles.RowCount = binTile.OptionsTiles.RowCount = rowCount;

                // create height for tiles based on number of bins and the size of the window
                int height = (cardViewHeight / rowCount), width = (cardViewWidth / columnCount);
                // At least 15 pixels of horizontal and 5 of vertical margin are taken per tile,
                // more if the grid's margins are larger.
                width -= (CurrentView.GridControl.Margin.Horizontal >= 15 ? CurrentView.GridControl.Margin.Horizontal : 15);
                height -= (CurrentView.GridControl.Margin.Vertical >= 5 ? CurrentView.GridControl.Margin.Vertical : 5);

                if (rowCount == 1 && columnCount == 1)
                {
                    // A single-tile layout uses a third of the cell instead of dividing by 1.6.
                    itemTile.OptionsTiles.ItemSize = binTile.OptionsTiles.ItemSize = new Size(width/3, height/3);
                }
                else
                {
                    // Example: an 800x600 grid with 2 rows and 3 columns and small margins gives
                    // 800/3 = 266, minus 15 = 251, and 251/1.6 rounds to 157 wide. It gives 600/2
                    // = 300, minus 5 = 295, and 295/1.6 rounds to 184 high.
                    itemTile.OptionsTiles.ItemSize = binTile.OptionsTiles.ItemSize = new Size(Convert.ToInt32(width/1.6), Convert.ToInt32(height/1.6));
                }

                itemTile.FocusInvalidRow();

                if (Settings.Default.SelectedBorderColor != null)
                {
                    itemTile.FocusBorderColor = Color.FromName(Settings.Default.SelectedBorderColor);
                }
            }
            catch (ArgumentException x)
            {
                System.Diagnostics.Debug.WriteLine(x.Message);
                // column and row count cannot be set to 0
            }
        }

        /// <summary>
        /// Returns (header, item-total) colors derived from the active skin's default button back
        /// color. The header is at alpha 64 and the item-total row at alpha 128, so the item-total
        /// row is the more opaque of the two.
        /// </summary>
        private Tuple<Color, Color> GetBackColors()
        {
            Color bgColor = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.Painter.Button.DefaultAppearance.BackColor;
            Color headerBackColor = System.Drawing.Color.FromArgb(64, bgColor);
            Color itemTotalBackColor = System.Drawing.Color.FromArgb(128, bgColor);
            return new Tuple<Color, Color>(headerBackColor, itemTotalBackColor);
        }

        /// <summary>
        /// True when at least one bin for the given item number has a positive BinQuantity; the
        /// item fills the {0} placeholder of the filter.
        /// </summary>
        bool ItemQuantityAvailable(String item)
        {
            return STATION.GetFirst("ITEM = {0} AND BINQUANTITY > 0", string.Empty, item) != null;
        }

        /// <summary>
        /// Stops the image-loading thread if it is still running, disposes the views, grids,
        /// editors, layout parts and binding sources, and then drops cached data references.
        /// </summary>
        private void IssueScreen_Disposed(object sender, EventArgs e)
        {
            if (_asyncImageLoader != null && _asyncImageLoader.IsAlive)
            {
                _asyncImageLoader.Abort();
            }
            if (layoutViewColumn6 != null)
            {
                layoutViewColumn6.Dispose();
            }

            if (layoutViewColumn10 != null)
            {
                layoutViewColumn10.Dispose();
            }

            if (this.layoutView3 != null)
            {
                if (this.layoutView3.GridControl != null)
                {
                    this.layoutView3.GridControl.Dispose();
                }

                if (this.layoutView3.TemplateCard != null)
                {
                    this.layoutView3.TemplateCard.Dispose();
                }
            }

            repositoryItemPictureEdit2.Dispose();

            if (gridControl1.MainView != null)
            {
                gridControl1.MainView.Dispose();
            }

            if (gridControl2.MainView != null)
            {
                gridControl2.MainView.Dispose();
            }
            // Data sources are cleared before the binding sources are disposed, so the grids no
            // longer point at them.
            gridControl1.DataSource = null;
            gridControl2.DataSource = null;
            if (_stationBindingSource != null)
            {
                _stationBindingSource.Dispose();
            }
            if (_itemBindingSource != null)
            {
                _itemBindingSource.Dispose();
            }

            if (gridControl1 != null)
            {
                gridControl1.Dispose();
            }
            if (gridControl2 != null)
            {
                gridControl2.Dispose();
            }
            if (gridView1 != null)
            {
                gridView1.Dispose();
            }
            if (gridView2 != null)
            {
                gridView2.Dispose();
            }
            if (binTile != null)
            {
                binTile.Dispose();
            }
            if (itemTile != null)
            {
                itemTile.Dispose();
            }
            if (keywordTokenEditor != null)
            {
                keywordTokenEditor.Dispose();
            }
            layoutView3.Dispose();
            layoutControl1.Dispose();
            layoutControlGroup1.Dispose();
            this.layoutViewColumn6 = null;
            this.layoutViewColumn10 = null;
            gridControl2.MainView = null;
            gridControl1.MainView = null;

            _stationBindingSource = null;
            _itemBindingSource = null;
            _images = null;
            _itemLinks = null;
            _itemTotals = null;
            _stationBindingSource = null;
            _allItems = null;
            _favsFilterList = null;

            _viewSequence = null;

        }

        /// <summary>
        /// Adjusts the toolbar for passive issue: the issue button is hidden and only the open
        /// button may remain.
        /// </summary>
        private void AlterForPassiveIssue()
        {
            issueButton.Visibility = BarItemVisibility.Never;
            // The open button is hidden when DisableOpenAfterIssue is set and the crib has already
            // been opened once.
            if (Settings.Default.DisableOpenAfterIssue && UIController.Global.AlreadyOpened)
            {
                openButton.Visibility = BarItemVisibility.Never;
            }
            else
            {
                openButton.Visibility = BarItemVisibility.Always;
            }
            // With door restrictions enforced, a visible open button is hidden again when the crib
            // is not accessible.
            if (openButton.Visibility == BarItemVisibility.Always && Settings.Default.EnforceDoorRestrictions)
            {
                if (!ATRLiteManager.Global.IsCribAccessible())
                {
                    openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
            // Detaching both RowCellStyle handlers stops their per-cell styling on the two grids.
            gridView1.RowCellStyle -= new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridView1_RowCellStyle);
            gridView2.RowCellStyle -= new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridView2_RowCellStyle);
        }

        public UIController.States MyState
        {
            get
            {
                return UIController.States.Issue;
            }
        }

        /// <summary>
        /// Setting the cursor pushes the same value to the layout control and both grids, so the
        /// wait cursor shows over the whole screen. Reading it returns the base value.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                layoutControl1.Cursor = gridControl1.Cursor = gridControl2.Cursor = base.Cursor = value;
            }
        }
        /// <summary>
        /// Starts an asynchronous reload of the grid data. worker_RunWorkerCompleted restores the
        /// cursor and calls LoadingRoutineDone in its finally block.
        /// </summary>
        public void GetGridData(Boolean firstTime)
        {
            UIController.Global.LoadingRoutineStart();

            Cursor = Cursors.WaitCursor;

            // _firstTime is stored here because the completion handler reads the field, not the
            // worker's argument, to decide whether to initialize the view.
            _firstTime = firstTime;
            dataGetterBackgroundWorker.RunWorkerAsync(firstTime);
        }

        /// <summary>
        /// Filters a list of Inventry or STATION objects by item access, inaccessible doors and the
        /// current employee's craft codes. Any T other than Inventry is treated as STATION. Returns
        /// a new list and leaves the input unchanged.
        /// </summary>
        private List<T> getAuthorizedItemsOnly<T>(List<T> items)
        {
            List<T> authorizedItems = new List<T>();
            bool isItemList = typeof(T) == typeof(Inventry);
            string messageOut;

            foreach (T i in items)
            {
                // A bin is checked through its item from _allItems; a bin whose item is not loaded
                // is checked with null.
                Inventry inv = isItemList
                    ? i as Inventry
                    : (_allItems.ContainsKey((i as STATION).Item) ? _allItems[(i as STATION).Item] : null);
                if (ATRLiteManager.Global.ItemAccessCheck(inv, out messageOut))
                {
                    authorizedItems.Add(i);
                }
            }

            if (Settings.Default.EnforceDoorRestrictions)
            {
                // For item lists the bins come from the issue-screen bin list, skipping ghost bins
                // when HideRestrictedItems is set. For bin lists the already authorized bins are
                // used.
                List<STATION> bins = isItemList
                    ? new List<STATION>(ATRLiteManager.Global.GetIssueScreenBins().Where(s => !Settings.Default.HideRestrictedItems || !Ghost(s)))
                    : authorizedItems as List<STATION>;
                List<string> restrictedStations = ATRLiteManager.Global.DoorsNotAccessible().ToList();

                if (isItemList)
                {
                    // sum the quantities behind inaccessible doors per item
                    Dictionary<string, int> restrictedQuantities = new Dictionary<string, int>();
                    // Example: item A with Quantity 10 and locked bins holding 4 and 6 sums to 10,
                    // which is >= 10, so A is removed below. If the locked bins held only 4, A
                    // would stay.
                    foreach (STATION bin in bins.Where(x => restrictedStations.Contains(x.CribBin)))
                    {
                        if (restrictedQuantities.ContainsKey(bin.Item))
                        {
                            restrictedQuantities[bin.Item] += bin.BinQuantity.GetValueOrDefault();
                        }
                        else
                        {
                            restrictedQuantities.Add(bin.Item, bin.BinQuantity.GetValueOrDefault());
                        }
                    }

                    Dictionary<string, int> itemQuantities = (authorizedItems as List<Inventry>).ToDictionary(key => key.ItemNumber, value => value.Quantity);
                    foreach (KeyValuePair<string, int> restrictedItem in restrictedQuantities)
                    {
                        if (itemQuantities.ContainsKey(restrictedItem.Key) && restrictedItem.Value >= itemQuantities[restrictedItem.Key])
                        {
                            (authorizedItems as List<Inventry>).RemoveAll(x => x.ItemNumber == restrictedItem.Key);
                        }
                    }
                }
                else
                {
                    // For each inaccessible CribBin the first matching bin is removed. When no bin
                    // matches, Find returns null and Remove does nothing.
                    foreach (string station in restrictedStations)
                    {
                        (authorizedItems as List<STATION>).Remove((authorizedItems as List<STATION>).Find(x => x.CribBin == station));
                    }
                }
            }

            // Bin lists may repeat an item, so their item numbers are de-duplicated before the
            // craft-code lookup.
            List<string> itemNumbers = isItemList
                ? new List<string>((authorizedItems as List<Inventry>).Select(x => x.ItemNumber))
                : new List<string>((authorizedItems as List<STATION>).Select(x => x.Item)).Distinct().ToList();
            // Every entry whose item is returned in noCraftCodes is dropped from the list,
            // whichever list type is being filtered.
            List<string> noCraftCodes = ATRLiteManager.Global.CurrentEmployeeNoCraftCodes(itemNumbers);
            if (!isItemList)
            {
                (authorizedItems as List<STATION>).RemoveAll(x => noCraftCodes.Contains(x.Item));
            }
            else
            {
                (authorizedItems as List<Inventry>).RemoveAll(x => noCraftCodes.Contains(x.ItemNumber));
            }
            return authorizedItems;
        }

        /// <summary>
        /// Runs after the background load. It does nothing if the control was disposed in the
        /// meantime, and otherwise binds the result, restores scroll and grouping, and re-wires
        /// selection events.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!IsDisposed)
            {
                try
                {
                    try
                    {
                        object resultWOutTotalRow = e.Result;

                        try
                        {
                            // Any exception from the authorization filter is swallowed, and the
                            // unfiltered result is bound instead.
                            if (Settings.Default.RemoveRestrictedItems)
                            {
                                if (e.Result is List<Inventry>)
                                {
                                    resultWOutTotalRow = getAuthorizedItemsOnly(new List<Inventry>((e.Result as List<Inventry>).ToList()));
                                }
                                else if (e.Result is List<STATION>)
                                {
                                    resultWOutTotalRow = getAuthorizedItemsOnly(new List<STATION>((e.Result as List<STATION>).ToList()));
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Bin mode binds through _stationBindingSource to gridControl1; item mode
                        // binds through _itemBindingSource to gridControl2.
                        if (!Settings.Default.ListByItem)
                        {
                            _stationBindingSource.DataSource = resultWOutTotalRow;
                            gridControl1.DataSource = _stationBindingSource;
                        }
                        else
                        {
                            _itemBindingSource.DataSource = resultWOutTotalRow;
                            gridControl2.DataSource = _itemBindingSource;
                        }
                    }
                    catch (ArgumentException x)
                    {
                        System.Diagnostics.Debug.WriteLine(x.Message);
                    }
                    // Restores the saved top row so a reload keeps the scroll position, but only
                    // for GridView.
                    if (CurrentView != null && CurrentView is GridView)
                    {
                        ((GridView)CurrentView).TopRowIndex = _topRow;
                    }

                    if (_firstTime)
                    {
                        // Send blocks until InitializeView has run on the captured context, so the
                        // grouping below sees the initialized view.
                        _context.Send(
                            (state) =>
                            {
                                InitializeView();
                            }, null);

                        if (gridColumn26 != null)
                        {
                            if (_isGrouped)
                            {
                                gridColumn26.Group();
                                gridView1.OptionsView.ShowGroupPanel = false;
                            }
                            else
                            {
                                gridColumn26.UnGroup();
                            }
                            // The grouping request is consumed here, so a later first-time load
                            // ungroups unless _isGrouped is set again.
                            _isGrouped = false;
                        }
                    }
                }
                finally
                {
                    // Removing before adding keeps the CurrentChanged handler subscribed exactly
                    // once, however many times data is reloaded.
                    if (_stationBindingSource != null)
                    {
                        _stationBindingSource.CurrentChanged -= _stationBindingSource_CurrentChanged;
                        _stationBindingSource.CurrentChanged += _stationBindingSource_CurrentChanged;
                    }

                    if (_itemBindingSource != null)
                    {
                        _itemBindingSource.CurrentChanged -= _itemBindingSource_CurrentChanged;
                        _itemBindingSource.CurrentChanged += _itemBindingSource_CurrentChanged;
                    }
                    Cursor = Cursors.Default;
                    UIController.Global.LoadingRoutineDone();
                }
            }
        }

        /// <summary>
        /// Focuses the row of the most recently issued bin. In item mode it focuses that bin's item
        /// instead, and it does nothing if the bin or its item is not found.
        /// </summary>
        private void SelectMostRecent()
        {
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.MostRecentIssueBin))
            {
                STATION s = STATION.Get(ATRLiteManager.Global.MostRecentIssueBin);
                if (s != null)
                {
                    if (Settings.Default.ListByItem)
                    {
                        if (s.InventryObject != null)
                        {
                            SelectRow(s.InventryObject);
                        }
                    }
                    else
                    {
                        SelectRow(s);
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan of the view's data rows, focusing the first bin whose CribBin matches
        /// exactly. It stops at the first row that is not a STATION, such as in item mode.
        /// </summary>
        private void SelectRow(STATION s)
        {
            for (int i = 0; i < CurrentView.DataRowCount; i++)
            {
                STATION bin = CurrentView.GetRow(i) as STATION;
                if (bin == null)
                    break;
                if (bin.CribBin == s.CribBin)
                {
                    CurrentView.FocusedRowHandle = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Item counterpart of the bin scan, matching on ItemNumber exactly and stopping at the
        /// first non-Inventry row.
        /// </summary>
        private void SelectRow(Inventry inv)
        {
            for (int i = 0; i < CurrentView.DataRowCount; i++)
            {
                Inventry item = CurrentView.GetRow(i) as Inventry;
                if (item == null)
                    break;
                if (item.ItemNumber == inv.ItemNumber)
                {
                    CurrentView.FocusedRowHandle = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the list of favorite items. Each call to this method checks if the list has been populated by a database query yet. If not, then it queries the database for the items and
        /// sets the _favsFilterList variable.
        /// </summary>
        /// <returns>Whether or not the _favsFilterList variable is populated.</returns>
        private bool GetFavsFilterList()
        {
            bool success = false;
            // If the filter list hasn't been made then create it. Or if it has been resetted.
            if (_favsFilterList == null && ATRLiteManager.Connected)
            {
                // Create the 'crib list'.
                SQLFilterBuilder cribs = new SQLFilterBuilder();
                // Each crib setting is converted to an int and joined with commas, then the
                // trailing comma is removed below, so cribs 3 and 7 give "3,7".
                foreach (string s in Settings.Default.MyCribs)
                {
                    cribs.AppendFormat("{0},", Convert.ToInt32(s));
                }
                cribs.Remove(cribs.Length - 1, 1);

                Wilson.ORMapper.Provider provider = Csla.WORMapper.DatabaseHelper.GetProvider().Provider;
                // Oracle has no TOP, so the ordered subquery is wrapped and cut with ROWNUM.
                bool isOracle = (provider == Wilson.ORMapper.Provider.MicrosoftORAOLEDB || provider == Wilson.ORMapper.Provider.Oracle);
                // New query.
                SQLFilterBuilder queryBuilder = new SQLFilterBuilder();
                int maximumFavs = Settings.Default.NumberOfFavorites;

                if (isOracle)
                {
                    // Counts ISSUE and ISSRT transactions for the current employee over the last
                    // 120 days, only for items stocked in a station in one of the employee's
                    // cribs. Items are ordered by count, most frequent first.
                    queryBuilder.AppendFormat("SELECT t3.Item, t3.value FROM (SELECT  t1.Item, t1.value FROM (SELECT COUNT(*) value, Item FROM TRANS WHERE issuedto = {0} and transdate>{1} and (typedescription = 'ISSUE' OR typedescription = 'ISSRT')", ATRLiteManager.Global.CurrentEmployee, DateTime.Now.AddDays(-120));
                    // Filter by the mycribs.
                    queryBuilder.Append(" AND EXISTS (SELECT * FROM STATION WHERE STATION.ITEM = TRANS.Item and STATION.Crib in (");
                    queryBuilder.Append(cribs);
                    queryBuilder.AppendFormat(")) GROUP BY Item)  t1 ORDER BY t1.value DESC) t3 WHERE ROWNUM < ");
                    // ROWNUM < maximumFavs + 1 keeps at most maximumFavs rows, matching TOP on
                    // other providers.
                    queryBuilder.Append(string.Format("{0}", maximumFavs + 1));
                }
                else
                {
                    queryBuilder.Append(string.Format("SELECT TOP {0}", maximumFavs));
                    queryBuilder.AppendFormat(" t1.Item FROM (SELECT COUNT(*) AS value, t0.Item FROM TRANS AS t0 WHERE t0.issuedto = {0} and t0.transdate>{1} and (typedescription = 'ISSUE' OR typedescription = 'ISSRT')", ATRLiteManager.Global.CurrentEmployee, DateTime.Now.AddDays(-120));
                    // Filter by the mycribs.
                    queryBuilder.Append(" AND  EXISTS(SELECT * FROM STATION WHERE STATION.ITEM = t0.Item and STATION.Crib in (");
                    queryBuilder.Append(cribs);
                    queryBuilder.Append(")) GROUP BY t0.Item) AS t1 ORDER BY t1.value DESC");
                }

                try
                {
                    // Query and do a first default.
                    _favsFilterList = new List<string>(Csla.WORMapper.SQLCommandDataTableParams.Execute(queryBuilder.GetFilterString(), "Base", queryBuilder.Parameters).Rows.Cast<DataRow>().Select(o => (string)o.ItemArray[0]));
                    success = true;
                }
                catch (Exception x)
                {
                    // A failed query marks the manager disconnected and leaves _favsFilterList
                    // null, so the next call queries again.
                    success = false;
                    ATRLiteManager.SetDisconnected(x);
                }
            }
            else
            {
                // When a list is already cached it is reused. When offline with no list, this is
                // false.
                success = _favsFilterList != null;
            }

            // Success with an empty list still returns false, so callers see true only when there
            // is at least one favorite.
            if (success)
            {
                return _favsFilterList.Count > 0;
            }
            return success;
        }

    }
}
