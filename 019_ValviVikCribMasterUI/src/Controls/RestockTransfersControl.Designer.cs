namespace ValviVik.CribMaster.UI.Controls
{
    partial class RestockTransfersControl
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
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.transfersListGrid = new WxGrid();
            this.transferRequestListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.completeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.completeToNewButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.retrieveTrayButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.setCribBinFullButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.propertiesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.chooseAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.filterInspected = new DevExpress.XtraBars.BarLargeButtonItem();
            this.filterButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearFilterButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.binsListGrid = new WxGrid();
            this.restockBinListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView2 = new WxGridView();
            this.cribSpacesListGrid = new WxGrid();
            this.cribSpaceListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView3 = new WxGridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.colFlags = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCounter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCounterToAutoPrint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCribBinFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCribBinTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderingEmployee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKitSerialId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateOrdered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWhy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransReasonCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSaveForceOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTsfQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLotNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCribFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCribTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTrackingCrib = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromSiteNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToSiteNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCINo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSiteTransferNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTrackingCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalSerialId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPendingOrderID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPODetailID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferBatchId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSiteTransferBatchId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewHomeCrib = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsageType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsageCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsageItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBinQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTrackLotNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferStatusDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCanChangeQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transfersListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binsListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restockBinListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpacesListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpaceListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.splitContainerControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(851, 539);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(12, 12);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.transfersListGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(827, 515);
            this.splitContainerControl1.SplitterPosition = 287;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // transfersListGrid
            // 
            this.transfersListGrid.DataSource = this.transferRequestListBindingSource;
            this.transfersListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transfersListGrid.Location = new System.Drawing.Point(0, 0);
            this.transfersListGrid.MainView = this.wxGridView1;
            this.transfersListGrid.MasterDetailMode = false;
            this.transfersListGrid.MenuManager = this.barManager1;
            this.transfersListGrid.Name = "transfersListGrid";
            this.transfersListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemComboBox1});
            this.transfersListGrid.Size = new System.Drawing.Size(827, 287);
            this.transfersListGrid.TabIndex = 0;
            this.transfersListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.transfersListGrid.ViewName = "TRANSFERS";
            this.transfersListGrid.Enter += new System.EventHandler(this.transfersListGrid_Enter);
            // 
            // transferRequestListBindingSource
            // 
            this.transferRequestListBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.TransferRequest);
            this.transferRequestListBindingSource.Filter = "";
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFlags,
            this.colCounter,
            this.colCounterToAutoPrint,
            this.colCribBinFrom,
            this.colCribBinTo,
            this.colOrderingEmployee,
            this.colQuantity,
            this.colTransferType,
            this.colSerialId,
            this.colKitSerialId,
            this.colItemNumber,
            this.colDateOrdered,
            this.colWhy,
            this.colTransferStatus,
            this.colTransReasonCode,
            this.colSaveForceOrder,
            this.colTsfQuantity,
            this.colLotNo,
            this.colCribFrom,
            this.colCribTo,
            this.colTrackingCrib,
            this.colFromSiteNo,
            this.colToSiteNo,
            this.colCINo,
            this.colSiteTransferNo,
            this.colTrackingCribBin,
            this.colOriginalSerialId,
            this.colPendingOrderID,
            this.colPODetailID,
            this.colTransferBatchId,
            this.colSiteTransferBatchId,
            this.colErrorMessage,
            this.colNewHomeCrib,
            this.colUsageType,
            this.colUsageCribBin,
            this.colUsageItemNumber,
            this.colUnitCost,
            this.colOriginalItemNumber,
            this.colDescription1,
            this.colDescription2,
            this.colBinQuantity,
            this.colTrackLotNumber,
            this.colSerialized,
            this.colItemType,
            this.colTransferStatusDescription,
            this.colCanChangeQuantity});
            this.wxGridView1.GridControl = this.transfersListGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = "TransferRequest";
            this.wxGridView1.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetColumnEdits);
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            this.wxGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView1_FocusedRowChanged);
            this.wxGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.wxGridView1_CellValueChanged);
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            this.wxGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.wxGridView1_CustomColumnDisplayText);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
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
            this.completeButton,
            this.completeToNewButton,
            this.retrieveTrayButton,
            this.setCribBinFullButton,
            this.propertiesButton,
            this.deleteButton,
            this.chooseAllButton,
            this.clearAllButton,
            this.filterButton,
            this.clearFilterButton,
            this.filterInspected});
            this.barManager1.MaxItemId = 11;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.completeButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.completeToNewButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.retrieveTrayButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.setCribBinFullButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseAllButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterInspected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearFilterButton)});
            this.bar1.Text = "Tools";
            // 
            // completeButton
            // 
            this.completeButton.Caption = "Complete";
            this.completeButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_back_32;
            this.completeButton.Id = 0;
            this.completeButton.Name = "completeButton";
            this.completeButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.completeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.completeButton_ItemClick);
            // 
            // completeToNewButton
            // 
            this.completeToNewButton.Caption = "Complete To New";
            this.completeToNewButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
            this.completeToNewButton.Id = 1;
            this.completeToNewButton.Name = "completeToNewButton";
            this.completeToNewButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.completeToNewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.completeToNewButton_ItemClick);
            // 
            // retrieveTrayButton
            // 
            this.retrieveTrayButton.Caption = "Retrieve Tray";
            this.retrieveTrayButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.retrieveTrayButton.Id = 2;
            this.retrieveTrayButton.Name = "retrieveTrayButton";
            this.retrieveTrayButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.retrieveTrayButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.retrieveTrayButton_ItemClick);
            // 
            // setCribBinFullButton
            // 
            this.setCribBinFullButton.Caption = "Set CribBin Full";
            this.setCribBinFullButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.complete_transfers_32;
            this.setCribBinFullButton.Id = 3;
            this.setCribBinFullButton.Name = "setCribBinFullButton";
            this.setCribBinFullButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.setCribBinFullButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setCribBinFullButton_ItemClick);
            // 
            // propertiesButton
            // 
            this.propertiesButton.Caption = "Properties";
            this.propertiesButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesButton.Id = 4;
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.propertiesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.propertiesButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete";
            this.deleteButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteButton.Id = 5;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.deleteButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // chooseAllButton
            // 
            this.chooseAllButton.Caption = "Choose All";
            this.chooseAllButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_ok_32;
            this.chooseAllButton.Id = 6;
            this.chooseAllButton.Name = "chooseAllButton";
            this.chooseAllButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.chooseAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chooseAllButton_ItemClick);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Caption = "Clear All";
            this.clearAllButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_close_32;
            this.clearAllButton.Id = 7;
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.clearAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearAllButton_ItemClick);
            // 
            // filterInspected
            // 
            this.filterInspected.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.filterInspected.Caption = "Inspected";
            this.filterInspected.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.Issue_Items_32;
            this.filterInspected.Id = 10;
            this.filterInspected.Name = "filterInspected";
            this.filterInspected.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.filterInspected.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterInspected_DownChanged);
            // 
            // filterButton
            // 
            this.filterButton.Caption = "Filter";
            this.filterButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.filterButton.Id = 8;
            this.filterButton.Name = "filterButton";
            this.filterButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.filterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.filterButton_ItemClick);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Caption = "Clear Filter";
            this.clearFilterButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.clearFilterButton.Id = 9;
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.clearFilterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearFilterButton_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.binsListGrid);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.cribSpacesListGrid);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(827, 222);
            this.splitContainerControl2.SplitterPosition = 411;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // binsListGrid
            // 
            this.binsListGrid.DataSource = this.restockBinListBindingSource;
            this.binsListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.binsListGrid.Location = new System.Drawing.Point(0, 0);
            this.binsListGrid.MainView = this.wxGridView2;
            this.binsListGrid.MasterDetailMode = false;
            this.binsListGrid.MenuManager = this.barManager1;
            this.binsListGrid.Name = "binsListGrid";
            this.binsListGrid.Size = new System.Drawing.Size(411, 222);
            this.binsListGrid.TabIndex = 0;
            this.binsListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.binsListGrid.ViewName = null;
            this.binsListGrid.DoubleClick += new System.EventHandler(this.binsListGrid_DoubleClick);
            this.binsListGrid.Enter += new System.EventHandler(this.binsListGrid_Enter);
            // 
            // restockBinListBindingSource
            // 
            this.restockBinListBindingSource.AllowNew = false;
            this.restockBinListBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.binsListGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView2_FocusedRowChanged);
            // 
            // cribSpacesListGrid
            // 
            this.cribSpacesListGrid.DataSource = this.cribSpaceListBindingSource;
            this.cribSpacesListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cribSpacesListGrid.Location = new System.Drawing.Point(0, 0);
            this.cribSpacesListGrid.MainView = this.wxGridView3;
            this.cribSpacesListGrid.MasterDetailMode = false;
            this.cribSpacesListGrid.MenuManager = this.barManager1;
            this.cribSpacesListGrid.Name = "cribSpacesListGrid";
            this.cribSpacesListGrid.Size = new System.Drawing.Size(410, 222);
            this.cribSpacesListGrid.TabIndex = 0;
            this.cribSpacesListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView3});
            this.cribSpacesListGrid.ViewName = null;
            this.cribSpacesListGrid.DoubleClick += new System.EventHandler(this.cribSpacesListGrid_DoubleClick);
            this.cribSpacesListGrid.Enter += new System.EventHandler(this.cribSpacesListGrid_Enter);
            // 
            // cribSpaceListBindingSource
            // 
            this.cribSpaceListBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CribSpace);
            // 
            // wxGridView3
            // 
            this.wxGridView3.BestFitMaxRowCount = 50;
            this.wxGridView3.ColumnProfileKey = null;
            this.wxGridView3.GridControl = this.cribSpacesListGrid;
            this.wxGridView3.Name = "wxGridView3";
            this.wxGridView3.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView3.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView3.OptionsHint.ShowCellHints = false;
            this.wxGridView3.OptionsView.ColumnAutoWidth = false;
            this.wxGridView3.TableName = null;
            this.wxGridView3.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView3_FocusedRowChanged);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(851, 539);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.splitContainerControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(831, 519);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // colFlags
            // 
            this.colFlags.FieldName = "Flags";
            this.colFlags.Name = "colFlags";
            this.colFlags.Visible = true;
            this.colFlags.VisibleIndex = 0;
            this.colFlags.Width = 47;
            // 
            // colCounter
            // 
            this.colCounter.FieldName = "Counter";
            this.colCounter.Name = "colCounter";
            this.colCounter.Visible = true;
            this.colCounter.VisibleIndex = 1;
            this.colCounter.Width = 61;
            // 
            // colCounterToAutoPrint
            // 
            this.colCounterToAutoPrint.FieldName = "CounterToAutoPrint";
            this.colCounterToAutoPrint.Name = "colCounterToAutoPrint";
            this.colCounterToAutoPrint.Visible = true;
            this.colCounterToAutoPrint.VisibleIndex = 2;
            this.colCounterToAutoPrint.Width = 127;
            // 
            // colCribBinFrom
            // 
            this.colCribBinFrom.FieldName = "CribBinFrom";
            this.colCribBinFrom.Name = "colCribBinFrom";
            this.colCribBinFrom.Visible = true;
            this.colCribBinFrom.VisibleIndex = 3;
            this.colCribBinFrom.Width = 85;
            // 
            // colCribBinTo
            // 
            this.colCribBinTo.FieldName = "CribBinTo";
            this.colCribBinTo.Name = "colCribBinTo";
            this.colCribBinTo.Visible = true;
            this.colCribBinTo.VisibleIndex = 4;
            this.colCribBinTo.Width = 73;
            // 
            // colOrderingEmployee
            // 
            this.colOrderingEmployee.FieldName = "OrderingEmployee";
            this.colOrderingEmployee.Name = "colOrderingEmployee";
            this.colOrderingEmployee.Visible = true;
            this.colOrderingEmployee.VisibleIndex = 5;
            this.colOrderingEmployee.Width = 113;
            // 
            // colQuantity
            // 
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 6;
            this.colQuantity.Width = 64;
            // 
            // colTransferType
            // 
            this.colTransferType.FieldName = "TransferType";
            this.colTransferType.Name = "colTransferType";
            this.colTransferType.Visible = true;
            this.colTransferType.VisibleIndex = 7;
            this.colTransferType.Width = 90;
            // 
            // colSerialId
            // 
            this.colSerialId.FieldName = "SerialId";
            this.colSerialId.Name = "colSerialId";
            this.colSerialId.Visible = true;
            this.colSerialId.VisibleIndex = 8;
            this.colSerialId.Width = 61;
            // 
            // colKitSerialId
            // 
            this.colKitSerialId.FieldName = "KitSerialId";
            this.colKitSerialId.Name = "colKitSerialId";
            this.colKitSerialId.Visible = true;
            this.colKitSerialId.VisibleIndex = 9;
            this.colKitSerialId.Width = 76;
            // 
            // colItemNumber
            // 
            this.colItemNumber.FieldName = "ItemNumber";
            this.colItemNumber.Name = "colItemNumber";
            this.colItemNumber.Visible = true;
            this.colItemNumber.VisibleIndex = 10;
            this.colItemNumber.Width = 84;
            // 
            // colDateOrdered
            // 
            this.colDateOrdered.FieldName = "DateOrdered";
            this.colDateOrdered.Name = "colDateOrdered";
            this.colDateOrdered.Visible = true;
            this.colDateOrdered.VisibleIndex = 11;
            this.colDateOrdered.Width = 88;
            // 
            // colWhy
            // 
            this.colWhy.FieldName = "Why";
            this.colWhy.Name = "colWhy";
            this.colWhy.Visible = true;
            this.colWhy.VisibleIndex = 12;
            this.colWhy.Width = 44;
            // 
            // colTransferStatus
            // 
            this.colTransferStatus.FieldName = "TransferStatus";
            this.colTransferStatus.Name = "colTransferStatus";
            this.colTransferStatus.Visible = true;
            this.colTransferStatus.VisibleIndex = 13;
            this.colTransferStatus.Width = 97;
            // 
            // colTransReasonCode
            // 
            this.colTransReasonCode.FieldName = "TransReasonCode";
            this.colTransReasonCode.Name = "colTransReasonCode";
            this.colTransReasonCode.Visible = true;
            this.colTransReasonCode.VisibleIndex = 14;
            this.colTransReasonCode.Width = 116;
            // 
            // colSaveForceOrder
            // 
            this.colSaveForceOrder.FieldName = "SaveForceOrder";
            this.colSaveForceOrder.Name = "colSaveForceOrder";
            this.colSaveForceOrder.Visible = true;
            this.colSaveForceOrder.VisibleIndex = 15;
            this.colSaveForceOrder.Width = 107;
            // 
            // colTsfQuantity
            // 
            this.colTsfQuantity.FieldName = "TsfQuantity";
            this.colTsfQuantity.Name = "colTsfQuantity";
            this.colTsfQuantity.Visible = true;
            this.colTsfQuantity.VisibleIndex = 16;
            this.colTsfQuantity.Width = 82;
            // 
            // colLotNo
            // 
            this.colLotNo.FieldName = "LotNo";
            this.colLotNo.Name = "colLotNo";
            this.colLotNo.Visible = true;
            this.colLotNo.VisibleIndex = 17;
            this.colLotNo.Width = 53;
            // 
            // colCribFrom
            // 
            this.colCribFrom.FieldName = "CribFrom";
            this.colCribFrom.Name = "colCribFrom";
            this.colCribFrom.Visible = true;
            this.colCribFrom.VisibleIndex = 18;
            this.colCribFrom.Width = 68;
            // 
            // colCribTo
            // 
            this.colCribTo.FieldName = "CribTo";
            this.colCribTo.Name = "colCribTo";
            this.colCribTo.Visible = true;
            this.colCribTo.VisibleIndex = 19;
            this.colCribTo.Width = 56;
            // 
            // colTrackingCrib
            // 
            this.colTrackingCrib.FieldName = "TrackingCrib";
            this.colTrackingCrib.Name = "colTrackingCrib";
            this.colTrackingCrib.Visible = true;
            this.colTrackingCrib.VisibleIndex = 20;
            this.colTrackingCrib.Width = 84;
            // 
            // colFromSiteNo
            // 
            this.colFromSiteNo.FieldName = "FromSiteNo";
            this.colFromSiteNo.Name = "colFromSiteNo";
            this.colFromSiteNo.Visible = true;
            this.colFromSiteNo.VisibleIndex = 21;
            this.colFromSiteNo.Width = 83;
            // 
            // colToSiteNo
            // 
            this.colToSiteNo.FieldName = "ToSiteNo";
            this.colToSiteNo.Name = "colToSiteNo";
            this.colToSiteNo.Visible = true;
            this.colToSiteNo.VisibleIndex = 22;
            this.colToSiteNo.Width = 71;
            // 
            // colCINo
            // 
            this.colCINo.FieldName = "CINo";
            this.colCINo.Name = "colCINo";
            this.colCINo.Visible = true;
            this.colCINo.VisibleIndex = 23;
            this.colCINo.Width = 46;
            // 
            // colSiteTransferNo
            // 
            this.colSiteTransferNo.FieldName = "SiteTransferNo";
            this.colSiteTransferNo.Name = "colSiteTransferNo";
            this.colSiteTransferNo.Visible = true;
            this.colSiteTransferNo.VisibleIndex = 24;
            this.colSiteTransferNo.Width = 100;
            // 
            // colTrackingCribBin
            // 
            this.colTrackingCribBin.FieldName = "TrackingCribBin";
            this.colTrackingCribBin.Name = "colTrackingCribBin";
            this.colTrackingCribBin.Visible = true;
            this.colTrackingCribBin.VisibleIndex = 25;
            this.colTrackingCribBin.Width = 101;
            // 
            // colOriginalSerialId
            // 
            this.colOriginalSerialId.FieldName = "OriginalSerialId";
            this.colOriginalSerialId.Name = "colOriginalSerialId";
            this.colOriginalSerialId.Visible = true;
            this.colOriginalSerialId.VisibleIndex = 26;
            this.colOriginalSerialId.Width = 100;
            // 
            // colPendingOrderID
            // 
            this.colPendingOrderID.FieldName = "PendingOrderID";
            this.colPendingOrderID.Name = "colPendingOrderID";
            this.colPendingOrderID.Visible = true;
            this.colPendingOrderID.VisibleIndex = 27;
            this.colPendingOrderID.Width = 105;
            // 
            // colPODetailID
            // 
            this.colPODetailID.FieldName = "PODetailID";
            this.colPODetailID.Name = "colPODetailID";
            this.colPODetailID.Visible = true;
            this.colPODetailID.VisibleIndex = 28;
            this.colPODetailID.Width = 80;
            // 
            // colTransferBatchId
            // 
            this.colTransferBatchId.FieldName = "TransferBatchId";
            this.colTransferBatchId.Name = "colTransferBatchId";
            this.colTransferBatchId.Visible = true;
            this.colTransferBatchId.VisibleIndex = 29;
            this.colTransferBatchId.Width = 106;
            // 
            // colSiteTransferBatchId
            // 
            this.colSiteTransferBatchId.FieldName = "SiteTransferBatchId";
            this.colSiteTransferBatchId.Name = "colSiteTransferBatchId";
            this.colSiteTransferBatchId.Visible = true;
            this.colSiteTransferBatchId.VisibleIndex = 30;
            this.colSiteTransferBatchId.Width = 127;
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.FieldName = "ErrorMessage";
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.Visible = true;
            this.colErrorMessage.VisibleIndex = 31;
            this.colErrorMessage.Width = 91;
            // 
            // colNewHomeCrib
            // 
            this.colNewHomeCrib.FieldName = "NewHomeCrib";
            this.colNewHomeCrib.Name = "colNewHomeCrib";
            this.colNewHomeCrib.Visible = true;
            this.colNewHomeCrib.VisibleIndex = 32;
            this.colNewHomeCrib.Width = 95;
            // 
            // colUsageType
            // 
            this.colUsageType.FieldName = "UsageType";
            this.colUsageType.Name = "colUsageType";
            this.colUsageType.Visible = true;
            this.colUsageType.VisibleIndex = 33;
            this.colUsageType.Width = 79;
            // 
            // colUsageCribBin
            // 
            this.colUsageCribBin.FieldName = "UsageCribBin";
            this.colUsageCribBin.Name = "colUsageCribBin";
            this.colUsageCribBin.Visible = true;
            this.colUsageCribBin.VisibleIndex = 34;
            this.colUsageCribBin.Width = 91;
            // 
            // colUsageItemNumber
            // 
            this.colUsageItemNumber.FieldName = "UsageItemNumber";
            this.colUsageItemNumber.Name = "colUsageItemNumber";
            this.colUsageItemNumber.Visible = true;
            this.colUsageItemNumber.VisibleIndex = 35;
            this.colUsageItemNumber.Width = 117;
            // 
            // colUnitCost
            // 
            this.colUnitCost.FieldName = "UnitCost";
            this.colUnitCost.Name = "colUnitCost";
            this.colUnitCost.Visible = true;
            this.colUnitCost.VisibleIndex = 36;
            this.colUnitCost.Width = 66;
            // 
            // colOriginalItemNumber
            // 
            this.colOriginalItemNumber.FieldName = "OriginalItemNumber";
            this.colOriginalItemNumber.Name = "colOriginalItemNumber";
            this.colOriginalItemNumber.Visible = true;
            this.colOriginalItemNumber.VisibleIndex = 37;
            this.colOriginalItemNumber.Width = 123;
            // 
            // colDescription1
            // 
            this.colDescription1.FieldName = "Description1";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.ReadOnly = true;
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 38;
            this.colDescription1.Width = 81;
            // 
            // colDescription2
            // 
            this.colDescription2.FieldName = "Description2";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.ReadOnly = true;
            this.colDescription2.Visible = true;
            this.colDescription2.VisibleIndex = 39;
            this.colDescription2.Width = 81;
            // 
            // colBinQuantity
            // 
            this.colBinQuantity.FieldName = "BinQuantity";
            this.colBinQuantity.Name = "colBinQuantity";
            this.colBinQuantity.Visible = true;
            this.colBinQuantity.VisibleIndex = 40;
            this.colBinQuantity.Width = 81;
            // 
            // colTrackLotNumber
            // 
            this.colTrackLotNumber.FieldName = "TrackLotNumber";
            this.colTrackLotNumber.Name = "colTrackLotNumber";
            this.colTrackLotNumber.Visible = true;
            this.colTrackLotNumber.VisibleIndex = 41;
            this.colTrackLotNumber.Width = 106;
            // 
            // colSerialized
            // 
            this.colSerialized.FieldName = "Serialized";
            this.colSerialized.Name = "colSerialized";
            this.colSerialized.Visible = true;
            this.colSerialized.VisibleIndex = 42;
            this.colSerialized.Width = 67;
            // 
            // colItemType
            // 
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.Visible = true;
            this.colItemType.VisibleIndex = 43;
            this.colItemType.Width = 71;
            // 
            // colTransferStatusDescription
            // 
            this.colTransferStatusDescription.FieldName = "TransferStatusDescription";
            this.colTransferStatusDescription.Name = "colTransferStatusDescription";
            this.colTransferStatusDescription.OptionsColumn.ReadOnly = true;
            this.colTransferStatusDescription.Visible = true;
            this.colTransferStatusDescription.VisibleIndex = 44;
            this.colTransferStatusDescription.Width = 153;
            // 
            // colCanChangeQuantity
            // 
            this.colCanChangeQuantity.FieldName = "CanChangeQuantity";
            this.colCanChangeQuantity.Name = "colCanChangeQuantity";
            this.colCanChangeQuantity.OptionsColumn.ReadOnly = true;
            this.colCanChangeQuantity.Visible = true;
            this.colCanChangeQuantity.VisibleIndex = 45;
            this.colCanChangeQuantity.Width = 126;
            // 
            // RestockTransfersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RestockTransfersControl";
            this.Size = new System.Drawing.Size(851, 621);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transfersListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferRequestListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.binsListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restockBinListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpacesListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpaceListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem completeButton;
        private DevExpress.XtraBars.BarLargeButtonItem completeToNewButton;
        private DevExpress.XtraBars.BarLargeButtonItem retrieveTrayButton;
        private DevExpress.XtraBars.BarLargeButtonItem setCribBinFullButton;
        private DevExpress.XtraBars.BarLargeButtonItem propertiesButton;
        private DevExpress.XtraBars.BarLargeButtonItem deleteButton;
        private DevExpress.XtraBars.BarLargeButtonItem chooseAllButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearAllButton;
        private DevExpress.XtraBars.BarLargeButtonItem filterButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearFilterButton;
        private WxGrid transfersListGrid;
        private WxGridView wxGridView1;
        private WxGrid binsListGrid;
        private WxGridView wxGridView2;
        private WxGrid cribSpacesListGrid;
        private WxGridView wxGridView3;
        private System.Windows.Forms.BindingSource transferRequestListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colFlags;
        private DevExpress.XtraGrid.Columns.GridColumn colCounter;
        private DevExpress.XtraGrid.Columns.GridColumn colCounterToAutoPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colCribBinFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colCribBinTo;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderingEmployee;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferType;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialId;
        private DevExpress.XtraGrid.Columns.GridColumn colKitSerialId;
        private DevExpress.XtraGrid.Columns.GridColumn colItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDateOrdered;
        private DevExpress.XtraGrid.Columns.GridColumn colWhy;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colTransReasonCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSaveForceOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colTsfQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colLotNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCribFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colCribTo;
        private DevExpress.XtraGrid.Columns.GridColumn colTrackingCrib;
        private DevExpress.XtraGrid.Columns.GridColumn colFromSiteNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToSiteNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCINo;
        private DevExpress.XtraGrid.Columns.GridColumn colSiteTransferNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTrackingCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalSerialId;
        private DevExpress.XtraGrid.Columns.GridColumn colPendingOrderID;
        private DevExpress.XtraGrid.Columns.GridColumn colPODetailID;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferBatchId;
        private DevExpress.XtraGrid.Columns.GridColumn colSiteTransferBatchId;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colNewHomeCrib;
        private DevExpress.XtraGrid.Columns.GridColumn colUsageType;
        private DevExpress.XtraGrid.Columns.GridColumn colUsageCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colUsageItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitCost;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colBinQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colTrackLotNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialized;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferStatusDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCanChangeQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private System.Windows.Forms.BindingSource restockBinListBindingSource;
        private System.Windows.Forms.BindingSource cribSpaceListBindingSource;
        private DevExpress.XtraBars.BarLargeButtonItem filterInspected;
    }
}
