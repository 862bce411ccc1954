namespace ValviVik.CribMaster.UI.Controls
{
    partial class CribBinListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            this.binGrid = new WxGrid();
            this.wxGridView2 = new WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.newCribButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.newBinButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.newItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.propertiesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.examineButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.binToReworkButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.adjustButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.transferButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allCribsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.warehouseButton = new DevExpress.XtraBars.BarLargeButtonItem();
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
            this.cribGrid = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.binGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // binGrid
            // 
            this.binGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.binGrid.Location = new System.Drawing.Point(0, 0);
            this.binGrid.MainView = this.wxGridView2;
            this.binGrid.MasterDetailMode = false;
            this.binGrid.MenuManager = this.barManager1;
            this.binGrid.Name = "binGrid";
            this.binGrid.Size = new System.Drawing.Size(441, 478);
            this.binGrid.TabIndex = 5;
            this.binGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.binGrid.ViewName = null;
            this.binGrid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.binGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.DataReloaded += new System.EventHandler(this.wxGridView2_DataReloaded);
            this.wxGridView2.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView2_ShowingEditor);
            this.wxGridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView2_FocusedRowChanged);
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
            this.newCribButton,
            this.newBinButton,
            this.newItemButton,
            this.propertiesButton,
            this.deleteButton,
            this.examineButton,
            this.binToReworkButton,
            this.adjustButton,
            this.transferButton,
            this.allCribsButton,
            this.filterButton,
            this.clearFilterButton,
            this.helpButton,
            this.barItemEditGrid,
            this.RefreshButton,
            this.warehouseButton});
            this.barManager1.MaxItemId = 20;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.newCribButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.examineButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.binToReworkButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.transferButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allCribsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.warehouseButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearFilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditGrid, true)});
            this.bar1.Text = "Custom 4";
            // 
            // newCribButton
            // 
            this.newCribButton.Caption = "New Crib";
            this.newCribButton.Id = 0;
            this.newCribButton.LargeGlyph = Properties.Resources.folder_add_32;
            this.newCribButton.Name = "newCribButton";
            toolTipTitleItem1.Text = "New Crib";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Add a new crib record";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.newCribButton.SuperTip = superToolTip1;
            this.newCribButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newCribButton_ItemClick);
            // 
            // newBinButton
            // 
            this.newBinButton.Caption = "New Bin";
            this.newBinButton.Id = 1;
            this.newBinButton.LargeGlyph = Properties.Resources.cabinet_add_32;
            this.newBinButton.Name = "newBinButton";
            toolTipTitleItem2.Text = "New Bin";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Add a new bin selected crib";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.newBinButton.SuperTip = superToolTip2;
            this.newBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newBinButton_ItemClick);
            // 
            // newItemButton
            // 
            this.newItemButton.Caption = "New Item";
            this.newItemButton.Id = 2;
            this.newItemButton.LargeGlyph = Properties.Resources.tools_add_32;
            this.newItemButton.Name = "newItemButton";
            toolTipTitleItem3.Text = "New Item";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Create a new inventory item\r\n";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.newItemButton.SuperTip = superToolTip3;
            this.newItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newItemButton_ItemClick);
            // 
            // propertiesButton
            // 
            this.propertiesButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.propertiesButton.Caption = "Properties";
            this.propertiesButton.Id = 3;
            this.propertiesButton.LargeGlyph = Properties.Resources.edit_info_32;
            this.propertiesButton.Name = "propertiesButton";
            toolTipTitleItem4.Text = "Properties";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Edit properties of the selected item";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.propertiesButton.SuperTip = superToolTip4;
            this.propertiesButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.propertiesButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete";
            this.deleteButton.Id = 4;
            this.deleteButton.LargeGlyph = Properties.Resources.close_32;
            this.deleteButton.Name = "deleteButton";
            toolTipTitleItem5.Text = "Delete";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Delete the selected item";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.deleteButton.SuperTip = superToolTip5;
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteButton_ItemClick);
            // 
            // examineButton
            // 
            this.examineButton.Caption = "Examine";
            this.examineButton.Id = 5;
            this.examineButton.LargeGlyph = Properties.Resources.tools_zoom_32;
            this.examineButton.Name = "examineButton";
            toolTipTitleItem6.Text = "Examine";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Examine details for item in selected bin";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.examineButton.SuperTip = superToolTip6;
            this.examineButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.examineButton_ItemClick);
            // 
            // binToReworkButton
            // 
            this.binToReworkButton.Caption = "Rework";
            this.binToReworkButton.Id = 6;
            this.binToReworkButton.LargeGlyph = Properties.Resources.bin_to_rework_32;
            this.binToReworkButton.Name = "binToReworkButton";
            toolTipTitleItem7.Text = "Rework";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Put item into pending rework status";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.binToReworkButton.SuperTip = superToolTip7;
            this.binToReworkButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.binToReworkButton_ItemClick);
            // 
            // adjustButton
            // 
            this.adjustButton.Caption = "Adjust";
            this.adjustButton.Id = 7;
            this.adjustButton.LargeGlyph = Properties.Resources.cabinet_32_adjust;
            this.adjustButton.Name = "adjustButton";
            toolTipTitleItem8.Text = "Adjust";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Adjust item count for bin";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.adjustButton.SuperTip = superToolTip8;
            this.adjustButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustButton_ItemClick);
            // 
            // transferButton
            // 
            this.transferButton.Caption = "Transfer";
            this.transferButton.Id = 8;
            this.transferButton.LargeGlyph = Properties.Resources.cabinet_next_32;
            this.transferButton.Name = "transferButton";
            toolTipTitleItem9.Text = "Transfer";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Transfer items from selected bin to another";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.transferButton.SuperTip = superToolTip9;
            this.transferButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.transferButton_ItemClick);
            // 
            // allCribsButton
            // 
            this.allCribsButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.allCribsButton.Caption = "All Cribs";
            this.allCribsButton.Id = 9;
            this.allCribsButton.LargeGlyph = Properties.Resources.cabinet_down_32;
            this.allCribsButton.Name = "allCribsButton";
            toolTipTitleItem10.Text = "All Cribs";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Toggle list display to show this crib or all cribs";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.allCribsButton.SuperTip = superToolTip10;
            this.allCribsButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.allCribsButton_DownChanged);
            // 
            // warehouseButton
            // 
            this.warehouseButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.warehouseButton.Caption = "Warehouse";
            this.warehouseButton.Glyph = Properties.Resources.location_zoom_32;
            this.warehouseButton.Hint = "Toggle view contents between Data Warehouse and local database";
            this.warehouseButton.Id = 19;
            this.warehouseButton.Name = "warehouseButton";
            this.warehouseButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.warehouseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.warehouseButton_ItemClick);
            // 
            // helpButton
            // 
            this.helpButton.Caption = "Help";
            this.helpButton.Id = 13;
            this.helpButton.LargeGlyph = Properties.Resources.help_32;
            this.helpButton.Name = "helpButton";
            this.helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpButton_ItemClick);
            // 
            // filterButton
            // 
            this.filterButton.Caption = "Filter";
            this.filterButton.Id = 10;
            this.filterButton.LargeGlyph = Properties.Resources.table_zoom_32;
            this.filterButton.Name = "filterButton";
            toolTipTitleItem11.Text = "Filter";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Filter the records of the selected grid";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.filterButton.SuperTip = superToolTip11;
            this.filterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.filterButton_ItemClick);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Caption = "Clear Filter";
            this.clearFilterButton.Id = 11;
            this.clearFilterButton.LargeGlyph = Properties.Resources.table_close_32;
            this.clearFilterButton.Name = "clearFilterButton";
            toolTipTitleItem12.Text = "Clear Filter";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Clear the filter on the selected grid";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.clearFilterButton.SuperTip = superToolTip12;
            this.clearFilterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearFilterButton_ItemClick);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Caption = "Refresh";
            this.RefreshButton.Id = 18;
            this.RefreshButton.LargeGlyph = Properties.Resources.refresh_32;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButton_ItemClick);
            // 
            // barItemEditGrid
            // 
            this.barItemEditGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemEditGrid.Caption = "Edit Grid";
            this.barItemEditGrid.Glyph = Properties.Resources.table_write_32;
            this.barItemEditGrid.Hint = "Edit data directly in grid";
            this.barItemEditGrid.Id = 14;
            this.barItemEditGrid.Name = "barItemEditGrid";
            this.barItemEditGrid.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemEditGrid.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditGrid_DownChanged);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // cribGrid
            // 
            this.cribGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cribGrid.Location = new System.Drawing.Point(0, 0);
            this.cribGrid.MainView = this.wxGridView1;
            this.cribGrid.MasterDetailMode = false;
            this.cribGrid.MenuManager = this.barManager1;
            this.cribGrid.Name = "cribGrid";
            this.cribGrid.Size = new System.Drawing.Size(406, 478);
            this.cribGrid.TabIndex = 4;
            this.cribGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.cribGrid.ViewName = null;
            this.cribGrid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.cribGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.DataReloaded += new System.EventHandler(this.wxGridView1_DataReloaded);
            this.wxGridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.wxGridView1_RowCellStyle);
            this.wxGridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.wxGridView1_SelectionChanged);
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 60);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.cribGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.binGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(853, 478);
            this.splitContainerControl1.SplitterPosition = 406;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // CribBinListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CribBinListControl";
            this.Size = new System.Drawing.Size(853, 538);
            ((System.ComponentModel.ISupportInitialize)(this.binGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private WxGrid binGrid;
        private WxGrid cribGrid;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private WxGridView wxGridView2;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem newCribButton;
        private DevExpress.XtraBars.BarLargeButtonItem newBinButton;
        private DevExpress.XtraBars.BarLargeButtonItem newItemButton;
        private DevExpress.XtraBars.BarLargeButtonItem propertiesButton;
        private DevExpress.XtraBars.BarLargeButtonItem deleteButton;
        private DevExpress.XtraBars.BarLargeButtonItem examineButton;
        private DevExpress.XtraBars.BarLargeButtonItem binToReworkButton;
        private DevExpress.XtraBars.BarLargeButtonItem adjustButton;
        private DevExpress.XtraBars.BarLargeButtonItem transferButton;
        private DevExpress.XtraBars.BarLargeButtonItem allCribsButton;
        private DevExpress.XtraBars.BarLargeButtonItem filterButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearFilterButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem helpButton;
        private DevExpress.XtraBars.BarLargeButtonItem barItemEditGrid;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarLargeButtonItem RefreshButton;
        private DevExpress.XtraBars.BarLargeButtonItem warehouseButton;
    }
}
