/*
 * Implements the issue screen's item and bin grids: validating the focused row, switching between
 * item and bin listing, cycling through grid, card and carousel views, and loading item and bin
 * images. Clicking a row runs ClickItem or ClickStation, which apply stock, access, craft-code and
 * door checks and then enable or disable the issue and add-to-cart buttons, showing a hint when
 * selection fails. The chosen view, search term, sort and keyword filter live in the static
 * CurrentViewSequence, which InitializeView reads and ChangeView advances. Image links are read
 * once into ItemLinks, and a background thread then fills the shared image cache under _imageSync.
 * Unbound grid columns take their descriptions, totals and images from these caches.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Csla.WORMapper;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using ValviVik.CribMaster.Localization;
using DevExpress.XtraGrid.Views.Layout;

#endregion

namespace ValviVik.ATR.Controls
{
    public partial class IssueScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar
    {
        #region ghost
        /// <summary>
        /// Returns true for a serialized station that has no serial IDs at all, or whose serials
        /// all have a status the global manager rejects for issue; a non-serialized station returns
        /// false. For example, a serialized bin with three serials, none of them allowed, returns
        /// true. ClickStation uses this result to block selection.
        /// </summary>
        bool GhostSerialStation(ValviVik.ATR.Data.STATION s)
        {
            if (!s.IsSerialized)
                return false;
            else if (s.SerialIDCollection.Count == 0)
                return true;
            else if (!s.SerialIDCollection.Any(serial => ATRLiteManager.Global.IsAllowedIssueSerialStatus(serial)))
                return true;

            return false;
        }
        #endregion

        #region Overrides/Event Handlers

        #region Text, Menu static/dynamic buttons


        /// <summary>
        /// Builds the tab caption from the favorites toggle and the current view's search term.
        /// With favorites down and the search term drill, the result is the localized IssueMode :
        /// Favorites : FilteredBy "drill".
        /// </summary>
        private string GetText()
        {

            // CurrentViewSequence is static and stays null until InitializeView stores a view, so
            // an empty filter leaves no FilteredBy suffix.
            string filterString = CurrentViewSequence != null ? CurrentViewSequence.SearchTerm : string.Empty;
            string tabText = string.Empty;
            if (favoritesButton.Down)
                tabText = string.Format("{0} : {1}", CommonResources.Keywords.IssueMode, CommonResources.Keywords.Favorites);
            else
                tabText = CommonResources.Keywords.IssueMode;

            if (!string.IsNullOrEmpty(filterString))
                return string.Format("{0} : {1} \"{2}\"", tabText, CommonResources.Keywords.FilteredBy, filterString);
            else
                return tabText;
        }

        /// <summary>
        /// The getter always recomputes the caption from the current state, so a value passed to
        /// the setter is stored on the base but never read back here.
        /// </summary>
        public override string Text
        {
            get
            {
                return GetText();
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion

        #region Open (Controller action)

        private void openButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            UIController.Global.AlreadyOpened = true;
            // Asks the controller to leave this screen's state through the OpenDrawer transition,
            // after marking the drawer as already opened.
            UIController.Global.TransitionState(MyState, UIController.Transitions.OpenDrawer);
        }
        #endregion

        #region List By Item button

        private void listByItemButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            // The chained assignment saves the toggle to settings. GetSelectedItemNumber,
            // InitializeView and itemInfoButton read Settings.Default.ListByItem, so it must be
            // updated before the grids are rebuilt.
            bool listByItem = Settings.Default.ListByItem = listByItemButton.Down;
            SetUpGrids(listByItem);
            // Both buttons stay disabled until ClickItem or ClickStation validates a row in the
            // newly shown grid.
            this.issueButton.Enabled = this.addToCartButton.Enabled = false;

            GetGridData(false);
        }

        /// <summary>
        /// Shows either the item grid or the bin grid through their layout items. It switches
        /// MainView only to a tile view, when the current view has a view mode; choosing between
        /// grid and tile views is left to InitializeView.
        /// </summary>
        private void SetUpGrids(bool byItem)
        {
            List<ViewSequenceInfo> sI = GetViewSequence();
            ViewSequenceInfo currentView = CurrentViewSequence;

            string filterString = string.Empty;
            string sortField = string.Empty;
            string sortOrder = string.Empty;
            if (currentView != null)
            {
                filterString = currentView.SearchTerm;
                sortField = currentView.SortField;
                sortOrder = currentView.SortOrder.ToString();
            }
            else
                currentView = sI[0];


            if (byItem)
            {
                itemGridLayoutItem.RestoreFromCustomization();
                stationGridLayoutItem.HideToCustomization();
                if (currentView.HasViewMode)
                    gridControl2.MainView = itemTile;
            }
            else
            {
                stationGridLayoutItem.RestoreFromCustomization();
                itemGridLayoutItem.HideToCustomization();
                if (currentView.HasViewMode)
                    gridControl1.MainView = binTile;
            }
        }

        private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Inventry inven = this.gridView2.GetRow(e.RowHandle) as Inventry;
            // Ghost items are drawn in the color named by the ItemGhostColor setting.
            if (Ghost(inven))
                e.Appearance.ForeColor = System.Drawing.Color.FromName(Settings.Default.ItemGhostColor);

        }

        /// <summary>
        /// Reads the focused row according to the saved listing mode and returns an empty string
        /// when that row is not of the expected type, for example a group row.
        /// </summary>
        public string GetSelectedItemNumber()
        {
            if (Settings.Default.ListByItem)
                return SelectedInv();
            else
                return SelectedBinItem();
        }


        private string SelectedInv()
        {
            Inventry inv = CurrentView.GetFocusedRow() as Inventry;
            if (inv != null)
                return inv.ItemNumber;
            else
                return string.Empty;
        }

        private string SelectedBinItem()
        {
            STATION bi = CurrentView.GetFocusedRow() as STATION;
            if (bi != null)
                return bi.Item;
            else
                return string.Empty;
        }
        #endregion

        #region grid/tile/layout click
        private bool ClickItem()
        {
            // The previous hint is hidden first, so a stale failure message does not stay over a
            // newly focused row.
            toolTipController1.HideHint();
            Inventry inventry = CurrentView.GetFocusedRow() as Inventry;

            // A focused row that is not an Inventry, such as a group row, returns false without
            // changing any buttons.
            if (inventry == null)
                return false;

            return ClickItem(inventry);
        }

        /// <summary>
        /// The checks run in order and the first one that fails decides the hint. The checks that
        /// take toolTipText as an out argument overwrite the message, so their own text, which may
        /// be empty, is what gets shown.
        /// </summary>
        private bool ClickItem(Inventry inv1)
        {
            // The item is reloaded rather than trusted from the grid, and a null result returns
            // false before any button is updated.
            Inventry inventry = inv1.Refresh();

            string toolTipText = string.Empty;
            bool canSelect = true;

            if (inventry == null)
                return false;

            // A missing DefaultQty counts as 1, so an item with quantity 0 fails. An item with
            // DefaultQty 5 and quantity 3 also fails and logs a stockout. Kit items skip this
            // check.
            if (!inventry.IsKitItem && inventry.Quantity < (inventry.DefaultQty ?? 1))
            {
                canSelect = false;
                toolTipText = CommonResources.ATRMessage.Not_Enough_Quantity_Available;
                EventLogger.LogStockout(inventry);
            }
            else
            {
                // Bins the current user may issue this item from; an empty or null result blocks
                // selection.
                IEnumerable<STATION> cribBins = ATRLiteManager.Global.GetIssueCribBins(inventry, inventry.IsKitItem);

                if (cribBins == null || cribBins.Count() == 0)
                {
                    canSelect = false;
                    toolTipText = CommonResources.ATRMessage.Current_user_does_not_have_access_to_any_bins_containing_this_item;
                }
                else if (ATRLiteManager.Connected && !ATRLiteManager.Global.CurrentEmployeeHasItemCraftCode(inventry.ItemNumber, out toolTipText))
                    canSelect = false;
                else if (!ATRLiteManager.Global.ItemAccessCheck(inventry, out toolTipText))
                    canSelect = false;
                else if (Settings.Default.EnforceDoorRestrictions)
                {
                    // The door restriction is checked only against the first bin returned.
                    STATION bin = cribBins.FirstOrDefault();
                    if (bin == null || !ATRLiteManager.Global.IsDoorAccessible(bin))
                    {
                        toolTipText = CommonResources.ATRMessage.Access_to_door_denied_due_to_item_restrictions;
                        canSelect = false;
                    }
                }

            }

            // The view, info and favorites buttons are updated whether or not the item can be
            // selected.
            object selectedRow = CurrentView.GetRow(CurrentView.FocusedRowHandle);
            viewItemButton.Enabled = ShowViewButton();
            itemInfoButton.Enabled = ItemInfoScreen.ShowItemInfoButton(selectedRow);
            favoritesButton.Enabled = ATRLiteManager.Connected;
            this.issueButton.Enabled = this.addToCartButton.Enabled = canSelect;
            // A failure shows a hint only when some check supplied a message; otherwise the
            // buttons are simply disabled.
            if (!canSelect && !string.IsNullOrEmpty(toolTipText))
                toolTipController1.ShowHint(toolTipText, DevExpress.Utils.ToolTipLocation.RightBottom);
            else if (canSelect && ATRLiteManager.Connected && Settings.Default.CheckoutTimeLimitReminder && inventry.ItemType != 0)
            {
                // The returnable-item reminder appears only for a selectable, nonzero item type
                // while connected with the reminder setting on. A missing checkout limit is shown
                // as 0 days.
                try
                {
                    ValviVik.CribMaster.Data.INVENTRY cmInv = ValviVik.CribMaster.Data.INVENTRY.Get(inventry.ItemNumber);

                    if (cmInv != null)
                    {
                        toolTipText = string.Format(CommonResources.ATRMessage.This_is_a_returnable_item_that_needs_to_be_returned_within_0_days, cmInv.CheckOutTimeLimit.GetValueOrDefault());
                        toolTipController1.ShowHint(toolTipText, DevExpress.Utils.ToolTipLocation.RightBottom);
                    }
                }
                catch (Exception ex)
                {
                    // A lookup failure marks the manager disconnected instead of propagating, so
                    // the selection result computed above still stands.
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
            Refresh();

            return canSelect;
        }

        private bool ClickStation()
        {
            toolTipController1.HideHint();
            STATION station = CurrentView.GetFocusedRow() as STATION;
            return ClickStation(station);
        }

        /// <summary>
        /// Unlike ClickItem, the bin's item comes from the _allItems cache and is not reloaded, and
        /// a bin whose item is absent from the cache counts as having no item. A ghost serialized
        /// bin is blocked with whatever text ItemAccessCheck left in toolTipText.
        /// </summary>
        private bool ClickStation(STATION station)
        {
            Inventry inventry = null;
            if (station != null && !string.IsNullOrEmpty(station.Item))
                inventry = _allItems.ContainsKey(station.Item) ? _allItems[station.Item] : null;

            string toolTipText = string.Empty;
            bool canSelect = true;

            if (station == null)
            {
                toolTipText = CommonResources.ATRMessage.No_bin_selected;
                canSelect = false;
            }
            else if (string.IsNullOrEmpty(station.Item) || inventry == null)
            {
                toolTipText = CommonResources.ATRMessage.No_item_in_selected_bin;
                canSelect = false;
            }
            else
            {
                // A bin holding 2 with an EffectiveDefaultQty of 3 fails and logs a stockout for
                // the station; kit bins skip this check.
                if (!station.IsKitBin && station.BinQuantity < station.EffectiveDefaultQty)
                {
                    toolTipText = CommonResources.ATRMessage.Not_enough_quantity_in_selected_bin;
                    canSelect = false;
                    EventLogger.LogStockout(station);
                }
                else if (station.StopIssue.GetValueOrDefault())
                {
                    toolTipText = CommonResources.ATRMessage.Issue_disabled_for_the_selected_bin;
                    canSelect = false;
                }
                else if (ATRLiteManager.Connected && !ATRLiteManager.Global.CurrentEmployeeHasItemCraftCode(station.Item, out toolTipText))
                    canSelect = false;
                else if (!ATRLiteManager.Global.ItemAccessCheck(inventry, out toolTipText))
                    canSelect = false;
                else if (GhostSerialStation(station))
                    canSelect = false;
                else if (Settings.Default.EnforceDoorRestrictions)
                {
                    if (station == null || !ATRLiteManager.Global.IsDoorAccessible(station))
                    {
                        toolTipText = CommonResources.ATRMessage.Access_to_bin_denied_due_to_item_restrictions;
                        canSelect = false;
                    }
                }
            }
            // Issue and add-to-cart are always enabled or disabled together.
            this.issueButton.Enabled = this.addToCartButton.Enabled = canSelect;
            if (!canSelect && !string.IsNullOrEmpty(toolTipText))
                toolTipController1.ShowHint(toolTipText, DevExpress.Utils.ToolTipLocation.RightBottom);
            else if (canSelect && ATRLiteManager.Connected && Settings.Default.CheckoutTimeLimitReminder && inventry != null)
            {
                // The checkout limit is looked up by the bin's item number, only for nonzero item
                // types.
                if (inventry.ItemType != 0)
                {
                    try
                    {
                        ValviVik.CribMaster.Data.INVENTRY cmInv = ValviVik.CribMaster.Data.INVENTRY.Get(station.Item);

                        if (cmInv != null)
                        {
                            toolTipText = string.Format(CommonResources.ATRMessage.This_is_a_returnable_item_that_needs_to_be_returned_within_0_days, cmInv.CheckOutTimeLimit.GetValueOrDefault());
                            toolTipController1.ShowHint(toolTipText, DevExpress.Utils.ToolTipLocation.RightBottom);
                        }
                    }
                    catch (Exception ex)
                    {
                        ATRLiteManager.SetDisconnected(ex);
                    }
                }
            }

            object selectedRow = CurrentView.GetRow(CurrentView.FocusedRowHandle);
            itemInfoButton.Enabled = ItemInfoScreen.ShowItemInfoButton(selectedRow);
            viewItemButton.Enabled = ShowViewButton();
            favoritesButton.Enabled = ATRLiteManager.Connected;
            Refresh();

            return canSelect;
        }

        private void gridView2_RowClick(object sender, RowClickEventArgs e)
        {
            // Fire the event; we want the event to run even if we're already focused on the row (we wouldn't get a RowCellClickEvent).
            if (e != null && gridView2.IsGroupRow(e.RowHandle))
            {
                // Toggle expansion of the group
                if (gridView2.GetRowExpanded(e.RowHandle))
                    gridView2.CollapseGroupRow(e.RowHandle);
                else
                    gridView2.ExpandGroupRow(e.RowHandle);
            }
            else
                ClickItem();
        }

        /// <summary>
        /// The class and preferred descriptions are computed only for visible columns, which saves
        /// lookups on hidden ones. The bin column shows PrimaryCribBin and falls back to CribBin
        /// when it is empty.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            STATION station = e.Row as STATION;
            if (station != null)
            {
                if (e.Column == gridColumn14 && gridColumn14.Visible)
                    e.Value = _allItems.ContainsKey(station.Item) ? _allItems[station.Item].ItemClassDescription : null;
                else if (e.Column == gridColumn20 && gridColumn20.Visible)
                    e.Value = AltDescriptionHelper.GetPreferredDescription(_allItems, station.Item);
                else if (e.Column == gridColumn26)
                    e.Value = string.IsNullOrEmpty(station.PrimaryCribBin) ? station.CribBin : station.PrimaryCribBin;
            }
        }
        #endregion

        #region table data-driven grid images

        /// <summary>
        /// The first read builds the link dictionary and then starts the background image loader.
        /// GetAllImageLinks has already assigned _itemLinks by the time the thread reads ItemLinks,
        /// so the thread does not start the loading again.
        /// </summary>
        private Dictionary<string, List<string>> ItemLinks
        {
            get
            {
                if (_itemLinks == null)
                {
                    GetAllImageLinks();
                    GetAllImagesAsync();
                }

                return _itemLinks;
            }
        }

        /// <summary>
        /// Always returns true, so every click enables the view button.
        /// </summary>
        private bool ShowViewButton()
        {
            return true;
        }
        /// <summary>
        /// Preloads the cached image for every linked key on a background thread, which does not
        /// keep the process alive. Any exception is swallowed, which silently ends the preload, and
        /// images not yet cached are then loaded on demand by GetImage.
        /// </summary>
        private void GetAllImagesAsync()
        {
            _asyncImageLoader = new Thread(() =>
            {
                try
                {
                    foreach (string itemNumber in ItemLinks.Keys)
                    {
                        GetImage(itemNumber);
                    }
                }
                catch { }
            });

            _asyncImageLoader.IsBackground = true;
            _asyncImageLoader.Start();
        }

        /// <summary>
        /// One query collects every linked file with an image extension and groups the file names
        /// by KeyName in the order returned. A key with several files keeps all of them, and
        /// GetImage later uses the first one that loads.
        /// </summary>
        private void GetAllImageLinks()
        {
            if (_itemLinks == null)
            {
                _itemLinks = new Dictionary<string, List<string>>();
                var links = LinkedFiles.GetList("FILENAME LIKE '%.JPG' OR FILENAME LIKE '%.BMP' OR FILENAME LIKE '%.JPEG' OR FILENAME LIKE '%.PNG' OR FILENAME LIKE '%.GIF' OR FILENAME LIKE '%.TIF'");
                foreach (LinkedFiles link in links)
                {
                    if (!_itemLinks.ContainsKey(link.KeyName))
                        _itemLinks.Add(link.KeyName, new List<string>());

                    _itemLinks[link.KeyName].Add(link.FileName);
                }
            }
        }

        /// <summary>
        /// Queries linked files only for item and bin keys that are not already present. The
        /// resulting list is stored even when empty, so each key is fetched once.
        /// </summary>
        private void GetLinks(string itemNumber, string cribBin)
        {
            if (!string.IsNullOrEmpty(itemNumber) && !ItemLinks.ContainsKey(itemNumber))
            {
                IEnumerable<string> fileList = ATRLiteManager.Global.GetLinkedFiles(itemNumber, ValviVik.CribMaster.Data.LinkedFiles.TableTypes.INVENTRY, true);
                ItemLinks[itemNumber] = new List<string>(fileList);
            }
            if (!string.IsNullOrEmpty(cribBin) && !ItemLinks.ContainsKey(cribBin))
            {
                IEnumerable<string> fileList = ATRLiteManager.Global.GetLinkedFiles(cribBin, ValviVik.CribMaster.Data.LinkedFiles.TableTypes.STATION, true);
                ItemLinks[cribBin] = new List<string>(fileList);
            }
        }
        #endregion

        #region Viewing
        private void viewItemButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeView();
        }

        /// <summary>
        /// Builds the list once. The first entry is the default view chosen by settings; the other
        /// allowed views follow in grid, card, carousel order. With all three allowed and
        /// CardViewDefault set, the order is card, grid, carousel; with CarouselViewDefault
        /// instead, it is carousel, grid, card.
        /// </summary>
        private List<ViewSequenceInfo> GetViewSequence()
        {
            if (_viewSequence == null)
            {
                _viewSequence = new List<ViewSequenceInfo>();

                // The wrapped keyword becomes the button caption that GetNextButtonId hands to the
                // view button.
                var gridInfo = new ViewSequenceInfo { ButtonId = MultiLanguageHelper.Wrap(CommonResources.Keywords.GridView, 12), HasViewMode = false };
                var layoutInfo = new ViewSequenceInfo { ButtonId = MultiLanguageHelper.Wrap(CommonResources.Keywords.CardView, 12), HasViewMode = true, ViewMode = LayoutViewMode.MultiColumn };
                var carouselInfo = new ViewSequenceInfo { ButtonId = MultiLanguageHelper.Wrap(CommonResources.Keywords.CarouselView, 12), HasViewMode = true, ViewMode = LayoutViewMode.Carousel };
                // order of _viewSequence determines the order that views are cycled through

                if (Settings.Default.AllowCardView && Settings.Default.CardViewDefault)
                    _viewSequence.Add(layoutInfo);
                else if (Settings.Default.AllowCarouselView && Settings.Default.CarouselViewDefault)
                    _viewSequence.Add(carouselInfo);
                else if (Settings.Default.AllowGridView)
                    _viewSequence.Add(gridInfo);

                // ugly, but guarantees the remaining views are added in correct order

                if (!_viewSequence.Contains(gridInfo) && Settings.Default.AllowGridView) _viewSequence.Add(gridInfo);
                if (!_viewSequence.Contains(layoutInfo) && Settings.Default.AllowCardView) _viewSequence.Add(layoutInfo);
                if (!_viewSequence.Contains(carouselInfo) && Settings.Default.AllowCarouselView) _viewSequence.Add(carouselInfo);

                // If every view is disallowed, the grid view is used, so callers can always read
                // the first entry.
                if (_viewSequence.Count == 0)
                    _viewSequence.Add(gridInfo);
            }
            return _viewSequence;
        }

        /// <summary>
        /// Being static, this one value is shared by every IssueScreen instance, so the view,
        /// search term, sort and filters outlive any single screen.
        /// </summary>
        internal static ViewSequenceInfo CurrentViewSequence { get; set; }

        /// <summary>
        /// Restores the saved column layouts, picks each grid's MainView, relabels the paging
        /// buttons, then applies keywords, search, keyword filter and grouping. It stores the view,
        /// sets the tile layout and selects the most recent row.
        /// </summary>
        private void InitializeView()
        {
            // A disposed control has no grids to set up, so the method returns at once.
            if (this.IsDisposed)
                return;
            try
            {
                List<ViewSequenceInfo> sI = GetViewSequence();
                ViewSequenceInfo currentView = CurrentViewSequence;

                string filterString = string.Empty;
                string sortField = string.Empty;
                string sortOrder = string.Empty;
                string commentFilter = string.Empty;
                string selectedKeywords = string.Empty;

                // When no view is stored yet, the settings-driven default becomes current and the
                // search and filters stay empty.
                if (currentView != null)
                {
                    filterString = currentView.SearchTerm;
                    sortField = currentView.SortField;
                    sortOrder = currentView.SortOrder.ToString();
                    commentFilter = currentView.KeywordItemFilter;
                    selectedKeywords = currentView.SelectedKeywords;
                }
                else
                    currentView = sI[0];

                // Restore layout
                if (File.Exists(layoutFile))
                {
                    // A layout file that fails to load is ignored, leaving the designer layout in
                    // place.
                    try
                    {
                        gridView1.RestoreLayoutFromXml(layoutFile);
                    }
                    catch
                    {}
                }
                if (File.Exists(itemLayoutFile))
                {
                    try
                    {
                        gridView2.RestoreLayoutFromXml(itemLayoutFile);
                    }
                    catch
                    { }
                }


                // Figure out which grid to show
                if (Settings.Default.ListByItem)
                {
                    if (currentView.HasViewMode)
                        gridControl2.MainView = itemTile;
                    else
                        gridControl2.MainView = gridView2;
                }
                else
                {
                    if (currentView.HasViewMode)
                        gridControl1.MainView = binTile;
                    else
                        gridControl1.MainView = gridView1;
                }

                // A carousel moves sideways, so the paging buttons become Back and Next instead of
                // Page Up and Page Down.
                if (currentView.HasViewMode && currentView.ViewMode == LayoutViewMode.Carousel)
                {
                    pageUpButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.back_32;
                    pageUpButton.Caption = CommonResources.Keywords.Back;
                    pageDownButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.next_32;
                    pageDownButton.Caption = CommonResources.Keywords.Next;
                }
                else
                {
                    pageUpButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
                    pageUpButton.Caption = CommonResources.Keywords.PageUp;
                    pageDownButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
                    pageDownButton.Caption = CommonResources.Keywords.PageDown;
                }

                // Setup next view button
                viewItemButton.Caption = currentView.GetNextButtonId(_viewSequence);
                SetSelectedKeywords(selectedKeywords);
                ApplySearch(filterString, null);
                ApplyKeywordFilter(commentFilter);
                ToggleGroupView();

                // Until this point, on first load, CurrentViewSequence is still null.
                CurrentViewSequence = currentView;

                if (currentView.HasViewMode)
                    SetRowAndColumnCount(currentView);
                SelectMostRecent();
            }
            catch (Exception ex)
            {
                // The error is logged with its message and stack trace and then rethrown to the
                // caller.
                ATRLiteManager.Logger.ErrorFormat("Error loading issue screen!!! {1} at {0}", ex.StackTrace, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// A carousel shows one card in one row and column with horizontal tiles; other view modes
        /// use the default card layout with vertical tiles.
        /// </summary>
        private void SetRowAndColumnCount(ViewSequenceInfo currentView)
        {
            if (currentView.ViewMode == LayoutViewMode.Carousel)
                ConfigureCardViewLayouts(1, 1);
            else
                ConfigureCardViewLayouts();

            try
            {
                DevExpress.XtraGrid.Views.Tile.TileViewItemOptions itemOptions = itemTile.OptionsTiles;
                DevExpress.XtraGrid.Views.Tile.TileViewItemOptions binOptions = binTile.OptionsTiles;

                Orientation o = currentView.ViewMode == LayoutViewMode.Carousel ? Orientation.Horizontal : Orientation.Vertical;

                binOptions.Orientation = itemOptions.Orientation = o;
            }
            catch (ArgumentException)
            {
                //there was an error, that appeared to be reporting a failure to set the 'Orientation' 
                //to unspecified.  The exception also apprears to be benign
            }

        }

        /// <summary>
        /// Advances to the next view in the sequence. It copies the first sort column and its order
        /// from the grid now shown, carries the search term and keyword filter across, and rebuilds
        /// the view with InitializeView.
        /// </summary>
        private void ChangeView()
        {
            // The item details are hidden before the view changes.
            ToggleItemDetails(false);
            if (CurrentView != null)
            {
                // The focused row handle is captured before InitializeView swaps the MainView.
                int rowHandle = CurrentView.FocusedRowHandle;
                if (CurrentViewSequence != null)
                {
                    ViewSequenceInfo current = CurrentViewSequence;
                    CurrentViewSequence = current.GetNextViewSequenceInfo(GetViewSequence());
                    if (CurrentView != null && CurrentView.SortInfo.Count > 0)
                    {
                        GridColumnSortInfo sortInfo = CurrentView.SortInfo[0];
                        if (sortInfo != null)
                        {
                            CurrentViewSequence.SortField = sortInfo.Column.FieldName;
                            CurrentViewSequence.SortOrder = sortInfo.SortOrder;
                        }
                    }

                    CurrentViewSequence.SearchTerm = current.SearchTerm;
                    CurrentViewSequence.KeywordItemFilter = current.KeywordItemFilter;
                    InitializeView();
                }
                // The captured row handle is reused only when the new view is sorted on a named
                // field; otherwise the first row is focused.
                if (CurrentView.SortInfo.Count > 0 && CurrentView.SortInfo[0] != null && !string.IsNullOrEmpty(CurrentView.SortInfo[0].Column.FieldName))
                    CurrentView.FocusedRowHandle = rowHandle;
                else
                    CurrentView.FocusedRowHandle = 0;
            }

        }
        #endregion

        #region card view

        /// <summary>
        /// Fills the item card and tile columns: the image, the item total from _itemTotals (0 when
        /// missing), the bin comment (empty when missing), and a flag that is true when the item is
        /// not a ghost.
        /// </summary>
        private void layoutView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            Inventry inventry = e.Row as Inventry;
            if (inventry != null)
            {
                if (e.Column == gridColumn16)
                    e.Value = GetImage(inventry);
                else if (e.Column == layoutViewColumn9)
                    e.Value = _itemTotals.ContainsKey(inventry.ItemNumber) ? _itemTotals[inventry.ItemNumber] : 0;
                else if (e.Column == layoutViewColumn17 && e.Column.Visible)
                    e.Value = _itemBinComments != null && _itemBinComments.ContainsKey(inventry.ItemNumber) ? _itemBinComments[inventry.ItemNumber] : string.Empty;
                else if (e.Column == tileViewColumn2)
                    e.Value = !Ghost(inventry); 
            }
        }

        /// <summary>
        /// Reads bar1's private barControl field by reflection and returns its size, or an empty
        /// size when the value is not a CustomBarControl.
        /// </summary>
        private System.Drawing.Size GetBarSize()
        {
            var barControlProperty = bar1.GetType().GetField("barControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var barControl = barControlProperty.GetValue(bar1) as DevExpress.XtraBars.Controls.CustomBarControl;
            return barControl != null ? barControl.Size : new Size(0, 0);
        }

        private System.Drawing.Image GetImage(STATION stat)
        {
            return GetImage(stat.CribBin, stat.Item);
        }

        private System.Drawing.Image GetImage(Inventry inv)
        {
            return GetImage(string.Empty, inv.ItemNumber);
        }

        /// <summary>
        /// The bin key is used only when it has at least one link; otherwise the item is used. For
        /// bin A1 with no links and item X, the key is X. When both are empty, the result is null.
        /// </summary>
        private System.Drawing.Image GetImage(string cribBin, string item)
        {
            string key = !string.IsNullOrEmpty(cribBin) && ItemLinks.ContainsKey(cribBin) && ItemLinks[cribBin].Count > 0 ? cribBin : item;

            if (string.IsNullOrEmpty(key))
                return null;

            // GetImage(key) always stores an entry, even a null one, so the indexer read under the
            // lock cannot miss.
            GetImage(key);
            lock (_imageSync)
            {
                return _images[key];
            }
        }

        /// <summary>
        /// Under the lock, tries each link in order and keeps the first image that loads. A key
        /// with no loadable image is cached as null and is not retried. Because the lock is held
        /// while files are read, a caller asking for another key waits for any load already in
        /// progress.
        /// </summary>
        private void GetImage(string key)
        {
            lock (_imageSync)
            {
                if (!_images.ContainsKey(key))
                {
                    System.Drawing.Image newImage = null;
                    if (ItemLinks.ContainsKey(key) && ItemLinks[key].Count > 0)
                    {
                        foreach (string link in ItemLinks[key])
                        {
                            newImage = ImageFromLink(link);
                            if (newImage != null)
                                break;
                        }
                    }
                    _images[key] = newImage;
                }
            }
        }
        internal static Image FillerImage { get; set; }
        
        /// <summary>
        /// Reads the whole file into a MemoryStream so the image does not keep the file open. It
        /// returns null, and logs an error, when the file is missing or cannot be decoded.
        /// </summary>
        internal static System.Drawing.Image ImageFromLink(string link)
        {
            System.Drawing.Image newItem = null;
            if (File.Exists(link))
            {
                try
                {
                    newItem = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(link)));
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Error(string.Format("[EXCEPTION] ImageFromLink: {0} doesn't exist", link), e);
                }
            }
            else
            {
                ATRLiteManager.Logger.Error(string.Format("[EXCEPTION] ImageFromLink: {0} doesn't exist", link));
            }
            return newItem;
        }

        /// <summary>
        /// Fills the bin card and tile columns: the bin or item image, the preferred description,
        /// the item class description, and a flag that is true when the bin is not a ghost.
        /// </summary>
        private void layoutView2_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            STATION station = e.Row as STATION;
            if (station != null)
            {
                if (e.Column == layoutViewColumn6)
                    e.Value = GetImage(station);
                else if (e.Column == layoutViewColumn10)
                    e.Value = AltDescriptionHelper.GetPreferredDescription(_allItems, station.Item);
                else if (e.Column == layoutViewColumn15)
                    e.Value = _allItems.ContainsKey(station.Item) ? _allItems[station.Item].ItemClassDescription : null;
                else if (e.Column == tileViewColumn1)
                    e.Value = !Ghost(station); 
            }
        }
        #endregion
        #region item info

        private void itemInfoButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // In item mode the focused Inventry is passed; in bin mode the focused STATION is
            // passed, or null when the row is neither.
            STATION stat = Settings.Default.ListByItem ? null : CurrentView.GetRow(CurrentView.FocusedRowHandle) as STATION;
            Inventry inv = Settings.Default.ListByItem ? CurrentView.GetRow(CurrentView.FocusedRowHandle) as Inventry : null;
            // using obsolete method of passing parameters:
            UIController.Global._tempIssueObject = (stat != null || inv == null) ? (object)stat : (object)inv;
            // Opens the item info screen, passing the current caption from Text and the
            // IssueScreen type among its arguments.
            UIController.Global.SwitchScreens(typeof(ItemInfoScreen), new object[] { false, ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32, Text, typeof(IssueScreen) });
        }
        #endregion
        #endregion
    }
}
