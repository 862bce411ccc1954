using ValviVik.CribMaster.UI.Controls;
namespace ValviVik.CribMaster.UI.PropertyPage.RequestControls
{
    partial class RequestDetailControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.releaseButton = new DevExpress.XtraEditors.SimpleButton();
            this.allItemsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.reqDetOrderTypeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requestDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reqDetReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.reqDetReceiveQtySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.clearRemarkButton = new DevExpress.XtraEditors.SimpleButton();
            this.addRemarkButton = new DevExpress.XtraEditors.SimpleButton();
            this.reqRemPrivateOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requestRemarkHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reqRemEmployeeIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqRemEmployeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqRemDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reqRemarkTextMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.reqDetStatusNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
            this.reqDetOrderQtySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.reqDetPromiseDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reqDetOrderUOMTextEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.reqDetVendorItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetVendorNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.reqDetMfrNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetManufacturerTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.reqDetDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.reqDetUOMTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqDetItemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.reqDetNoTextEdit = new ValviVik.CribMaster.UI.Controls.AutoNumberTextEdit();
            this.reqNoTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.reqDetCostNullableTextEdit = new DevExpress.XtraEditors.SpinEdit();
            this.blanketPOLookUpEdit = new ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit();
            this.vAltVendorWithBlanketPOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridLookUpEdit1View = new ValviVik.CribMaster.UI.WxGridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allItemsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderTypeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestDetailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetReasonCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetReceiveQtySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemPrivateOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestRemarkHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemarkTextMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetStatusNoLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderQtySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetPromiseDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetPromiseDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderUOMTextEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorItemNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetMfrNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetManufacturerTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetCommentsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetDescription2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetDescription1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetUOMTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetItemNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetItemNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetCostNullableTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAltVendorWithBlanketPOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.releaseButton);
            this.mainLayoutControl.Controls.Add(this.allItemsCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetOrderTypeCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetReasonCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetReceiveQtySpinEdit);
            this.mainLayoutControl.Controls.Add(this.vendorNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.clearRemarkButton);
            this.mainLayoutControl.Controls.Add(this.addRemarkButton);
            this.mainLayoutControl.Controls.Add(this.reqRemPrivateOptionCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemEmployeeIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemEmployeeNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemarkTextMemoEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetStatusNoLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.customFieldsPanel1);
            this.mainLayoutControl.Controls.Add(this.reqDetOrderQtySpinEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetPromiseDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetOrderUOMTextEdit1);
            this.mainLayoutControl.Controls.Add(this.reqDetVendorItemNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetVendorNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetMfrNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetManufacturerTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetCommentsMemoEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetDescription2TextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetDescription1TextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetQuantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetUOMTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetItemNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqDetCostNullableTextEdit);
            this.mainLayoutControl.Controls.Add(this.blanketPOLookUpEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(800, 762);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // releaseButton
            // 
            this.releaseButton.AutoWidthInLayoutControl = true;
            this.releaseButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_ok_16;
            this.releaseButton.Location = new System.Drawing.Point(384, 563);
            this.releaseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.releaseButton.Name = "releaseButton";
            this.releaseButton.Size = new System.Drawing.Size(68, 22);
            this.releaseButton.StyleController = this.mainLayoutControl;
            this.releaseButton.TabIndex = 37;
            this.releaseButton.Text = "Release";
            this.releaseButton.Click += new System.EventHandler(this.releaseButton_Click);
            // 
            // allItemsCheckEdit
            // 
            this.allItemsCheckEdit.Location = new System.Drawing.Point(332, 36);
            this.allItemsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.allItemsCheckEdit.Name = "allItemsCheckEdit";
            this.allItemsCheckEdit.Properties.Caption = "Include all inventory items in search";
            this.allItemsCheckEdit.Size = new System.Drawing.Size(221, 19);
            this.allItemsCheckEdit.StyleController = this.mainLayoutControl;
            this.allItemsCheckEdit.TabIndex = 36;
            this.allItemsCheckEdit.CheckedChanged += new System.EventHandler(this.allItemsCheckEdit_CheckedChanged);
            // 
            // reqDetOrderTypeCheckEdit
            // 
            this.reqDetOrderTypeCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetOrderType", true));
            this.reqDetOrderTypeCheckEdit.Location = new System.Drawing.Point(229, 221);
            this.reqDetOrderTypeCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetOrderTypeCheckEdit.Name = "reqDetOrderTypeCheckEdit";
            this.reqDetOrderTypeCheckEdit.Properties.Caption = "External Order";
            this.reqDetOrderTypeCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reqDetOrderTypeCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.reqDetOrderTypeCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.reqDetOrderTypeCheckEdit.Size = new System.Drawing.Size(135, 19);
            this.reqDetOrderTypeCheckEdit.StyleController = this.mainLayoutControl;
            this.reqDetOrderTypeCheckEdit.TabIndex = 35;
            this.reqDetOrderTypeCheckEdit.EditValueChanged += new System.EventHandler(this.reqDetOrderTypeCheckEdit_EditValueChanged);
            // 
            // requestDetailBindingSource
            // 
            this.requestDetailBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.RequestDetail);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.requestDetailBindingSource, true);
            // 
            // reqDetReasonCodeLookUpEdit
            // 
            this.reqDetReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetReasonCode", true));
            this.reqDetReasonCodeLookUpEdit.Location = new System.Drawing.Point(474, 221);
            this.reqDetReasonCodeLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetReasonCodeLookUpEdit.Name = "reqDetReasonCodeLookUpEdit";
            this.reqDetReasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqDetReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reqDetReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReqDetReasonCodeMember", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReqDetReasonDescription", 80, "Description")});
            this.reqDetReasonCodeLookUpEdit.Properties.DisplayMember = "ReqDetReasonCodeMember";
            this.reqDetReasonCodeLookUpEdit.Properties.NullText = "";
            this.reqDetReasonCodeLookUpEdit.Properties.ValueMember = "ReqDetReasonCodeMember";
            this.reqDetReasonCodeLookUpEdit.Size = new System.Drawing.Size(138, 20);
            this.reqDetReasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.reqDetReasonCodeLookUpEdit.TabIndex = 34;
            // 
            // reqDetReceiveQtySpinEdit
            // 
            this.reqDetReceiveQtySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetReceiveQty", true));
            this.reqDetReceiveQtySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reqDetReceiveQtySpinEdit.Location = new System.Drawing.Point(517, 60);
            this.reqDetReceiveQtySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetReceiveQtySpinEdit.Name = "reqDetReceiveQtySpinEdit";
            this.reqDetReceiveQtySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqDetReceiveQtySpinEdit.Size = new System.Drawing.Size(91, 20);
            this.reqDetReceiveQtySpinEdit.StyleController = this.mainLayoutControl;
            this.reqDetReceiveQtySpinEdit.TabIndex = 33;
            // 
            // vendorNameTextEdit
            // 
            this.vendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "VendorName", true));
            this.vendorNameTextEdit.Location = new System.Drawing.Point(456, 467);
            this.vendorNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vendorNameTextEdit.Name = "vendorNameTextEdit";
            this.vendorNameTextEdit.Properties.ReadOnly = true;
            this.vendorNameTextEdit.Size = new System.Drawing.Size(320, 20);
            this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
            this.vendorNameTextEdit.TabIndex = 32;
            // 
            // clearRemarkButton
            // 
            this.clearRemarkButton.AutoWidthInLayoutControl = true;
            this.clearRemarkButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
            this.clearRemarkButton.Location = new System.Drawing.Point(721, 303);
            this.clearRemarkButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.clearRemarkButton.Name = "clearRemarkButton";
            this.clearRemarkButton.Size = new System.Drawing.Size(55, 22);
            this.clearRemarkButton.StyleController = this.mainLayoutControl;
            this.clearRemarkButton.TabIndex = 30;
            this.clearRemarkButton.Text = "Clear";
            this.clearRemarkButton.Click += new System.EventHandler(this.clearRemarkButton_Click);
            // 
            // addRemarkButton
            // 
            this.addRemarkButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.add_16;
            this.addRemarkButton.Location = new System.Drawing.Point(721, 277);
            this.addRemarkButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addRemarkButton.Name = "addRemarkButton";
            this.addRemarkButton.Size = new System.Drawing.Size(55, 22);
            this.addRemarkButton.StyleController = this.mainLayoutControl;
            this.addRemarkButton.TabIndex = 29;
            this.addRemarkButton.Text = "Add";
            this.addRemarkButton.Click += new System.EventHandler(this.addRemarkButton_Click);
            // 
            // reqRemPrivateOptionCheckEdit
            // 
            this.reqRemPrivateOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemPrivateOption", true));
            this.reqRemPrivateOptionCheckEdit.Location = new System.Drawing.Point(399, 399);
            this.reqRemPrivateOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemPrivateOptionCheckEdit.Name = "reqRemPrivateOptionCheckEdit";
            this.reqRemPrivateOptionCheckEdit.Properties.Caption = "Private";
            this.reqRemPrivateOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reqRemPrivateOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.reqRemPrivateOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.reqRemPrivateOptionCheckEdit.Size = new System.Drawing.Size(377, 19);
            this.reqRemPrivateOptionCheckEdit.StyleController = this.mainLayoutControl;
            this.reqRemPrivateOptionCheckEdit.TabIndex = 28;
            // 
            // requestRemarkHistoryBindingSource
            // 
            this.requestRemarkHistoryBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.RequestRemarkHistory);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.requestRemarkHistoryBindingSource, false);
            // 
            // reqRemEmployeeIDTextEdit
            // 
            this.reqRemEmployeeIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemEmployeeID", true));
            this.reqRemEmployeeIDTextEdit.Location = new System.Drawing.Point(130, 375);
            this.reqRemEmployeeIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemEmployeeIDTextEdit.Name = "reqRemEmployeeIDTextEdit";
            this.reqRemEmployeeIDTextEdit.Properties.ReadOnly = true;
            this.reqRemEmployeeIDTextEdit.Size = new System.Drawing.Size(104, 20);
            this.reqRemEmployeeIDTextEdit.StyleController = this.mainLayoutControl;
            this.reqRemEmployeeIDTextEdit.TabIndex = 27;
            // 
            // reqRemEmployeeNameTextEdit
            // 
            this.reqRemEmployeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemEmployeeName", true));
            this.reqRemEmployeeNameTextEdit.Location = new System.Drawing.Point(238, 375);
            this.reqRemEmployeeNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemEmployeeNameTextEdit.Name = "reqRemEmployeeNameTextEdit";
            this.reqRemEmployeeNameTextEdit.Properties.ReadOnly = true;
            this.reqRemEmployeeNameTextEdit.Size = new System.Drawing.Size(538, 20);
            this.reqRemEmployeeNameTextEdit.StyleController = this.mainLayoutControl;
            this.reqRemEmployeeNameTextEdit.TabIndex = 26;
            // 
            // reqRemDateDateEdit
            // 
            this.reqRemDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemDate", true));
            this.reqRemDateDateEdit.EditValue = null;
            this.reqRemDateDateEdit.Location = new System.Drawing.Point(130, 399);
            this.reqRemDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemDateDateEdit.Name = "reqRemDateDateEdit";
            this.reqRemDateDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.reqRemDateDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.reqRemDateDateEdit.Properties.ReadOnly = true;
            this.reqRemDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reqRemDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqRemDateDateEdit.Size = new System.Drawing.Size(265, 20);
            this.reqRemDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqRemDateDateEdit.TabIndex = 25;
            this.reqRemDateDateEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.reqRemDateDateEdit_CustomDisplayText);
            // 
            // reqRemarkTextMemoEdit
            // 
            this.reqRemarkTextMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemarkText", true));
            this.reqRemarkTextMemoEdit.Location = new System.Drawing.Point(24, 277);
            this.reqRemarkTextMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemarkTextMemoEdit.Name = "reqRemarkTextMemoEdit";
            this.reqRemarkTextMemoEdit.Size = new System.Drawing.Size(693, 94);
            this.reqRemarkTextMemoEdit.StyleController = this.mainLayoutControl;
            this.reqRemarkTextMemoEdit.TabIndex = 24;
            // 
            // reqDetStatusNoLookUpEdit
            // 
            this.reqDetStatusNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetStatusNo", true));
            this.reqDetStatusNoLookUpEdit.Location = new System.Drawing.Point(118, 221);
            this.reqDetStatusNoLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetStatusNoLookUpEdit.Name = "reqDetStatusNoLookUpEdit";
            this.reqDetStatusNoLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.reqDetStatusNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reqDetStatusNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status")});
            this.reqDetStatusNoLookUpEdit.Properties.DisplayMember = "Value";
            this.reqDetStatusNoLookUpEdit.Properties.NullText = "";
            this.reqDetStatusNoLookUpEdit.Properties.ValueMember = "Key";
            this.reqDetStatusNoLookUpEdit.Size = new System.Drawing.Size(107, 20);
            this.reqDetStatusNoLookUpEdit.StyleController = this.mainLayoutControl;
            this.reqDetStatusNoLookUpEdit.TabIndex = 23;
            this.reqDetStatusNoLookUpEdit.EditValueChanged += new System.EventHandler(this.reqDetStatusNoLookUpEdit_EditValueChanged);
            // 
            // customFieldsPanel1
            // 
            this.customFieldsPanel1.AutoUpdateDatasource = true;
            this.customFieldsPanel1.DataSource = null;
            this.customFieldsPanel1.Location = new System.Drawing.Point(12, 601);
            this.customFieldsPanel1.MainLayoutControl = null;
            this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.customFieldsPanel1.Name = "customFieldsPanel1";
            this.customFieldsPanel1.Size = new System.Drawing.Size(776, 149);
            this.customFieldsPanel1.TabIndex = 22;
            this.customFieldsPanel1.TableName = null;
            this.customFieldsPanel1.VisibilityIndex = 0;
            // 
            // reqDetOrderQtySpinEdit
            // 
            this.reqDetOrderQtySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetOrderQty", true));
            this.reqDetOrderQtySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reqDetOrderQtySpinEdit.Location = new System.Drawing.Point(130, 539);
            this.reqDetOrderQtySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetOrderQtySpinEdit.Name = "reqDetOrderQtySpinEdit";
            this.reqDetOrderQtySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqDetOrderQtySpinEdit.Size = new System.Drawing.Size(89, 20);
            this.reqDetOrderQtySpinEdit.StyleController = this.mainLayoutControl;
            this.reqDetOrderQtySpinEdit.TabIndex = 19;
            // 
            // reqDetPromiseDateDateEdit
            // 
            this.reqDetPromiseDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetPromiseDate", true));
            this.reqDetPromiseDateDateEdit.EditValue = null;
            this.reqDetPromiseDateDateEdit.Location = new System.Drawing.Point(130, 563);
            this.reqDetPromiseDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetPromiseDateDateEdit.Name = "reqDetPromiseDateDateEdit";
            this.reqDetPromiseDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reqDetPromiseDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqDetPromiseDateDateEdit.Size = new System.Drawing.Size(224, 20);
            this.reqDetPromiseDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqDetPromiseDateDateEdit.TabIndex = 18;
            // 
            // reqDetOrderUOMTextEdit1
            // 
            this.reqDetOrderUOMTextEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetOrderUOM", true));
            this.reqDetOrderUOMTextEdit1.Location = new System.Drawing.Point(562, 515);
            this.reqDetOrderUOMTextEdit1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetOrderUOMTextEdit1.Name = "reqDetOrderUOMTextEdit1";
            this.reqDetOrderUOMTextEdit1.Size = new System.Drawing.Size(134, 20);
            this.reqDetOrderUOMTextEdit1.StyleController = this.mainLayoutControl;
            this.reqDetOrderUOMTextEdit1.TabIndex = 17;
            // 
            // reqDetVendorItemNumberTextEdit
            // 
            this.reqDetVendorItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetVendorItemNumber", true));
            this.reqDetVendorItemNumberTextEdit.Location = new System.Drawing.Point(130, 515);
            this.reqDetVendorItemNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetVendorItemNumberTextEdit.Name = "reqDetVendorItemNumberTextEdit";
            this.reqDetVendorItemNumberTextEdit.Size = new System.Drawing.Size(322, 20);
            this.reqDetVendorItemNumberTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetVendorItemNumberTextEdit.TabIndex = 16;
            // 
            // reqDetVendorNumberPopupGridEdit
            // 
            this.reqDetVendorNumberPopupGridEdit.AutoMinPopupSize = true;
            this.reqDetVendorNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqDetVendorNumberPopupGridEdit.ColumnNames = null;
            this.reqDetVendorNumberPopupGridEdit.ColumnProfileKey = "VENDOR-POPUPGRIDEDIT";
            this.reqDetVendorNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestDetailBindingSource, "ReqDetVendorNumber", true));
            this.reqDetVendorNumberPopupGridEdit.DataSource = null;
            this.reqDetVendorNumberPopupGridEdit.DisplayMember = null;
            this.reqDetVendorNumberPopupGridEdit.DisplayText = null;
            this.reqDetVendorNumberPopupGridEdit.EditValue = null;
            this.reqDetVendorNumberPopupGridEdit.Filter = null;
            this.reqDetVendorNumberPopupGridEdit.Location = new System.Drawing.Point(130, 467);
            this.reqDetVendorNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetVendorNumberPopupGridEdit.Name = "reqDetVendorNumberPopupGridEdit";
            this.reqDetVendorNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqDetVendorNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Set to primary supplier", null, null, true)});
            this.reqDetVendorNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqDetVendorNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqDetVendorNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqDetVendorNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqDetVendorNumberPopupGridEdit.Size = new System.Drawing.Size(322, 20);
            this.reqDetVendorNumberPopupGridEdit.StyleController = null;
            this.reqDetVendorNumberPopupGridEdit.TabIndex = 15;
            this.reqDetVendorNumberPopupGridEdit.TableName = "VENDOR";
            this.reqDetVendorNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqDetVendorNumberPopupGridEdit.GetDataEvent += new ValviVik.CribMaster.UI.Controls.GetDataEventHandler(this.vendorNumberPopupGridEdit_GetDataEvent);
            this.reqDetVendorNumberPopupGridEdit.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.vendorNumberPopupGridEdit_OnGetForceReload);
            this.reqDetVendorNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.vendorNumberPopupGridEdit_ButtonClick);
            // 
            // reqDetMfrNumberTextEdit
            // 
            this.reqDetMfrNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetMfrNumber", true));
            this.reqDetMfrNumberTextEdit.Location = new System.Drawing.Point(509, 197);
            this.reqDetMfrNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetMfrNumberTextEdit.Name = "reqDetMfrNumberTextEdit";
            this.reqDetMfrNumberTextEdit.Size = new System.Drawing.Size(279, 20);
            this.reqDetMfrNumberTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetMfrNumberTextEdit.TabIndex = 14;
            // 
            // reqDetManufacturerTextEdit
            // 
            this.reqDetManufacturerTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetManufacturer", true));
            this.reqDetManufacturerTextEdit.Location = new System.Drawing.Point(118, 197);
            this.reqDetManufacturerTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetManufacturerTextEdit.Name = "reqDetManufacturerTextEdit";
            this.reqDetManufacturerTextEdit.Size = new System.Drawing.Size(281, 20);
            this.reqDetManufacturerTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetManufacturerTextEdit.TabIndex = 13;
            // 
            // reqDetCommentsMemoEdit
            // 
            this.reqDetCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetComments", true));
            this.reqDetCommentsMemoEdit.Location = new System.Drawing.Point(118, 132);
            this.reqDetCommentsMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetCommentsMemoEdit.Name = "reqDetCommentsMemoEdit";
            this.reqDetCommentsMemoEdit.Size = new System.Drawing.Size(670, 61);
            this.reqDetCommentsMemoEdit.StyleController = this.mainLayoutControl;
            this.reqDetCommentsMemoEdit.TabIndex = 12;
            // 
            // reqDetDescription2TextEdit
            // 
            this.reqDetDescription2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetDescription2", true));
            this.reqDetDescription2TextEdit.Location = new System.Drawing.Point(118, 108);
            this.reqDetDescription2TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetDescription2TextEdit.Name = "reqDetDescription2TextEdit";
            this.reqDetDescription2TextEdit.Size = new System.Drawing.Size(670, 20);
            this.reqDetDescription2TextEdit.StyleController = this.mainLayoutControl;
            this.reqDetDescription2TextEdit.TabIndex = 11;
            // 
            // reqDetDescription1TextEdit
            // 
            this.reqDetDescription1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetDescription1", true));
            this.reqDetDescription1TextEdit.Location = new System.Drawing.Point(118, 84);
            this.reqDetDescription1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetDescription1TextEdit.Name = "reqDetDescription1TextEdit";
            this.reqDetDescription1TextEdit.Size = new System.Drawing.Size(670, 20);
            this.reqDetDescription1TextEdit.StyleController = this.mainLayoutControl;
            this.reqDetDescription1TextEdit.TabIndex = 10;
            // 
            // reqDetQuantitySpinEdit
            // 
            this.reqDetQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetQuantity", true));
            this.reqDetQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reqDetQuantitySpinEdit.Location = new System.Drawing.Point(118, 60);
            this.reqDetQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetQuantitySpinEdit.Name = "reqDetQuantitySpinEdit";
            this.reqDetQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqDetQuantitySpinEdit.Size = new System.Drawing.Size(98, 20);
            this.reqDetQuantitySpinEdit.StyleController = this.mainLayoutControl;
            this.reqDetQuantitySpinEdit.TabIndex = 9;
            // 
            // reqDetUOMTextEdit
            // 
            this.reqDetUOMTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetUOM", true));
            this.reqDetUOMTextEdit.Location = new System.Drawing.Point(326, 60);
            this.reqDetUOMTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetUOMTextEdit.Name = "reqDetUOMTextEdit";
            this.reqDetUOMTextEdit.Size = new System.Drawing.Size(81, 20);
            this.reqDetUOMTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetUOMTextEdit.TabIndex = 8;
            // 
            // reqDetItemNumberPopupGridEdit
            // 
            this.reqDetItemNumberPopupGridEdit.AutoMinPopupSize = true;
            this.reqDetItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqDetItemNumberPopupGridEdit.ColumnNames = null;
            this.reqDetItemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            this.reqDetItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestDetailBindingSource, "ReqDetItemNumber", true));
            this.reqDetItemNumberPopupGridEdit.DataSource = null;
            this.reqDetItemNumberPopupGridEdit.DisplayMember = null;
            this.reqDetItemNumberPopupGridEdit.DisplayText = null;
            this.reqDetItemNumberPopupGridEdit.EditValue = null;
            this.reqDetItemNumberPopupGridEdit.Filter = null;
            this.reqDetItemNumberPopupGridEdit.Location = new System.Drawing.Point(118, 36);
            this.reqDetItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetItemNumberPopupGridEdit.Name = "reqDetItemNumberPopupGridEdit";
            this.reqDetItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqDetItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.reqDetItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqDetItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqDetItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqDetItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqDetItemNumberPopupGridEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqDetItemNumberPopupGridEdit_Properties_ButtonClick);
            this.reqDetItemNumberPopupGridEdit.Size = new System.Drawing.Size(210, 20);
            this.reqDetItemNumberPopupGridEdit.StyleController = null;
            this.reqDetItemNumberPopupGridEdit.TabIndex = 7;
            this.reqDetItemNumberPopupGridEdit.TableName = "INVENTRY";
            this.reqDetItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqDetItemNumberPopupGridEdit.GetDataEvent += new ValviVik.CribMaster.UI.Controls.GetDataEventHandler(this.reqDetItemNumberPopupGridEdit_GetDataEvent);
            this.reqDetItemNumberPopupGridEdit.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.reqDetItemNumberPopupGridEdit_OnGetForceReload);
            // 
            // reqDetNoTextEdit
            // 
            this.reqDetNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetNo", true));
            this.reqDetNoTextEdit.Location = new System.Drawing.Point(118, 12);
            this.reqDetNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetNoTextEdit.Name = "reqDetNoTextEdit";
            this.reqDetNoTextEdit.Properties.ReadOnly = true;
            this.reqDetNoTextEdit.Size = new System.Drawing.Size(118, 20);
            this.reqDetNoTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetNoTextEdit.TabIndex = 5;
            // 
            // reqNoTextEdit
            // 
            this.reqNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqNo", true));
            this.reqNoTextEdit.Location = new System.Drawing.Point(650, 12);
            this.reqNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqNoTextEdit.Name = "reqNoTextEdit";
            this.reqNoTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.reqNoTextEdit.Properties.ReadOnly = true;
            this.reqNoTextEdit.Size = new System.Drawing.Size(138, 20);
            this.reqNoTextEdit.StyleController = this.mainLayoutControl;
            this.reqNoTextEdit.TabIndex = 6;
            this.reqNoTextEdit.TabStop = false;
            this.reqNoTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqNoTextEdit_ButtonClick);
            // 
            // reqDetCostNullableTextEdit
            // 
            this.reqDetCostNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetCost", true));
            this.reqDetCostNullableTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reqDetCostNullableTextEdit.Location = new System.Drawing.Point(562, 539);
            this.reqDetCostNullableTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDetCostNullableTextEdit.Name = "reqDetCostNullableTextEdit";
            this.reqDetCostNullableTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up)});
            this.reqDetCostNullableTextEdit.Properties.DisplayFormat.FormatString = "c4";
            this.reqDetCostNullableTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.reqDetCostNullableTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.reqDetCostNullableTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.reqDetCostNullableTextEdit.Size = new System.Drawing.Size(103, 20);
            this.reqDetCostNullableTextEdit.StyleController = this.mainLayoutControl;
            this.reqDetCostNullableTextEdit.TabIndex = 20;
            this.reqDetCostNullableTextEdit.TabStop = false;
            this.reqDetCostNullableTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqDetCostNullableTextEdit_ButtonClick);
            // 
            // blanketPOLookUpEdit
            //             
            this.blanketPOLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestDetailBindingSource, "ReqDetAltVendorNo", true));
            this.blanketPOLookUpEdit.Location = new System.Drawing.Point(130, 491);
            this.blanketPOLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.blanketPOLookUpEdit.Name = "blanketPOLookUpEdit";
            this.blanketPOLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.blanketPOLookUpEdit.Properties.DataSource = vAltVendorWithBlanketPOBindingSource;
            this.blanketPOLookUpEdit.Properties.DisplayMember = "BlanketNumber";
            this.blanketPOLookUpEdit.Properties.NullText = "<none>";
            this.blanketPOLookUpEdit.Properties.ValueMember = "RecNumber";
            this.blanketPOLookUpEdit.Properties.View = this.wxGridLookUpEdit1View;
            this.blanketPOLookUpEdit.Size = new System.Drawing.Size(322, 20);
            this.blanketPOLookUpEdit.StyleController = this.mainLayoutControl;
            this.blanketPOLookUpEdit.TabIndex = 31;
            this.blanketPOLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.blanketPOLookUpEdit_CustomDisplayText);
            // 
            // vAltVendorWithBlanketPOBindingSource
            // 
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.vAltVendorWithBlanketPOBindingSource, false);
            // 
            // wxGridLookUpEdit1View
            // 
            this.wxGridLookUpEdit1View.BestFitMaxRowCount = 50;
            this.wxGridLookUpEdit1View.ColumnProfileKey = null;
            this.wxGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.wxGridLookUpEdit1View.Name = "wxGridLookUpEdit1View";
            this.wxGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.wxGridLookUpEdit1View.OptionsView.ColumnAutoWidth = false;
            this.wxGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.wxGridLookUpEdit1View.TableName = null;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem9,
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem3,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItem6,
            this.emptySpaceItem4,
            this.layoutControlGroup1,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem1,
            this.layoutControlItem20,
            this.layoutControlGroup2,
            this.layoutControlItem29,
            this.layoutControlItem5,
            this.layoutControlItem30,
            this.emptySpaceItem3,
            this.layoutControlItem31,
            this.layoutControlItem26});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(800, 762);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.reqDetNoTextEdit;
            this.layoutControlItem2.CustomizationFormText = "No:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(228, 24);
            this.layoutControlItem2.Text = "No:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.reqDetItemNumberPopupGridEdit;
            this.layoutControlItem4.CustomizationFormText = "Item Number:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(320, 24);
            this.layoutControlItem4.Text = "Item Number:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.reqDetCommentsMemoEdit;
            this.layoutControlItem9.CustomizationFormText = "Comments:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(780, 65);
            this.layoutControlItem9.Text = "Order Comments:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.reqDetDescription2TextEdit;
            this.layoutControlItem8.CustomizationFormText = "Description2:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(780, 24);
            this.layoutControlItem8.Text = "Description2:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.reqDetDescription1TextEdit;
            this.layoutControlItem7.CustomizationFormText = "Description1:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(780, 24);
            this.layoutControlItem7.Text = "Description1:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.reqNoTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Req No:";
            this.layoutControlItem3.Location = new System.Drawing.Point(532, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem3.Text = "Req No:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(228, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(304, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(545, 24);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(235, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.reqDetQuantitySpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Quantity:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem6.Text = "Quantity:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(600, 48);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(180, 24);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Purchasing Information";
            this.layoutControlGroup1.ExpandButtonVisible = true;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem15,
            this.layoutControlItem27,
            this.emptySpaceItem7,
            this.layoutControlItem28,
            this.emptySpaceItem8,
            this.emptySpaceItem5,
            this.emptySpaceItem10,
            this.layoutControlItem14,
            this.emptySpaceItem11,
            this.layoutControlItem32,
            this.emptySpaceItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 423);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(780, 166);
            this.layoutControlGroup1.Text = "Purchasing Information";
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.reqDetVendorNumberPopupGridEdit;
            this.layoutControlItem12.CustomizationFormText = "Vendor Number:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(431, 24);
            this.layoutControlItem12.Text = "Vendor Number:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.reqDetVendorItemNumberTextEdit;
            this.layoutControlItem13.CustomizationFormText = "Vendor Item Number:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(432, 24);
            this.layoutControlItem13.Text = "Vendor Item Number:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.reqDetOrderQtySpinEdit;
            this.layoutControlItem16.CustomizationFormText = "Order Qty:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(199, 24);
            this.layoutControlItem16.Text = "Order Qty:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.reqDetCostNullableTextEdit;
            this.layoutControlItem17.CustomizationFormText = "Cost:";
            this.layoutControlItem17.Location = new System.Drawing.Point(432, 72);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(213, 24);
            this.layoutControlItem17.Text = "Cost:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.reqDetPromiseDateDateEdit;
            this.layoutControlItem15.CustomizationFormText = "Promise Date:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(334, 26);
            this.layoutControlItem15.Text = "Promise Date:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.blanketPOLookUpEdit;
            this.layoutControlItem27.CustomizationFormText = "Blanket PO:";
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(432, 24);
            this.layoutControlItem27.Text = "Blanket PO:";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(432, 24);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(324, 24);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.vendorNameTextEdit;
            this.layoutControlItem28.CustomizationFormText = "Vendor Name:";
            this.layoutControlItem28.Location = new System.Drawing.Point(432, 0);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(324, 24);
            this.layoutControlItem28.Text = "Vendor Name:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextToControlDistance = 0;
            this.layoutControlItem28.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(676, 48);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(80, 24);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(645, 72);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(111, 24);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(199, 72);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(233, 24);
            this.emptySpaceItem10.Text = "emptySpaceItem10";
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.reqDetOrderUOMTextEdit1;
            this.layoutControlItem14.CustomizationFormText = "Order UOM:";
            this.layoutControlItem14.Location = new System.Drawing.Point(432, 48);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(244, 24);
            this.layoutControlItem14.Text = "Order UOM:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.CustomizationFormText = "emptySpaceItem11";
            this.emptySpaceItem11.Location = new System.Drawing.Point(432, 96);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(324, 26);
            this.emptySpaceItem11.Text = "emptySpaceItem11";
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.releaseButton;
            this.layoutControlItem32.CustomizationFormText = "layoutControlItem32";
            this.layoutControlItem32.Location = new System.Drawing.Point(360, 96);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(72, 26);
            this.layoutControlItem32.Text = "layoutControlItem32";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextToControlDistance = 0;
            this.layoutControlItem32.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(334, 96);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(26, 26);
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.reqDetManufacturerTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Manufacturer:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 185);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(391, 24);
            this.layoutControlItem10.Text = "Manufacturer:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.reqDetMfrNumberTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Mfr Number:";
            this.layoutControlItem11.Location = new System.Drawing.Point(391, 185);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(389, 24);
            this.layoutControlItem11.Text = "Mfr Number:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.customFieldsPanel1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 589);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(780, 153);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.reqDetStatusNoLookUpEdit;
            this.layoutControlItem20.CustomizationFormText = "Item Status:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 209);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem20.Text = "Status:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Remarks";
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.layoutControlItem19,
            this.layoutControlItem23,
            this.layoutControlItem18,
            this.emptySpaceItem6,
            this.layoutControlItem25,
            this.layoutControlItem21,
            this.layoutControlItem24});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 233);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(780, 190);
            this.layoutControlGroup2.Text = "Remarks";
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.reqRemEmployeeNameTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Employee";
            this.layoutControlItem22.Location = new System.Drawing.Point(214, 98);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(542, 24);
            this.layoutControlItem22.Text = "Employee";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.reqRemarkTextMemoEdit;
            this.layoutControlItem19.CustomizationFormText = "Req Remark Text:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(697, 98);
            this.layoutControlItem19.Text = "Req Remark Text:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.reqRemEmployeeIDTextEdit;
            this.layoutControlItem23.CustomizationFormText = "Employee";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(214, 24);
            this.layoutControlItem23.Text = "Employee:";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.addRemarkButton;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(697, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(59, 26);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(697, 52);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(59, 46);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.clearRemarkButton;
            this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
            this.layoutControlItem25.Location = new System.Drawing.Point(697, 26);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(59, 26);
            this.layoutControlItem25.Text = "layoutControlItem25";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.reqRemDateDateEdit;
            this.layoutControlItem21.CustomizationFormText = "Date";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 122);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItem21.Text = "Date:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.reqRemPrivateOptionCheckEdit;
            this.layoutControlItem24.CustomizationFormText = "Req Rem Private Option:";
            this.layoutControlItem24.Location = new System.Drawing.Point(375, 122);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(381, 24);
            this.layoutControlItem24.Text = "Req Rem Private Option:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.reqDetReceiveQtySpinEdit;
            this.layoutControlItem29.CustomizationFormText = "Received Qty:";
            this.layoutControlItem29.Location = new System.Drawing.Point(399, 48);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(201, 24);
            this.layoutControlItem29.Text = "Received Qty:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.reqDetUOMTextEdit;
            this.layoutControlItem5.CustomizationFormText = "UOM:";
            this.layoutControlItem5.Location = new System.Drawing.Point(208, 48);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(191, 24);
            this.layoutControlItem5.Text = "UOM:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(103, 13);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.reqDetReasonCodeLookUpEdit;
            this.layoutControlItem30.CustomizationFormText = "Reason Code:";
            this.layoutControlItem30.Location = new System.Drawing.Point(356, 209);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem30.Text = "Reason Code:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(604, 209);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(176, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.reqDetOrderTypeCheckEdit;
            this.layoutControlItem31.CustomizationFormText = "Req Det Order Type:";
            this.layoutControlItem31.Location = new System.Drawing.Point(217, 209);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItem31.Text = "Req Det Order Type:";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.allItemsCheckEdit;
            this.layoutControlItem26.CustomizationFormText = "layoutControlItem26";
            this.layoutControlItem26.Location = new System.Drawing.Point(320, 24);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(225, 24);
            this.layoutControlItem26.Text = "layoutControlItem26";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // bindingSourceRefresh1
            // 
            this.bindingSourceRefresh1.Host = this;
            // 
            // RequestDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RequestDetailControl";
            this.Size = new System.Drawing.Size(800, 762);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allItemsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderTypeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestDetailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetReasonCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetReceiveQtySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemPrivateOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestRemarkHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemarkTextMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetStatusNoLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderQtySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetPromiseDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetPromiseDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetOrderUOMTextEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorItemNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetVendorNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetMfrNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetManufacturerTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetCommentsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetDescription2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetDescription1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetUOMTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetItemNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetItemNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDetCostNullableTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vAltVendorWithBlanketPOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit reqDetDescription2TextEdit;
        private System.Windows.Forms.BindingSource requestDetailBindingSource;
        private DevExpress.XtraEditors.TextEdit reqDetDescription1TextEdit;
        private DevExpress.XtraEditors.SpinEdit reqDetQuantitySpinEdit;
        private DevExpress.XtraEditors.TextEdit reqDetUOMTextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqDetItemNumberPopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.AutoNumberTextEdit reqDetNoTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.TextEdit reqDetMfrNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit reqDetManufacturerTextEdit;
        private DevExpress.XtraEditors.MemoEdit reqDetCommentsMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit reqDetOrderUOMTextEdit1;
        private DevExpress.XtraEditors.TextEdit reqDetVendorItemNumberTextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqDetVendorNumberPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.DateEdit reqDetPromiseDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.SpinEdit reqDetOrderQtySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private CustomFieldsPanel customFieldsPanel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LookUpEdit reqDetStatusNoLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.TextEdit reqRemEmployeeIDTextEdit;
        private System.Windows.Forms.BindingSource requestRemarkHistoryBindingSource;
        private DevExpress.XtraEditors.TextEdit reqRemEmployeeNameTextEdit;
        private DevExpress.XtraEditors.DateEdit reqRemDateDateEdit;
        private DevExpress.XtraEditors.MemoEdit reqRemarkTextMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraEditors.CheckEdit reqRemPrivateOptionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraEditors.SimpleButton clearRemarkButton;
        private DevExpress.XtraEditors.SimpleButton addRemarkButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private System.Windows.Forms.BindingSource vAltVendorWithBlanketPOBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.ButtonEdit reqNoTextEdit;
        private DevExpress.XtraEditors.SpinEdit reqDetReceiveQtySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraEditors.LookUpEdit reqDetReasonCodeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit reqDetOrderTypeCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraEditors.CheckEdit allItemsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraEditors.SimpleButton releaseButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraEditors.SpinEdit reqDetCostNullableTextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit blanketPOLookUpEdit;
        private ValviVik.CribMaster.UI.WxGridView wxGridLookUpEdit1View;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
    }
}
