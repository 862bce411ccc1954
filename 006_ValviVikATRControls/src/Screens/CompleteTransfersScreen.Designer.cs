namespace ValviVik.ATR.Controls.Screens
{
    partial class CompleteTransfersScreen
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.assignmentButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.adjustButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.newBinButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.selectItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.resetItemButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.rfidXferButton = new DevExpress.XtraBars.BarLargeButtonItem();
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
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.receiveBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.xferBindingSource = new System.Windows.Forms.BindingSource();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xferBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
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
            this.adjustButton,
            this.newBinButton,
            this.selectItemButton,
            this.resetItemButton,
            this.receiveButton,
            this.resetButton,
            this.openButton,
            this.pageUpButton,
            this.pageDownButton,
            this.searchButton,
            this.clearSearchButton,
            this.openAllButton,
            this.assignmentButton,
            this.rfidXferButton});
            this.barManager1.MaxItemId = 15;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.FloatLocation = new System.Drawing.Point(508, 225);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignmentButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.newBinButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectItemButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rfidXferButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.receiveButton),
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
            this.openButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openButton.Appearance.Options.UseFont = true;
            this.openButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.openButton.Caption = "Open";
            this.openButton.Id = 6;
            this.openButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.door_32;
            this.openButton.Name = "openButton";
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
            // 
            // openAllButton
            // 
            this.openAllButton.Caption = "Open All";
            this.openAllButton.Id = 11;
            this.openAllButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.home_all_motors_32;
            this.openAllButton.Name = "openAllButton";
            this.openAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openAllButton_ItemClick);
            // 
            // assignmentButton
            // 
            this.assignmentButton.Caption = "Tag Assignment";
            this.assignmentButton.Id = 12;
            this.assignmentButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.assign_32;
            this.assignmentButton.Name = "assignmentButton";
            this.assignmentButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.assignmentButton_ItemClick);
            // 
            // adjustButton
            // 
            this.adjustButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.adjustButton.Appearance.Options.UseFont = true;
            this.adjustButton.Caption = "Adjust";
            this.adjustButton.Id = 0;
            this.adjustButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.adjust_PO;
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustButton_ItemClick);
            // 
            // newBinButton
            // 
            this.newBinButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newBinButton.Appearance.Options.UseFont = true;
            this.newBinButton.Caption = "New Bin";
            this.newBinButton.Id = 1;
            this.newBinButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.new_Bin_with_tool_32;
            this.newBinButton.Name = "newBinButton";
            this.newBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newBinButton_ItemClick);
            // 
            // selectItemButton
            // 
            this.selectItemButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectItemButton.Appearance.Options.UseFont = true;
            this.selectItemButton.Caption = "Select Item";
            this.selectItemButton.Id = 2;
            this.selectItemButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.select_item_32;
            this.selectItemButton.Name = "selectItemButton";
            this.selectItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectItemButton_ItemClick);
            // 
            // resetItemButton
            // 
            this.resetItemButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetItemButton.Appearance.Options.UseFont = true;
            this.resetItemButton.Caption = "Reset Item";
            this.resetItemButton.Id = 3;
            this.resetItemButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.reset_item_32;
            this.resetItemButton.Name = "resetItemButton";
            this.resetItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetItemButton_ItemClick);
            // 
            // rfidXferButton
            // 
            this.rfidXferButton.Caption = "Rfid Xfer";
            this.rfidXferButton.Id = 14;
            this.rfidXferButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.adjust;
            this.rfidXferButton.Name = "rfidXferButton";
            this.rfidXferButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rfidXferButton_ItemClick);
            // 
            // receiveButton
            // 
            this.receiveButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.receiveButton.Appearance.Options.UseFont = true;
            this.receiveButton.Caption = "Receive";
            this.receiveButton.Id = 4;
            this.receiveButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.complete_transfers_32;
            this.receiveButton.Name = "receiveButton";
            this.receiveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.receiveButton_ItemClick);
            // 
            // resetButton
            // 
            this.resetButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetButton.Appearance.Options.UseFont = true;
            this.resetButton.Caption = "Reset";
            this.resetButton.Id = 5;
            this.resetButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.reset_32;
            this.resetButton.Name = "resetButton";
            this.resetButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetButton_ItemClick);
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.Id = 7;
            this.pageUpButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.Id = 8;
            this.pageDownButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 9;
            this.searchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Id = 10;
            this.clearSearchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // receiveBackgroundWorker
            // 
            this.receiveBackgroundWorker.WorkerReportsProgress = true;
            this.receiveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.receiveBackgroundWorker_DoWork);
            this.receiveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.receiveBackgroundWorker_RunWorkerCompleted);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.xferBindingSource;
            this.gridControl1.Location = new System.Drawing.Point(3, 3);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(578, 458);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn11,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10});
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
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "Counter";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Requested";
            this.gridColumn2.FieldName = "Quantity";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Transfer";
            this.gridColumn3.FieldName = "TsfQuantity";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "CribTo";
            this.gridColumn11.FieldName = "CribTo";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 10;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "To";
            this.gridColumn4.FieldName = "CribBinTo";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "From";
            this.gridColumn5.FieldName = "CribBinFrom";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Qty Available";
            this.gridColumn6.FieldName = "BinQuantity";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Description";
            this.gridColumn7.FieldName = "Description";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 8;
            this.gridColumn7.Width = 298;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Serial ID";
            this.gridColumn8.FieldName = "SerialId";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 9;
            this.gridColumn8.Width = 121;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Item ID";
            this.gridColumn9.FieldName = "ItemNumber";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 6;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "gridColumn10";
            this.gridColumn10.FieldName = "gridColumn10";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 7;
            this.gridColumn10.Width = 285;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(584, 464);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(582, 462);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(584, 464);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // CompleteTransfersScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CompleteTransfersScreen";
            this.Size = new System.Drawing.Size(759, 464);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xferBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem adjustButton;
        private DevExpress.XtraBars.BarLargeButtonItem newBinButton;
        private DevExpress.XtraBars.BarLargeButtonItem selectItemButton;
        private DevExpress.XtraBars.BarLargeButtonItem resetItemButton;
        private DevExpress.XtraBars.BarLargeButtonItem receiveButton;
        private DevExpress.XtraBars.BarLargeButtonItem resetButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem openButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarLargeButtonItem openAllButton;
        private DevExpress.XtraBars.BarLargeButtonItem assignmentButton;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.ComponentModel.BackgroundWorker receiveBackgroundWorker;
        private DevExpress.XtraBars.BarLargeButtonItem rfidXferButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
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
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private System.Windows.Forms.BindingSource xferBindingSource;
    }
}
