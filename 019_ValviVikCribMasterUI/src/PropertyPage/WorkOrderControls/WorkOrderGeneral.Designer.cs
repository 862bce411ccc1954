using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    partial class WorkOrderGeneral
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderGeneral));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.updateAssetRunUnitsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.wOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barItemKitLookup = new DevExpress.XtraBars.BarButtonItem();
            this.barItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.barItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.barItemToggle = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.labelButton = new DevExpress.XtraEditors.SimpleButton();
            this.wOCraftCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.assignedToEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.createdByEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.assetIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.wODefIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.wOCostOvrTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOAdditionalCostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.downTimeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.runUnitsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.dateClosedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.wOStatusNameValuePairComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateRequiredDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.dateAssignedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.dateCreatedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.wONoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOTypeNameValuePairComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.assignedToDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wxGrid1 = new WxGrid();
            this.wOTaskBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.createdByDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.assetDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOCloseCommentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.wOCommentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.wOPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.reasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.wODescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOCostTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateAssetRunUnitsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCraftCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODefIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODefIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCostOvrTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOAdditionalCostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downTimeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runUnitsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClosedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClosedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOStatusNameValuePairComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAssignedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAssignedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTypeNameValuePairComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCloseCommentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCommentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOPrioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.updateAssetRunUnitsCheckEdit);
            this.mainLayoutControl.Controls.Add(this.labelButton);
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl2);
            this.mainLayoutControl.Controls.Add(this.wOCraftCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.assignedToEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.createdByEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.assetIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.wODefIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.wOCostOvrTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOAdditionalCostTextEdit);
            this.mainLayoutControl.Controls.Add(this.downTimeTextEdit);
            this.mainLayoutControl.Controls.Add(this.runUnitsSpinEdit);
            this.mainLayoutControl.Controls.Add(this.dateClosedDateEdit);
            this.mainLayoutControl.Controls.Add(this.wOStatusNameValuePairComboBoxEdit);
            this.mainLayoutControl.Controls.Add(this.dateRequiredDateEdit);
            this.mainLayoutControl.Controls.Add(this.dateAssignedDateEdit);
            this.mainLayoutControl.Controls.Add(this.dateCreatedDateEdit);
            this.mainLayoutControl.Controls.Add(this.wONoTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOTypeNameValuePairComboBoxEdit);
            this.mainLayoutControl.Controls.Add(this.assignedToDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.createdByDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.assetDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOCloseCommentMemoEdit);
            this.mainLayoutControl.Controls.Add(this.wOCommentMemoEdit);
            this.mainLayoutControl.Controls.Add(this.wOPrioritySpinEdit);
            this.mainLayoutControl.Controls.Add(this.reasonCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.wODescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOCostTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(716, 715);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // updateAssetRunUnitsCheckEdit
            // 
            this.updateAssetRunUnitsCheckEdit.AutoSizeInLayoutControl = true;
            this.updateAssetRunUnitsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "UpdateAssetRunUnits", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.updateAssetRunUnitsCheckEdit.Location = new System.Drawing.Point(646, 132);
            this.updateAssetRunUnitsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.updateAssetRunUnitsCheckEdit.MenuManager = this.barManager1;
            this.updateAssetRunUnitsCheckEdit.Name = "updateAssetRunUnitsCheckEdit";
            this.updateAssetRunUnitsCheckEdit.Properties.Caption = "Update";
            this.updateAssetRunUnitsCheckEdit.Size = new System.Drawing.Size(58, 19);
            this.updateAssetRunUnitsCheckEdit.StyleController = this.mainLayoutControl;
            this.updateAssetRunUnitsCheckEdit.TabIndex = 47;
            this.updateAssetRunUnitsCheckEdit.ToolTip = "Update run units in Asset to match Work Order";
            // 
            // wOBindingSource
            // 
            this.wOBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.WO);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemAdd,
            this.barItemEdit,
            this.barItemDelete,
            this.barItemMoveUp,
            this.barItemMoveDown,
            this.barItemToggle,
            this.barItemKitLookup});
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(587, 715);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemKitLookup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemToggle, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar1.Text = "Tools";
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add";
            this.barItemAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemAdd.Glyph")));
            this.barItemAdd.Hint = "Add";
            this.barItemAdd.Id = 0;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemEdit
            // 
            this.barItemEdit.Caption = "Properties";
            this.barItemEdit.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemEdit.Glyph")));
            this.barItemEdit.Hint = "Properties";
            this.barItemEdit.Id = 1;
            this.barItemEdit.Name = "barItemEdit";
            this.barItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEdit_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemDelete.Glyph")));
            this.barItemDelete.Hint = "Remove selected item from Work Order";
            this.barItemDelete.Id = 2;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // barItemKitLookup
            // 
            this.barItemKitLookup.Caption = "Kit Lookup";
            this.barItemKitLookup.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.brcase_zoom_16;
            this.barItemKitLookup.Hint = "Add kit to Work Order";
            this.barItemKitLookup.Id = 6;
            this.barItemKitLookup.Name = "barItemKitLookup";
            this.barItemKitLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemKitLookup_ItemClick);
            // 
            // barItemMoveUp
            // 
            this.barItemMoveUp.Caption = "Move Up";
            this.barItemMoveUp.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_up_16;
            this.barItemMoveUp.Hint = "Move entry up in sequence";
            this.barItemMoveUp.Id = 3;
            this.barItemMoveUp.Name = "barItemMoveUp";
            this.barItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveUp_ItemClick);
            // 
            // barItemMoveDown
            // 
            this.barItemMoveDown.Caption = "Move Down";
            this.barItemMoveDown.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_down_16;
            this.barItemMoveDown.Hint = "Move entry down in sequence";
            this.barItemMoveDown.Id = 4;
            this.barItemMoveDown.Name = "barItemMoveDown";
            this.barItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveDown_ItemClick);
            // 
            // barItemToggle
            // 
            this.barItemToggle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemToggle.Caption = "Toggle View";
            this.barItemToggle.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_16;
            this.barItemToggle.Hint = "Toggle view between tasks and items";
            this.barItemToggle.Id = 5;
            this.barItemToggle.Name = "barItemToggle";
            this.barItemToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemToggle_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(445, 463);
            this.standaloneBarDockControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(247, 30);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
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
            // labelButton
            // 
            this.labelButton.AutoWidthInLayoutControl = true;
            this.labelButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.template_16;
            this.labelButton.Location = new System.Drawing.Point(649, 228);
            this.labelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelButton.Name = "labelButton";
            this.labelButton.Size = new System.Drawing.Size(55, 22);
            this.labelButton.StyleController = this.mainLayoutControl;
            this.labelButton.TabIndex = 45;
            this.labelButton.Text = "Label";
            this.labelButton.ToolTip = "Print Work Order Label";
            this.labelButton.Click += new System.EventHandler(this.labelButton_Click);
            // 
            // wOCraftCodeLookUpEdit
            // 
            this.wOCraftCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOCraftCode", true));
            this.wOCraftCodeLookUpEdit.Location = new System.Drawing.Point(93, 180);
            this.wOCraftCodeLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wOCraftCodeLookUpEdit.MenuManager = this.barManager1;
            this.wOCraftCodeLookUpEdit.Name = "wOCraftCodeLookUpEdit";
            this.wOCraftCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.wOCraftCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOCraftCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CraftCodeMember", "Code", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CraftDescription", 40, "Description"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CraftHourlyRate", "Hourly Rate", 20, DevExpress.Utils.FormatType.Numeric, "c2", true, DevExpress.Utils.HorzAlignment.Default)});
            this.wOCraftCodeLookUpEdit.Properties.DisplayMember = "CraftCodeMember";
            this.wOCraftCodeLookUpEdit.Properties.NullText = "";
            this.wOCraftCodeLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wOCraftCodeLookUpEdit.Properties.ValueMember = "CraftCodeMember";
            this.wOCraftCodeLookUpEdit.Size = new System.Drawing.Size(134, 20);
            this.wOCraftCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.wOCraftCodeLookUpEdit.TabIndex = 44;
            // 
            // assignedToEmployeePopupGridEdit
            // 
            this.assignedToEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.assignedToEmployeePopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.assignedToEmployeePopupGridEdit.ColumnNames = null;
            this.assignedToEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.assignedToEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "AssignedToEmployee", true));
            this.assignedToEmployeePopupGridEdit.DataSource = null;
            this.assignedToEmployeePopupGridEdit.DisplayMember = null;
            this.assignedToEmployeePopupGridEdit.DisplayText = null;
            this.assignedToEmployeePopupGridEdit.EditValue = null;
            this.assignedToEmployeePopupGridEdit.Filter = null;
            this.assignedToEmployeePopupGridEdit.Location = new System.Drawing.Point(93, 108);
            this.assignedToEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.assignedToEmployeePopupGridEdit.Name = "assignedToEmployeePopupGridEdit";
            this.assignedToEmployeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.assignedToEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.assignedToEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.assignedToEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.assignedToEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.assignedToEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.assignedToEmployeePopupGridEdit.Size = new System.Drawing.Size(134, 20);
            this.assignedToEmployeePopupGridEdit.StyleController = null;
            this.assignedToEmployeePopupGridEdit.TabIndex = 43;
            this.assignedToEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.assignedToEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.assignedToEmployeePopupGridEdit.GetDataEvent += new GetDataEventHandler(this.assignedToEmployeePopupGridEdit_GetDataEvent);
            this.assignedToEmployeePopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.assignedToEmployeePopupGridEdit_OnGetForceReload);
            // 
            // createdByEmployeePopupGridEdit
            // 
            this.createdByEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.createdByEmployeePopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.createdByEmployeePopupGridEdit.ColumnNames = null;
            this.createdByEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.createdByEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "CreatedByEmployee", true));
            this.createdByEmployeePopupGridEdit.DataSource = null;
            this.createdByEmployeePopupGridEdit.DisplayMember = null;
            this.createdByEmployeePopupGridEdit.DisplayText = null;
            this.createdByEmployeePopupGridEdit.EditValue = null;
            this.createdByEmployeePopupGridEdit.Filter = "EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL";
            this.createdByEmployeePopupGridEdit.Location = new System.Drawing.Point(93, 84);
            this.createdByEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.createdByEmployeePopupGridEdit.Name = "createdByEmployeePopupGridEdit";
            this.createdByEmployeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.createdByEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.createdByEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.createdByEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.createdByEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.createdByEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.createdByEmployeePopupGridEdit.Size = new System.Drawing.Size(134, 20);
            this.createdByEmployeePopupGridEdit.StyleController = null;
            this.createdByEmployeePopupGridEdit.TabIndex = 42;
            this.createdByEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.createdByEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // assetIDPopupGridEdit
            // 
            this.assetIDPopupGridEdit.AutoMinPopupSize = true;
            this.assetIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.assetIDPopupGridEdit.ColumnNames = null;
            this.assetIDPopupGridEdit.ColumnProfileKey = "ASSET-POPUPGRIDEDIT";
            this.assetIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "AssetID", true));
            this.assetIDPopupGridEdit.DataSource = null;
            this.assetIDPopupGridEdit.DisplayMember = "AssetID";
            this.assetIDPopupGridEdit.DisplayText = null;
            this.assetIDPopupGridEdit.EditValue = null;
            this.assetIDPopupGridEdit.Filter = "ASSETINACTIVE IS NULL OR ASSETINACTIVE=0";
            this.assetIDPopupGridEdit.Location = new System.Drawing.Point(93, 60);
            this.assetIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.assetIDPopupGridEdit.Name = "assetIDPopupGridEdit";
            this.assetIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.assetIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.assetIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.assetIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.assetIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.assetIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.assetIDPopupGridEdit.Size = new System.Drawing.Size(134, 20);
            this.assetIDPopupGridEdit.StyleController = null;
            this.assetIDPopupGridEdit.TabIndex = 41;
            this.assetIDPopupGridEdit.TableName = "ASSET";
            this.assetIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.assetIDPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.assetIDPopupGridEdit_ButtonClick);
            // 
            // wODefIDPopupGridEdit
            // 
            this.wODefIDPopupGridEdit.AutoMinPopupSize = true;
            this.wODefIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.wODefIDPopupGridEdit.ColumnNames = null;
            this.wODefIDPopupGridEdit.ColumnProfileKey = "WODEF-POPUPGRIDEDIT";
            this.wODefIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "WODefID", true));
            this.wODefIDPopupGridEdit.DataSource = null;
            this.wODefIDPopupGridEdit.DisplayMember = "WODefID";
            this.wODefIDPopupGridEdit.DisplayText = null;
            this.wODefIDPopupGridEdit.EditValue = null;
            this.wODefIDPopupGridEdit.Filter = "WODEFINACTIVE IS NULL OR WODEFINACTIVE=0";
            this.wODefIDPopupGridEdit.Location = new System.Drawing.Point(93, 12);
            this.wODefIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wODefIDPopupGridEdit.Name = "wODefIDPopupGridEdit";
            this.wODefIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.wODefIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.wODefIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.wODefIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.wODefIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.wODefIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wODefIDPopupGridEdit.Size = new System.Drawing.Size(134, 20);
            this.wODefIDPopupGridEdit.StyleController = null;
            this.wODefIDPopupGridEdit.TabIndex = 40;
            this.wODefIDPopupGridEdit.TableName = "WODEF";
            this.wODefIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wODefIDPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.wODefIDPopupGridEdit_ButtonClick);
            // 
            // wOCostOvrTextEdit
            // 
            this.wOCostOvrTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOCostOvr", true));
            this.wOCostOvrTextEdit.Location = new System.Drawing.Point(565, 204);
            this.wOCostOvrTextEdit.Name = "wOCostOvrTextEdit";
            this.wOCostOvrTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.wOCostOvrTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOCostOvrTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOCostOvrTextEdit.Size = new System.Drawing.Size(139, 20);
            this.wOCostOvrTextEdit.StyleController = this.mainLayoutControl;
            this.wOCostOvrTextEdit.TabIndex = 38;
            this.wOCostOvrTextEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.NullableField_ParseEditValue);
            // 
            // wOAdditionalCostTextEdit
            // 
            this.wOAdditionalCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOAdditionalCost", true));
            this.wOAdditionalCostTextEdit.Location = new System.Drawing.Point(565, 180);
            this.wOAdditionalCostTextEdit.Name = "wOAdditionalCostTextEdit";
            this.wOAdditionalCostTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.wOAdditionalCostTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOAdditionalCostTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOAdditionalCostTextEdit.Size = new System.Drawing.Size(139, 20);
            this.wOAdditionalCostTextEdit.StyleController = this.mainLayoutControl;
            this.wOAdditionalCostTextEdit.TabIndex = 37;
            this.wOAdditionalCostTextEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.NullableField_ParseEditValue);
            // 
            // downTimeTextEdit
            // 
            this.downTimeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DownTime", true));
            this.downTimeTextEdit.Location = new System.Drawing.Point(565, 156);
            this.downTimeTextEdit.Name = "downTimeTextEdit";
            this.downTimeTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.downTimeTextEdit.Size = new System.Drawing.Size(139, 20);
            this.downTimeTextEdit.StyleController = this.mainLayoutControl;
            this.downTimeTextEdit.TabIndex = 36;
            this.downTimeTextEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.NullableField_ParseEditValue);
            // 
            // runUnitsSpinEdit
            // 
            this.runUnitsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "RunUnits", true));
            this.runUnitsSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.runUnitsSpinEdit.Location = new System.Drawing.Point(565, 132);
            this.runUnitsSpinEdit.Name = "runUnitsSpinEdit";
            this.runUnitsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.runUnitsSpinEdit.Size = new System.Drawing.Size(77, 20);
            this.runUnitsSpinEdit.StyleController = this.mainLayoutControl;
            this.runUnitsSpinEdit.TabIndex = 35;
            // 
            // dateClosedDateEdit
            // 
            this.dateClosedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DateClosed", true));
            this.dateClosedDateEdit.EditValue = null;
            this.dateClosedDateEdit.Location = new System.Drawing.Point(312, 204);
            this.dateClosedDateEdit.Name = "dateClosedDateEdit";
            this.dateClosedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateClosedDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.dateClosedDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateClosedDateEdit.Properties.EditFormat.FormatString = "g";
            this.dateClosedDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateClosedDateEdit.Properties.Mask.EditMask = "g";
            this.dateClosedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateClosedDateEdit.Size = new System.Drawing.Size(168, 20);
            this.dateClosedDateEdit.StyleController = this.mainLayoutControl;
            this.dateClosedDateEdit.TabIndex = 30;
            // 
            // wOStatusNameValuePairComboBoxEdit
            // 
            this.wOStatusNameValuePairComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOStatusNameValuePair", true));
            this.wOStatusNameValuePairComboBoxEdit.Location = new System.Drawing.Point(93, 156);
            this.wOStatusNameValuePairComboBoxEdit.Name = "wOStatusNameValuePairComboBoxEdit";
            this.wOStatusNameValuePairComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOStatusNameValuePairComboBoxEdit.Size = new System.Drawing.Size(134, 20);
            this.wOStatusNameValuePairComboBoxEdit.StyleController = this.mainLayoutControl;
            this.wOStatusNameValuePairComboBoxEdit.TabIndex = 29;
            this.wOStatusNameValuePairComboBoxEdit.Validating += new System.ComponentModel.CancelEventHandler(this.wOStatusNameValuePairComboBoxEdit_Validating);
            // 
            // dateRequiredDateEdit
            // 
            this.dateRequiredDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DateRequired", true));
            this.dateRequiredDateEdit.EditValue = null;
            this.dateRequiredDateEdit.Location = new System.Drawing.Point(312, 180);
            this.dateRequiredDateEdit.Name = "dateRequiredDateEdit";
            this.dateRequiredDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateRequiredDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.dateRequiredDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateRequiredDateEdit.Properties.EditFormat.FormatString = "g";
            this.dateRequiredDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateRequiredDateEdit.Properties.Mask.EditMask = "g";
            this.dateRequiredDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateRequiredDateEdit.Size = new System.Drawing.Size(168, 20);
            this.dateRequiredDateEdit.StyleController = this.mainLayoutControl;
            this.dateRequiredDateEdit.TabIndex = 27;
            // 
            // dateAssignedDateEdit
            // 
            this.dateAssignedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DateAssigned", true));
            this.dateAssignedDateEdit.EditValue = null;
            this.dateAssignedDateEdit.Location = new System.Drawing.Point(312, 156);
            this.dateAssignedDateEdit.Name = "dateAssignedDateEdit";
            this.dateAssignedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateAssignedDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.dateAssignedDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateAssignedDateEdit.Properties.EditFormat.FormatString = "g";
            this.dateAssignedDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateAssignedDateEdit.Properties.Mask.EditMask = "g";
            this.dateAssignedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateAssignedDateEdit.Size = new System.Drawing.Size(168, 20);
            this.dateAssignedDateEdit.StyleController = this.mainLayoutControl;
            this.dateAssignedDateEdit.TabIndex = 26;
            // 
            // dateCreatedDateEdit
            // 
            this.dateCreatedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DateCreated", true));
            this.dateCreatedDateEdit.EditValue = null;
            this.dateCreatedDateEdit.Location = new System.Drawing.Point(312, 132);
            this.dateCreatedDateEdit.Name = "dateCreatedDateEdit";
            this.dateCreatedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCreatedDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.dateCreatedDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateCreatedDateEdit.Properties.EditFormat.FormatString = "g";
            this.dateCreatedDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateCreatedDateEdit.Properties.Mask.EditMask = "g";
            this.dateCreatedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateCreatedDateEdit.Size = new System.Drawing.Size(168, 20);
            this.dateCreatedDateEdit.StyleController = this.mainLayoutControl;
            this.dateCreatedDateEdit.TabIndex = 25;
            // 
            // wONoTextEdit
            // 
            this.wONoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WONo", true));
            this.wONoTextEdit.Location = new System.Drawing.Point(559, 12);
            this.wONoTextEdit.Name = "wONoTextEdit";
            this.wONoTextEdit.Properties.ReadOnly = true;
            this.wONoTextEdit.Size = new System.Drawing.Size(145, 20);
            this.wONoTextEdit.StyleController = this.mainLayoutControl;
            this.wONoTextEdit.TabIndex = 24;
            // 
            // wOTypeNameValuePairComboBoxEdit
            // 
            this.wOTypeNameValuePairComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOTypeNameValuePair", true));
            this.wOTypeNameValuePairComboBoxEdit.Location = new System.Drawing.Point(312, 12);
            this.wOTypeNameValuePairComboBoxEdit.Name = "wOTypeNameValuePairComboBoxEdit";
            this.wOTypeNameValuePairComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOTypeNameValuePairComboBoxEdit.Size = new System.Drawing.Size(162, 20);
            this.wOTypeNameValuePairComboBoxEdit.StyleController = this.mainLayoutControl;
            this.wOTypeNameValuePairComboBoxEdit.TabIndex = 23;
            this.wOTypeNameValuePairComboBoxEdit.EditValueChanged += new System.EventHandler(this.wOTypeNameValuePairComboBoxEdit_EditValueChanged);
            // 
            // assignedToDescriptionTextEdit
            // 
            this.assignedToDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "AssignedToDescription", true));
            this.assignedToDescriptionTextEdit.Location = new System.Drawing.Point(231, 108);
            this.assignedToDescriptionTextEdit.Name = "assignedToDescriptionTextEdit";
            this.assignedToDescriptionTextEdit.Properties.ReadOnly = true;
            this.assignedToDescriptionTextEdit.Size = new System.Drawing.Size(473, 20);
            this.assignedToDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.assignedToDescriptionTextEdit.TabIndex = 21;
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.wOTaskBindingSource;
            this.wxGrid1.Location = new System.Drawing.Point(24, 497);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.MenuManager = this.barManager1;
            this.wxGrid1.MinimumSize = new System.Drawing.Size(0, 162);
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.Size = new System.Drawing.Size(668, 194);
            this.wxGrid1.TabIndex = 20;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = "WOTASK";
            // 
            // wOTaskBindingSource
            // 
            this.wOTaskBindingSource.AllowNew = true;
            this.wOTaskBindingSource.DataSource = this.wOBindingSource;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.wxGridView1.TableName = "WOTask";
            this.wxGridView1.RowCellReadOnly += new WxGridView.RowCellReadOnlyEventHandler(this.wxGridView1_RowCellReadOnly);
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            // 
            // createdByDescriptionTextEdit
            // 
            this.createdByDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "CreatedByDescription", true));
            this.createdByDescriptionTextEdit.Location = new System.Drawing.Point(231, 84);
            this.createdByDescriptionTextEdit.Name = "createdByDescriptionTextEdit";
            this.createdByDescriptionTextEdit.Properties.ReadOnly = true;
            this.createdByDescriptionTextEdit.Size = new System.Drawing.Size(473, 20);
            this.createdByDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.createdByDescriptionTextEdit.TabIndex = 19;
            // 
            // assetDescriptionTextEdit
            // 
            this.assetDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "AssetDescription", true));
            this.assetDescriptionTextEdit.Location = new System.Drawing.Point(231, 60);
            this.assetDescriptionTextEdit.Name = "assetDescriptionTextEdit";
            this.assetDescriptionTextEdit.Properties.ReadOnly = true;
            this.assetDescriptionTextEdit.Size = new System.Drawing.Size(473, 20);
            this.assetDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.assetDescriptionTextEdit.TabIndex = 17;
            // 
            // wOCloseCommentMemoEdit
            // 
            this.wOCloseCommentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOCloseComment", true));
            this.wOCloseCommentMemoEdit.Location = new System.Drawing.Point(93, 355);
            this.wOCloseCommentMemoEdit.MinimumSize = new System.Drawing.Size(0, 18);
            this.wOCloseCommentMemoEdit.Name = "wOCloseCommentMemoEdit";
            this.wOCloseCommentMemoEdit.Size = new System.Drawing.Size(611, 66);
            this.wOCloseCommentMemoEdit.StyleController = this.mainLayoutControl;
            this.wOCloseCommentMemoEdit.TabIndex = 15;
            // 
            // wOCommentMemoEdit
            // 
            this.wOCommentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOComment", true));
            this.wOCommentMemoEdit.Location = new System.Drawing.Point(93, 254);
            this.wOCommentMemoEdit.MinimumSize = new System.Drawing.Size(0, 18);
            this.wOCommentMemoEdit.Name = "wOCommentMemoEdit";
            this.wOCommentMemoEdit.Size = new System.Drawing.Size(611, 97);
            this.wOCommentMemoEdit.StyleController = this.mainLayoutControl;
            this.wOCommentMemoEdit.TabIndex = 14;
            // 
            // wOPrioritySpinEdit
            // 
            this.wOPrioritySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOPriority", true));
            this.wOPrioritySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.wOPrioritySpinEdit.Location = new System.Drawing.Point(93, 228);
            this.wOPrioritySpinEdit.Name = "wOPrioritySpinEdit";
            this.wOPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.wOPrioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.wOPrioritySpinEdit.Size = new System.Drawing.Size(134, 20);
            this.wOPrioritySpinEdit.StyleController = this.mainLayoutControl;
            this.wOPrioritySpinEdit.TabIndex = 13;
            // 
            // reasonCodeLookUpEdit
            // 
            this.reasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "ReasonCode", true));
            this.reasonCodeLookUpEdit.Location = new System.Drawing.Point(93, 132);
            this.reasonCodeLookUpEdit.Name = "reasonCodeLookUpEdit";
            this.reasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReasonCodeMember", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReasonCodeDescription", 50, "Description")});
            this.reasonCodeLookUpEdit.Properties.DisplayMember = "ReasonCodeMember";
            this.reasonCodeLookUpEdit.Properties.NullText = "";
            this.reasonCodeLookUpEdit.Properties.ValueMember = "ReasonCodeMember";
            this.reasonCodeLookUpEdit.Size = new System.Drawing.Size(134, 20);
            this.reasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.reasonCodeLookUpEdit.TabIndex = 11;
            // 
            // wODescriptionTextEdit
            // 
            this.wODescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WODescription", true));
            this.wODescriptionTextEdit.Location = new System.Drawing.Point(231, 36);
            this.wODescriptionTextEdit.Name = "wODescriptionTextEdit";
            this.wODescriptionTextEdit.Size = new System.Drawing.Size(473, 20);
            this.wODescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.wODescriptionTextEdit.TabIndex = 7;
            // 
            // wOIDTextEdit
            // 
            this.wOIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOID", true));
            this.wOIDTextEdit.Location = new System.Drawing.Point(93, 36);
            this.wOIDTextEdit.Name = "wOIDTextEdit";
            this.wOIDTextEdit.Size = new System.Drawing.Size(134, 20);
            this.wOIDTextEdit.StyleController = this.mainLayoutControl;
            this.wOIDTextEdit.TabIndex = 6;
            // 
            // wOCostTextEdit
            // 
            this.wOCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOCost", true));
            this.wOCostTextEdit.Location = new System.Drawing.Point(93, 204);
            this.wOCostTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wOCostTextEdit.Name = "wOCostTextEdit";
            this.wOCostTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Recalculate", null, null, true)});
            this.wOCostTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOCostTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOCostTextEdit.Properties.ReadOnly = true;
            this.wOCostTextEdit.Size = new System.Drawing.Size(134, 20);
            this.wOCostTextEdit.StyleController = this.mainLayoutControl;
            this.wOCostTextEdit.TabIndex = 39;
            this.wOCostTextEdit.TabStop = false;
            this.wOCostTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.wOCostTextEdit_ButtonClick);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem18,
            this.layoutControlItem5,
            this.layoutControlItem10,
            this.layoutControlItem23,
            this.layoutControlItem21,
            this.layoutControlItem24,
            this.layoutControlItem4,
            this.layoutControlItem14,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.emptySpaceItem1,
            this.layoutControlItem30,
            this.layoutControlItem29,
            this.layoutControlItem17,
            this.layoutControlItem13,
            this.layoutControlItem7,
            this.layoutControlItem3,
            this.layoutControlItem6,
            this.splitterItem1,
            this.layoutControlGroup1,
            this.layoutControlItem9,
            this.layoutControlItem31});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(716, 715);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.reasonCodeLookUpEdit;
            this.layoutControlItem8.CustomizationFormText = "Reason Code:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem8.Text = "Reason Code:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.wOCommentMemoEdit;
            this.layoutControlItem11.CustomizationFormText = "WOComment:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 242);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(696, 101);
            this.layoutControlItem11.Text = "W.O. Comment";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.wOCloseCommentMemoEdit;
            this.layoutControlItem12.CustomizationFormText = "WOClose Comment:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 343);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(696, 70);
            this.layoutControlItem12.Text = "Close Comment:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.createdByDescriptionTextEdit;
            this.layoutControlItem15.CustomizationFormText = "Created By Description:";
            this.layoutControlItem15.Location = new System.Drawing.Point(219, 72);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(477, 24);
            this.layoutControlItem15.Text = "Created By Description:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.assignedToDescriptionTextEdit;
            this.layoutControlItem16.CustomizationFormText = "Assigned To Description:";
            this.layoutControlItem16.Location = new System.Drawing.Point(219, 96);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(477, 24);
            this.layoutControlItem16.Text = "Assigned To Description:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.wOTypeNameValuePairComboBoxEdit;
            this.layoutControlItem18.CustomizationFormText = "WOType Name Value Pair:";
            this.layoutControlItem18.Location = new System.Drawing.Point(219, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(247, 24);
            this.layoutControlItem18.Text = "Type:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.wONoTextEdit;
            this.layoutControlItem5.CustomizationFormText = "WONo:";
            this.layoutControlItem5.Location = new System.Drawing.Point(466, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem5.Text = "Seq:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.wOPrioritySpinEdit;
            this.layoutControlItem10.CustomizationFormText = "WOPriority:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 216);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(219, 26);
            this.layoutControlItem10.Text = "Priority";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.wOStatusNameValuePairComboBoxEdit;
            this.layoutControlItem23.CustomizationFormText = "Status";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem23.Text = "Status";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.dateRequiredDateEdit;
            this.layoutControlItem21.CustomizationFormText = "Date Required:";
            this.layoutControlItem21.Location = new System.Drawing.Point(219, 168);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(253, 24);
            this.layoutControlItem21.Text = "Due:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.dateClosedDateEdit;
            this.layoutControlItem24.CustomizationFormText = "Date Closed:";
            this.layoutControlItem24.Location = new System.Drawing.Point(219, 192);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(253, 24);
            this.layoutControlItem24.Text = "Closed:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wODescriptionTextEdit;
            this.layoutControlItem4.CustomizationFormText = "WODescription:";
            this.layoutControlItem4.Location = new System.Drawing.Point(219, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(477, 24);
            this.layoutControlItem4.Text = "WODescription:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.assetDescriptionTextEdit;
            this.layoutControlItem14.CustomizationFormText = "Asset Description:";
            this.layoutControlItem14.Location = new System.Drawing.Point(219, 48);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(477, 24);
            this.layoutControlItem14.Text = "Asset Description:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.dateCreatedDateEdit;
            this.layoutControlItem19.CustomizationFormText = "Date Created:";
            this.layoutControlItem19.Location = new System.Drawing.Point(219, 120);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(253, 24);
            this.layoutControlItem19.Text = "Opened:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.dateAssignedDateEdit;
            this.layoutControlItem20.CustomizationFormText = "Date Assigned:";
            this.layoutControlItem20.Location = new System.Drawing.Point(219, 144);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(253, 24);
            this.layoutControlItem20.Text = "Assigned:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.runUnitsSpinEdit;
            this.layoutControlItem25.CustomizationFormText = "Run Units:";
            this.layoutControlItem25.Location = new System.Drawing.Point(472, 120);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(162, 24);
            this.layoutControlItem25.Text = "Run Units:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.downTimeTextEdit;
            this.layoutControlItem26.CustomizationFormText = "Down Time:";
            this.layoutControlItem26.Location = new System.Drawing.Point(472, 144);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(224, 24);
            this.layoutControlItem26.Text = "Down Time:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.wOAdditionalCostTextEdit;
            this.layoutControlItem27.CustomizationFormText = "WOAdditional Cost:";
            this.layoutControlItem27.Location = new System.Drawing.Point(472, 168);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(224, 24);
            this.layoutControlItem27.Text = "Add. Cost:";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.wOCostOvrTextEdit;
            this.layoutControlItem28.CustomizationFormText = "WOCost Ovr:";
            this.layoutControlItem28.Location = new System.Drawing.Point(472, 192);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(224, 24);
            this.layoutControlItem28.Text = "Ovr. Cost:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(78, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(219, 216);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(418, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.wOCostTextEdit;
            this.layoutControlItem30.CustomizationFormText = "Cost:";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem30.Text = "Cost:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.wODefIDPopupGridEdit;
            this.layoutControlItem29.CustomizationFormText = "WODef ID:";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem29.Text = "Template ID:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.createdByEmployeePopupGridEdit;
            this.layoutControlItem17.CustomizationFormText = "Created By:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem17.Text = "Created By:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.assignedToEmployeePopupGridEdit;
            this.layoutControlItem13.CustomizationFormText = "Assigned To:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem13.Text = "Assigned To:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.wOCraftCodeLookUpEdit;
            this.layoutControlItem7.CustomizationFormText = "Preferred craft:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem7.Text = "Preferred craft:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.wOIDTextEdit;
            this.layoutControlItem3.CustomizationFormText = "WOID:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem3.Text = "No/Description";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.assetIDPopupGridEdit;
            this.layoutControlItem6.CustomizationFormText = "Asset ID:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem6.Text = "Asset ID:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(78, 13);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 413);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(696, 6);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Work Order Task List";
            this.layoutControlGroup1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutControlGroup1.ExpandButtonVisible = true;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 419);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(696, 276);
            this.layoutControlGroup1.Text = "Work Order Task List";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGrid1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(672, 198);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.standaloneBarDockControl2;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(672, 34);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.labelButton;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(637, 216);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(59, 26);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.updateAssetRunUnitsCheckEdit;
            this.layoutControlItem31.CustomizationFormText = "Update Asset Run Units:";
            this.layoutControlItem31.Location = new System.Drawing.Point(634, 120);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem31.Text = "Update Asset Run Units:";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // WorkOrderGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WorkOrderGeneral";
            this.Size = new System.Drawing.Size(716, 715);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updateAssetRunUnitsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCraftCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODefIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODefIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCostOvrTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOAdditionalCostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downTimeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runUnitsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClosedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClosedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOStatusNameValuePairComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAssignedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateAssignedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTypeNameValuePairComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCloseCommentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCommentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOPrioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOCostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource wOBindingSource;
        private DevExpress.XtraEditors.LookUpEdit reasonCodeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit wODescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit wOIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private System.Windows.Forms.BindingSource wOTaskBindingSource;
        private DevExpress.XtraEditors.MemoEdit wOCloseCommentMemoEdit;
        private DevExpress.XtraEditors.MemoEdit wOCommentMemoEdit;
        private DevExpress.XtraEditors.SpinEdit wOPrioritySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.TextEdit assetDescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit createdByDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit wONoTextEdit;
        private DevExpress.XtraEditors.ComboBoxEdit wOTypeNameValuePairComboBoxEdit;
        private DevExpress.XtraEditors.TextEdit assignedToDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.DateEdit dateRequiredDateEdit;
        private DevExpress.XtraEditors.DateEdit dateAssignedDateEdit;
        private DevExpress.XtraEditors.DateEdit dateCreatedDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraEditors.DateEdit dateClosedDateEdit;
        private DevExpress.XtraEditors.ComboBoxEdit wOStatusNameValuePairComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.TextEdit wOCostOvrTextEdit;
        private DevExpress.XtraEditors.TextEdit wOAdditionalCostTextEdit;
        private DevExpress.XtraEditors.TextEdit downTimeTextEdit;
        private DevExpress.XtraEditors.SpinEdit runUnitsSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barItemAdd;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemEdit;
        private DevExpress.XtraBars.BarButtonItem barItemDelete;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit wODefIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit createdByEmployeePopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit assetIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit assignedToEmployeePopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.LookUpEdit wOCraftCodeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarButtonItem barItemMoveUp;
        private DevExpress.XtraBars.BarButtonItem barItemMoveDown;
        private DevExpress.XtraBars.BarButtonItem barItemToggle;
        private DevExpress.XtraEditors.SimpleButton labelButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.CheckEdit updateAssetRunUnitsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraBars.BarButtonItem barItemKitLookup;
        private DevExpress.XtraEditors.ButtonEdit wOCostTextEdit;
    }
}
