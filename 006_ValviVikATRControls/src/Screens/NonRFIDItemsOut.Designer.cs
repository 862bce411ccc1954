namespace ValviVik.ATR.Controls.Screens
{
    partial class NonRFIDItemsOut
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
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.printButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.returnButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reworkButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.scrapButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.unusableButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.repairButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.returnNewButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toCalibrationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.lostButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkoutChooserGrid = new DevExpress.XtraGrid.GridControl();
            this.checkoutChooserGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user1Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user2Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user3Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user4Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user5Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.user6Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSerialStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.checkoutChooserGridLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkoutBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGridLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
            this.SuspendLayout();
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
            this.returnButton,
            this.reworkButton,
            this.scrapButton,
            this.unusableButton,
            this.repairButton,
            this.returnNewButton,
            this.searchButton,
            this.clearSearchButton,
            this.pageUpButton,
            this.pageDownButton,
            this.toCalibrationButton,
            this.printButton,
            this.openButton,
            this.lostButton});
            this.barManager1.MaxItemId = 16;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // printButton
            // 
            this.printButton.Caption = "Print";
            this.printButton.Id = 13;
            this.printButton.ImageOptions.LargeImage = Properties.Resources.printer_322;
            this.printButton.Name = "printButton";
            this.printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.ImageOptions.LargeImage = Properties.Resources.Search_32;
            this.searchButton.Id = 6;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.ImageOptions.LargeImage = Properties.Resources.clear_search_32;
            this.clearSearchButton.Id = 7;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.ImageOptions.LargeImage = Properties.Resources.up_arrow_32;
            this.pageUpButton.Id = 8;
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.ImageOptions.LargeImage = Properties.Resources.udown_arrow;
            this.pageDownButton.Id = 9;
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(727, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 508);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(727, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 508);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(604, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(123, 508);
            // 
            // returnButton
            // 
            this.returnButton.Caption = "Return";
            this.returnButton.Enabled = false;
            this.returnButton.Id = 0;
            this.returnButton.Name = "returnButton";
            // 
            // reworkButton
            // 
            this.reworkButton.Caption = "To Rework";
            this.reworkButton.Enabled = false;
            this.reworkButton.Id = 1;
            this.reworkButton.Name = "reworkButton";
            this.reworkButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // scrapButton
            // 
            this.scrapButton.Caption = "To Scrap";
            this.scrapButton.Enabled = false;
            this.scrapButton.Id = 2;
            this.scrapButton.Name = "scrapButton";
            // 
            // unusableButton
            // 
            this.unusableButton.Caption = "Return Unusable";
            this.unusableButton.Enabled = false;
            this.unusableButton.Id = 3;
            this.unusableButton.Name = "unusableButton";
            // 
            // repairButton
            // 
            this.repairButton.Caption = "To Repair";
            this.repairButton.Enabled = false;
            this.repairButton.Id = 4;
            this.repairButton.Name = "repairButton";
            // 
            // returnNewButton
            // 
            this.returnNewButton.Caption = "Return New";
            this.returnNewButton.Enabled = false;
            this.returnNewButton.Id = 5;
            this.returnNewButton.Name = "returnNewButton";
            // 
            // toCalibrationButton
            // 
            this.toCalibrationButton.Caption = "To Calibration";
            this.toCalibrationButton.Enabled = false;
            this.toCalibrationButton.Id = 11;
            this.toCalibrationButton.Name = "toCalibrationButton";
            // 
            // openButton
            // 
            this.openButton.Caption = "Open";
            this.openButton.Id = 14;
            this.openButton.ImageOptions.LargeImage = Properties.Resources.door_32;
            this.openButton.Name = "openButton";
            this.openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // lostButton
            // 
            this.lostButton.Caption = "To Lost";
            this.lostButton.Id = 15;
            this.lostButton.ImageOptions.LargeImage = Properties.Resources.Lost;
            this.lostButton.Name = "lostButton";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkoutChooserGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(604, 508);
            this.layoutControl1.TabIndex = 4;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkoutChooserGrid
            // 
            this.checkoutChooserGrid.Location = new System.Drawing.Point(5, 5);
            this.checkoutChooserGrid.MainView = this.checkoutChooserGridView;
            this.checkoutChooserGrid.MenuManager = this.barManager1;
            this.checkoutChooserGrid.Name = "checkoutChooserGrid";
            this.checkoutChooserGrid.Size = new System.Drawing.Size(594, 498);
            this.checkoutChooserGrid.TabIndex = 4;
            this.checkoutChooserGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.checkoutChooserGridView});
            // 
            // checkoutChooserGridView
            // 
            this.checkoutChooserGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn10,
            this.user1Column,
            this.user2Column,
            this.user3Column,
            this.user4Column,
            this.user5Column,
            this.user6Column,
            this.gridColumnSerialStatus,
            this.gridColumn12});
            this.checkoutChooserGridView.GridControl = this.checkoutChooserGrid;
            this.checkoutChooserGridView.Name = "checkoutChooserGridView";
            this.checkoutChooserGridView.OptionsBehavior.Editable = false;
            this.checkoutChooserGridView.OptionsCustomization.AllowFilter = false;
            this.checkoutChooserGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.checkoutChooserGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.checkoutChooserGridView.OptionsFilter.AllowFilterEditor = false;
            this.checkoutChooserGridView.OptionsMenu.EnableColumnMenu = false;
            this.checkoutChooserGridView.OptionsMenu.EnableFooterMenu = false;
            this.checkoutChooserGridView.OptionsView.ColumnAutoWidth = false;
            this.checkoutChooserGridView.OptionsView.ShowDetailButtons = false;
            this.checkoutChooserGridView.OptionsView.ShowGroupPanel = false;
            this.checkoutChooserGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.checkoutChooserGridView_RowClick);
            this.checkoutChooserGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.checkoutChooserGridView_RowCellClick);
            this.checkoutChooserGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.checkoutChooserGridView_RowCellStyle);
            this.checkoutChooserGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.checkoutChooserGridView_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Bin";
            this.gridColumn1.FieldName = "CribBin";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Item Id";
            this.gridColumn2.FieldName = "Item";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Checkout Quantity";
            this.gridColumn3.FieldName = "CheckoutQty";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Return Quantity";
            this.gridColumn8.FieldName = "ReturnQty";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 3;
            this.gridColumn8.Width = 89;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Default Qty";
            this.gridColumn9.FieldName = "DefaultQty";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 4;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Serial Id";
            this.gridColumn4.FieldName = "SerialId";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 5;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Description1";
            this.gridColumn5.FieldName = "Description1";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 7;
            this.gridColumn5.Width = 310;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Description2";
            this.gridColumn6.FieldName = "Description2";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 8;
            this.gridColumn6.Width = 167;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Employee";
            this.gridColumn7.FieldName = "Employee";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 9;
            this.gridColumn7.Width = 118;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "gridColumn10";
            this.gridColumn10.FieldName = "gridColumn10";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 6;
            this.gridColumn10.Width = 347;
            // 
            // user1Column
            // 
            this.user1Column.Caption = "User1";
            this.user1Column.FieldName = "User1";
            this.user1Column.Name = "user1Column";
            this.user1Column.Visible = true;
            this.user1Column.VisibleIndex = 10;
            // 
            // user2Column
            // 
            this.user2Column.Caption = "User2";
            this.user2Column.FieldName = "User2";
            this.user2Column.Name = "user2Column";
            this.user2Column.Visible = true;
            this.user2Column.VisibleIndex = 11;
            // 
            // user3Column
            // 
            this.user3Column.Caption = "User3";
            this.user3Column.FieldName = "User3";
            this.user3Column.Name = "user3Column";
            this.user3Column.Visible = true;
            this.user3Column.VisibleIndex = 12;
            // 
            // user4Column
            // 
            this.user4Column.Caption = "User4";
            this.user4Column.FieldName = "User4";
            this.user4Column.Name = "user4Column";
            this.user4Column.Visible = true;
            this.user4Column.VisibleIndex = 13;
            // 
            // user5Column
            // 
            this.user5Column.Caption = "User5";
            this.user5Column.FieldName = "User5";
            this.user5Column.Name = "user5Column";
            this.user5Column.Visible = true;
            this.user5Column.VisibleIndex = 14;
            // 
            // user6Column
            // 
            this.user6Column.Caption = "User6";
            this.user6Column.FieldName = "User6";
            this.user6Column.Name = "user6Column";
            this.user6Column.Visible = true;
            this.user6Column.VisibleIndex = 15;
            // 
            // gridColumnSerialStatus
            // 
            this.gridColumnSerialStatus.Caption = "Serial Status";
            this.gridColumnSerialStatus.FieldName = "SerialStatus";
            this.gridColumnSerialStatus.Name = "gridColumnSerialStatus";
            this.gridColumnSerialStatus.Visible = true;
            this.gridColumnSerialStatus.VisibleIndex = 16;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Issued Date";
            this.gridColumn12.FieldName = "DateIssued";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 17;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkoutChooserGridLayout});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(604, 508);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // checkoutChooserGridLayout
            // 
            this.checkoutChooserGridLayout.Control = this.checkoutChooserGrid;
            this.checkoutChooserGridLayout.CustomizationFormText = "Choose Items to Return";
            this.checkoutChooserGridLayout.Location = new System.Drawing.Point(0, 0);
            this.checkoutChooserGridLayout.Name = "checkoutChooserGridLayout";
            this.checkoutChooserGridLayout.Size = new System.Drawing.Size(600, 504);
            this.checkoutChooserGridLayout.Text = "Choose Items";
            this.checkoutChooserGridLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.checkoutChooserGridLayout.TextSize = new System.Drawing.Size(0, 0);
            this.checkoutChooserGridLayout.TextVisible = false;
            // 
            // defaultBarAndDockingController1
            // 
            this.defaultBarAndDockingController1.Controller.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.defaultBarAndDockingController1.Controller.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // NonRFIDItemsOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NonRFIDItemsOut";
            this.Size = new System.Drawing.Size(727, 508);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutChooserGridLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkoutBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl checkoutChooserGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView checkoutChooserGridView;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem checkoutChooserGridLayout;
        private DevExpress.XtraBars.BarLargeButtonItem returnButton;
        private DevExpress.XtraBars.BarLargeButtonItem reworkButton;
        private DevExpress.XtraBars.BarLargeButtonItem scrapButton;
        private DevExpress.XtraBars.BarLargeButtonItem unusableButton;
        private DevExpress.XtraBars.BarLargeButtonItem repairButton;
        private DevExpress.XtraBars.BarLargeButtonItem returnNewButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem toCalibrationButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private System.Windows.Forms.BindingSource checkoutBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn user1Column;
        private DevExpress.XtraGrid.Columns.GridColumn user2Column;
        private DevExpress.XtraGrid.Columns.GridColumn user3Column;
        private DevExpress.XtraGrid.Columns.GridColumn user4Column;
        private DevExpress.XtraGrid.Columns.GridColumn user5Column;
        private DevExpress.XtraGrid.Columns.GridColumn user6Column;
        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingController1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem printButton;
        private DevExpress.XtraBars.BarLargeButtonItem openButton;
        private DevExpress.XtraBars.BarLargeButtonItem lostButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSerialStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
    }
}
