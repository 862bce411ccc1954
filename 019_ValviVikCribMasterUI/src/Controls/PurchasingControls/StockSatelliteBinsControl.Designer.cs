namespace ValviVik.CribMaster.UI.Controls.PurchasingControls
{
    partial class StockSatelliteBins
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wxGrid1 = new WxGrid();
            this.stationForBuddiesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.colStockFromCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaseSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderNowQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTsfQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.processButtonOK = new DevExpress.XtraBars.BarLargeButtonItem();
            this.chooseAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.examineButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemUndo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationForBuddiesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.stationForBuddiesBindingSource;
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wxGrid1.Location = new System.Drawing.Point(0, 73);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.Size = new System.Drawing.Size(810, 604);
            this.wxGrid1.TabIndex = 0;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // stationForBuddiesBindingSource
            // 
            this.stationForBuddiesBindingSource.DataSource = typeof(CribMaster.BOL.Managers.StationForBuddies);
            // 
            // wxGridView1
            // 
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStockFromCribBin,
            this.colQuantity,
            this.colCribBin,
            this.colCaseSize,
            this.colOrderNowQuantity,
            this.colTsfQuantity,
            this.colItemNumber,
            this.colDescription1,
            this.colStationComments,
            this.colItemComments});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.IsUpdatingPositon = false;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckBoxHidden;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            // 
            // colStockFromCribBin
            // 
            this.colStockFromCribBin.Caption = "Crib-Bin From";
            this.colStockFromCribBin.FieldName = "StockFromCribBin";
            this.colStockFromCribBin.Name = "colStockFromCribBin";
            this.colStockFromCribBin.OptionsColumn.ReadOnly = true;
            this.colStockFromCribBin.Visible = true;
            this.colStockFromCribBin.VisibleIndex = 0;
            this.colStockFromCribBin.Width = 101;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Qty";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.OptionsColumn.ReadOnly = true;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 1;
            this.colQuantity.Width = 41;
            // 
            // colCribBin
            // 
            this.colCribBin.Caption = "Crib-Bin To";
            this.colCribBin.FieldName = "CribBin";
            this.colCribBin.Name = "colCribBin";
            this.colCribBin.OptionsColumn.ReadOnly = true;
            this.colCribBin.Visible = true;
            this.colCribBin.VisibleIndex = 2;
            this.colCribBin.Width = 86;
            // 
            // colCaseSize
            // 
            this.colCaseSize.FieldName = "CaseSize";
            this.colCaseSize.Name = "colCaseSize";
            this.colCaseSize.OptionsColumn.ReadOnly = true;
            this.colCaseSize.Visible = true;
            this.colCaseSize.VisibleIndex = 3;
            this.colCaseSize.Width = 78;
            // 
            // colOrderNowQuantity
            // 
            this.colOrderNowQuantity.Caption = "Need";
            this.colOrderNowQuantity.FieldName = "OrderNowQuantity";
            this.colOrderNowQuantity.Name = "colOrderNowQuantity";
            this.colOrderNowQuantity.OptionsColumn.ReadOnly = true;
            this.colOrderNowQuantity.Visible = true;
            this.colOrderNowQuantity.VisibleIndex = 4;
            this.colOrderNowQuantity.Width = 51;
            // 
            // colTsfQuantity
            // 
            this.colTsfQuantity.Caption = "Tsf";
            this.colTsfQuantity.FieldName = "TsfQuantity";
            this.colTsfQuantity.Name = "colTsfQuantity";
            this.colTsfQuantity.Visible = true;
            this.colTsfQuantity.VisibleIndex = 5;
            this.colTsfQuantity.Width = 40;
            // 
            // colItemNumber
            // 
            this.colItemNumber.FieldName = "ItemNumber";
            this.colItemNumber.Name = "colItemNumber";
            this.colItemNumber.OptionsColumn.ReadOnly = true;
            this.colItemNumber.Visible = true;
            this.colItemNumber.VisibleIndex = 6;
            this.colItemNumber.Width = 97;
            // 
            // colDescription1
            // 
            this.colDescription1.FieldName = "Description1";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.ReadOnly = true;
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 7;
            this.colDescription1.Width = 92;
            // 
            // colStationComments
            // 
            this.colStationComments.Caption = "Bin Comment";
            this.colStationComments.FieldName = "StationComments";
            this.colStationComments.Name = "colStationComments";
            this.colStationComments.OptionsColumn.ReadOnly = true;
            this.colStationComments.Visible = true;
            this.colStationComments.VisibleIndex = 8;
            this.colStationComments.Width = 98;
            // 
            // colItemComments
            // 
            this.colItemComments.Caption = "Item Comment";
            this.colItemComments.FieldName = "ItemComments";
            this.colItemComments.Name = "colItemComments";
            this.colItemComments.OptionsColumn.ReadOnly = true;
            this.colItemComments.Visible = true;
            this.colItemComments.VisibleIndex = 9;
            this.colItemComments.Width = 107;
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
            this.processButtonOK,
            this.chooseAllButton,
            this.examineButton,
            this.clearAllButton,
            this.barItemRefresh,
            this.barItemUndo});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.processButtonOK),
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.examineButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemUndo)});
            this.bar1.Text = "Tools";
            // 
            // processButtonOK
            // 
            this.processButtonOK.Caption = "Process";
            this.processButtonOK.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_ok_32;
            this.processButtonOK.Id = 0;
            this.processButtonOK.Name = "processButtonOK";
            this.processButtonOK.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.processButtonOK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.processButtonOK_ItemClick);
            // 
            // chooseAllButton
            // 
            this.chooseAllButton.Caption = "Choose All";
            this.chooseAllButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_ok_32;
            this.chooseAllButton.Id = 1;
            this.chooseAllButton.Name = "chooseAllButton";
            this.chooseAllButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.chooseAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chooseAllButton_ItemClick);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Caption = "Clear";
            this.clearAllButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_close_32;
            this.clearAllButton.Id = 3;
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.clearAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearAllButton_ItemClick);
            // 
            // examineButton
            // 
            this.examineButton.Caption = "Examine";
            this.examineButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.examineButton.Id = 2;
            this.examineButton.Name = "examineButton";
            this.examineButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.examineButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.examineButton_ItemClick);
            // 
            // barItemRefresh
            // 
            this.barItemRefresh.Caption = "Refresh";
            this.barItemRefresh.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.barItemRefresh.Id = 4;
            this.barItemRefresh.Name = "barItemRefresh";
            this.barItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
            // 
            // barItemUndo
            // 
            this.barItemUndo.Caption = "Undo";
            this.barItemUndo.Id = 5;
            this.barItemUndo.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.upload_time_32;
            this.barItemUndo.Name = "barItemUndo";
            this.barItemUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemUndo_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // StockSatelliteBins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wxGrid1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "StockSatelliteBins";
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationForBuddiesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CribMaster.BOL.Managers.StationForBuddiesList stationBuddiesList;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem processButtonOK;
        private DevExpress.XtraBars.BarLargeButtonItem chooseAllButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearAllButton;
        private DevExpress.XtraBars.BarLargeButtonItem examineButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
        private System.Windows.Forms.BindingSource stationForBuddiesBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colStockFromCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colCaseSize;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNowQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colTsfQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colStationComments;
        private DevExpress.XtraGrid.Columns.GridColumn colItemComments;
        private DevExpress.XtraBars.BarLargeButtonItem barItemUndo;
    }
}
