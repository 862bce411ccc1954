/*
 * Builds the issue screen: a bin (station) grid and an item grid, each with tile views, plus a
 * toolbar whose buttons are shown, hidden or relabelled from application settings and the machine
 * manager. The constructor must run in order: designer setup, translation, restoring saved grid
 * layouts, button visibility, then loading data with GetGridData and SetUpGrids. When keyword
 * search is enabled, a keyword token editor sits above the bin grid and drives a two-way loop.
 * Picking keywords filters the current view through ApplyKeywordFilter, and any filter or
 * data-source change on the four views sends the visible item numbers back to the editor through
 * UpdateKeywordControl. Changes of the current row in the two binding sources are routed to
 * ClickItem and ClickStation.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ValviVik.ATR.Hardware;
using Csla.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster;
using ValviVik.CribMaster.Localization;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraPdfViewer;
using QRCoder;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Registrator;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using ATRLiteBOL = ValviVik.ATR.BOL;


namespace ValviVik.ATR.Controls  
{
    public partial class IssueScreen : XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar
    {
        /// <summary>
        /// Captured when the instance is created, so it holds the synchronization context of the
        /// constructing thread, or null if that thread has none.
        /// </summary>
        SynchronizationContext _context = SynchronizationContext.Current;

        /// <summary>
        /// These field-initialized binding sources are replaced with new instances in the
        /// constructor before any data is loaded.
        /// </summary>
        BindingSource _stationBindingSource = new BindingSource();
        BindingSource _itemBindingSource = new BindingSource();

        Dictionary<string, Inventry> _allItems;
        /// <summary>
        /// Starts empty rather than null, so lookups and adds need no null guard.
        /// </summary>
        Dictionary<string, int> _itemTotals = new Dictionary<string, int>();
        Dictionary<string, string> _itemBinComments;

        KeywordTokenEditor keywordTokenEditor;
        LayoutControlItem layoutControlItemToken;

        Dictionary<string, bool> _ghostStation;
        Dictionary<string, bool> _ghostInv;

        // Sometimes the same serial is sent up twice.  This protects the bins from getting more
        // than expected
        IList<LocalSerial> _allLocalSerials; 

        bool _isGrouped;
        bool _issuing;

        LocalSerial _currentSerial;

        Dictionary<string, List<string>> _itemLinks;
        /// <summary>
        /// Null until an image-loading thread is created.
        /// </summary>
        Thread _asyncImageLoader = null;

        List<ViewSequenceInfo> _viewSequence;

        /// <summary>
        /// Starts true, so code that runs only on the first pass can tell when it has already run.
        /// </summary>
        bool _firstTime = true;

        object _issueLock = new object();

        #region Favorites filtering
        List<string> _favsFilterList;
        #endregion

        int _topRow;
        List<string> _links;
        int _currentIdx;

        Dictionary<string, Image> _images = new Dictionary<string, Image>();
        object _imageSync = new object();
        /// <summary>
        /// Baseline zoom of 100 percent, used as the reference value for the zoom track bar.
        /// </summary>
        double originalZoomPercent = 100d;

        #region Designer fields

        /// <summary>
        /// Created and wired by InitializeComponent, which the constructor calls first, so none of
        /// these fields can be used before that call.
        /// </summary>
        IContainer components;
        LayoutControl layoutControl1;
        GridControl gridControl1;
        LayoutControlGroup layoutControlGroup1;
        LayoutControlItem stationGridLayoutItem;
        BarManager barManager1;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;
        Bar bar1;
        BarLargeButtonItem issueButton;
        BarLargeButtonItem pageUpButton;
        BarLargeButtonItem pageDownButton;
        BarLargeButtonItem searchButton;
        BarLargeButtonItem clearSearchButton;
        BarLargeButtonItem openButton;
        BarLargeButtonItem listByItemButton;
        GridControl gridControl2;
        GridView gridView2;
        LayoutControlItem itemGridLayoutItem;
        GridColumn gridColumn7;
        GridColumn gridColumn8;
        GridColumn gridColumn9;
        GridColumn gridColumn10;
        GridView gridView1;
        GridColumn gridColumn1;
        GridColumn gridColumn2;
        GridColumn gridColumn3;
        GridColumn gridColumn4;
        GridColumn gridColumn5;
        GridColumn gridColumn6;
        GridColumn gridColumn11;
        GridColumn gridColumn12;
        DevExpress.Utils.ToolTipController toolTipController1;
        GridColumn gridColumn13;
        GridColumn gridColumn14;
        BarLargeButtonItem viewItemButton;
        RepositoryItemPictureEdit repositoryItemPictureEdit1;
        RepositoryItemPictureEdit repositoryItemPictureEdit2;
        BarLargeButtonItem itemInfoButton;
        BarLargeButtonItem favoritesButton;
        LayoutView layoutView3;
        CardView cardView1;
        GridColumn gridColumn17;
        GridColumn gridColumn18;
        GridColumn gridColumn19;
        BarLargeButtonItem redoButton;
        RepositoryItemTextEdit repositoryItemTextEdit2;
        RepositoryItemTextEdit repositoryItemTextEdit1;
        GridColumn gridColumn21;
        GridColumn gridColumn20;
        BarLargeButtonItem woItemsButton;
        GridColumn gridColumn24;
        GridColumn gridColumn25;
        GridColumn gridColumn22;
        GridColumn gridColumn23;
        RepositoryItemMemoEdit repositoryItemMemoEdit1;
        RepositoryItemMemoEdit repositoryItemMemoEdit2;
        BarLargeButtonItem groupByGroupButton;
        GridColumn gridColumn26;
        GridColumn itemBinCommentColumn;
        RepositoryItemMemoEdit repositoryItemMemoEdit3;
        RepositoryItemPictureEdit disabledInvPictureEdit;
        RepositoryItemPictureEdit disabledBinPictureEdit;
        BackgroundWorker dataGetterBackgroundWorker;
        BarLargeButtonItem toolbagButton;
        BarLargeButtonItem addToCartButton;
        BarLargeButtonItem checkoutButton;
        TileViewColumn gridColumn15;
        TileViewColumn gridColumn16;
        TileViewColumn layoutViewColumn1;
        TileViewColumn layoutViewColumn2;
        TileViewColumn layoutViewColumn9;
        TileViewColumn layoutViewColumn11;
        TileViewColumn layoutViewColumn16;
        TileViewColumn layoutViewColumn17;
        TileViewColumn layoutViewColumn7;
        TileViewColumn layoutViewColumn3;
        TileViewColumn layoutViewColumn4;
        TileViewColumn layoutViewColumn5;
        TileViewColumn layoutViewColumn6;
        TileViewColumn layoutViewColumn8;
        TileViewColumn layoutViewColumn10;
        TileViewColumn layoutViewColumn12;
        TileViewColumn layoutViewColumn15;
        TileViewColumn tileViewColumn2;
        TileViewColumn tileViewColumn1;
        BarLargeButtonItem substituteItemsButton;
        TileView binTile;
        TileViewColumn line1field1;
        TileViewColumn line1field2;
        TileViewColumn line2;
        TileViewColumn line3;
        TileViewColumn cardImage;
        TileViewColumn line4;
        RepositoryItemPictureEdit repositoryItemPictureLayoutBin;
        RepositoryItemMemoEdit repositoryMemoLayout;
        LayoutViewCard layoutViewCard1;
        LayoutControlGroup Group1;
        TextEdit txtGroup;
        TextEdit txtCribBin;
        TextEdit txtItemNumber;
        PictureEdit pictureEdit1;
        SimpleButton buttonCloseDetails;
        LayoutControl layoutControl2;
        LayoutControlGroup Root;
        LayoutControlItem layoutControlItemDetails;
        LayoutControlItem layoutControlItemPicture;
        LayoutControlItem layoutControlItem5;
        LayoutControlItem layoutControlItem1;
        LayoutControlItem layoutControlItem4;
        LayoutControlItem layoutControlItemCribBin;
        SimpleButton buttonNextRecord;
        SimpleButton buttonPreviousRecord;
        LayoutControlItem layoutControlItem6;
        LayoutControlItem layoutControlItem7;
        MemoEdit txtComments;
        LayoutControlItem layoutControlItem8;
        MemoEdit txtDescription;
        LayoutControlItem layoutControlItem9;
        TextEdit txtMfrNumber;
        TextEdit txtDefaultIssueQty;
        TextEdit txtQuantity;
        TextEdit txtManufacturer;
        TextEdit txtPrimaryBin;
        TextEdit txtAltBinDesc;
        LayoutControlItem layoutControlItemAltBinDescription;
        LayoutControlItem layoutControlItemPrimaryBin;
        LayoutControlItem layoutControlItem14;
        LayoutControlItem layoutControlItem15;
        LayoutControlItem layoutControlItem16;
        LayoutControlItem layoutControlItem17;
        MemoEdit txtAltDescription;
        LayoutControlItem layoutControlItemAltDescription;
        PdfViewer pdfViewer1;
        LayoutControlItem layoutControlItemPDFViewer;
        SimpleButton nextImageButton;
        SimpleButton previousImageButton;
        LayoutControlItem layoutControlItemPreviousImage;
        LayoutControlItem layoutControlItemNextImage;
        TileViewColumn binItemGroup;
        TileView itemTile;
        TileViewColumn itemImage;
        TileViewColumn itemLine1Field1;
        TileViewColumn itemLine1Field2;
        TileViewColumn itemLine2;
        TileViewColumn itemLine3;
        TileViewColumn itemLine4;
        TileViewColumn itemGroup;
        NumericRangeControlClient numericRangeControlClient1;
        ZoomTrackBarControl zoomTrackBarControl1;
        LayoutControlItem layoutControlItemZoomTrackBar;
        TileViewColumn itemItemNumber;
        TileViewColumn binItemNumber;
        GridColumn gridColumn27;

        #endregion

        #region UI Construction

        

        /// <summary>
        /// The order of the steps matters: designer fields must exist before anything touches them,
        /// saved layouts are restored before the save-on-change handlers are attached, and button
        /// visibility is settled before the data is fetched.
        /// </summary>
        public IssueScreen()
        {
            // Must come first, because every later line dereferences designer-created controls.
            InitializeComponent();

            disabledInvPictureEdit.Enabled = false; // To prevent mouse events and cursor display changes
            disabledBinPictureEdit.Enabled = false;

            // Captions and grid texts are translated only at run time, so the designer keeps the
            // raw resource text.
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(barManager1);
                MultiLanguageHelper.Translate(gridControl1);
                MultiLanguageHelper.Translate(gridControl2);
                MultiLanguageHelper.Translate(Root);
            }

           
            // Shows a wait cursor and signals the start of loading before the grids are filled by
            // GetGridData below.
            Cursor = Cursors.WaitCursor;
            UIController.Global.LoadingRoutineStart();

            // The bin-comment column appears only when the ShowBinComments setting is on.
            itemBinCommentColumn.Visible = ATRLiteBOL.Properties.Settings.Default.ShowBinComments;

            // Giving these columns field names that are not data-source properties, together with
            // an unbound type, makes the grid request their integer values from the
            // CustomUnboundColumnData handler attached below.
            gridColumn12.FieldName = "gridColumn12";
            gridColumn12.UnboundType = UnboundColumnType.Integer;
            layoutViewColumn9.FieldName = "layoutViewColumn9";
            layoutViewColumn9.UnboundType = UnboundColumnType.Integer;
            
            // This handler supplies the values for the unbound columns set up just above.
            gridView2.CustomUnboundColumnData += gridView2_CustomUnboundColumnData;

            // The redo button is shown only when the machine manager reports a machine interface
            // of type "IRedo".
            redoButton.Visibility = MachineManager.GlobalManager.HaveMachineInterfaceType("IRedo")
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // Starts disabled even when visible, so nothing can be redone before there is anything
            // to redo.
            redoButton.Enabled = false;

            HandleWoButton();

            
            UIController.Global.ConfigureToolTip(toolTipController1);

            UiUtilities.GridViewDrag(gridView1);
            UiUtilities.GridViewDrag(gridView2);

            // The true argument is passed through to the bin-column customization, which runs
            // before the saved layout is restored.
            UIController.Global.CustomizeBinColumns(gridView1, true);
            
            // Attempt to load the user's preferred column layout
            if (File.Exists(layoutFile))
            {
                // An empty catch means a corrupt or incompatible layout file is ignored, and the
                // designer layout stays in place.
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch
                {

                }
            }

            // Same recovery for the item grid: a layout file that fails to load is skipped
            // silently.
            if (File.Exists(itemLayoutFile))
            {
                try
                {
                    gridView2.RestoreLayoutFromXml(itemLayoutFile);
                }
                catch
                {

                }
            }

            UIController.Global.CustomizeColumns(new GridColumn[] { gridColumn20, gridColumn21, layoutViewColumn10,  layoutViewColumn11 });

            // Passive issue mode reshapes the screen before the remaining buttons are configured.
            if (MachineManager.GlobalManager.IssueMode == IssueMode.Passive)
            {
                AlterForPassiveIssue();
            }

            // No need to setup layout saving if they don't want their layouts to change
            if (!ATRLiteOptions.LockDownColumnLayouts())
            {
                // Every layout change is written straight back to the file, which is what the
                // restore calls above read when the screen is next built; with locked layouts
                // nothing is saved, so the restored layout never drifts.
                gridView1.Layout += delegate { gridView1.SaveLayoutToXml(layoutFile); };
                gridView2.Layout += delegate { gridView2.SaveLayoutToXml(itemLayoutFile); };
            }

            // The chained assignment gives both grids the configured list font, while both tile
            // views use the same font family at a fixed 10 point bold.
            gridView1.Appearance.Row.Font = gridView2.Appearance.Row.Font = ATRLiteBOL.Properties.Settings.Default.ListFont;
            itemTile.Appearance.ItemNormal.Font = binTile.Appearance.ItemNormal.Font = new Font(ATRLiteBOL.Properties.Settings.Default.ListFont.FontFamily, 10, FontStyle.Bold);
            
            // Configure layouts once message boxes no longer need to be shown
            Load += delegate(object sender, EventArgs args) { ConfigureCardViewLayouts(); };

            // These fresh instances are the ones GetGridData and SetUpGrids work with.
            _stationBindingSource = new BindingSource();
            _itemBindingSource = new BindingSource();

            // The handler is detached while the initial Down state is set, so seeding the button
            // does not run favoritesButton_DownChanged as if the user had clicked it. The state
            // comes from the current view sequence when there is one, and otherwise from the
            // FavoritesFirst setting.
            if (ATRLiteBOL.Properties.Settings.Default.AllowFavorites)
            {
                favoritesButton.Visibility = BarItemVisibility.Always;
                favoritesButton.DownChanged -= favoritesButton_DownChanged;
                favoritesButton.Down = CurrentViewSequence != null
                                       ? CurrentViewSequence.Favorites
                                       : ATRLiteBOL.Properties.Settings.Default.FavoritesFirst;
                favoritesButton.DownChanged += favoritesButton_DownChanged;
            }
            else
            {
                favoritesButton.Visibility = BarItemVisibility.Never;
            }

            // Counts how many of the three view modes (grid, carousel, card) are allowed. The
            // view-switch button is shown only when more than one is allowed: grid plus card gives
            // 2, so it is shown, while grid alone gives 1, so it is hidden.
            int modeCount = 0;
            if (ATRLiteBOL.Properties.Settings.Default.AllowGridView)
            {
                modeCount++;
            }

            if (ATRLiteBOL.Properties.Settings.Default.AllowCarouselView)
            {
                modeCount++;
            }

            if (ATRLiteBOL.Properties.Settings.Default.AllowCardView)
            {
                modeCount++;
            }

            itemInfoButton.Visibility = ATRLiteBOL.Properties.Settings.Default.AllowItemInfo
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            viewItemButton.Visibility = modeCount > 1
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // Data is fetched before the grids are set up; the ListByItem setting picks which grid
            // layout is used at start.
            GetGridData(true);

            SetUpGrids(ATRLiteBOL.Properties.Settings.Default.ListByItem);

            // Hooks cleanup to disposal of the control.
            Disposed += IssueScreen_Disposed;

            groupByGroupButton.Visibility = ATRLiteBOL.Properties.Settings.Default.ShowGroupIssueButton ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Only the caption changes; the button's action stays the same.
            if (ATRLiteBOL.Properties.Settings.Default.IssueButtonSaysOpen)
            {
                issueButton.Caption = CommonResources.Keywords.Open;
            }

            // If  a user has EDrawer = true, disable several buttons
            if (ATRLiteBOL.Properties.Settings.Default.EDrawer)
            {
                // These hides run after the AllowItemInfo and modeCount decisions above, so the
                // EDrawer setting overrides them.
                itemInfoButton.Visibility = BarItemVisibility.Never;
                viewItemButton.Visibility = BarItemVisibility.Never;
                favoritesButton.Visibility = BarItemVisibility.Never;

                // We don't do Items with drawers
                listByItemButton.Visibility = BarItemVisibility.Never;
                viewItemButton.Visibility = BarItemVisibility.Never;
            }

            // The toolbag button follows the AllowToolbags setting alone.
            toolbagButton.Visibility = ATRLiteBOL.Properties.Settings.Default.AllowToolbags
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;

            if (ATRLiteBOL.Properties.Settings.Default.EnableSearchByKeyword)
            {
                // Setup keyword token editor for search keywords in combination with the item grid
                keywordTokenEditor = new KeywordTokenEditor { Name = "keywordTokenEditor" };
                // The editor is initialized before it is inserted into the layout, directly above
                // the bin grid.
                keywordTokenEditor.InitializeControl();
                layoutControlItemToken = layoutControl1.Root.AddItem(CommonResources.Keywords.Keywrds, keywordTokenEditor, stationGridLayoutItem, InsertType.Top);
                keywordTokenEditor.KeywordSelectionChanged += keywordTokenEditor_KeywordSelectionChanged;
                // Each handler is removed before it is added, so it ends up attached exactly once
                // to all four views even if it was attached already. Both filter changes and
                // data-source changes trigger it, so the available keywords follow whatever rows
                // are visible.
                gridView1.ColumnFilterChanged -= gridView_ColumnFilterChanged;
                gridView1.DataSourceChanged -= gridView_ColumnFilterChanged;
                gridView2.ColumnFilterChanged -= gridView_ColumnFilterChanged;
                gridView2.DataSourceChanged -= gridView_ColumnFilterChanged;
                gridView1.ColumnFilterChanged += gridView_ColumnFilterChanged;
                gridView1.DataSourceChanged += gridView_ColumnFilterChanged;
                gridView2.ColumnFilterChanged += gridView_ColumnFilterChanged;
                gridView2.DataSourceChanged += gridView_ColumnFilterChanged;
                binTile.DataSourceChanged -= gridView_ColumnFilterChanged;
                binTile.ColumnFilterChanged -= gridView_ColumnFilterChanged;
                binTile.DataSourceChanged += gridView_ColumnFilterChanged;
                binTile.ColumnFilterChanged += gridView_ColumnFilterChanged;
                itemTile.DataSourceChanged -= gridView_ColumnFilterChanged;
                itemTile.ColumnFilterChanged -= gridView_ColumnFilterChanged;
                itemTile.DataSourceChanged += gridView_ColumnFilterChanged;
                itemTile.ColumnFilterChanged += gridView_ColumnFilterChanged;
            }

            // With shopping-cart issue, both cart buttons get generated glyphs; otherwise they are
            // hidden.
            if (ATRLiteBOL.Properties.Settings.Default.ShoppingCartIssue)
            {
                checkoutButton.LargeGlyph = UiUtilities.InitCheckoutButton();
                addToCartButton.LargeGlyph = UiUtilities.DrawShoppingCartImageText();
            }
            else
            {
                checkoutButton.Visibility = BarItemVisibility.Never;
                addToCartButton.Visibility = BarItemVisibility.Never;
            }

            // Substitute lookup needs both the cross-reference setting and a live connection,
            // checked once here at construction.
            substituteItemsButton.Visibility = ATRLiteBOL.Properties.Settings.Default.EnableItemCrossReferenceLookup && ATRLiteManager.Connected
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // A label from local settings takes priority; a null or empty value falls back to the
            // application's AltBinDesc setting.
            layoutControlItemAltBinDescription.Text = LocalSettings.GetField<string>("String", "AltBinDescLabel");
            if (string.IsNullOrEmpty(layoutControlItemAltBinDescription.Text))
            {
                layoutControlItemAltBinDescription.Text = ATRLiteBOL.Properties.Settings.Default.AltBinDesc;
            }
        }

        /// <summary>
        /// Shared handler for filter and data-source changes on the grid and tile views, attached
        /// only when keyword search is enabled.
        /// </summary>
        void gridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            UpdateKeywordControl();
        }

        /// <summary>
        /// Walks the visible rows of the main view of the grid that holds CurrentView. Group rows
        /// fail IsDataRow and are skipped. The item number is read from the first column found
        /// among "Item", "ItemNumber", "itemItemNumber" and "binItemNumber", so the same code
        /// serves bin and item views. Values keep their first-seen order and duplicates and blanks
        /// are dropped: rows A, a group row, A, B and an empty value give ["A","B"]. This is only
        /// reached through handlers attached when the editor is created.
        /// </summary>
        void UpdateKeywordControl()
        {
            var currentView = CurrentView.GridControl.MainView as ColumnView;
            // Get a list of the visible item numbers in the currently focused grid
            var itemNumbers = new List<string>();
            for (int i = 0; i < currentView.RowCount; i++)
            {
                var handle = currentView.GetVisibleRowHandle(i);
                if (!currentView.IsDataRow(handle))
                {
                    continue;
                }
                var column = currentView.Columns["Item"] ?? currentView.Columns["ItemNumber"] ?? currentView.Columns["itemItemNumber"] ?? currentView.Columns["binItemNumber"];
                if (column != null)
                {
                    var item = currentView.GetRowCellValue(handle, column);
                    // Add only unique item numbers
                    if (item != null && !string.IsNullOrEmpty(item.ToString()) && !itemNumbers.Contains(item.ToString()))
                    {
                        itemNumbers.Add(item.ToString());
                    }
                }
            }
            // Update the keyword token editor to show available keywords for the visible items
            keywordTokenEditor.UpdateKeywordsBasedOnItems(itemNumbers);
        }

        /// <summary>
        /// Saves the selected keywords on the view sequence so the selection can be restored later.
        /// A null or empty list clears the keyword filter; otherwise the items are quoted and
        /// joined, so ["A1","B2"] becomes "'A1','B2'".
        /// </summary>
        void keywordTokenEditor_KeywordSelectionChanged(List<string> ItemNumbersToFilter)
        {
            CurrentViewSequence.SelectedKeywords = keywordTokenEditor.GetSelectedKeywordsString();
            if ((ItemNumbersToFilter == null) || (ItemNumbersToFilter.Count == 0))
            {
                ApplyKeywordFilter(string.Empty);
            }
            else
            {
                ApplyKeywordFilter(string.Format("'{0}'", string.Join("','", ItemNumbersToFilter)));
            }

            // Update the keyword control if there is a chance that the filter updated due to the item logic
            if (!keywordTokenEditor.RefreshedSinceLastKeywordPress)
            {
                // Runs only when the editor has not already refreshed since the last keyword
                // press, which avoids rebuilding the keyword list twice for one change.
                UpdateKeywordControl();
            }
        }

        /// <summary>
        /// The keyword item filter is combined with the current search term, so narrowing by
        /// keyword does not drop an active text search. An empty Items string leaves only the
        /// search term, or no filter at all. The value is saved on the view sequence, then the main
        /// form is redrawn.
        /// </summary>
        void ApplyKeywordFilter(string Items)
        {
            if ((CurrentViewSequence != null) && (string.IsNullOrEmpty(CurrentViewSequence.SearchTerm) == false))
            {
                GridSearcher.Search(CurrentView, CurrentViewSequence.SearchTerm, null, Items);
            }
            else
            {
                GridSearcher.Search(CurrentView, null, null, Items);
            }
            // The built-in filter panel is hidden after each search, so the keyword filter is not
            // shown as an editable grid filter.
            CurrentView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never; // Disable by default built-in searching
            if (CurrentViewSequence != null)
            {
                CurrentViewSequence.KeywordItemFilter = Items;
            }
            UIController.Global.MainForm.Refresh();
        }

        /// <summary>
        /// The editor exists only when keyword search is enabled, so the null check lets callers
        /// restore keywords without testing that setting.
        /// </summary>
        void SetSelectedKeywords(string keywords)
        {
            if (keywordTokenEditor != null)
            {
                keywordTokenEditor.SetSelectedKeywords(keywords);
            }
        }

        void GridView2_FocusedRowChanged(Object sender, FocusedRowChangedEventArgs e)
        {

        }

        void GridView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Moving the item binding source's current row acts like clicking that item.
        /// </summary>
        void _itemBindingSource_CurrentChanged(Object sender, EventArgs e)
        {
            ClickItem();
        }

        /// <summary>
        /// Moving the station binding source's current row acts like clicking that station.
        /// </summary>
        void _stationBindingSource_CurrentChanged(Object sender, EventArgs e)
        {
            ClickStation();
        }

        #endregion
    }
}
