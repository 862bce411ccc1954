namespace ValviVik.CribMaster.UI.Controls
{
    partial class PendingOrderDetailControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cribBinPopupGridEdit = new PopupGridEdit();
            this.pendingOrderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.vendorNumberPopupGridEdit = new PopupGridEdit();
            this.wONoPopupGridEdit = new PopupGridEdit();
            this.itemNumberPopupGridEdit = new PopupGridEdit();
            this.userFieldsControl1 = new UserFieldsControl();
            this.customFieldsPanel1 = new CustomFieldsPanel();
            this.woDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.woIdTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requiresInspectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.salesTaxableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.itemDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.vendorItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.blanketPOLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.vAltVendorWithBlanketPOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.commentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.quantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.specialTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.uPCCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.confirmNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requiredDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.quantityLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.costSpinEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.woDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.woIdTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresInspectionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTaxableCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescription2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorItemNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAltVendorWithBlanketPOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uPCCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.costSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.cribBinPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.vendorNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.wONoPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.itemNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.customFieldsPanel1);
            this.mainLayoutControl.Controls.Add(this.woDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.woIdTextEdit);
            this.mainLayoutControl.Controls.Add(this.requiresInspectionCheckEdit);
            this.mainLayoutControl.Controls.Add(this.salesTaxableCheckEdit);
            this.mainLayoutControl.Controls.Add(this.itemDescription2TextEdit);
            this.mainLayoutControl.Controls.Add(this.itemDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.vendorItemNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.blanketPOLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.commentsTextEdit);
            this.mainLayoutControl.Controls.Add(this.quantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.specialTextEdit);
            this.mainLayoutControl.Controls.Add(this.uPCCodeTextEdit);
            this.mainLayoutControl.Controls.Add(this.confirmNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.vendorNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.requiredDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.costSpinEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(732, 545);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // cribBinPopupGridEdit
            // 
            this.cribBinPopupGridEdit.AutoMinPopupSize = true;
            this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.cribBinPopupGridEdit.ColumnNames = null;
            this.cribBinPopupGridEdit.ColumnProfileKey = null;
            this.cribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pendingOrderBindingSource, "CribBin", true));
            this.cribBinPopupGridEdit.DataSource = null;
            this.cribBinPopupGridEdit.DisplayMember = null;
            this.cribBinPopupGridEdit.DisplayText = null;
            this.cribBinPopupGridEdit.EditValue = null;
            this.cribBinPopupGridEdit.Filter = null;
            this.cribBinPopupGridEdit.Location = new System.Drawing.Point(116, 64);
            this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
            this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
            this.cribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.cribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.cribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cribBinPopupGridEdit.Properties.ValidateOnEnterKey = true;
            this.cribBinPopupGridEdit.Size = new System.Drawing.Size(167, 22);
            this.cribBinPopupGridEdit.StyleController = null;
            this.cribBinPopupGridEdit.TabIndex = 41;
            this.cribBinPopupGridEdit.TableName = null;
            this.cribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinPopupGridEdit_ButtonClick);
            this.cribBinPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.cribBinPopupGridEdit_OnGetForceReload);
            this.cribBinPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.cribBinPopupGridEdit_GetDataEvent);
            // 
            // pendingOrderBindingSource
            // 
            this.pendingOrderBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.PendingOrder);
            // 
            // vendorNumberPopupGridEdit
            // 
            this.vendorNumberPopupGridEdit.AutoMinPopupSize = true;
            this.vendorNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.vendorNumberPopupGridEdit.ColumnNames = null;
            this.vendorNumberPopupGridEdit.ColumnProfileKey = null;
            this.vendorNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pendingOrderBindingSource, "VendorNumber", true));
            this.vendorNumberPopupGridEdit.DataSource = null;
            this.vendorNumberPopupGridEdit.DisplayMember = null;
            this.vendorNumberPopupGridEdit.DisplayText = null;
            this.vendorNumberPopupGridEdit.EditValue = null;
            this.vendorNumberPopupGridEdit.Filter = null;
            this.vendorNumberPopupGridEdit.Location = new System.Drawing.Point(116, 38);
            this.vendorNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
            this.vendorNumberPopupGridEdit.Name = "vendorNumberPopupGridEdit";
            this.vendorNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "Set to primary supplier")});
            this.vendorNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.vendorNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.vendorNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.vendorNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.vendorNumberPopupGridEdit.Properties.ValidateOnEnterKey = true;
            this.vendorNumberPopupGridEdit.Size = new System.Drawing.Size(167, 22);
            this.vendorNumberPopupGridEdit.StyleController = null;
            this.vendorNumberPopupGridEdit.TabIndex = 40;
            this.vendorNumberPopupGridEdit.TableName = null;
            this.vendorNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.vendorNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.supplierLookUpEdit_ButtonClick);
            this.vendorNumberPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.vendorNumberPopupGridEdit_OnGetForceReload);
            this.vendorNumberPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.vendorNumberPopupGridEdit_GetDataEvent);
            // 
            // wONoPopupGridEdit
            // 
            this.wONoPopupGridEdit.AutoMinPopupSize = true;
            this.wONoPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.wONoPopupGridEdit.ColumnNames = null;
            this.wONoPopupGridEdit.ColumnProfileKey = null;
            this.wONoPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pendingOrderBindingSource, "WONo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.wONoPopupGridEdit.DataSource = null;
            this.wONoPopupGridEdit.DisplayMember = null;
            this.wONoPopupGridEdit.DisplayText = null;
            this.wONoPopupGridEdit.EditValue = null;
            this.wONoPopupGridEdit.Filter = null;
            this.wONoPopupGridEdit.Location = new System.Drawing.Point(116, 246);
            this.wONoPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
            this.wONoPopupGridEdit.Name = "wONoPopupGridEdit";
            this.wONoPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.wONoPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.wONoPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.wONoPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.wONoPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wONoPopupGridEdit.Properties.ValidateOnEnterKey = true;
            this.wONoPopupGridEdit.Size = new System.Drawing.Size(122, 22);
            this.wONoPopupGridEdit.StyleController = null;
            this.wONoPopupGridEdit.TabIndex = 39;
            this.wONoPopupGridEdit.TableName = null;
            this.wONoPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wONoPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.wONoPopupGridEdit_GetDataEvent);
            // 
            // itemNumberPopupGridEdit
            // 
            this.itemNumberPopupGridEdit.AutoMinPopupSize = true;
            this.itemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.itemNumberPopupGridEdit.ColumnNames = null;
            this.itemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            this.itemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pendingOrderBindingSource, "ItemNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.itemNumberPopupGridEdit.DataSource = null;
            this.itemNumberPopupGridEdit.DisplayMember = null;
            this.itemNumberPopupGridEdit.DisplayText = null;
            this.itemNumberPopupGridEdit.EditValue = null;
            this.itemNumberPopupGridEdit.Filter = null;
            this.itemNumberPopupGridEdit.Location = new System.Drawing.Point(116, 12);
            this.itemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
            this.itemNumberPopupGridEdit.Name = "itemNumberPopupGridEdit";
            this.itemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.itemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Item Lookup", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.itemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.itemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.itemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.itemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemNumberPopupGridEdit.Properties.ValidateOnEnterKey = true;
            this.itemNumberPopupGridEdit.Size = new System.Drawing.Size(151, 22);
            this.itemNumberPopupGridEdit.StyleController = null;
            this.itemNumberPopupGridEdit.TabIndex = 36;
            this.itemNumberPopupGridEdit.TableName = "INVENTRY";
            this.itemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemNumberPopupGridEdit_ButtonClick);
            this.itemNumberPopupGridEdit.EditValueChanged += new System.EventHandler(this.itemNumberPopupGridEdit_EditValueChanged);
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(24, 309);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 112);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 112);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(684, 112);
            this.userFieldsControl1.TabIndex = 32;
            this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.PendingOrder;
            this.userFieldsControl1.UserTableContextIndex = 3;
            this.userFieldsControl1.VisibilityIndex = 0;
            // 
            // customFieldsPanel1
            // 
            this.customFieldsPanel1.AutoUpdateDatasource = true;
            this.customFieldsPanel1.DataSource = null;
            this.customFieldsPanel1.Location = new System.Drawing.Point(24, 309);
            this.customFieldsPanel1.MainLayoutControl = null;
            this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(5);
            this.customFieldsPanel1.Name = "customFieldsPanel1";
            this.customFieldsPanel1.Size = new System.Drawing.Size(684, 212);
            this.customFieldsPanel1.TabIndex = 31;
            this.customFieldsPanel1.TableName = null;
            this.customFieldsPanel1.VisibilityIndex = 0;
            // 
            // woDescriptionTextEdit
            // 
            this.woDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "WODescription", true));
            this.woDescriptionTextEdit.Location = new System.Drawing.Point(355, 246);
            this.woDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.woDescriptionTextEdit.Name = "woDescriptionTextEdit";
            this.woDescriptionTextEdit.Properties.ReadOnly = true;
            this.woDescriptionTextEdit.Size = new System.Drawing.Size(365, 22);
            this.woDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.woDescriptionTextEdit.TabIndex = 30;
            // 
            // woIdTextEdit
            // 
            this.woIdTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "WoID", true));
            this.woIdTextEdit.Location = new System.Drawing.Point(242, 246);
            this.woIdTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.woIdTextEdit.Name = "woIdTextEdit";
            this.woIdTextEdit.Properties.ReadOnly = true;
            this.woIdTextEdit.Size = new System.Drawing.Size(109, 22);
            this.woIdTextEdit.StyleController = this.mainLayoutControl;
            this.woIdTextEdit.TabIndex = 29;
            // 
            // requiresInspectionCheckEdit
            // 
            this.requiresInspectionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "RequiresInspection", true));
            this.requiresInspectionCheckEdit.Location = new System.Drawing.Point(346, 220);
            this.requiresInspectionCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.requiresInspectionCheckEdit.Name = "requiresInspectionCheckEdit";
            this.requiresInspectionCheckEdit.Properties.Caption = "&Requires Inspection";
            this.requiresInspectionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.requiresInspectionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.requiresInspectionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.requiresInspectionCheckEdit.Size = new System.Drawing.Size(374, 21);
            this.requiresInspectionCheckEdit.StyleController = this.mainLayoutControl;
            this.requiresInspectionCheckEdit.TabIndex = 27;
            // 
            // salesTaxableCheckEdit
            // 
            this.salesTaxableCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "SalesTaxable", true));
            this.salesTaxableCheckEdit.Location = new System.Drawing.Point(235, 220);
            this.salesTaxableCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.salesTaxableCheckEdit.Name = "salesTaxableCheckEdit";
            this.salesTaxableCheckEdit.Properties.Caption = "Sales Ta&xable";
            this.salesTaxableCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.salesTaxableCheckEdit.Properties.ValueChecked = ((short)(1));
            this.salesTaxableCheckEdit.Properties.ValueUnchecked = ((short)(0));
            this.salesTaxableCheckEdit.Size = new System.Drawing.Size(107, 21);
            this.salesTaxableCheckEdit.StyleController = this.mainLayoutControl;
            this.salesTaxableCheckEdit.TabIndex = 26;
            // 
            // itemDescription2TextEdit
            // 
            this.itemDescription2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "Description2", true));
            this.itemDescription2TextEdit.Location = new System.Drawing.Point(116, 168);
            this.itemDescription2TextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.itemDescription2TextEdit.Name = "itemDescription2TextEdit";
            this.itemDescription2TextEdit.Size = new System.Drawing.Size(347, 22);
            this.itemDescription2TextEdit.StyleController = this.mainLayoutControl;
            this.itemDescription2TextEdit.TabIndex = 24;
            // 
            // itemDescriptionTextEdit
            // 
            this.itemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "Description1", true));
            this.itemDescriptionTextEdit.Location = new System.Drawing.Point(116, 142);
            this.itemDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
            this.itemDescriptionTextEdit.Size = new System.Drawing.Size(347, 22);
            this.itemDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.itemDescriptionTextEdit.TabIndex = 23;
            // 
            // vendorItemNumberTextEdit
            // 
            this.vendorItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "VendorItemNumber", true));
            this.vendorItemNumberTextEdit.Location = new System.Drawing.Point(303, 116);
            this.vendorItemNumberTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.vendorItemNumberTextEdit.Name = "vendorItemNumberTextEdit";
            this.vendorItemNumberTextEdit.Size = new System.Drawing.Size(161, 22);
            this.vendorItemNumberTextEdit.StyleController = this.mainLayoutControl;
            this.vendorItemNumberTextEdit.TabIndex = 22;
            // 
            // blanketPOLookUpEdit
            // 
            this.blanketPOLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "AltVendorNo", true));
            this.blanketPOLookUpEdit.Location = new System.Drawing.Point(116, 90);
            this.blanketPOLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
            this.blanketPOLookUpEdit.Name = "blanketPOLookUpEdit";
            this.blanketPOLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.blanketPOLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BlanketNumber", "Blanket Number")});
            this.blanketPOLookUpEdit.Properties.DataSource = this.vAltVendorWithBlanketPOBindingSource;
            this.blanketPOLookUpEdit.Properties.DisplayMember = "BlanketNumber";
            this.blanketPOLookUpEdit.Properties.NullText = "<none>";
            this.blanketPOLookUpEdit.Properties.ValueMember = "RecNumber";
            this.blanketPOLookUpEdit.Size = new System.Drawing.Size(166, 22);
            this.blanketPOLookUpEdit.StyleController = this.mainLayoutControl;
            this.blanketPOLookUpEdit.TabIndex = 21;
            // 
            // vAltVendorWithBlanketPOBindingSource
            // 
            this.vAltVendorWithBlanketPOBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.VAltVendorWithBlanketPO);
            // 
            // commentsTextEdit
            // 
            this.commentsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "Comments", true));
            this.commentsTextEdit.Location = new System.Drawing.Point(116, 194);
            this.commentsTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.commentsTextEdit.Name = "commentsTextEdit";
            this.commentsTextEdit.Size = new System.Drawing.Size(347, 22);
            this.commentsTextEdit.StyleController = this.mainLayoutControl;
            this.commentsTextEdit.TabIndex = 20;
            // 
            // quantitySpinEdit
            // 
            this.quantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "SuggestedQuantity", true));
            this.quantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.quantitySpinEdit.Location = new System.Drawing.Point(116, 116);
            this.quantitySpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.quantitySpinEdit.Name = "quantitySpinEdit";
            this.quantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.quantitySpinEdit.Size = new System.Drawing.Size(79, 22);
            this.quantitySpinEdit.StyleController = this.mainLayoutControl;
            this.quantitySpinEdit.TabIndex = 19;
            // 
            // specialTextEdit
            // 
            this.specialTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "Special", true));
            this.specialTextEdit.Location = new System.Drawing.Point(571, 194);
            this.specialTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.specialTextEdit.Name = "specialTextEdit";
            this.specialTextEdit.Size = new System.Drawing.Size(149, 22);
            this.specialTextEdit.StyleController = this.mainLayoutControl;
            this.specialTextEdit.TabIndex = 17;
            // 
            // uPCCodeTextEdit
            // 
            this.uPCCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "PendingOrderUPCCode", true));
            this.uPCCodeTextEdit.Location = new System.Drawing.Point(571, 142);
            this.uPCCodeTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.uPCCodeTextEdit.Name = "uPCCodeTextEdit";
            this.uPCCodeTextEdit.Size = new System.Drawing.Size(149, 22);
            this.uPCCodeTextEdit.StyleController = this.mainLayoutControl;
            this.uPCCodeTextEdit.TabIndex = 16;
            // 
            // confirmNumberTextEdit
            // 
            this.confirmNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "ConfirmNumber", true));
            this.confirmNumberTextEdit.Location = new System.Drawing.Point(571, 168);
            this.confirmNumberTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.confirmNumberTextEdit.Name = "confirmNumberTextEdit";
            this.confirmNumberTextEdit.Size = new System.Drawing.Size(149, 22);
            this.confirmNumberTextEdit.StyleController = this.mainLayoutControl;
            this.confirmNumberTextEdit.TabIndex = 15;
            // 
            // vendorNameTextEdit
            // 
            this.vendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "SupplierName", true));
            this.vendorNameTextEdit.Location = new System.Drawing.Point(287, 38);
            this.vendorNameTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.vendorNameTextEdit.Name = "vendorNameTextEdit";
            this.vendorNameTextEdit.Properties.ReadOnly = true;
            this.vendorNameTextEdit.Size = new System.Drawing.Size(433, 22);
            this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
            this.vendorNameTextEdit.TabIndex = 8;
            // 
            // requiredDateDateEdit
            // 
            this.requiredDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "DateRequired", true));
            this.requiredDateDateEdit.EditValue = null;
            this.requiredDateDateEdit.Location = new System.Drawing.Point(572, 116);
            this.requiredDateDateEdit.Margin = new System.Windows.Forms.Padding(2);
            this.requiredDateDateEdit.Name = "requiredDateDateEdit";
            this.requiredDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.requiredDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.requiredDateDateEdit.Size = new System.Drawing.Size(148, 22);
            this.requiredDateDateEdit.StyleController = this.mainLayoutControl;
            this.requiredDateDateEdit.TabIndex = 6;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17,
            this.quantityLayoutControlItem,
            this.layoutControlItem18,
            this.layoutControlItem13,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem16,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem30,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.tabbedControlGroup1,
            this.layoutControlItem12,
            this.layoutControlItem11,
            this.layoutControlItem3});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(732, 545);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.blanketPOLookUpEdit;
            this.layoutControlItem17.CustomizationFormText = "Blanket PO:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(274, 26);
            this.layoutControlItem17.Text = "Blanket PO:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(100, 16);
            // 
            // quantityLayoutControlItem
            // 
            this.quantityLayoutControlItem.Control = this.quantitySpinEdit;
            this.quantityLayoutControlItem.CustomizationFormText = "Quantity:";
            this.quantityLayoutControlItem.Location = new System.Drawing.Point(0, 104);
            this.quantityLayoutControlItem.Name = "quantityLayoutControlItem";
            this.quantityLayoutControlItem.Size = new System.Drawing.Size(187, 26);
            this.quantityLayoutControlItem.Text = "Quantity:";
            this.quantityLayoutControlItem.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.vendorItemNumberTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Vendor Item Number:";
            this.layoutControlItem18.Location = new System.Drawing.Point(187, 104);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(269, 26);
            this.layoutControlItem18.Text = "Supplier Item No.";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.specialTextEdit;
            this.layoutControlItem13.CustomizationFormText = "Special:";
            this.layoutControlItem13.Location = new System.Drawing.Point(455, 182);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(257, 26);
            this.layoutControlItem13.Text = "Special:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.itemDescriptionTextEdit;
            this.layoutControlItem19.CustomizationFormText = "Description:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(455, 26);
            this.layoutControlItem19.Text = "Description:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.itemDescription2TextEdit;
            this.layoutControlItem20.CustomizationFormText = "Item Description2:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 156);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(455, 26);
            this.layoutControlItem20.Text = " ";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.commentsTextEdit;
            this.layoutControlItem16.CustomizationFormText = "Comments:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 182);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(455, 26);
            this.layoutControlItem16.Text = "Comments:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.costSpinEdit;
            this.layoutControlItem21.CustomizationFormText = "Cost:";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 208);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(223, 26);
            this.layoutControlItem21.Text = "Cost:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.salesTaxableCheckEdit;
            this.layoutControlItem22.CustomizationFormText = "Sales Taxable:";
            this.layoutControlItem22.Location = new System.Drawing.Point(223, 208);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(111, 26);
            this.layoutControlItem22.Text = "Sales Taxable:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.requiresInspectionCheckEdit;
            this.layoutControlItem23.CustomizationFormText = "Requires Inspection:";
            this.layoutControlItem23.Location = new System.Drawing.Point(334, 208);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(378, 26);
            this.layoutControlItem23.Text = "Requires Inspection:";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.woIdTextEdit;
            this.layoutControlItem25.CustomizationFormText = "Wo Id:";
            this.layoutControlItem25.Location = new System.Drawing.Point(230, 234);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(113, 26);
            this.layoutControlItem25.Text = "Wo Id:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.woDescriptionTextEdit;
            this.layoutControlItem26.CustomizationFormText = "Wo Description:";
            this.layoutControlItem26.Location = new System.Drawing.Point(343, 234);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(369, 26);
            this.layoutControlItem26.Text = "Wo Description:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.itemNumberPopupGridEdit;
            this.layoutControlItem30.CustomizationFormText = "Item:";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(259, 26);
            this.layoutControlItem30.Text = "Item:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.wONoPopupGridEdit;
            this.layoutControlItem14.CustomizationFormText = "WONo:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 234);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(230, 26);
            this.layoutControlItem14.Text = "WONo:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.vendorNumberPopupGridEdit;
            this.layoutControlItem15.CustomizationFormText = "Vendor Number:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(275, 26);
            this.layoutControlItem15.Text = "Supplier:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.vendorNameTextEdit;
            this.layoutControlItem5.CustomizationFormText = "Vendor Name:";
            this.layoutControlItem5.Location = new System.Drawing.Point(275, 26);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(437, 26);
            this.layoutControlItem5.Text = "Supplier Name:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cribBinPopupGridEdit;
            this.layoutControlItem6.CustomizationFormText = "Crib Bin:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(275, 26);
            this.layoutControlItem6.Text = "Crib Bin:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(100, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(259, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(453, 26);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(275, 52);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(437, 26);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(274, 78);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(438, 26);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 260);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup1;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(712, 265);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Cost Centers";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem27});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(688, 216);
            this.layoutControlGroup1.Text = "Cost Centers";
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.userFieldsControl1;
            this.layoutControlItem27.CustomizationFormText = "Cost Centers";
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(688, 216);
            this.layoutControlItem27.Text = "Cost Centers";
            this.layoutControlItem27.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Custom Fields";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(688, 216);
            this.layoutControlGroup2.Text = "Custom Fields";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.customFieldsPanel1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(688, 216);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.uPCCodeTextEdit;
            this.layoutControlItem12.CustomizationFormText = "UPCCode:";
            this.layoutControlItem12.Location = new System.Drawing.Point(455, 130);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(257, 26);
            this.layoutControlItem12.Text = "UPCCode:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.confirmNumberTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Confirm Number:";
            this.layoutControlItem11.Location = new System.Drawing.Point(455, 156);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(257, 26);
            this.layoutControlItem11.Text = "Confirm No:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(100, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.requiredDateDateEdit;
            this.layoutControlItem3.CustomizationFormText = "Required Date:";
            this.layoutControlItem3.Location = new System.Drawing.Point(456, 104);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem3.Text = "Required Date:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(100, 16);
            // 
            // costSpinEdit
            // 
            this.costSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pendingOrderBindingSource, "Cost", true));
            this.costSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.costSpinEdit.Location = new System.Drawing.Point(116, 220);
            this.costSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.costSpinEdit.Name = "costSpinEdit";
            this.costSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.costSpinEdit.Properties.DisplayFormat.FormatString = "{0:C}";
            this.costSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.costSpinEdit.Properties.EditFormat.FormatString = "{0:C}";
            this.costSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.costSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.costSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.costSpinEdit.Size = new System.Drawing.Size(115, 22);
            this.costSpinEdit.StyleController = this.mainLayoutControl;
            this.costSpinEdit.TabIndex = 25;
            this.costSpinEdit.TabStop = false;
            this.costSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.costSpinEdit_ButtonClick);
            // 
            // PendingOrderDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PendingOrderDetailControl";
            this.Size = new System.Drawing.Size(732, 545);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.woDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.woIdTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresInspectionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTaxableCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescription2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorItemNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAltVendorWithBlanketPOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uPCCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.costSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.DateEdit requiredDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.TextEdit commentsTextEdit;
        private DevExpress.XtraEditors.SpinEdit quantitySpinEdit;
        private DevExpress.XtraEditors.TextEdit specialTextEdit;
        private DevExpress.XtraEditors.TextEdit uPCCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit confirmNumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem quantityLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.LookUpEdit blanketPOLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.TextEdit vendorItemNumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.TextEdit itemDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.CheckEdit requiresInspectionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit salesTaxableCheckEdit;
        private DevExpress.XtraEditors.TextEdit itemDescription2TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private UserFieldsControl userFieldsControl1;
        private CustomFieldsPanel customFieldsPanel1;
        private DevExpress.XtraEditors.TextEdit woDescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit woIdTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private PopupGridEdit itemNumberPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private System.Windows.Forms.BindingSource pendingOrderBindingSource;
        private PopupGridEdit wONoPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private PopupGridEdit vendorNumberPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private PopupGridEdit cribBinPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource vAltVendorWithBlanketPOBindingSource;
        private DevExpress.XtraEditors.ButtonEdit costSpinEdit;
    }
}
