namespace ValviVik.ATR.Controls
{
    partial class AdjustCountScreen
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.homeAllMotorsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openAllLockersButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.adjustButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.countedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.serialCountButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.showCountedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.changeStatusButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemInfoButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.resetButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.showWeightAnalysisButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.zeroAllScalesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.expandButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.upButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.downButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.serialSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.stationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn13});
            this.gridView2.DefaultRelationIndex = 1;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.ReadOnly = true;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsDetail.ShowDetailTabs = false;
            this.gridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView2_RowClick);
            this.gridView2.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView2_RowCellStyle);
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Serial ID";
            this.gridColumn10.FieldName = "SerialId";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            this.gridColumn10.Width = 191;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Status";
            this.gridColumn11.FieldName = "Status";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 2;
            this.gridColumn11.Width = 257;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Count";
            this.gridColumn13.FieldName = "Count";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            // 
            // gridControl1
            // 
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "Level1";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(3, 3);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(542, 596);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView2});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn12,
            this.gridColumn14,
            this.gridColumn7,
            this.gridColumn15,
            this.gridColumn16});
            this.gridView1.DefaultRelationIndex = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.MasterRowEmpty += new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(this.gridView1_MasterRowEmpty);
            this.gridView1.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.gridView1_MasterRowGetLevelDefaultView);
            this.gridView1.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gridView1_MasterRowGetChildList);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "CribBin";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Item ID";
            this.gridColumn2.FieldName = "Item";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Quantity";
            this.gridColumn3.FieldName = "BinQuantity";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Description1";
            this.gridColumn4.FieldName = "Description1";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Description2";
            this.gridColumn5.FieldName = "Description2";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Group";
            this.gridColumn6.FieldName = "gridColumn6";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Bin Comment";
            this.gridColumn8.FieldName = "Comments";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 6;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "gridColumn9";
            this.gridColumn9.FieldName = "gridColumn9";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 7;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Unit Weight";
            this.gridColumn12.DisplayFormat.FormatString = "N4";
            this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn12.FieldName = "UnitWeight";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 8;
            this.gridColumn12.Width = 144;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Mfr #";
            this.gridColumn14.FieldName = "gridColumn14";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 9;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Serialized";
            this.gridColumn7.FieldName = "IsSerialized";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Item Type";
            this.gridColumn15.FieldName = "gridColumn15";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 10;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.homeAllMotorsButton,
            this.openAllLockersButton,
            this.openButton,
            this.adjustButton,
            this.countedButton,
            this.resetButton,
            this.upButton,
            this.downButton,
            this.searchButton,
            this.clearSearchButton,
            this.changeStatusButton,
            this.serialSearchButton,
            this.showWeightAnalysisButton,
            this.zeroAllScalesButton,
            this.itemInfoButton,
            this.showCountedButton,
            this.expandButton,
            this.serialCountButton});
            this.barManager1.MaxItemId = 18;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.homeAllMotorsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openAllLockersButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.countedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.serialCountButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.showCountedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeStatusButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemInfoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.showWeightAnalysisButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.zeroAllScalesButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.expandButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.upButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.downButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.serialSearchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // homeAllMotorsButton
            // 
            this.homeAllMotorsButton.Caption = "Home All Motors";
            this.homeAllMotorsButton.Id = 0;
            this.homeAllMotorsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.home_all_motors2_32;
            this.homeAllMotorsButton.Name = "homeAllMotorsButton";
            this.homeAllMotorsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.homeAllMotorsButton_ItemClick);
            // 
            // openAllLockersButton
            // 
            this.openAllLockersButton.Caption = "Open All Lockers";
            this.openAllLockersButton.Id = 1;
            this.openAllLockersButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.home_all_motors_32;
            this.openAllLockersButton.Name = "openAllLockersButton";
            this.openAllLockersButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openAllLockersButton_ItemClick);
            // 
            // openButton
            // 
            this.openButton.Caption = "Open";
            this.openButton.Id = 2;
            this.openButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.door_32;
            this.openButton.Name = "openButton";
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
            // 
            // adjustButton
            // 
            this.adjustButton.Caption = "Adjust";
            this.adjustButton.Id = 3;
            this.adjustButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.adjust_PO;
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustButton_ItemClick);
            // 
            // countedButton
            // 
            this.countedButton.Caption = "Count";
            this.countedButton.Id = 4;
            this.countedButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.counted_32;
            this.countedButton.Name = "countedButton";
            this.countedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.countedButton_ItemClick);
            // 
            // serialCountButton
            // 
            this.serialCountButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.serialCountButton.Caption = "Serialized";
            this.serialCountButton.Id = 17;
            this.serialCountButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.select_item_32;
            this.serialCountButton.Name = "serialCountButton";
            this.serialCountButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.serialCountButton_DownChanged);
            // 
            // showCountedButton
            // 
            this.showCountedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.showCountedButton.Caption = "Show Uncounted";
            this.showCountedButton.Id = 15;
            this.showCountedButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.new_Bin_with_tool_32;
            this.showCountedButton.Name = "showCountedButton";
            this.showCountedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.showCountedButton_DownChanged);
            // 
            // changeStatusButton
            // 
            this.changeStatusButton.Caption = "Change Status";
            this.changeStatusButton.Id = 11;
            this.changeStatusButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.serial_staus_32;
            this.changeStatusButton.Name = "changeStatusButton";
            this.changeStatusButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.changeStatusButton_ItemClick);
            // 
            // itemInfoButton
            // 
            this.itemInfoButton.Caption = "Item Info";
            this.itemInfoButton.Id = 14;
            this.itemInfoButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.select_item_32;
            this.itemInfoButton.Name = "itemInfoButton";
            this.itemInfoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemInfoButton_ItemClick);
            // 
            // resetButton
            // 
            this.resetButton.Caption = "Refresh";
            this.resetButton.Id = 5;
            this.resetButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.reset_32;
            this.resetButton.Name = "resetButton";
            this.resetButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetButton_ItemClick);
            // 
            // showWeightAnalysisButton
            // 
            this.showWeightAnalysisButton.Caption = "Weight Analysis";
            this.showWeightAnalysisButton.Id = 13;
            this.showWeightAnalysisButton.ImageOptions.Image = global::ValviVik.ATR.Controls.Properties.Resources.report_zoom_32;
            this.showWeightAnalysisButton.Name = "showWeightAnalysisButton";
            this.showWeightAnalysisButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.showWeightAnalysisButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showWeightAnalysisButton_ItemClick);
            // 
            // zeroAllScalesButton
            // 
            this.zeroAllScalesButton.Caption = "Zero All Scales";
            this.zeroAllScalesButton.Id = 14;
            this.zeroAllScalesButton.ImageOptions.Image = global::ValviVik.ATR.Controls.Properties.Resources.home_all_motors_32;
            this.zeroAllScalesButton.Name = "zeroAllScalesButton";
            this.zeroAllScalesButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.zeroAllScalesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zeroAllScalesButton_ItemClick);
            // 
            // expandButton
            // 
            this.expandButton.Caption = "Expand All";
            this.expandButton.Id = 16;
            this.expandButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.tools_add_32;
            this.expandButton.Name = "expandButton";
            this.expandButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.expandButton_ItemClick);
            // 
            // upButton
            // 
            this.upButton.Caption = "Page Up";
            this.upButton.Id = 7;
            this.upButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.upButton.Name = "upButton";
            this.upButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.upButton_ItemClick);
            // 
            // downButton
            // 
            this.downButton.Caption = "Page Down";
            this.downButton.Id = 8;
            this.downButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.downButton.Name = "downButton";
            this.downButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.downButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 9;
            this.searchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // serialSearchButton
            // 
            this.serialSearchButton.Caption = "Serial Search";
            this.serialSearchButton.Id = 12;
            this.serialSearchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Bin_with_tool_32;
            this.serialSearchButton.Name = "serialSearchButton";
            this.serialSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.serialSearchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Id = 10;
            this.clearSearchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(850, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 602);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(850, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 602);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(548, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(302, 602);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(548, 602);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(548, 602);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(546, 600);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "Weight Analysis";
            this.barLargeButtonItem1.Id = 13;
            this.barLargeButtonItem1.ImageOptions.Image = global::ValviVik.ATR.Controls.Properties.Resources.report_zoom_32;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Serial ID";
            this.gridColumn16.FieldName = "FirstSerialID";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 11;
            // 
            // AdjustCountScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AdjustCountScreen";
            this.Size = new System.Drawing.Size(850, 602);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem homeAllMotorsButton;
        private DevExpress.XtraBars.BarLargeButtonItem openAllLockersButton;
        private DevExpress.XtraBars.BarLargeButtonItem openButton;
        private DevExpress.XtraBars.BarLargeButtonItem adjustButton;
        private DevExpress.XtraBars.BarLargeButtonItem countedButton;
        private DevExpress.XtraBars.BarLargeButtonItem resetButton;
        private DevExpress.XtraBars.BarLargeButtonItem upButton;
        private DevExpress.XtraBars.BarLargeButtonItem downButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private System.Windows.Forms.BindingSource stationBindingSource;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarLargeButtonItem changeStatusButton;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarLargeButtonItem serialSearchButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraBars.BarLargeButtonItem showWeightAnalysisButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem zeroAllScalesButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraBars.BarLargeButtonItem itemInfoButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraBars.BarLargeButtonItem showCountedButton;
        private DevExpress.XtraBars.BarLargeButtonItem expandButton;
        private DevExpress.XtraBars.BarLargeButtonItem serialCountButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
    }
}
