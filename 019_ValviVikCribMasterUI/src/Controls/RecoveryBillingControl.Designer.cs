namespace ValviVik.CribMaster.UI.Controls
{
	partial class RecoveryBillingControl
	{
		private System.ComponentModel.IContainer components;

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
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.recoveryBillWxGrid = new ValviVik.CribMaster.UI.WxGrid();
			this.recoveryBillBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barItemProcess = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemNew = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemProperties = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemDelete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemChooseAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemClearAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemShowAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemPrint = new DevExpress.XtraBars.BarLargeButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barItemPrintAutomatic = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPrintRecoveryBill = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPrintDetail = new DevExpress.XtraBars.BarButtonItem();
			this.searchTableBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.clearSearchBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barItemText = new DevExpress.XtraBars.BarStaticItem();
			this.barProgress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barItemCancel = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.propertyPageControl1 = new ValviVik.CribMaster.UI.Controls.PropertyPageControl();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recoveryBillWxGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recoveryBillBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDisabled)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 73);
			this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.recoveryBillWxGrid);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.propertyPageControl1);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
			this.splitContainerControl1.Size = new System.Drawing.Size(762, 420);
			this.splitContainerControl1.SplitterPosition = 270;
			this.splitContainerControl1.TabIndex = 0;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// recoveryBillWxGrid
			// 
			this.recoveryBillWxGrid.DataSource = this.recoveryBillBindingSource;
			this.recoveryBillWxGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.recoveryBillWxGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.recoveryBillWxGrid.Location = new System.Drawing.Point(0, 0);
			this.recoveryBillWxGrid.MainView = this.wxGridView1;
			this.recoveryBillWxGrid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.recoveryBillWxGrid.MasterDetailMode = false;
			this.recoveryBillWxGrid.MenuManager = this.barManager1;
			this.recoveryBillWxGrid.Name = "recoveryBillWxGrid";
			this.recoveryBillWxGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEditDisabled});
			this.recoveryBillWxGrid.Size = new System.Drawing.Size(762, 420);
			this.recoveryBillWxGrid.TabIndex = 0;
			this.recoveryBillWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
			this.recoveryBillWxGrid.ViewName = null;
			// 
			// recoveryBillBindingSource
			// 
			this.recoveryBillBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.RecoveryBill);
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
			this.wxGridView1.GridControl = this.recoveryBillWxGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.TableName = null;
			this.wxGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.wxGridView1_CellValueChanged);
			this.wxGridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEdit);
			this.wxGridView1.RowCountChanged += new System.EventHandler(this.wxGridView1_RowCountChanged);
			this.wxGridView1.ResetColumns += new ValviVik.CribMaster.UI.WxGridView.GridViewEventHandler(this.wxGridView1_ResetColumns);
			this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
			this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Select";
			this.gridColumn1.FieldName = "gridColumn1";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 57;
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
            this.barItemProcess,
            this.barItemNew,
            this.barItemProperties,
            this.barItemDelete,
            this.barItemChooseAll,
            this.barItemClearAll,
            this.barItemText,
            this.barProgress,
            this.barItemCancel,
            this.searchTableBarButton,
            this.clearSearchBarButton,
            this.barItemShowAll,
            this.barItemRefresh,
            this.barItemPrint,
            this.barItemPrintRecoveryBill,
            this.barItemPrintDetail,
            this.barItemPrintAutomatic});
			this.barManager1.MaxItemId = 20;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProcess),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemChooseAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchTableBarButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchBarButton)});
			this.bar1.Text = "Tools";
			// 
			// barItemProcess
			// 
			this.barItemProcess.Caption = "Process";
			this.barItemProcess.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.payment_ok_32;
			this.barItemProcess.Id = 0;
			this.barItemProcess.Name = "barItemProcess";
			this.barItemProcess.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemProcess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProcess_ItemClick);
			// 
			// barItemNew
			// 
			this.barItemNew.Caption = "New";
			this.barItemNew.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.payment_add_32;
			this.barItemNew.Id = 1;
			this.barItemNew.Name = "barItemNew";
			this.barItemNew.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemNew_ItemClick);
			// 
			// barItemProperties
			// 
			this.barItemProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemProperties.Caption = "Properties";
			this.barItemProperties.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.payment_info_32;
			this.barItemProperties.Id = 2;
			this.barItemProperties.Name = "barItemProperties";
			this.barItemProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemProperties.Tag = "PropertyPage";
			this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
			// 
			// barItemDelete
			// 
			this.barItemDelete.Caption = "Delete";
			this.barItemDelete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.payment_close_32;
			this.barItemDelete.Id = 3;
			this.barItemDelete.Name = "barItemDelete";
			this.barItemDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
			// 
			// barItemChooseAll
			// 
			this.barItemChooseAll.Caption = "Choose All";
			this.barItemChooseAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_ok_32;
			this.barItemChooseAll.Id = 4;
			this.barItemChooseAll.Name = "barItemChooseAll";
			this.barItemChooseAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemChooseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemChooseAll_ItemClick);
			// 
			// barItemClearAll
			// 
			this.barItemClearAll.Caption = "Clear All";
			this.barItemClearAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_cancel_32;
			this.barItemClearAll.Id = 5;
			this.barItemClearAll.Name = "barItemClearAll";
			this.barItemClearAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearAll_ItemClick);
			// 
			// barItemRefresh
			// 
			this.barItemRefresh.Caption = "Refresh";
			this.barItemRefresh.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
			this.barItemRefresh.Id = 15;
			this.barItemRefresh.Name = "barItemRefresh";
			this.barItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
			// 
			// barItemShowAll
			// 
			this.barItemShowAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemShowAll.Caption = "Show All";
			this.barItemShowAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.invoice_zoom_32;
			this.barItemShowAll.Id = 14;
			this.barItemShowAll.Name = "barItemShowAll";
			this.barItemShowAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowAll_ItemClick);
			// 
			// barItemPrint
			// 
			this.barItemPrint.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.barItemPrint.Caption = "Print";
			this.barItemPrint.DropDownControl = this.popupMenu1;
			this.barItemPrint.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
			this.barItemPrint.Id = 16;
			this.barItemPrint.Name = "barItemPrint";
			this.barItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintAutomatic),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintRecoveryBill, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintDetail)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// barItemPrintAutomatic
			// 
			this.barItemPrintAutomatic.Caption = "Automatic";
			this.barItemPrintAutomatic.Id = 19;
			this.barItemPrintAutomatic.Name = "barItemPrintAutomatic";
			this.barItemPrintAutomatic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
			// 
			// barItemPrintRecoveryBill
			// 
			this.barItemPrintRecoveryBill.Caption = "Recovery Bill";
			this.barItemPrintRecoveryBill.Id = 17;
			this.barItemPrintRecoveryBill.Name = "barItemPrintRecoveryBill";
			this.barItemPrintRecoveryBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrintBill_ItemClick);
			// 
			// barItemPrintDetail
			// 
			this.barItemPrintDetail.Caption = "Recovery Bill Detail";
			this.barItemPrintDetail.Id = 18;
			this.barItemPrintDetail.Name = "barItemPrintDetail";
			this.barItemPrintDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrintDetail_ItemClick);
			// 
			// searchTableBarButton
			// 
			this.searchTableBarButton.Caption = "Search";
			this.searchTableBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
			this.searchTableBarButton.Id = 12;
			this.searchTableBarButton.Name = "searchTableBarButton";
			this.searchTableBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.searchTableBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchTableBarButton_ItemClick);
			// 
			// clearSearchBarButton
			// 
			this.clearSearchBarButton.Caption = "Clear Search";
			this.clearSearchBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
			this.clearSearchBarButton.Id = 13;
			this.clearSearchBarButton.Name = "clearSearchBarButton";
			this.clearSearchBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.clearSearchBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchBarButton_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemText),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barProgress, "", false, true, true, 287),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCancel)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			// 
			// barItemText
			// 
			this.barItemText.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barItemText.Caption = "Ready";
			this.barItemText.Id = 9;
			this.barItemText.Name = "barItemText";
			this.barItemText.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemText.Width = 32;
			// 
			// barProgress
			// 
			this.barProgress.Caption = "barEditItem1";
			this.barProgress.Edit = this.repositoryItemProgressBar1;
			this.barProgress.EditWidth = 250;
			this.barProgress.Id = 10;
			this.barProgress.Name = "barProgress";
			this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			// 
			// barItemCancel
			// 
			this.barItemCancel.Caption = "Cancel";
			this.barItemCancel.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
			this.barItemCancel.Id = 11;
			this.barItemCancel.Name = "barItemCancel";
			this.barItemCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barItemCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCancel_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
			// 
			// repositoryItemCheckEditDisabled
			// 
			this.repositoryItemCheckEditDisabled.AutoHeight = false;
			this.repositoryItemCheckEditDisabled.Name = "repositoryItemCheckEditDisabled";
			this.repositoryItemCheckEditDisabled.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.repositoryItemCheckEditDisabled.ReadOnly = true;
			this.repositoryItemCheckEditDisabled.ValueChecked = null;
			// 
			// propertyPageControl1
			// 
			this.propertyPageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyPageControl1.Location = new System.Drawing.Point(0, 0);
			this.propertyPageControl1.MainLayoutControl = null;
			this.propertyPageControl1.Margin = new System.Windows.Forms.Padding(2);
			this.propertyPageControl1.Name = "propertyPageControl1";
			this.propertyPageControl1.Size = new System.Drawing.Size(0, 0);
			this.propertyPageControl1.TabIndex = 0;
			this.propertyPageControl1.VisibilityIndex = 0;
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			// 
			// RecoveryBillingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.Name = "RecoveryBillingControl";
			this.Size = new System.Drawing.Size(762, 526);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.recoveryBillWxGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recoveryBillBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDisabled)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private ValviVik.CribMaster.UI.WxGrid recoveryBillWxGrid;
		private System.Windows.Forms.BindingSource recoveryBillBindingSource;
		private ValviVik.CribMaster.UI.WxGridView wxGridView1;
		private ValviVik.CribMaster.UI.Controls.PropertyPageControl propertyPageControl1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem barItemProcess;
		private DevExpress.XtraBars.BarLargeButtonItem barItemNew;
		private DevExpress.XtraBars.BarLargeButtonItem barItemProperties;
		private DevExpress.XtraBars.BarLargeButtonItem barItemDelete;
		private DevExpress.XtraBars.BarLargeButtonItem barItemChooseAll;
		private DevExpress.XtraBars.BarLargeButtonItem barItemClearAll;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDisabled;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private DevExpress.XtraBars.BarStaticItem barItemText;
		private DevExpress.XtraBars.BarEditItem barProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraBars.BarButtonItem barItemCancel;
		private DevExpress.XtraBars.BarLargeButtonItem searchTableBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem clearSearchBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem barItemShowAll;
		private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
		private DevExpress.XtraBars.BarLargeButtonItem barItemPrint;
		private DevExpress.XtraBars.BarButtonItem barItemPrintRecoveryBill;
		private DevExpress.XtraBars.BarButtonItem barItemPrintDetail;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem barItemPrintAutomatic;
	}
}
