namespace ValviVik.CribMaster.UI.Controls
{
    partial class ProstockManager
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
            this.b_RemoveItemFromList = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.b_SavePSConfig = new DevExpress.XtraBars.BarLargeButtonItem();
            this.b_CreateEmptyBins = new DevExpress.XtraBars.BarLargeButtonItem();
            this.b_CreateAssignments = new DevExpress.XtraBars.BarLargeButtonItem();
            this.b_ClearAssignments = new DevExpress.XtraBars.BarLargeButtonItem();
            this.b_ClearItemList = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.totalItemSlotsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.proStockBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.totalItemAssignmentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.useOffsetAssignmentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.searchModeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.b_LoadFromCSV = new DevExpress.XtraEditors.SimpleButton();
            this.psItemGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gQtyPerBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gTotalBins = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gSlotSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gMinValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gMaxValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gPctValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.psUsedSlots = new DevExpress.XtraEditors.TextEdit();
            this.psDrawerGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dgDrawerNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dgDrawerType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.dgLockerCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.dgDisabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.psUnusedSlots = new DevExpress.XtraEditors.TextEdit();
            this.psTotalSlots = new DevExpress.XtraEditors.TextEdit();
            this.psStartingDrawerNo = new DevExpress.XtraEditors.SpinEdit();
            this.psSlaveCount = new DevExpress.XtraEditors.SpinEdit();
            this.psCribNumber = new DevExpress.XtraEditors.LookUpEdit();
            this.psMachineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.AssignProgressControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.button_ShowPSConfigReport = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalItemSlotsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proStockBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalItemAssignmentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useOffsetAssignmentCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchModeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psDrawerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psStartingDrawerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psSlaveCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psCribNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psMachineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssignProgressControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.button_ShowPSConfigReport);
            this.mainLayoutControl.Controls.Add(this.b_RemoveItemFromList);
            this.mainLayoutControl.Controls.Add(this.progressBarControl1);
            this.mainLayoutControl.Controls.Add(this.totalItemSlotsTextEdit);
            this.mainLayoutControl.Controls.Add(this.totalItemAssignmentsTextEdit);
            this.mainLayoutControl.Controls.Add(this.useOffsetAssignmentCheckEdit);
            this.mainLayoutControl.Controls.Add(this.searchModeComboBox);
            this.mainLayoutControl.Controls.Add(this.b_LoadFromCSV);
            this.mainLayoutControl.Controls.Add(this.psItemGrid);
            this.mainLayoutControl.Controls.Add(this.psUsedSlots);
            this.mainLayoutControl.Controls.Add(this.psDrawerGrid);
            this.mainLayoutControl.Controls.Add(this.psUnusedSlots);
            this.mainLayoutControl.Controls.Add(this.psTotalSlots);
            this.mainLayoutControl.Controls.Add(this.psStartingDrawerNo);
            this.mainLayoutControl.Controls.Add(this.psSlaveCount);
            this.mainLayoutControl.Controls.Add(this.psCribNumber);
            this.mainLayoutControl.Controls.Add(this.psMachineType);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(850, 605);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // b_RemoveItemFromList
            // 
            this.b_RemoveItemFromList.AutoWidthInLayoutControl = true;
            this.b_RemoveItemFromList.Image = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
            this.b_RemoveItemFromList.Location = new System.Drawing.Point(446, 12);
            this.b_RemoveItemFromList.Name = "b_RemoveItemFromList";
            this.b_RemoveItemFromList.Size = new System.Drawing.Size(94, 22);
            this.b_RemoveItemFromList.StyleController = this.mainLayoutControl;
            this.b_RemoveItemFromList.TabIndex = 22;
            this.b_RemoveItemFromList.Text = "Remove Item";
            this.b_RemoveItemFromList.Click += new System.EventHandler(this.b_RemoveItemFromList_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(156, 577);
            this.progressBarControl1.MenuManager = this.barManager1;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(280, 16);
            this.progressBarControl1.StyleController = this.mainLayoutControl;
            this.progressBarControl1.TabIndex = 21;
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
            this.b_SavePSConfig,
            this.b_CreateEmptyBins,
            this.b_ClearAssignments,
            this.b_CreateAssignments,
            this.b_ClearItemList});
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(59, 134);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.b_SavePSConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.b_CreateEmptyBins),
            new DevExpress.XtraBars.LinkPersistInfo(this.b_CreateAssignments, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.b_ClearAssignments),
            new DevExpress.XtraBars.LinkPersistInfo(this.b_ClearItemList)});
            this.bar1.Text = "Tools";
            // 
            // b_SavePSConfig
            // 
            this.b_SavePSConfig.Caption = "Save Config";
            this.b_SavePSConfig.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_ok_32;
            this.b_SavePSConfig.Id = 1;
            this.b_SavePSConfig.Name = "b_SavePSConfig";
            this.b_SavePSConfig.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.b_SavePSConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.b_SavePSConfig_ItemClick);
            // 
            // b_CreateEmptyBins
            // 
            this.b_CreateEmptyBins.Caption = "Create Empty Bins";
            this.b_CreateEmptyBins.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.recycle_ok_32;
            this.b_CreateEmptyBins.Id = 2;
            this.b_CreateEmptyBins.Name = "b_CreateEmptyBins";
            this.b_CreateEmptyBins.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.b_CreateEmptyBins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.b_CreateEmptyBins_ItemClick);
            // 
            // b_CreateAssignments
            // 
            this.b_CreateAssignments.Caption = "Create Assignments";
            this.b_CreateAssignments.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_conf_32;
            this.b_CreateAssignments.Id = 4;
            this.b_CreateAssignments.Name = "b_CreateAssignments";
            this.b_CreateAssignments.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.b_CreateAssignments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            // 
            // b_ClearAssignments
            // 
            this.b_ClearAssignments.Caption = "Clear Assignments";
            this.b_ClearAssignments.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_close_32;
            this.b_ClearAssignments.Id = 3;
            this.b_ClearAssignments.Name = "b_ClearAssignments";
            this.b_ClearAssignments.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.b_ClearAssignments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.b_ClearAssignments_ItemClick);
            // 
            // b_ClearItemList
            // 
            this.b_ClearItemList.Caption = "Clear Item list";
            this.b_ClearItemList.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tool_reload_32;
            this.b_ClearItemList.Id = 6;
            this.b_ClearItemList.Name = "b_ClearItemList";
            this.b_ClearItemList.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.b_ClearItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.b_ClearItemList_ItemClick);
            // 
            // totalItemSlotsTextEdit
            // 
            this.totalItemSlotsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "totalItemSlots", true));
            this.totalItemSlotsTextEdit.Location = new System.Drawing.Point(788, 573);
            this.totalItemSlotsTextEdit.MenuManager = this.barManager1;
            this.totalItemSlotsTextEdit.Name = "totalItemSlotsTextEdit";
            this.totalItemSlotsTextEdit.Properties.ReadOnly = true;
            this.totalItemSlotsTextEdit.Size = new System.Drawing.Size(50, 20);
            this.totalItemSlotsTextEdit.StyleController = this.mainLayoutControl;
            this.totalItemSlotsTextEdit.TabIndex = 20;
            // 
            // totalItemAssignmentsTextEdit
            // 
            this.totalItemAssignmentsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "totalItemAssignments", true));
            this.totalItemAssignmentsTextEdit.Location = new System.Drawing.Point(590, 573);
            this.totalItemAssignmentsTextEdit.MenuManager = this.barManager1;
            this.totalItemAssignmentsTextEdit.Name = "totalItemAssignmentsTextEdit";
            this.totalItemAssignmentsTextEdit.Properties.ReadOnly = true;
            this.totalItemAssignmentsTextEdit.Size = new System.Drawing.Size(50, 20);
            this.totalItemAssignmentsTextEdit.StyleController = this.mainLayoutControl;
            this.totalItemAssignmentsTextEdit.TabIndex = 19;
            // 
            // useOffsetAssignmentCheckEdit
            // 
            this.useOffsetAssignmentCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "UseOffsetAssignment", true));
            this.useOffsetAssignmentCheckEdit.Location = new System.Drawing.Point(156, 60);
            this.useOffsetAssignmentCheckEdit.MenuManager = this.barManager1;
            this.useOffsetAssignmentCheckEdit.Name = "useOffsetAssignmentCheckEdit";
            this.useOffsetAssignmentCheckEdit.Properties.Caption = "";
            this.useOffsetAssignmentCheckEdit.Size = new System.Drawing.Size(50, 19);
            this.useOffsetAssignmentCheckEdit.StyleController = this.mainLayoutControl;
            this.useOffsetAssignmentCheckEdit.TabIndex = 18;
            // 
            // searchModeComboBox
            // 
            this.searchModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.proStockBindingSource, "searchMode", true));
            this.searchModeComboBox.EditValue = "TopDown";
            this.searchModeComboBox.Location = new System.Drawing.Point(354, 60);
            this.searchModeComboBox.Name = "searchModeComboBox";
            this.searchModeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchModeComboBox.Properties.Items.AddRange(new object[] {
            "TopDown",
            "BottomUp"});
            this.searchModeComboBox.Size = new System.Drawing.Size(82, 20);
            this.searchModeComboBox.StyleController = this.mainLayoutControl;
            this.searchModeComboBox.TabIndex = 17;
            // 
            // b_LoadFromCSV
            // 
            this.b_LoadFromCSV.AutoWidthInLayoutControl = true;
            this.b_LoadFromCSV.Location = new System.Drawing.Point(544, 12);
            this.b_LoadFromCSV.Name = "b_LoadFromCSV";
            this.b_LoadFromCSV.Size = new System.Drawing.Size(95, 22);
            this.b_LoadFromCSV.StyleController = this.mainLayoutControl;
            this.b_LoadFromCSV.TabIndex = 16;
            this.b_LoadFromCSV.Text = "Load From CSV...";
            this.b_LoadFromCSV.Click += new System.EventHandler(this.b_LoadFromCSV_Click);
            // 
            // psItemGrid
            // 
            this.psItemGrid.Location = new System.Drawing.Point(446, 38);
            this.psItemGrid.MainView = this.gridView1;
            this.psItemGrid.Name = "psItemGrid";
            this.psItemGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemSpinEdit3,
            this.repositoryItemSpinEdit4,
            this.repositoryItemSpinEdit5});
            this.psItemGrid.Size = new System.Drawing.Size(392, 531);
            this.psItemGrid.TabIndex = 12;
            this.psItemGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gItem,
            this.gQtyPerBin,
            this.gTotalBins,
            this.gSlotSize,
            this.gMinValue,
            this.gMaxValue,
            this.gPctValue});
            this.gridView1.GridControl = this.psItemGrid;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView1_ValidateRow);
            // 
            // gItem
            // 
            this.gItem.Caption = "Item Number";
            this.gItem.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gItem.FieldName = "psItem";
            this.gItem.Name = "gItem";
            this.gItem.Visible = true;
            this.gItem.VisibleIndex = 0;
            this.gItem.Width = 48;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemNumber", "ItemNumber"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description1", "Description1"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description2", "Description2")});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            // 
            // gQtyPerBin
            // 
            this.gQtyPerBin.Caption = "Bin Capacity";
            this.gQtyPerBin.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gQtyPerBin.CustomizationCaption = "Qty Per Bin";
            this.gQtyPerBin.FieldName = "psQtyPerBin";
            this.gQtyPerBin.Name = "gQtyPerBin";
            this.gQtyPerBin.Visible = true;
            this.gQtyPerBin.VisibleIndex = 1;
            this.gQtyPerBin.Width = 48;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gTotalBins
            // 
            this.gTotalBins.Caption = "Total Bins";
            this.gTotalBins.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gTotalBins.CustomizationCaption = "Total Bins";
            this.gTotalBins.FieldName = "psBinsToFind";
            this.gTotalBins.Name = "gTotalBins";
            this.gTotalBins.Visible = true;
            this.gTotalBins.VisibleIndex = 2;
            this.gTotalBins.Width = 56;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gSlotSize
            // 
            this.gSlotSize.Caption = "Slot Size";
            this.gSlotSize.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gSlotSize.CustomizationCaption = "Slot Size";
            this.gSlotSize.FieldName = "psSlotSize";
            this.gSlotSize.Name = "gSlotSize";
            this.gSlotSize.Visible = true;
            this.gSlotSize.VisibleIndex = 3;
            this.gSlotSize.Width = 45;
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // gMinValue
            // 
            this.gMinValue.Caption = "Order Point";
            this.gMinValue.ColumnEdit = this.repositoryItemSpinEdit4;
            this.gMinValue.FieldName = "psMIN";
            this.gMinValue.Name = "gMinValue";
            this.gMinValue.Visible = true;
            this.gMinValue.VisibleIndex = 4;
            this.gMinValue.Width = 45;
            // 
            // repositoryItemSpinEdit4
            // 
            this.repositoryItemSpinEdit4.AutoHeight = false;
            this.repositoryItemSpinEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit4.Name = "repositoryItemSpinEdit4";
            // 
            // gMaxValue
            // 
            this.gMaxValue.Caption = "Max";
            this.gMaxValue.ColumnEdit = this.repositoryItemSpinEdit5;
            this.gMaxValue.FieldName = "psMAX";
            this.gMaxValue.Name = "gMaxValue";
            this.gMaxValue.Visible = true;
            this.gMaxValue.VisibleIndex = 5;
            this.gMaxValue.Width = 45;
            // 
            // repositoryItemSpinEdit5
            // 
            this.repositoryItemSpinEdit5.AutoHeight = false;
            this.repositoryItemSpinEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit5.Name = "repositoryItemSpinEdit5";
            // 
            // gPctValue
            // 
            this.gPctValue.Caption = "Pct Assigned";
            this.gPctValue.FieldName = "PostAssignmentPct";
            this.gPctValue.Name = "gPctValue";
            this.gPctValue.OptionsColumn.AllowEdit = false;
            this.gPctValue.OptionsColumn.ReadOnly = true;
            this.gPctValue.Visible = true;
            this.gPctValue.VisibleIndex = 6;
            // 
            // psUsedSlots
            // 
            this.psUsedSlots.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.proStockBindingSource, "usedSlots", true));
            this.psUsedSlots.Location = new System.Drawing.Point(156, 108);
            this.psUsedSlots.Name = "psUsedSlots";
            this.psUsedSlots.Properties.ReadOnly = true;
            this.psUsedSlots.Size = new System.Drawing.Size(280, 20);
            this.psUsedSlots.TabIndex = 11;
            // 
            // psDrawerGrid
            // 
            this.psDrawerGrid.Location = new System.Drawing.Point(12, 156);
            this.psDrawerGrid.MainView = this.gridView2;
            this.psDrawerGrid.Name = "psDrawerGrid";
            this.psDrawerGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit6,
            this.repositoryItemComboBox1,
            this.repositoryItemCheckEdit1});
            this.psDrawerGrid.Size = new System.Drawing.Size(424, 417);
            this.psDrawerGrid.TabIndex = 15;
            this.psDrawerGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dgDrawerNo,
            this.dgDrawerType,
            this.dgLockerCount,
            this.dgDisabled});
            this.gridView2.GridControl = this.psDrawerGrid;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView2_ValidateRow);
            // 
            // dgDrawerNo
            // 
            this.dgDrawerNo.Caption = "Drawer Number";
            this.dgDrawerNo.FieldName = "drawerNo";
            this.dgDrawerNo.Name = "dgDrawerNo";
            this.dgDrawerNo.Visible = true;
            this.dgDrawerNo.VisibleIndex = 0;
            // 
            // dgDrawerType
            // 
            this.dgDrawerType.Caption = "Drawer Type";
            this.dgDrawerType.ColumnEdit = this.repositoryItemComboBox1;
            this.dgDrawerType.FieldName = "dType";
            this.dgDrawerType.Name = "dgDrawerType";
            this.dgDrawerType.Visible = true;
            this.dgDrawerType.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "Carousel",
            "Locker"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // dgLockerCount
            // 
            this.dgLockerCount.Caption = "Locker Count";
            this.dgLockerCount.ColumnEdit = this.repositoryItemSpinEdit6;
            this.dgLockerCount.FieldName = "lockerCount";
            this.dgLockerCount.Name = "dgLockerCount";
            this.dgLockerCount.Visible = true;
            this.dgLockerCount.VisibleIndex = 2;
            // 
            // repositoryItemSpinEdit6
            // 
            this.repositoryItemSpinEdit6.AutoHeight = false;
            this.repositoryItemSpinEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit6.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.repositoryItemSpinEdit6.Name = "repositoryItemSpinEdit6";
            // 
            // dgDisabled
            // 
            this.dgDisabled.Caption = "Exclude";
            this.dgDisabled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.dgDisabled.FieldName = "disabled";
            this.dgDisabled.Name = "dgDisabled";
            this.dgDisabled.Visible = true;
            this.dgDisabled.VisibleIndex = 3;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // psUnusedSlots
            // 
            this.psUnusedSlots.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.proStockBindingSource, "unusedSlots", true));
            this.psUnusedSlots.Location = new System.Drawing.Point(156, 132);
            this.psUnusedSlots.Name = "psUnusedSlots";
            this.psUnusedSlots.Properties.ReadOnly = true;
            this.psUnusedSlots.Size = new System.Drawing.Size(280, 20);
            this.psUnusedSlots.TabIndex = 10;
            // 
            // psTotalSlots
            // 
            this.psTotalSlots.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.proStockBindingSource, "totalSlots", true));
            this.psTotalSlots.Location = new System.Drawing.Point(156, 84);
            this.psTotalSlots.Name = "psTotalSlots";
            this.psTotalSlots.Properties.ReadOnly = true;
            this.psTotalSlots.Size = new System.Drawing.Size(280, 20);
            this.psTotalSlots.TabIndex = 9;
            // 
            // psStartingDrawerNo
            // 
            this.psStartingDrawerNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "startingDrawerNo", true));
            this.psStartingDrawerNo.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.psStartingDrawerNo.Location = new System.Drawing.Point(354, 36);
            this.psStartingDrawerNo.Name = "psStartingDrawerNo";
            this.psStartingDrawerNo.Properties.Appearance.Options.UseTextOptions = true;
            this.psStartingDrawerNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.psStartingDrawerNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.psStartingDrawerNo.Size = new System.Drawing.Size(82, 20);
            this.psStartingDrawerNo.StyleController = this.mainLayoutControl;
            this.psStartingDrawerNo.TabIndex = 7;
            this.psStartingDrawerNo.Validated += new System.EventHandler(this.psStartingDrawerNo_Validated);
            // 
            // psSlaveCount
            // 
            this.psSlaveCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "slaveCount", true));
            this.psSlaveCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.psSlaveCount.Location = new System.Drawing.Point(156, 36);
            this.psSlaveCount.Name = "psSlaveCount";
            this.psSlaveCount.Properties.Appearance.Options.UseTextOptions = true;
            this.psSlaveCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.psSlaveCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.psSlaveCount.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.psSlaveCount.Size = new System.Drawing.Size(50, 20);
            this.psSlaveCount.StyleController = this.mainLayoutControl;
            this.psSlaveCount.TabIndex = 6;
            this.psSlaveCount.Validated += new System.EventHandler(this.psSlaveCount_Validated);
            // 
            // psCribNumber
            // 
            this.psCribNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.proStockBindingSource, "CribNumber", true));
            this.psCribNumber.Location = new System.Drawing.Point(156, 12);
            this.psCribNumber.Name = "psCribNumber";
            this.psCribNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.psCribNumber.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.psCribNumber.Properties.DisplayMember = "CribMember";
            this.psCribNumber.Properties.NullText = "";
            this.psCribNumber.Properties.ValueMember = "CribMember";
            this.psCribNumber.Properties.EditValueChanged += new System.EventHandler(this.psCribNumber_Properties_EditValueChanged);
            this.psCribNumber.Size = new System.Drawing.Size(50, 20);
            this.psCribNumber.StyleController = this.mainLayoutControl;
            this.psCribNumber.TabIndex = 4;
            // 
            // psMachineType
            // 
            this.psMachineType.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.proStockBindingSource, "machineType", true));
            this.psMachineType.EditValue = "TenDrawer";
            this.psMachineType.Location = new System.Drawing.Point(354, 12);
            this.psMachineType.Name = "psMachineType";
            this.psMachineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.psMachineType.Properties.Items.AddRange(new object[] {
            "TenDrawer",
            "EightDrawer"});
            this.psMachineType.Size = new System.Drawing.Size(82, 20);
            this.psMachineType.StyleController = this.mainLayoutControl;
            this.psMachineType.TabIndex = 8;
            this.psMachineType.Validated += new System.EventHandler(this.psMachineType_Validated);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem2,
            this.layoutControlItem11,
            this.layoutControlItem9,
            this.layoutControlItem13,
            this.layoutControlItem12,
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.AssignProgressControl,
            this.layoutControlItem10,
            this.splitterItem1,
            this.emptySpaceItem1,
            this.layoutControlItem16});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(850, 605);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.psSlaveCount;
            this.layoutControlItem3.CustomizationFormText = "Slave Count:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem3.Text = "Secondary Unit(s):";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.psStartingDrawerNo;
            this.layoutControlItem4.CustomizationFormText = "Starting Drawer No:";
            this.layoutControlItem4.Location = new System.Drawing.Point(198, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem4.Text = "Starting Drawer No:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.psTotalSlots;
            this.layoutControlItem6.CustomizationFormText = "Total Slots:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem6.Text = "Total Slots:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.psUsedSlots;
            this.layoutControlItem8.CustomizationFormText = "Used Slots:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem8.Text = "Used Slots:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.psUnusedSlots;
            this.layoutControlItem7.CustomizationFormText = "Remaining Slots:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem7.Text = "Remaining Slots:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.psItemGrid;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(434, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(396, 535);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.psDrawerGrid;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(428, 421);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.b_LoadFromCSV;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(532, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(99, 26);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.useOffsetAssignmentCheckEdit;
            this.layoutControlItem13.CustomizationFormText = "Attempt to Evenly Distribute Items:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem13.Text = "Evenly Distribute:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.searchModeComboBox;
            this.layoutControlItem12.CustomizationFormText = "Search Mode:";
            this.layoutControlItem12.Location = new System.Drawing.Point(198, 48);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem12.Text = "Search Mode:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.psCribNumber;
            this.layoutControlItem1.CustomizationFormText = "C";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem1.Text = "CribNumber";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.psMachineType;
            this.layoutControlItem5.CustomizationFormText = "Machine Type:";
            this.layoutControlItem5.Location = new System.Drawing.Point(198, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem5.Text = "Machine Type:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.totalItemAssignmentsTextEdit;
            this.layoutControlItem14.CustomizationFormText = "Items:";
            this.layoutControlItem14.Location = new System.Drawing.Point(434, 561);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem14.Text = "Items:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.totalItemSlotsTextEdit;
            this.layoutControlItem15.CustomizationFormText = "Slots:";
            this.layoutControlItem15.Location = new System.Drawing.Point(632, 561);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem15.Text = "Slots:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(140, 13);
            // 
            // AssignProgressControl
            // 
            this.AssignProgressControl.Control = this.progressBarControl1;
            this.AssignProgressControl.CustomizationFormText = "Assignment Process:";
            this.AssignProgressControl.Location = new System.Drawing.Point(0, 565);
            this.AssignProgressControl.Name = "AssignProgressControl";
            this.AssignProgressControl.Size = new System.Drawing.Size(428, 20);
            this.AssignProgressControl.Text = "Saving Records to Database:";
            this.AssignProgressControl.TextSize = new System.Drawing.Size(140, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.b_RemoveItemFromList;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(434, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(428, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 585);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(771, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(59, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // button_ShowPSConfigReport
            // 
            this.button_ShowPSConfigReport.AutoWidthInLayoutControl = true;
            this.button_ShowPSConfigReport.Image = global::ValviVik.CribMaster.UI.Properties.Resources.template_16;
            this.button_ShowPSConfigReport.Location = new System.Drawing.Point(643, 12);
            this.button_ShowPSConfigReport.Name = "button_ShowPSConfigReport";
            this.button_ShowPSConfigReport.Size = new System.Drawing.Size(136, 22);
            this.button_ShowPSConfigReport.StyleController = this.mainLayoutControl;
            this.button_ShowPSConfigReport.TabIndex = 23;
            this.button_ShowPSConfigReport.Text = "Preview Configuration";
            this.button_ShowPSConfigReport.Click += new System.EventHandler(this.button_ShowPSConfigReport_Click);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.button_ShowPSConfigReport;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(631, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem16.Text = "layoutControlItem16";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // ProstockManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProstockManager";
            this.Size = new System.Drawing.Size(850, 665);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalItemSlotsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proStockBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalItemAssignmentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useOffsetAssignmentCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchModeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psDrawerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psStartingDrawerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psSlaveCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psCribNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psMachineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssignProgressControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.LookUpEdit psCribNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SpinEdit psSlaveCount;
        private System.Windows.Forms.BindingSource proStockBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SpinEdit psStartingDrawerNo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.ComboBoxEdit psMachineType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.TextEdit psUsedSlots;
        private DevExpress.XtraEditors.TextEdit psUnusedSlots;
        private DevExpress.XtraEditors.TextEdit psTotalSlots;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraGrid.GridControl psItemGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn gItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gQtyPerBin;
        private DevExpress.XtraGrid.Columns.GridColumn gTotalBins;
        private DevExpress.XtraGrid.Columns.GridColumn gSlotSize;
        private DevExpress.XtraGrid.Columns.GridColumn gMinValue;
        private DevExpress.XtraGrid.Columns.GridColumn gMaxValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit5;
        private DevExpress.XtraGrid.GridControl psDrawerGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraGrid.Columns.GridColumn dgDrawerNo;
        private DevExpress.XtraGrid.Columns.GridColumn dgDrawerType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn dgLockerCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn dgDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem b_SavePSConfig;
        private DevExpress.XtraBars.BarLargeButtonItem b_CreateEmptyBins;
        private DevExpress.XtraBars.BarLargeButtonItem b_ClearAssignments;
        private DevExpress.XtraBars.BarLargeButtonItem b_CreateAssignments;
        private DevExpress.XtraEditors.SimpleButton b_LoadFromCSV;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.CheckEdit useOffsetAssignmentCheckEdit;
        private DevExpress.XtraEditors.ComboBoxEdit searchModeComboBox;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraGrid.Columns.GridColumn gPctValue;
        private DevExpress.XtraBars.BarLargeButtonItem b_ClearItemList;
        private DevExpress.XtraEditors.TextEdit totalItemAssignmentsTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.TextEdit totalItemSlotsTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraLayout.LayoutControlItem AssignProgressControl;
        private DevExpress.XtraEditors.SimpleButton b_RemoveItemFromList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton button_ShowPSConfigReport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
    }
}
