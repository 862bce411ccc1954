namespace ValviVik.ATR.Controls.Screens
{
  partial class ReceiveScreen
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.binCommentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.openAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.validateWeightsButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.rfidValidationButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.assignItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.assignBinButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
      this.adjustButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.closeAllPOsButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.newBinButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.selectItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.resetItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.selectPoButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.resetPoButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.receiveButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.resetButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.receiveBackgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.imageToolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
      this.layoutControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      this.SuspendLayout();
      // 
      // layoutControl1
      // 
      this.layoutControl1.AllowCustomizationMenu = false;
      this.layoutControl1.Controls.Add(this.gridControl1);
      this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl1.Location = new System.Drawing.Point(0, 0);
      this.layoutControl1.Name = "layoutControl1";
      this.layoutControl1.Root = this.layoutControlGroup1;
      this.layoutControl1.Size = new System.Drawing.Size(545, 514);
      this.layoutControl1.TabIndex = 0;
      this.layoutControl1.Text = "layoutControl1";
      // 
      // gridControl1
      // 
      this.gridControl1.Location = new System.Drawing.Point(3, 3);
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
      this.gridControl1.Size = new System.Drawing.Size(539, 508);
      this.gridControl1.TabIndex = 4;
      this.gridControl1.ToolTipController = this.toolTipController1;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 14.25F);
      this.gridView1.Appearance.Row.Options.UseFont = true;
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn15,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn5,
            this.gridColumn4,
            this.gridColumn6,
            this.binCommentColumn,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn13,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn14});
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
      this.gridView1.OptionsFilter.AllowFilterEditor = false;
      this.gridView1.OptionsMenu.EnableFooterMenu = false;
      this.gridView1.OptionsSelection.MultiSelect = true;
      this.gridView1.OptionsView.ColumnAutoWidth = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
      this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
      this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
      this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
      this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
      // 
      // gridColumn15
      // 
      this.gridColumn15.Caption = "Image";
      this.gridColumn15.ColumnEdit = this.repositoryItemPictureEdit1;
      this.gridColumn15.FieldName = "gridColumn15";
      this.gridColumn15.Name = "gridColumn15";
      this.gridColumn15.UnboundType = DevExpress.Data.UnboundColumnType.Object;
      this.gridColumn15.Visible = true;
      this.gridColumn15.VisibleIndex = 15;
      // 
      // repositoryItemPictureEdit1
      // 
      this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
      this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
      // 
      // gridColumn1
      // 
      this.gridColumn1.Caption = "Seq";
      this.gridColumn1.FieldName = "OriginalSeqNo";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 0;
      this.gridColumn1.Width = 62;
      // 
      // gridColumn2
      // 
      this.gridColumn2.Caption = "Ordered";
      this.gridColumn2.FieldName = "Quantity";
      this.gridColumn2.Name = "gridColumn2";
      this.gridColumn2.Visible = true;
      this.gridColumn2.VisibleIndex = 1;
      // 
      // gridColumn3
      // 
      this.gridColumn3.Caption = "Receive";
      this.gridColumn3.FieldName = "RecdQuantity";
      this.gridColumn3.Name = "gridColumn3";
      this.gridColumn3.Visible = true;
      this.gridColumn3.VisibleIndex = 2;
      // 
      // gridColumn5
      // 
      this.gridColumn5.Caption = "Crib/Bin";
      this.gridColumn5.FieldName = "CribBin";
      this.gridColumn5.Name = "gridColumn5";
      this.gridColumn5.Visible = true;
      this.gridColumn5.VisibleIndex = 3;
      this.gridColumn5.Width = 89;
      // 
      // gridColumn4
      // 
      this.gridColumn4.Caption = "Description";
      this.gridColumn4.FieldName = "ItemDescription";
      this.gridColumn4.Name = "gridColumn4";
      this.gridColumn4.Visible = true;
      this.gridColumn4.VisibleIndex = 6;
      this.gridColumn4.Width = 269;
      // 
      // gridColumn6
      // 
      this.gridColumn6.Caption = "Description2";
      this.gridColumn6.FieldName = "Description2";
      this.gridColumn6.Name = "gridColumn6";
      this.gridColumn6.Visible = true;
      this.gridColumn6.VisibleIndex = 7;
      this.gridColumn6.Width = 314;
      // 
      // binCommentColumn
      // 
      this.binCommentColumn.Caption = "Bin Comments";
      this.binCommentColumn.FieldName = "binCommentColumn";
      this.binCommentColumn.Name = "binCommentColumn";
      this.binCommentColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
      this.binCommentColumn.Visible = true;
      this.binCommentColumn.VisibleIndex = 8;
      this.binCommentColumn.Width = 293;
      // 
      // gridColumn7
      // 
      this.gridColumn7.Caption = "Confirm";
      this.gridColumn7.FieldName = "ConfirmNumber";
      this.gridColumn7.Name = "gridColumn7";
      this.gridColumn7.Visible = true;
      this.gridColumn7.VisibleIndex = 9;
      // 
      // gridColumn8
      // 
      this.gridColumn8.Caption = "Item ID";
      this.gridColumn8.FieldName = "Item";
      this.gridColumn8.Name = "gridColumn8";
      this.gridColumn8.Visible = true;
      this.gridColumn8.VisibleIndex = 4;
      // 
      // gridColumn9
      // 
      this.gridColumn9.Caption = "New CribBin";
      this.gridColumn9.FieldName = "AlternateCribBinForReceive";
      this.gridColumn9.Name = "gridColumn9";
      this.gridColumn9.Visible = true;
      this.gridColumn9.VisibleIndex = 10;
      // 
      // gridColumn10
      // 
      this.gridColumn10.Caption = "PO No";
      this.gridColumn10.FieldName = "PONumber";
      this.gridColumn10.Name = "gridColumn10";
      this.gridColumn10.Visible = true;
      this.gridColumn10.VisibleIndex = 11;
      // 
      // gridColumn13
      // 
      this.gridColumn13.Caption = "Vendor PO";
      this.gridColumn13.FieldName = "VendorPONumber";
      this.gridColumn13.Name = "gridColumn13";
      this.gridColumn13.Visible = true;
      this.gridColumn13.VisibleIndex = 12;
      // 
      // gridColumn11
      // 
      this.gridColumn11.Caption = "Supplier";
      this.gridColumn11.FieldName = "VendorNumber";
      this.gridColumn11.Name = "gridColumn11";
      this.gridColumn11.Visible = true;
      this.gridColumn11.VisibleIndex = 13;
      // 
      // gridColumn12
      // 
      this.gridColumn12.Caption = "UPC";
      this.gridColumn12.FieldName = "UPCCode";
      this.gridColumn12.Name = "gridColumn12";
      this.gridColumn12.Visible = true;
      this.gridColumn12.VisibleIndex = 14;
      // 
      // gridColumn14
      // 
      this.gridColumn14.Caption = "gridColumn14";
      this.gridColumn14.FieldName = "gridColumn14";
      this.gridColumn14.Name = "gridColumn14";
      this.gridColumn14.UnboundType = DevExpress.Data.UnboundColumnType.String;
      this.gridColumn14.Visible = true;
      this.gridColumn14.VisibleIndex = 5;
      this.gridColumn14.Width = 342;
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
      this.layoutControlGroup1.Size = new System.Drawing.Size(545, 514);
      this.layoutControlGroup1.Text = "layoutControlGroup1";
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.gridControl1;
      this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(543, 512);
      this.layoutControlItem1.Text = "layoutControlItem1";
      this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextToControlDistance = 0;
      this.layoutControlItem1.TextVisible = false;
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
            this.openButton,
            this.adjustButton,
            this.closeAllPOsButton,
            this.newBinButton,
            this.selectItemButton,
            this.resetItemButton,
            this.selectPoButton,
            this.resetPoButton,
            this.receiveButton,
            this.resetButton,
            this.pageUpButton,
            this.pageDownButton,
            this.searchButton,
            this.clearSearchButton,
            this.openAllButton,
            this.rfidValidationButton,
            this.assignItemButton,
            this.assignBinButton,
            this.validateWeightsButton,
            this.barLargeButtonItem1});
      this.barManager1.MaxItemId = 26;
      // 
      // bar1
      // 
      this.bar1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bar1.Appearance.Options.UseFont = true;
      this.bar1.BarName = "Tools";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
      this.bar1.FloatLocation = new System.Drawing.Point(764, 224);
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.validateWeightsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.rfidValidationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeAllPOsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newBinButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectItemButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectPoButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetPoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.receiveButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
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
      // openButton
      // 
      this.openButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
      this.openButton.Caption = "Open";
      this.openButton.Enabled = false;
      this.openButton.Id = 2;
      this.openButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.door_32;
      this.openButton.Name = "openButton";
      this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
      // 
      // openAllButton
      // 
      this.openAllButton.Caption = "Open All";
      this.openAllButton.Id = 19;
      this.openAllButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.home_all_motors_32;
      this.openAllButton.Name = "openAllButton";
      this.openAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openAllButton_ItemClick);
      // 
      // validateWeightsButton
      // 
      this.validateWeightsButton.Caption = "Validate Weights";
      this.validateWeightsButton.Id = 23;
      this.validateWeightsButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.adjust;
      this.validateWeightsButton.Name = "validateWeightsButton";
      this.validateWeightsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.validateWeightsButton_ItemClick);
      // 
      // rfidValidationButton
      // 
      this.rfidValidationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.rfidValidationButton.Caption = "RFID Validation";
      this.rfidValidationButton.Id = 20;
      this.rfidValidationButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.rfid_details_32;
      this.rfidValidationButton.Name = "rfidValidationButton";
      this.rfidValidationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.rfidValidationButton_DownChanged);
      // 
      // assignItemButton
      // 
      this.assignItemButton.Caption = "Assign Item";
      this.assignItemButton.Id = 21;
      this.assignItemButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.assign_32;
      this.assignItemButton.Name = "assignItemButton";
      this.assignItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.assignItemButton_ItemClick);
      // 
      // assignBinButton
      // 
      this.assignBinButton.Caption = "Assign Bin";
      this.assignBinButton.Id = 22;
      this.assignBinButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.assign_32;
      this.assignBinButton.Name = "assignBinButton";
      this.assignBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.assignBinButton_ItemClick);
      // 
      // barLargeButtonItem1
      // 
      this.barLargeButtonItem1.Caption = "Item Info";
      this.barLargeButtonItem1.Id = 25;
      this.barLargeButtonItem1.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.tools_next_32;
      this.barLargeButtonItem1.Name = "barLargeButtonItem1";
      this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick_1);
      // 
      // adjustButton
      // 
      this.adjustButton.Caption = "Adjust";
      this.adjustButton.Enabled = false;
      this.adjustButton.Id = 3;
      this.adjustButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.adjust_PO;
      this.adjustButton.Name = "adjustButton";
      this.adjustButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustButton_ItemClick);
      // 
      // closeAllPOsButton
      // 
      this.closeAllPOsButton.Caption = "Close all POs";
      this.closeAllPOsButton.Enabled = false;
      this.closeAllPOsButton.Id = 15;
      this.closeAllPOsButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.closeall_POs;
      this.closeAllPOsButton.Name = "closeAllPOsButton";
      this.closeAllPOsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeAllPOsButton_ItemClick);
      // 
      // newBinButton
      // 
      this.newBinButton.Caption = "New Bin";
      this.newBinButton.Enabled = false;
      this.newBinButton.Id = 4;
      this.newBinButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.new_Bin_with_tool_32;
      this.newBinButton.Name = "newBinButton";
      this.newBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newBinButton_ItemClick);
      // 
      // selectItemButton
      // 
      this.selectItemButton.Caption = "Select Item";
      this.selectItemButton.Enabled = false;
      this.selectItemButton.Id = 5;
      this.selectItemButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.select_item_32;
      this.selectItemButton.Name = "selectItemButton";
      this.selectItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectItemButton_ItemClick);
      // 
      // resetItemButton
      // 
      this.resetItemButton.Caption = "Reset Item";
      this.resetItemButton.Enabled = false;
      this.resetItemButton.Id = 6;
      this.resetItemButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.reset_item_32;
      this.resetItemButton.Name = "resetItemButton";
      this.resetItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetItemButton_ItemClick);
      // 
      // selectPoButton
      // 
      this.selectPoButton.Caption = "Select PO";
      this.selectPoButton.Enabled = false;
      this.selectPoButton.Id = 7;
      this.selectPoButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.select_PO_32;
      this.selectPoButton.Name = "selectPoButton";
      this.selectPoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectPoButton_ItemClick);
      // 
      // resetPoButton
      // 
      this.resetPoButton.Caption = "Reset PO";
      this.resetPoButton.Enabled = false;
      this.resetPoButton.Id = 8;
      this.resetPoButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.reset_PO_32;
      this.resetPoButton.Name = "resetPoButton";
      this.resetPoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetPoButton_ItemClick);
      // 
      // receiveButton
      // 
      this.receiveButton.Caption = "Receive";
      this.receiveButton.Enabled = false;
      this.receiveButton.Id = 9;
      this.receiveButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.receive_32;
      this.receiveButton.Name = "receiveButton";
      this.receiveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.receiveButton_ItemClick);
      // 
      // resetButton
      // 
      this.resetButton.Caption = "Reset";
      this.resetButton.Id = 10;
      this.resetButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.reset_32;
      this.resetButton.Name = "resetButton";
      this.resetButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetButton_ItemClick);
      // 
      // pageUpButton
      // 
      this.pageUpButton.Caption = "Page Up";
      this.pageUpButton.Id = 11;
      this.pageUpButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
      this.pageUpButton.Name = "pageUpButton";
      this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
      // 
      // pageDownButton
      // 
      this.pageDownButton.Caption = "Page Down";
      this.pageDownButton.Id = 12;
      this.pageDownButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
      this.pageDownButton.Name = "pageDownButton";
      this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
      // 
      // searchButton
      // 
      this.searchButton.Caption = "Search";
      this.searchButton.Id = 13;
      this.searchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
      this.searchButton.Name = "searchButton";
      this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
      // 
      // clearSearchButton
      // 
      this.clearSearchButton.Caption = "Clear Search";
      this.clearSearchButton.Id = 14;
      this.clearSearchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
      this.clearSearchButton.Name = "clearSearchButton";
      this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.barDockControlTop.Appearance.Options.UseFont = true;
      // 
      // receiveBackgroundWorker
      // 
      this.receiveBackgroundWorker.WorkerReportsProgress = true;
      this.receiveBackgroundWorker.WorkerSupportsCancellation = true;
      this.receiveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.receiveBackgroundWorker_DoWork);
      this.receiveBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.receiveBackgroundWorker_ProgressChanged);
      this.receiveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.receiveBackgroundWorker_RunWorkerCompleted);
      // 
      // imageToolTipController
      // 
      this.imageToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      this.imageToolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.imageToolTipController_BeforeShow);
      this.imageToolTipController.CustomDraw += new DevExpress.Utils.ToolTipControllerCustomDrawEventHandler(this.imageToolTipController_CustomDraw);
      // 
      // ReceiveScreen
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.layoutControl1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "ReceiveScreen";
      this.Size = new System.Drawing.Size(819, 514);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
      this.layoutControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarLargeButtonItem openButton;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarLargeButtonItem adjustButton;
    private DevExpress.XtraBars.BarLargeButtonItem closeAllPOsButton;
    private DevExpress.XtraBars.BarLargeButtonItem newBinButton;
    private DevExpress.XtraBars.BarLargeButtonItem selectItemButton;
    private DevExpress.XtraBars.BarLargeButtonItem resetItemButton;
    private DevExpress.XtraBars.BarLargeButtonItem selectPoButton;
    private DevExpress.XtraBars.BarLargeButtonItem resetPoButton;
    private DevExpress.XtraBars.BarLargeButtonItem receiveButton;
    private DevExpress.XtraBars.BarLargeButtonItem resetButton;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
    private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
    private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
    private DevExpress.XtraBars.BarLargeButtonItem searchButton;
    private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
    private DevExpress.XtraGrid.Columns.GridColumn binCommentColumn;
    private DevExpress.XtraBars.BarLargeButtonItem openAllButton;
    private DevExpress.XtraBars.BarLargeButtonItem rfidValidationButton;
    private DevExpress.XtraBars.BarLargeButtonItem assignItemButton;
    private DevExpress.XtraBars.BarLargeButtonItem assignBinButton;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
    private DevExpress.XtraBars.BarLargeButtonItem validateWeightsButton;
    private System.ComponentModel.BackgroundWorker receiveBackgroundWorker;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
    private DevExpress.Utils.ToolTipController imageToolTipController;
  }
}
