namespace ValviVik.CribMaster.UI.Test
{
	partial class AutoRFIDTester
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
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.rFIDTransactionWxGrid = new WxGrid();
			this.rFIDTransactionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView1 = new WxGridView();
			this.colDeviceID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeviceSequenceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRFIDNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCrib = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEmployeeID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUser6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchItemQualifier = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsStale = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchLogNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barItemStart = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemStop = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemStale = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemIgnoreState = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemRandomizeCrib = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemItemTags = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemCribBinTags = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemSerialIDTags = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemIssueAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemReturnAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rFIDTransactionWxGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rFIDTransactionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.rFIDTransactionWxGrid);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 73);
			this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(4);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(1021, 402);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// rFIDTransactionWxGrid
			// 
			this.rFIDTransactionWxGrid.DataSource = this.rFIDTransactionBindingSource;
			this.rFIDTransactionWxGrid.EmbeddedNavigator.Name = "";
			this.rFIDTransactionWxGrid.Location = new System.Drawing.Point(7, 7);
			this.rFIDTransactionWxGrid.MainView = this.wxGridView1;
			this.rFIDTransactionWxGrid.MasterDetailMode = false;
			this.rFIDTransactionWxGrid.Name = "rFIDTransactionWxGrid";
			this.rFIDTransactionWxGrid.Size = new System.Drawing.Size(1008, 389);
			this.rFIDTransactionWxGrid.TabIndex = 4;
			this.rFIDTransactionWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView1});
			this.rFIDTransactionWxGrid.ViewName = "RFIDTRANSACTION";
			// 
			// rFIDTransactionBindingSource
			// 
			this.rFIDTransactionBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.ATR.RFIDTransaction);
			// 
			// wxGridView1
			// 
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDeviceID,
			this.colDeviceSequenceNo,
			this.colRFIDNo,
			this.colTransType,
			this.colTransDate,
			this.colCrib,
			this.colEmployeeID,
			this.colUser1,
			this.colUser2,
			this.colUser3,
			this.colUser4,
			this.colUser5,
			this.colUser6,
			this.colBatchItemQualifier,
			this.colIsStale,
			this.colBatchLogNo,
			this.colTransNumber,
			this.colErrorMessage});
			this.wxGridView1.GridControl = this.rFIDTransactionWxGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.TableName = "RFIDTransaction";
			// 
			// colDeviceID
			// 
			this.colDeviceID.Caption = "DeviceID";
			this.colDeviceID.FieldName = "DeviceID";
			this.colDeviceID.Name = "colDeviceID";
			this.colDeviceID.Visible = true;
			this.colDeviceID.VisibleIndex = 0;
			// 
			// colDeviceSequenceNo
			// 
			this.colDeviceSequenceNo.Caption = "DeviceSequenceNo";
			this.colDeviceSequenceNo.FieldName = "DeviceSequenceNo";
			this.colDeviceSequenceNo.Name = "colDeviceSequenceNo";
			this.colDeviceSequenceNo.Visible = true;
			this.colDeviceSequenceNo.VisibleIndex = 1;
			// 
			// colRFIDNo
			// 
			this.colRFIDNo.Caption = "RFIDNo";
			this.colRFIDNo.FieldName = "RFIDNo";
			this.colRFIDNo.Name = "colRFIDNo";
			this.colRFIDNo.Visible = true;
			this.colRFIDNo.VisibleIndex = 2;
			// 
			// colTransType
			// 
			this.colTransType.Caption = "TransType";
			this.colTransType.FieldName = "TransType";
			this.colTransType.Name = "colTransType";
			this.colTransType.Visible = true;
			this.colTransType.VisibleIndex = 3;
			// 
			// colTransDate
			// 
			this.colTransDate.Caption = "TransDate";
			this.colTransDate.FieldName = "TransDate";
			this.colTransDate.Name = "colTransDate";
			this.colTransDate.Visible = true;
			this.colTransDate.VisibleIndex = 4;
			// 
			// colCrib
			// 
			this.colCrib.Caption = "Crib";
			this.colCrib.FieldName = "Crib";
			this.colCrib.Name = "colCrib";
			this.colCrib.Visible = true;
			this.colCrib.VisibleIndex = 5;
			// 
			// colEmployeeID
			// 
			this.colEmployeeID.Caption = "EmployeeID";
			this.colEmployeeID.FieldName = "EmployeeID";
			this.colEmployeeID.Name = "colEmployeeID";
			this.colEmployeeID.Visible = true;
			this.colEmployeeID.VisibleIndex = 6;
			// 
			// colUser1
			// 
			this.colUser1.Caption = "User1";
			this.colUser1.FieldName = "User1";
			this.colUser1.Name = "colUser1";
			this.colUser1.Visible = true;
			this.colUser1.VisibleIndex = 7;
			// 
			// colUser2
			// 
			this.colUser2.Caption = "User2";
			this.colUser2.FieldName = "User2";
			this.colUser2.Name = "colUser2";
			this.colUser2.Visible = true;
			this.colUser2.VisibleIndex = 8;
			// 
			// colUser3
			// 
			this.colUser3.Caption = "User3";
			this.colUser3.FieldName = "User3";
			this.colUser3.Name = "colUser3";
			this.colUser3.Visible = true;
			this.colUser3.VisibleIndex = 9;
			// 
			// colUser4
			// 
			this.colUser4.Caption = "User4";
			this.colUser4.FieldName = "User4";
			this.colUser4.Name = "colUser4";
			this.colUser4.Visible = true;
			this.colUser4.VisibleIndex = 10;
			// 
			// colUser5
			// 
			this.colUser5.Caption = "User5";
			this.colUser5.FieldName = "User5";
			this.colUser5.Name = "colUser5";
			this.colUser5.Visible = true;
			this.colUser5.VisibleIndex = 11;
			// 
			// colUser6
			// 
			this.colUser6.Caption = "User6";
			this.colUser6.FieldName = "User6";
			this.colUser6.Name = "colUser6";
			this.colUser6.Visible = true;
			this.colUser6.VisibleIndex = 12;
			// 
			// colBatchItemQualifier
			// 
			this.colBatchItemQualifier.Caption = "BatchItemQualifier";
			this.colBatchItemQualifier.FieldName = "BatchItemQualifier";
			this.colBatchItemQualifier.Name = "colBatchItemQualifier";
			this.colBatchItemQualifier.Visible = true;
			this.colBatchItemQualifier.VisibleIndex = 13;
			// 
			// colIsStale
			// 
			this.colIsStale.Caption = "IsStale";
			this.colIsStale.FieldName = "IsStale";
			this.colIsStale.Name = "colIsStale";
			this.colIsStale.Visible = true;
			this.colIsStale.VisibleIndex = 14;
			// 
			// colBatchLogNo
			// 
			this.colBatchLogNo.Caption = "BatchLogNo";
			this.colBatchLogNo.FieldName = "BatchLogNo";
			this.colBatchLogNo.Name = "colBatchLogNo";
			this.colBatchLogNo.Visible = true;
			this.colBatchLogNo.VisibleIndex = 15;
			// 
			// colTransNumber
			// 
			this.colTransNumber.Caption = "TransNumber";
			this.colTransNumber.FieldName = "TransNumber";
			this.colTransNumber.Name = "colTransNumber";
			this.colTransNumber.Visible = true;
			this.colTransNumber.VisibleIndex = 16;
			// 
			// colErrorMessage
			// 
			this.colErrorMessage.Caption = "ErrorMessage";
			this.colErrorMessage.FieldName = "ErrorMessage";
			this.colErrorMessage.Name = "colErrorMessage";
			this.colErrorMessage.OptionsColumn.ReadOnly = true;
			this.colErrorMessage.Visible = true;
			this.colErrorMessage.VisibleIndex = 17;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(1021, 402);
			this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.rFIDTransactionWxGrid;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(1019, 400);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1,
			this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barItemStop,
			this.barItemStart,
			this.barItemStale,
			this.barItemIgnoreState,
			this.barItemRandomizeCrib,
			this.barItemItemTags,
			this.barLargeButtonItem3,
			this.barItemCribBinTags,
			this.barItemSerialIDTags,
			this.barItemIssueAll,
			this.barItemReturnAll,
			this.barEditItem1,
			this.barStaticItem1,
			this.barEditItem2,
			this.barSubItem1,
			this.barButtonItem1});
			this.barManager1.MaxItemId = 19;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemTrackBar1,
			this.repositoryItemProgressBar1});
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemStart),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemStop),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemStale, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemIgnoreState),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemRandomizeCrib, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemItemTags, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemCribBinTags),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemSerialIDTags),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemIssueAll, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemReturnAll),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem1, "", true, true, true, 105),
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
			this.bar1.Text = "Tools";
			// 
			// barItemStart
			// 
			this.barItemStart.Caption = "Start";
			this.barItemStart.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.database_ok_32;
			this.barItemStart.Id = 2;
			this.barItemStart.Name = "barItemStart";
			this.barItemStart.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
			// 
			// barItemStop
			// 
			this.barItemStop.Caption = "Stop";
			this.barItemStop.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
			this.barItemStop.Id = 1;
			this.barItemStop.Name = "barItemStop";
			this.barItemStop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
			// 
			// barItemStale
			// 
			this.barItemStale.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemStale.Caption = "Stale";
			this.barItemStale.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_time_32;
			this.barItemStale.Id = 3;
			this.barItemStale.Name = "barItemStale";
			this.barItemStale.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemIgnoreState
			// 
			this.barItemIgnoreState.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemIgnoreState.Caption = "Ignore State";
			this.barItemIgnoreState.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_cancel_32;
			this.barItemIgnoreState.Id = 4;
			this.barItemIgnoreState.Name = "barItemIgnoreState";
			this.barItemIgnoreState.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemRandomizeCrib
			// 
			this.barItemRandomizeCrib.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemRandomizeCrib.Caption = "Random Crib";
			this.barItemRandomizeCrib.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
			this.barItemRandomizeCrib.Id = 5;
			this.barItemRandomizeCrib.Name = "barItemRandomizeCrib";
			this.barItemRandomizeCrib.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemItemTags
			// 
			this.barItemItemTags.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemItemTags.Caption = "Item";
			this.barItemItemTags.Down = true;
			this.barItemItemTags.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_ok_32;
			this.barItemItemTags.Id = 6;
			this.barItemItemTags.Name = "barItemItemTags";
			this.barItemItemTags.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemCribBinTags
			// 
			this.barItemCribBinTags.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemCribBinTags.Caption = "Bin";
			this.barItemCribBinTags.Down = true;
			this.barItemCribBinTags.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_ok_32;
			this.barItemCribBinTags.Id = 8;
			this.barItemCribBinTags.Name = "barItemCribBinTags";
			this.barItemCribBinTags.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemSerialIDTags
			// 
			this.barItemSerialIDTags.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemSerialIDTags.Caption = "Serial ID";
			this.barItemSerialIDTags.Down = true;
			this.barItemSerialIDTags.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.forceps_zoom_32;
			this.barItemSerialIDTags.Id = 9;
			this.barItemSerialIDTags.Name = "barItemSerialIDTags";
			this.barItemSerialIDTags.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemIssueAll
			// 
			this.barItemIssueAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemIssueAll.Caption = "Issue All";
			this.barItemIssueAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.boolean_field_next_32;
			this.barItemIssueAll.Id = 10;
			this.barItemIssueAll.Name = "barItemIssueAll";
			this.barItemIssueAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemIssueAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemIssueAll_ItemClick);
			// 
			// barItemReturnAll
			// 
			this.barItemReturnAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemReturnAll.Caption = "Return All";
			this.barItemReturnAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.boolean_field_back_32;
			this.barItemReturnAll.Id = 11;
			this.barItemReturnAll.Name = "barItemReturnAll";
			this.barItemReturnAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemReturnAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReturnAll_ItemClick);
			// 
			// barEditItem1
			// 
			this.barEditItem1.Caption = "Speed";
			this.barEditItem1.Edit = this.repositoryItemTrackBar1;
			this.barEditItem1.EditValue = "0";
			this.barEditItem1.EditWidth = 105;
			this.barEditItem1.Id = 12;
			this.barEditItem1.Name = "barEditItem1";
			this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
			// 
			// repositoryItemTrackBar1
			// 
			this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "Test";
			this.barSubItem1.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
			this.barSubItem1.Id = 17;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
			this.barSubItem1.Name = "barSubItem1";
			this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "Populate Test Crib";
			this.barButtonItem1.Id = 18;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem2, "", false, true, true, 233)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barStaticItem1.Id = 13;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem1.Width = 32;
			// 
			// barEditItem2
			// 
			this.barEditItem2.Caption = "barEditItem2";
			this.barEditItem2.Edit = this.repositoryItemProgressBar1;
			this.barEditItem2.EditWidth = 250;
			this.barEditItem2.Id = 14;
			this.barEditItem2.Name = "barEditItem2";
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			// 
			// barLargeButtonItem3
			// 
			this.barLargeButtonItem3.Caption = "barLargeButtonItem3";
			this.barLargeButtonItem3.Id = 7;
			this.barLargeButtonItem3.Name = "barLargeButtonItem3";
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// AutoRFIDTester
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "AutoRFIDTester";
			this.Size = new System.Drawing.Size(1021, 505);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rFIDTransactionWxGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rFIDTransactionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private WxGrid rFIDTransactionWxGrid;
		private System.Windows.Forms.BindingSource rFIDTransactionBindingSource;
		private WxGridView wxGridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colDeviceID;
		private DevExpress.XtraGrid.Columns.GridColumn colDeviceSequenceNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRFIDNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTransType;
		private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
		private DevExpress.XtraGrid.Columns.GridColumn colCrib;
		private DevExpress.XtraGrid.Columns.GridColumn colEmployeeID;
		private DevExpress.XtraGrid.Columns.GridColumn colUser1;
		private DevExpress.XtraGrid.Columns.GridColumn colUser2;
		private DevExpress.XtraGrid.Columns.GridColumn colUser3;
		private DevExpress.XtraGrid.Columns.GridColumn colUser4;
		private DevExpress.XtraGrid.Columns.GridColumn colUser5;
		private DevExpress.XtraGrid.Columns.GridColumn colUser6;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchItemQualifier;
		private DevExpress.XtraGrid.Columns.GridColumn colIsStale;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchLogNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTransNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarLargeButtonItem barItemStart;
		private DevExpress.XtraBars.BarLargeButtonItem barItemStop;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraBars.BarLargeButtonItem barItemStale;
		private DevExpress.XtraBars.BarLargeButtonItem barItemIgnoreState;
		private DevExpress.XtraBars.BarLargeButtonItem barItemRandomizeCrib;
		private DevExpress.XtraBars.BarLargeButtonItem barItemItemTags;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
		private DevExpress.XtraBars.BarLargeButtonItem barItemCribBinTags;
		private DevExpress.XtraBars.BarLargeButtonItem barItemSerialIDTags;
		private DevExpress.XtraBars.BarLargeButtonItem barItemIssueAll;
		private DevExpress.XtraBars.BarLargeButtonItem barItemReturnAll;
		private DevExpress.XtraBars.BarEditItem barEditItem1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarEditItem barEditItem2;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
	}
}
