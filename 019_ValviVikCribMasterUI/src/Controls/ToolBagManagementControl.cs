/*
 * Shows tool bags in a left grid and the details of the selected bags in a right grid, with a
 * toolbar to add, clone, delete, filter, refresh and toggle editing. Setup happens in
 * OnHandleCreated, where each grid gets a binding source, an entity type and a data generator.
 * Selecting bag rows reloads the detail grid, whose generator queries details only for the
 * selected bag numbers. _focusedGrid decides which grid delete, filter and clear-filter act on,
 * and _lastFocused restores focus when the control is re-entered. EmployeeID and Editable must be
 * set before the handle is created, because OnHandleCreated reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.UI.Commands;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using System.Collections;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.BOL;
using Csla.WORMapper;


namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Class ToolBagManagementControl.
    /// </summary>
    public class ToolBagManagementControl : DelayedBindingControl
    {
        /// <summary>
        /// Kept for the control's lifetime; it is created with the key "SPLITTER_ToolBag" for
        /// splitContainerControl1.
        /// </summary>
        private SplitterPositionSaver _splitterSaver;
        /// <summary>
        /// Grid to refocus when the control is entered again; it is set from FocusedGrid on leave
        /// and starts as tbdetailGrid.
        /// </summary>
        private WxGrid _lastFocused;
        private BindingSource _toolbagBindingSource;
        private BindingSource _tbdetailBindingSource;
        /// <summary>
        /// Grid that the delete, filter and clear-filter buttons act on; it changes only through
        /// FocusGrid, which raises GridRefocused.
        /// </summary>
        private WxGrid _focusedGrid;
        #region "Properties"

        ///<summary>Gets or Sets the Employee User ID</summary>
        public string EmployeeID { get; set; }

        ///<summary>EMPLOYEE</summary>
        public EMPLOYEE Employee { get; set; }

        /// <summary>
        /// Read once in OnHandleCreated; null starts the Edit Grid toggle pressed, and later
        /// changes do not move the toggle.
        /// </summary>
        public bool? Editable { get; set; }
        /// <summary>
        /// Hides or shows the whole toolbar, including every button on it.
        /// </summary>
        public void ShowHideBar(bool value)
        {
            bar1.Visible = value;
        }

        #endregion Properties

        /// <summary>
        /// Effective ReLoad the grid DataSource
        /// </summary>
        public void ReloadDataSource()
        {
            // The bag list reloads first, so the detail query that follows uses the bag selection
            // left after the reload.
            wxGridView1.ReloadDataSource();
            ReloadToolBagDetails();
        }

        /// <summary>Initializes a new instance of the <see cref="ToolBagManagementControl" /> class.</summary>
        public ToolBagManagementControl()
        {
            this.InitializeComponent();
            // Both grids save custom views through the same default handler.
            wxGridView1.SaveCustomView += GridViewManager.DefaultSaveCustomViewHandler;
            wxGridView2.SaveCustomView += GridViewManager.DefaultSaveCustomViewHandler;
        }

        /// <summary>
        /// Skipped in the designer because it loads data; everything that needs live data or
        /// EmployeeID is wired here rather than in the constructor.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (!DesignMode)
            {
                BarManagerHelper.DisableCustomization(barManager1);

                // attach grid's first, need to avoid binding Selectionchange event to first grid
                wxGridView1.SelectionChanged -= wxGridView1_SelectionChanged;

                _toolbagBindingSource = new BindingSource();
                toolbagGrid.BindingSource = _toolbagBindingSource;
                toolbagGrid.EntityType = typeof(ToolBag);
                // RefreshButton_ItemClick calls this generator directly to fetch the bag rows.
                toolbagGrid.DataGenerator = new DataGeneratorHandler(GetToolBagData);
                _toolbagBindingSource.AddingNew += _toolbagBindingSource_AddingNew;


                // if employeeid was passed in and recorded and Driver then don't allow them to change it.
                toolbagGrid.MainGridView.Columns["EmployeeID"].OptionsColumn.ReadOnly = !string.IsNullOrEmpty(EmployeeID);
                // This load runs while SelectionChanged is detached, so DataReloaded can select
                // the focused row without reloading the detail grid, whose binding source and
                // generator are only set further down.
                wxGridView1.ReloadDataSource();
                // automatically set up all the edit repositories
                EditManager.Register(toolbagGrid);

                // From here on, every change in the bag selection reloads the details.
                wxGridView1.SelectionChanged += wxGridView1_SelectionChanged;
                this.toolbagGrid.Enter += new System.EventHandler(this.toolbagGrid_Enter);


                _tbdetailBindingSource = new BindingSource();
                tbdetailGrid.BindingSource = _tbdetailBindingSource;
                tbdetailGrid.EntityType = typeof(ToolBagDetail);
                tbdetailGrid.DataGenerator = new DataGeneratorHandler(GetToolBagDetailGrid);
                _tbdetailBindingSource.AddingNew += _tbdetailBindingSource_AddingNew;

                // The first detail load uses whatever bag row DataReloaded selected during the bag
                // load above.
                this.ReloadToolBagDetails();

                // automatically set up all the edit repositories
                EditManager.Register(tbdetailGrid);

                this.tbdetailGrid.Enter += new System.EventHandler(this.tbdetailGrid_Enter);
                // prep it so that on the first Enter toolbag will be focused.  (it is first)
                this._focusedGrid = toolbagGrid;
                this._lastFocused = tbdetailGrid;




                _splitterSaver = new ValviVik.CribMaster.UI.Util.SplitterPositionSaver(this.splitContainerControl1, "SPLITTER_ToolBag", true);
                barItemEditGrid.Down = this.Editable ?? true;
            }
        }

        /// <summary>
        /// Pre-links a new detail row to the focused bag's number; with no focused bag, NewObject
        /// stays null and the BindingSource falls back to its own default creation.
        /// </summary>
        void _tbdetailBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            ToolBag toolbag = this.wxGridView1.GetFocusedRow() as ToolBag;
            if (toolbag != null)
            {

                e.NewObject = ToolBagDetail.Create(toolbag.ToolBagNo);
            }
        }

        /// <summary>
        /// New bag rows take the EmployeeID given to the control, even when it is null or empty.
        /// </summary>
        void _toolbagBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Auto-poulate the New object.
            ToolBag o = ToolBag.Create();
            o.EmployeeID = EmployeeID;

            e.NewObject = o;
        }


        /// <summary>
        /// When ObjectListFactory recommends server mode for ToolBag, a paged list is used;
        /// otherwise the full editable list is used, with an empty filter in both cases.
        /// </summary>
        private System.Collections.IList GetToolBagData()
        {
            if (ObjectListFactory.ServerModeRecommended(typeof(ToolBag), string.Empty))
            {
                return ObjectListFactory.GetPagedEditableRootList(typeof(ToolBag), string.Empty, string.Empty);
            }

            return ToolBag.GetEditableRootList(string.Empty);

        }


        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // The grid gets focus when it displays a message box after deleting using CTRL+D
            // So, focus back to the field the user was editing last
            if (_lastFocused != null)
            {
                // The delegate is posted with BeginInvoke so it runs after the current Enter
                // processing, and FocusGrid also moves the toolbar target back to that grid.
                Action al = delegate
                {
                    _lastFocused.Focus();
                    FocusGrid(_lastFocused);
                };
                this.BeginInvoke(al);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Remembers the active grid so OnEnter can restore it.
            _lastFocused = FocusedGrid;
            base.OnLeave(e);
        }


        /// <summary>
        /// Gets the toolbag binding source.
        /// </summary>
        /// <value>The toolbag binding source.</value>
        public BindingSource toolbagBindingSource
        {
            get { return _toolbagBindingSource; }
        }

        /// <summary>
        /// Gets the toolbag grid.
        /// </summary>
        /// <value>The toolbag grid.</value>
        public WxGrid ToolbagGrid
        {
            get { return toolbagGrid; ; }
        }

        /// <summary>
        /// Gets the tool bag detail grid.
        /// </summary>
        /// <value>The tool bag detail grid.</value>
        public WxGrid ToolBagDetailGrid
        {
            get { return tbdetailGrid; }
        }

        /// <summary>
        /// Gets the selected toolbags.
        /// </summary>
        /// <returns>System.Collections.Generic.List&lt;System.Int32&gt;.</returns>
        private List<int> GetSelectedToolBags()
        {
            // Capacity equals the selected count, but rows whose data is not a ToolBag are
            // skipped, so the list can be shorter.
            List<int> selectedToolBagNumbers = new List<int>(toolbagGrid.MainGridView.SelectedRowsCount);
            foreach (Int32 selection in toolbagGrid.MainGridView.GetSelectedRows())
            {
                ToolBag tb = toolbagGrid.MainGridView.GetRow(selection) as ToolBag;
                if (tb != null) selectedToolBagNumbers.Add(tb.ToolBagNo);
            }
            return selectedToolBagNumbers;
        }

        /// <summary>
        /// Gets the tool bag detail grid.
        /// </summary>
        /// <returns>System.Collections.IList.</returns>
        private IList GetToolBagDetailGrid()
        {
            // Stays null when no bag is selected, so the detail grid gets no list rather than
            // every detail.
            IList tbdl = null;

            // The cursor is saved and then restored in finally, so a failing query never leaves
            // the wait cursor showing.
            Cursor cur = Cursor.Current;

            try
            {
                SQLFilterBuilder builder = new SQLFilterBuilder();

                List<int> selectedToolBagNumbers = GetSelectedToolBags();

                // optimization to avoid context switch with no data
                if (selectedToolBagNumbers.Count > 0)
                {
                    // For example, selected bags 3 and 7 give a ToolBagNo filter built from [3,
                    // 7], with its parameters passed separately to the query.
                    builder = ToolBag.GetListFilter(selectedToolBagNumbers, "ToolBagNo");
                    Cursor.Current = Cursors.WaitCursor;

                    tbdl = ToolBagDetail.GetEditableRootList(builder.GetFilterString(), string.Empty, builder.Parameters);
                }
            }
            finally
            {
                Cursor.Current = cur;
            }


            return tbdl;

        }

        /// <summary>Effectively reloads the toolbag details for the selected Toolbag. or If no Toolbag is selected none (empty list)</summary>
        private void ReloadToolBagDetails()
        {
            wxGridView2.ReloadDataSource();
        }


        /// <summary>
        /// Reloads the details for the new selection and makes the bag grid the toolbar target.
        /// </summary>
        void wxGridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            ReloadToolBagDetails();
            this.FocusGrid(toolbagGrid);
        }

        /// <summary>
        /// MultiSelect lets the selection be empty after a reload; selecting the focused row gives
        /// the detail grid a bag to show.
        /// </summary>
        private void wxGridView1_DataReloaded(object sender, EventArgs e)
        {
            if (wxGridView1.SelectedRowsCount == 0)
            {
                wxGridView1.SelectFocusedRow();
            }
        }

        private void barItemEditGrid_DownChanged(object sender, ItemClickEventArgs e)
        {
            EnableGridEditing(barItemEditGrid.Down);
        }

        /// <summary>
        /// The Edit Grid toggle switches both grids together, each view given its own entity type.
        /// </summary>
        private void EnableGridEditing(bool bEnable)
        {
            wxGridView1.EnableGridEditing(bEnable, typeof(ToolBag));
            wxGridView2.EnableGridEditing(bEnable, typeof(ToolBagDetail));
        }

        /// <summary>
        /// Newtoolbags the button_ item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void newtoolbagButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ToolbagGrid.MainGridView.AddNewRow();
        }
        /// <summary>
        /// Handles the ItemClick event of the newToolBagDetailButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        public void newToolBagDetailButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            tbdetailGrid.MainGridView.AddNewRow();
        }

        private void deleteButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts on the selected object of whichever grid was focused last; the
            // DeleteObjectRecord command receives this control and that object.
            object objSelected = this._focusedGrid.MainGridView.GetSelectedObject();

            Dispatcher.ExecuteCommand("DeleteObjectRecord", this, objSelected);
        }

        private void filterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the filter editor on the focused column of the target grid.
            _focusedGrid.MainGridView.ShowFilterEditor(_focusedGrid.MainGridView.FocusedColumn);
        }

        private void clearFilterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _focusedGrid.MainGridView.ClearSearch();
        }


        private void tbdetailGrid_Enter(object sender, EventArgs e)
        {
            this.FocusGrid(tbdetailGrid);
        }

        private void toolbagGrid_Enter(object sender, EventArgs e)
        {
            this.FocusGrid(toolbagGrid);
        }

        /// <summary>
        /// Focuses the grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void FocusGrid(WxGrid grid)
        {
            // Does nothing when the grid is unchanged, so GridRefocused fires only on an actual
            // switch.
            if (this._focusedGrid == grid)
            {
                return;
            }

            this._focusedGrid = grid;
            if (this.GridRefocused != null)
            {
                this.GridRefocused(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Raised each time the toolbar's target grid changes.
        /// </summary>
        public event EventHandler GridRefocused;

        /// <summary>
        /// Gets the focused grid.
        /// </summary>
        /// <value>The focused grid.</value>
        public WxGrid FocusedGrid
        {
            get { return this._focusedGrid; }
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click inside a data row only plays the system beep; clicks elsewhere do
            // nothing.
            if (sender is WxGrid && ((WxGrid)sender).MainGridView.MousePositionIsInRow())
            {
                SystemSounds.Beep.Play();
            }
        }

        private void helpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("CribMasterHelp", this);
        }

        private void RefreshButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Assigns the generator's result straight to the grid instead of going through the
            // view's reload, and then reloads the details.
            toolbagGrid.DataSource = toolbagGrid.DataGenerator();
            ReloadToolBagDetails();
        }

       
        internal ToolBag GetCurrentToolBag()
        {
            // Null when the view's selected object is not a ToolBag.
            return wxGridView1.GetSelectedObject() as ToolBag;
        }

        /// <summary>
        /// Builds a new bag with this control's EmployeeID and, from the focused bag, its name
        /// prefixed with "(Clone) " (so "Lathe" becomes "(Clone) Lathe"), User1 to User6, SiteID,
        /// and each detail's item number and quantity. With no focused bag, an empty bag is saved.
        /// </summary>
        private void cloneButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ToolBag toolbag = ToolBag.Create();
            toolbag.EmployeeID = EmployeeID;

            ToolBag clone = wxGridView1.GetFocusedRow() as ToolBag;
            if (clone != null)
            {
                toolbag.Name = "(Clone) " + clone.Name;
                toolbag.User1 = clone.User1;
                toolbag.User2 = clone.User2;
                toolbag.User3 = clone.User3;
                toolbag.User4 = clone.User4;
                toolbag.User5 = clone.User5;
                toolbag.User6 = clone.User6;
                toolbag.SiteID = clone.SiteID;
                foreach (ToolBagDetail x in clone.ToolBagDetailList)
                {
                    ToolBagDetail inx = toolbag.ToolBagDetailList.AddNew();
                    inx.ItemNumber = x.ItemNumber;
                    inx.Quantity = x.Quantity; ;
                }
            }
            // Save returns the stored instance, which carries the ToolBagNo used to locate the row
            // below.
            toolbag = toolbag.Save();

            // force data refresh
            ReloadDataSource();

            // get the new row focused, and linked row selected
            int focusedRow = this.ToolbagGrid.MainGridView.LocateByValue("ToolBagNo", toolbag.ToolBagNo);
            // LocateByValue returns int.MinValue when no row holds that number, and in that case
            // focus is left unchanged.
            if (focusedRow != int.MinValue)
            {
                this.ToolbagGrid.MainGridView.FocusedRowHandle = focusedRow;
                // Selecting the row raises SelectionChanged, which loads the clone's details into
                // the right grid.
                this.ToolbagGrid.MainGridView.SelectFocusedRow();
            }
        }

        private System.ComponentModel.IContainer components;
        private WxGrid tbdetailGrid;
        private WxGrid toolbagGrid;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// wxGridView2 is the detail grid's view and wxGridView1 is the bag grid's view; the code
        /// works through both them and their grids.
        /// </summary>
        private WxGridView wxGridView2;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem newtoolbagButton;
        private DevExpress.XtraBars.BarLargeButtonItem newtbdetailButton;
        private DevExpress.XtraBars.BarLargeButtonItem deleteButton;
        private DevExpress.XtraBars.BarLargeButtonItem filterButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearFilterButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem helpButton;
        private DevExpress.XtraBars.BarLargeButtonItem barItemEditGrid;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarLargeButtonItem RefreshButton;
        private DevExpress.XtraBars.BarLargeButtonItem cloneButton;

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created items such as barManager1, so they are
            // disposed along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the bag grid in the left splitter panel and the detail grid in the right one.
        /// It enables MultiSelect on the bag view only, wires DataReloaded and SelectionChanged on
        /// that view and DoubleClick on both grids, and links every toolbar button to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();

            this.tbdetailGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView2 = new ValviVik.CribMaster.UI.WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.newtoolbagButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.newtbdetailButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.cloneButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.helpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.filterButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearFilterButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.RefreshButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemEditGrid = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.toolbagGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.tbdetailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbagGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbdetailGrid
            // 
            this.tbdetailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbdetailGrid.Location = new System.Drawing.Point(0, 0);
            this.tbdetailGrid.MainView = this.wxGridView2;
            this.tbdetailGrid.MasterDetailMode = false;
            this.tbdetailGrid.MenuManager = this.barManager1;
            this.tbdetailGrid.Name = "tbdetailGrid";
            this.tbdetailGrid.Size = new System.Drawing.Size(602, 473);
            this.tbdetailGrid.TabIndex = 5;
            this.tbdetailGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.tbdetailGrid.ViewName = null;
            this.tbdetailGrid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            // 
            // wxGridView2
            // 
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.tbdetailGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.BestFitMaxRowCount = 50;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.newtoolbagButton,
            this.newtbdetailButton,
            this.deleteButton,
            this.filterButton,
            this.clearFilterButton,
            this.helpButton,
            this.barItemEditGrid,
            this.RefreshButton,
            this.cloneButton});
            this.barManager1.MaxItemId = 22;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 4";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newtoolbagButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newtbdetailButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.cloneButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearFilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditGrid, true)});
            this.bar1.Text = "Custom 4";
            // 
            // newtoolbagButton
            // 
            this.newtoolbagButton.Caption = "New Toolbag";
            this.newtoolbagButton.Hint = "New Toolbag";
            this.newtoolbagButton.Id = 0;
            this.newtoolbagButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.toolbag_add_32;
            this.newtoolbagButton.Name = "newtoolbagButton";
            toolTipTitleItem9.Text = "New toolbag";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Add a new toolbag record";
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem9);
            this.newtoolbagButton.SuperTip = superToolTip5;
            this.newtoolbagButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newtoolbagButton_ItemClick);
            // 
            // newtbdetailButton
            // 
            this.newtbdetailButton.Caption = "Add Item";
            this.newtbdetailButton.Hint = "Add Item";
            this.newtbdetailButton.Id = 1;
            this.newtbdetailButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.add_32;
            this.newtbdetailButton.Name = "newtbdetailButton";
            toolTipTitleItem10.Text = "New Item";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Add new item to selected toolbag";
            superToolTip6.Items.Add(toolTipTitleItem10);
            superToolTip6.Items.Add(toolTipItem10);
            this.newtbdetailButton.SuperTip = superToolTip6;
            this.newtbdetailButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newToolBagDetailButton_ItemClick);
            // 
            // cloneButton
            // 
            this.cloneButton.Caption = "Clone";
            this.cloneButton.Id = 21;
            this.cloneButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.bag_32_clone;
            this.cloneButton.Name = "cloneButton";
            this.cloneButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cloneButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete";
            this.deleteButton.Hint = "Delete";
            this.deleteButton.Id = 4;
            this.deleteButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteButton.Name = "deleteButton";
            toolTipTitleItem11.Text = "Delete";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Delete the selected item";
            superToolTip7.Items.Add(toolTipTitleItem11);
            superToolTip7.Items.Add(toolTipItem11);
            this.deleteButton.SuperTip = superToolTip7;
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteButton_ItemClick);
            // 
            // helpButton
            // 
            this.helpButton.Caption = "Help";
            this.helpButton.Hint = "Help";
            this.helpButton.Id = 13;
            this.helpButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.help_32;
            this.helpButton.Name = "helpButton";
            this.helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpButton_ItemClick);
            // 
            // filterButton
            // 
            this.filterButton.Caption = "Filter";
            this.filterButton.Hint = "Filter";
            this.filterButton.Id = 10;
            this.filterButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.filterButton.Name = "filterButton";
            toolTipTitleItem12.Text = "Filter";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Filter the records of the selected grid";
            superToolTip8.Items.Add(toolTipTitleItem12);
            superToolTip8.Items.Add(toolTipItem12);
            this.filterButton.SuperTip = superToolTip8;
            this.filterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.filterButton_ItemClick);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Caption = "Clear Filter";
            this.clearFilterButton.Hint = "Clear Filter";
            this.clearFilterButton.Id = 11;
            this.clearFilterButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.clearFilterButton.Name = "clearFilterButton";
            toolTipTitleItem13.Text = "Clear Filter";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Clear the filter on the selected grid";
            superToolTip9.Items.Add(toolTipTitleItem13);
            superToolTip9.Items.Add(toolTipItem13);
            this.clearFilterButton.SuperTip = superToolTip9;
            this.clearFilterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearFilterButton_ItemClick);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Caption = "Refresh";
            this.RefreshButton.Hint = "Refresh";
            this.RefreshButton.Id = 18;
            this.RefreshButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButton_ItemClick);
            // 
            // barItemEditGrid
            // 
            this.barItemEditGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemEditGrid.Caption = "Edit Grid";
            this.barItemEditGrid.Hint = "Edit data directly in grid";
            this.barItemEditGrid.Id = 14;
            this.barItemEditGrid.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.table_write_32;
            this.barItemEditGrid.Name = "barItemEditGrid";
            this.barItemEditGrid.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemEditGrid.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditGrid_DownChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(853, 65);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 538);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(853, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 65);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 473);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(853, 65);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 473);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("toolbagMember", "toolbag"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // toolbagGrid
            // 
            this.toolbagGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbagGrid.Location = new System.Drawing.Point(0, 0);
            this.toolbagGrid.MainView = this.wxGridView1;
            this.toolbagGrid.MasterDetailMode = false;
            this.toolbagGrid.MenuManager = this.barManager1;
            this.toolbagGrid.Name = "toolbagGrid";
            this.toolbagGrid.Size = new System.Drawing.Size(246, 473);
            this.toolbagGrid.TabIndex = 4;
            this.toolbagGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.toolbagGrid.ViewName = null;
            this.toolbagGrid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            // 
            // wxGridView1
            // 
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.toolbagGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.BestFitMaxRowCount = 50;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.DataReloaded += new System.EventHandler(this.wxGridView1_DataReloaded);
            this.wxGridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.wxGridView1_SelectionChanged);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 65);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.toolbagGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.tbdetailGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(853, 473);
            this.splitContainerControl1.SplitterPosition = 246;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ToolBagManagementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ToolBagManagementControl";
            this.Size = new System.Drawing.Size(853, 538);
            ((System.ComponentModel.ISupportInitialize)(this.tbdetailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbagGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
