namespace ValviVik.CribMaster.UI.PropertyPage.TransactionControls
{
    partial class TransactionProperties
    {
        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lotNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.tRANSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.serialIDButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.checkEditUseCurrentPrice = new DevExpress.XtraEditors.CheckEdit();
            this.newCostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.transReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.tRANSDETAILBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.transDetailEmployeeIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.employeeNameTextEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.transCommentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.currentPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.newPriceTextEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
            this.newQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.issuedToNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.issuedToPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.transUsageTextEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
            this.typeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userFieldsControl1 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
            this.costTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.consignmentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.transDetailDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.quantityTextEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
            this.employeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.repairCalCycleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.transdateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.transnumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.cribBinButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.employeeButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutLotNumber = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRANSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCurrentPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transReasonCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRANSDETAILBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailEmployeeIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transCommentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPriceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPriceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transUsageTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.costTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailDateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repairCalCycleTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transdateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transdateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transnumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLotNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.lotNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.serialIDButtonEdit);
            this.mainLayoutControl.Controls.Add(this.description1TextEdit);
            this.mainLayoutControl.Controls.Add(this.checkEditUseCurrentPrice);
            this.mainLayoutControl.Controls.Add(this.newCostTextEdit);
            this.mainLayoutControl.Controls.Add(this.transReasonCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.transDetailEmployeeIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.employeeNameTextEdit1);
            this.mainLayoutControl.Controls.Add(this.transCommentMemoEdit);
            this.mainLayoutControl.Controls.Add(this.currentPriceTextEdit);
            this.mainLayoutControl.Controls.Add(this.newPriceTextEdit);
            this.mainLayoutControl.Controls.Add(this.newQuantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.issuedToNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.issuedToPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.transUsageTextEdit);
            this.mainLayoutControl.Controls.Add(this.typeDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.costTextEdit);
            this.mainLayoutControl.Controls.Add(this.consignmentCheckEdit);
            this.mainLayoutControl.Controls.Add(this.transDetailDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.quantityTextEdit);
            this.mainLayoutControl.Controls.Add(this.employeeNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.repairCalCycleTextEdit);
            this.mainLayoutControl.Controls.Add(this.transdateDateEdit);
            this.mainLayoutControl.Controls.Add(this.transnumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.itemButtonEdit);
            this.mainLayoutControl.Controls.Add(this.cribBinButtonEdit);
            this.mainLayoutControl.Controls.Add(this.employeeButtonEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(500, 512);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // lotNumberTextEdit
            // 
            this.lotNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.tRANSBindingSource, "LotNo", true));
            this.lotNumberTextEdit.Location = new System.Drawing.Point(282, 204);
            this.lotNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lotNumberTextEdit.Name = "lotNumberTextEdit";
            this.lotNumberTextEdit.Properties.ReadOnly = true;
            this.lotNumberTextEdit.Size = new System.Drawing.Size(206, 20);
            this.lotNumberTextEdit.StyleController = this.mainLayoutControl;
            this.lotNumberTextEdit.TabIndex = 50;
            // 
            // tRANSBindingSource
            // 
            this.tRANSBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.TRANS);
            // 
            // serialIDButtonEdit
            // 
            this.serialIDButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "SerialID", true));
            this.serialIDButtonEdit.Location = new System.Drawing.Point(85, 204);
            this.serialIDButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.serialIDButtonEdit.Name = "serialIDButtonEdit";
            this.serialIDButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.serialIDButtonEdit.Properties.ReadOnly = true;
            this.serialIDButtonEdit.Size = new System.Drawing.Size(120, 20);
            this.serialIDButtonEdit.StyleController = this.mainLayoutControl;
            this.serialIDButtonEdit.TabIndex = 48;
            this.serialIDButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serialIDButtonEdit_ButtonClick);
            // 
            // description1TextEdit
            // 
            this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Description1", true));
            this.description1TextEdit.Location = new System.Drawing.Point(193, 36);
            this.description1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.description1TextEdit.Name = "description1TextEdit";
            this.description1TextEdit.Properties.ReadOnly = true;
            this.description1TextEdit.Size = new System.Drawing.Size(295, 20);
            this.description1TextEdit.StyleController = this.mainLayoutControl;
            this.description1TextEdit.TabIndex = 47;
            // 
            // checkEditUseCurrentPrice
            // 
            this.checkEditUseCurrentPrice.Location = new System.Drawing.Point(333, 108);
            this.checkEditUseCurrentPrice.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditUseCurrentPrice.Name = "checkEditUseCurrentPrice";
            this.checkEditUseCurrentPrice.Properties.Caption = "Use current price";
            this.checkEditUseCurrentPrice.Size = new System.Drawing.Size(155, 19);
            this.checkEditUseCurrentPrice.StyleController = this.mainLayoutControl;
            this.checkEditUseCurrentPrice.TabIndex = 46;
            this.checkEditUseCurrentPrice.EditValueChanged += new System.EventHandler(this.checkEditUseCurrentPrice_EditValueChanged);
            // 
            // newCostTextEdit
            // 
            this.newCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Cost", true));
            this.newCostTextEdit.Location = new System.Drawing.Point(250, 132);
            this.newCostTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.newCostTextEdit.Name = "newCostTextEdit";
            this.newCostTextEdit.Properties.DisplayFormat.FormatString = "c4";
            this.newCostTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.newCostTextEdit.Properties.ReadOnly = true;
            this.newCostTextEdit.Size = new System.Drawing.Size(79, 20);
            this.newCostTextEdit.StyleController = this.mainLayoutControl;
            this.newCostTextEdit.TabIndex = 45;
            // 
            // transReasonCodeLookUpEdit
            // 
            this.transReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSDETAILBindingSource, "TransReasonCode", true));
            this.transReasonCodeLookUpEdit.Location = new System.Drawing.Point(97, 454);
            this.transReasonCodeLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transReasonCodeLookUpEdit.Name = "transReasonCodeLookUpEdit";
            this.transReasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.transReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonCode", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonDescription", 40, "Description")});
            this.transReasonCodeLookUpEdit.Properties.NullText = "(none)";
            this.transReasonCodeLookUpEdit.Properties.ValueMember = "TransReasonCode";
            this.transReasonCodeLookUpEdit.Size = new System.Drawing.Size(102, 20);
            this.transReasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.transReasonCodeLookUpEdit.TabIndex = 44;
            // 
            // tRANSDETAILBindingSource
            // 
            this.tRANSDETAILBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.TRANSDETAIL);
            // 
            // transDetailEmployeeIDTextEdit
            // 
            this.transDetailEmployeeIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSDETAILBindingSource, "TransDetailEmployeeID", true));
            this.transDetailEmployeeIDTextEdit.Location = new System.Drawing.Point(97, 406);
            this.transDetailEmployeeIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transDetailEmployeeIDTextEdit.Name = "transDetailEmployeeIDTextEdit";
            this.transDetailEmployeeIDTextEdit.Properties.ReadOnly = true;
            this.transDetailEmployeeIDTextEdit.Size = new System.Drawing.Size(152, 20);
            this.transDetailEmployeeIDTextEdit.StyleController = this.mainLayoutControl;
            this.transDetailEmployeeIDTextEdit.TabIndex = 43;
            // 
            // employeeNameTextEdit1
            // 
            this.employeeNameTextEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSDETAILBindingSource, "EmployeeName", true));
            this.employeeNameTextEdit1.Location = new System.Drawing.Point(253, 406);
            this.employeeNameTextEdit1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.employeeNameTextEdit1.Name = "employeeNameTextEdit1";
            this.employeeNameTextEdit1.Properties.ReadOnly = true;
            this.employeeNameTextEdit1.Size = new System.Drawing.Size(223, 20);
            this.employeeNameTextEdit1.StyleController = this.mainLayoutControl;
            this.employeeNameTextEdit1.TabIndex = 42;
            // 
            // transCommentMemoEdit
            // 
            this.transCommentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSDETAILBindingSource, "TransComment", true));
            this.transCommentMemoEdit.Location = new System.Drawing.Point(203, 430);
            this.transCommentMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transCommentMemoEdit.Name = "transCommentMemoEdit";
            this.transCommentMemoEdit.Size = new System.Drawing.Size(273, 58);
            this.transCommentMemoEdit.StyleController = this.mainLayoutControl;
            this.transCommentMemoEdit.TabIndex = 41;
            // 
            // currentPriceTextEdit
            // 
            this.currentPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "CurrentPrice", true));
            this.currentPriceTextEdit.Location = new System.Drawing.Point(250, 108);
            this.currentPriceTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.currentPriceTextEdit.Name = "currentPriceTextEdit";
            this.currentPriceTextEdit.Properties.DisplayFormat.FormatString = "c4";
            this.currentPriceTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.currentPriceTextEdit.Properties.ReadOnly = true;
            this.currentPriceTextEdit.Size = new System.Drawing.Size(79, 20);
            this.currentPriceTextEdit.StyleController = this.mainLayoutControl;
            this.currentPriceTextEdit.TabIndex = 40;
            // 
            // newPriceTextEdit
            // 
            this.newPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "NewPrice", true));
            this.newPriceTextEdit.Location = new System.Drawing.Point(85, 132);
            this.newPriceTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.newPriceTextEdit.Name = "newPriceTextEdit";
            this.newPriceTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.newPriceTextEdit.Properties.DisplayFormat.FormatString = "c4";
            this.newPriceTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.newPriceTextEdit.Size = new System.Drawing.Size(88, 20);
            this.newPriceTextEdit.StyleController = this.mainLayoutControl;
            this.newPriceTextEdit.TabIndex = 39;
            // 
            // newQuantitySpinEdit
            // 
            this.newQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Quantity", true));
            this.newQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.newQuantitySpinEdit.Location = new System.Drawing.Point(85, 108);
            this.newQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.newQuantitySpinEdit.Name = "newQuantitySpinEdit";
            this.newQuantitySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.newQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.newQuantitySpinEdit.Size = new System.Drawing.Size(88, 20);
            this.newQuantitySpinEdit.StyleController = this.mainLayoutControl;
            this.newQuantitySpinEdit.TabIndex = 38;
            // 
            // issuedToNameTextEdit
            // 
            this.issuedToNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "IssuedToName", true));
            this.issuedToNameTextEdit.Location = new System.Drawing.Point(209, 156);
            this.issuedToNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.issuedToNameTextEdit.Name = "issuedToNameTextEdit";
            this.issuedToNameTextEdit.Properties.ReadOnly = true;
            this.issuedToNameTextEdit.Size = new System.Drawing.Size(279, 20);
            this.issuedToNameTextEdit.StyleController = this.mainLayoutControl;
            this.issuedToNameTextEdit.TabIndex = 37;
            // 
            // issuedToPopupGridEdit
            // 
            this.issuedToPopupGridEdit.AutoMinPopupSize = true;
            this.issuedToPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.issuedToPopupGridEdit.ColumnNames = null;
            this.issuedToPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.issuedToPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.tRANSBindingSource, "IssuedTo", true));
            this.issuedToPopupGridEdit.DataSource = null;
            this.issuedToPopupGridEdit.DisplayMember = "ID";
            this.issuedToPopupGridEdit.DisplayText = null;
            this.issuedToPopupGridEdit.EditValue = null;
            this.issuedToPopupGridEdit.Filter = "EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL";
            this.issuedToPopupGridEdit.Location = new System.Drawing.Point(85, 156);
            this.issuedToPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.issuedToPopupGridEdit.Name = "issuedToPopupGridEdit";
            this.issuedToPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.issuedToPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.issuedToPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.issuedToPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.issuedToPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.issuedToPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.issuedToPopupGridEdit.Size = new System.Drawing.Size(120, 20);
            this.issuedToPopupGridEdit.StyleController = null;
            this.issuedToPopupGridEdit.TabIndex = 36;
            this.issuedToPopupGridEdit.TableName = "EMPLOYEE";
            this.issuedToPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.issuedToPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.issuedToPopupGridEdit_ButtonClick);
            // 
            // transUsageTextEdit
            // 
            this.transUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "TransUsage", true));
            this.transUsageTextEdit.Location = new System.Drawing.Point(266, 60);
            this.transUsageTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transUsageTextEdit.Name = "transUsageTextEdit";
            this.transUsageTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.transUsageTextEdit.Size = new System.Drawing.Size(75, 20);
            this.transUsageTextEdit.StyleController = this.mainLayoutControl;
            this.transUsageTextEdit.TabIndex = 35;
            // 
            // typeDescriptionTextEdit
            // 
            this.typeDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "TypeDescription", true));
            this.typeDescriptionTextEdit.Location = new System.Drawing.Point(401, 12);
            this.typeDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.typeDescriptionTextEdit.Name = "typeDescriptionTextEdit";
            this.typeDescriptionTextEdit.Properties.ReadOnly = true;
            this.typeDescriptionTextEdit.Size = new System.Drawing.Size(87, 20);
            this.typeDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.typeDescriptionTextEdit.TabIndex = 34;
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnableDynamicFilter = false;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(12, 228);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(476, 144);
            this.userFieldsControl1.TabIndex = 26;
            this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.Transactions;
            this.userFieldsControl1.UserTableContextIndex = 3;
            this.userFieldsControl1.VisibilityIndex = 0;
            // 
            // costTextEdit
            // 
            this.costTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "OriginalPrice", true));
            this.costTextEdit.Location = new System.Drawing.Point(250, 84);
            this.costTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.costTextEdit.Name = "costTextEdit";
            this.costTextEdit.Properties.DisplayFormat.FormatString = "c4";
            this.costTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.costTextEdit.Properties.ReadOnly = true;
            this.costTextEdit.Size = new System.Drawing.Size(79, 20);
            this.costTextEdit.StyleController = this.mainLayoutControl;
            this.costTextEdit.TabIndex = 25;
            // 
            // consignmentCheckEdit
            // 
            this.consignmentCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Consignment", true));
            this.consignmentCheckEdit.Location = new System.Drawing.Point(333, 132);
            this.consignmentCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.consignmentCheckEdit.Name = "consignmentCheckEdit";
            this.consignmentCheckEdit.Properties.Caption = "Consignment Transaction";
            this.consignmentCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.consignmentCheckEdit.Properties.ValueChecked = 1;
            this.consignmentCheckEdit.Properties.ValueUnchecked = 0;
            this.consignmentCheckEdit.Size = new System.Drawing.Size(155, 19);
            this.consignmentCheckEdit.StyleController = this.mainLayoutControl;
            this.consignmentCheckEdit.TabIndex = 24;
            // 
            // transDetailDateDateEdit
            // 
            this.transDetailDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSDETAILBindingSource, "TransDetailDate", true));
            this.transDetailDateDateEdit.EditValue = null;
            this.transDetailDateDateEdit.Location = new System.Drawing.Point(97, 430);
            this.transDetailDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transDetailDateDateEdit.Name = "transDetailDateDateEdit";
            this.transDetailDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transDetailDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.transDetailDateDateEdit.Properties.ReadOnly = true;
            this.transDetailDateDateEdit.Size = new System.Drawing.Size(102, 20);
            this.transDetailDateDateEdit.StyleController = this.mainLayoutControl;
            this.transDetailDateDateEdit.TabIndex = 15;
            // 
            // quantityTextEdit
            // 
            this.quantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "OriginalQuantity", true));
            this.quantityTextEdit.Location = new System.Drawing.Point(85, 84);
            this.quantityTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.quantityTextEdit.Name = "quantityTextEdit";
            this.quantityTextEdit.Properties.ReadOnly = true;
            this.quantityTextEdit.Size = new System.Drawing.Size(88, 20);
            this.quantityTextEdit.StyleController = this.mainLayoutControl;
            this.quantityTextEdit.TabIndex = 11;
            // 
            // employeeNameTextEdit
            // 
            this.employeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "EmployeeName", true));
            this.employeeNameTextEdit.Location = new System.Drawing.Point(209, 180);
            this.employeeNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.employeeNameTextEdit.Name = "employeeNameTextEdit";
            this.employeeNameTextEdit.Properties.ReadOnly = true;
            this.employeeNameTextEdit.Size = new System.Drawing.Size(279, 20);
            this.employeeNameTextEdit.StyleController = this.mainLayoutControl;
            this.employeeNameTextEdit.TabIndex = 33;
            // 
            // repairCalCycleTextEdit
            // 
            this.repairCalCycleTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "RepairCalCycle", true));
            this.repairCalCycleTextEdit.Location = new System.Drawing.Point(418, 60);
            this.repairCalCycleTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.repairCalCycleTextEdit.Name = "repairCalCycleTextEdit";
            this.repairCalCycleTextEdit.Properties.ReadOnly = true;
            this.repairCalCycleTextEdit.Size = new System.Drawing.Size(70, 20);
            this.repairCalCycleTextEdit.StyleController = this.mainLayoutControl;
            this.repairCalCycleTextEdit.TabIndex = 10;
            // 
            // transdateDateEdit
            // 
            this.transdateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Transdate", true));
            this.transdateDateEdit.EditValue = null;
            this.transdateDateEdit.Location = new System.Drawing.Point(231, 12);
            this.transdateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transdateDateEdit.Name = "transdateDateEdit";
            this.transdateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transdateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.transdateDateEdit.Size = new System.Drawing.Size(93, 20);
            this.transdateDateEdit.StyleController = this.mainLayoutControl;
            this.transdateDateEdit.TabIndex = 6;
            // 
            // transnumberTextEdit
            // 
            this.transnumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Transnumber", true));
            this.transnumberTextEdit.Location = new System.Drawing.Point(85, 12);
            this.transnumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.transnumberTextEdit.Name = "transnumberTextEdit";
            this.transnumberTextEdit.Properties.ReadOnly = true;
            this.transnumberTextEdit.Size = new System.Drawing.Size(69, 20);
            this.transnumberTextEdit.StyleController = this.mainLayoutControl;
            this.transnumberTextEdit.TabIndex = 5;
            // 
            // itemButtonEdit
            // 
            this.itemButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Item", true));
            this.itemButtonEdit.Location = new System.Drawing.Point(85, 36);
            this.itemButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.itemButtonEdit.Name = "itemButtonEdit";
            this.itemButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.itemButtonEdit.Properties.ReadOnly = true;
            this.itemButtonEdit.Size = new System.Drawing.Size(104, 20);
            this.itemButtonEdit.StyleController = this.mainLayoutControl;
            this.itemButtonEdit.TabIndex = 8;
            this.itemButtonEdit.TabStop = false;
            this.itemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemButtonEdit_ButtonClick);
            // 
            // cribBinButtonEdit
            // 
            this.cribBinButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "CribBin", true));
            this.cribBinButtonEdit.Location = new System.Drawing.Point(85, 60);
            this.cribBinButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribBinButtonEdit.Name = "cribBinButtonEdit";
            this.cribBinButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.cribBinButtonEdit.Properties.ReadOnly = true;
            this.cribBinButtonEdit.Size = new System.Drawing.Size(104, 20);
            this.cribBinButtonEdit.StyleController = this.mainLayoutControl;
            this.cribBinButtonEdit.TabIndex = 9;
            this.cribBinButtonEdit.TabStop = false;
            this.cribBinButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinButtonEdit_ButtonClick);
            // 
            // employeeButtonEdit
            // 
            this.employeeButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.tRANSBindingSource, "Employee", true));
            this.employeeButtonEdit.Location = new System.Drawing.Point(85, 180);
            this.employeeButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.employeeButtonEdit.Name = "employeeButtonEdit";
            this.employeeButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.employeeButtonEdit.Properties.ReadOnly = true;
            this.employeeButtonEdit.Size = new System.Drawing.Size(120, 20);
            this.employeeButtonEdit.StyleController = this.mainLayoutControl;
            this.employeeButtonEdit.TabIndex = 32;
            this.employeeButtonEdit.TabStop = false;
            this.employeeButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.employeeButtonEdit_ButtonClick);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem3,
            this.layoutControlItem7,
            this.layoutControlItem1,
            this.layoutControlGroup1,
            this.layoutControlItem15,
            this.layoutControlItem11,
            this.layoutControlItem22,
            this.layoutControlItem9,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem10,
            this.layoutControlItem14,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem21,
            this.layoutControlItem25,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.layoutLotNumber});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(500, 512);
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.transnumberTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Transnumber:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(146, 24);
            this.layoutControlItem2.Text = "No:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.itemButtonEdit;
            this.layoutControlItem5.CustomizationFormText = "Item:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(181, 24);
            this.layoutControlItem5.Text = "Item Number:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cribBinButtonEdit;
            this.layoutControlItem6.CustomizationFormText = "Crib Bin:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(181, 24);
            this.layoutControlItem6.Text = "Crib-Bin:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.quantityTextEdit;
            this.layoutControlItem8.CustomizationFormText = "Quantity:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(165, 24);
            this.layoutControlItem8.Text = "Original Qty:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.transdateDateEdit;
            this.layoutControlItem3.CustomizationFormText = "Transdate:";
            this.layoutControlItem3.Location = new System.Drawing.Point(146, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(170, 24);
            this.layoutControlItem3.Text = "Date:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.repairCalCycleTextEdit;
            this.layoutControlItem7.CustomizationFormText = "Repair Cal Cycle:";
            this.layoutControlItem7.Location = new System.Drawing.Point(333, 48);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(147, 24);
            this.layoutControlItem7.Text = "Repair/Cal No:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.userFieldsControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 216);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(480, 148);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Comment";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem24,
            this.layoutControlItem23,
            this.layoutControlItem20,
            this.layoutControlItem13,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 364);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(480, 128);
            this.layoutControlGroup1.Text = "Comment";
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.transDetailDateDateEdit;
            this.layoutControlItem12.CustomizationFormText = "Trans Detail Date:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(179, 24);
            this.layoutControlItem12.Text = "Date:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.transDetailEmployeeIDTextEdit;
            this.layoutControlItem24.CustomizationFormText = "Trans Detail Employee ID:";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItem24.Text = "Employee:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.employeeNameTextEdit1;
            this.layoutControlItem23.CustomizationFormText = "Employee Name:";
            this.layoutControlItem23.Location = new System.Drawing.Point(229, 0);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(227, 24);
            this.layoutControlItem23.Text = "Employee Name:";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.transCommentMemoEdit;
            this.layoutControlItem20.CustomizationFormText = "Trans Comment:";
            this.layoutControlItem20.Location = new System.Drawing.Point(179, 24);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(277, 62);
            this.layoutControlItem20.Text = "Trans Comment:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.transReasonCodeLookUpEdit;
            this.layoutControlItem13.CustomizationFormText = "Reason Code:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(179, 24);
            this.layoutControlItem13.Text = "Reason Code:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(70, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 72);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(179, 14);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.employeeButtonEdit;
            this.layoutControlItem15.CustomizationFormText = "Employee:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItem15.Text = "Employee:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.typeDescriptionTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Trans Type";
            this.layoutControlItem11.Location = new System.Drawing.Point(316, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(164, 24);
            this.layoutControlItem11.Text = "Trans Type";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.costTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Cost:";
            this.layoutControlItem22.Location = new System.Drawing.Point(165, 72);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem22.Text = "Original Price:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.transUsageTextEdit;
            this.layoutControlItem9.CustomizationFormText = "Usage:";
            this.layoutControlItem9.Location = new System.Drawing.Point(181, 48);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(152, 24);
            this.layoutControlItem9.Text = "Usage:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.issuedToPopupGridEdit;
            this.layoutControlItem16.CustomizationFormText = "Issued To:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItem16.Text = "Issued To:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.issuedToNameTextEdit;
            this.layoutControlItem17.CustomizationFormText = "Issued To Name:";
            this.layoutControlItem17.Location = new System.Drawing.Point(197, 144);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItem17.Text = "Issued To Name:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.employeeNameTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Employee Name:";
            this.layoutControlItem10.Location = new System.Drawing.Point(197, 168);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItem10.Text = "Employee Name:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.newQuantitySpinEdit;
            this.layoutControlItem14.CustomizationFormText = "Qty:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(165, 24);
            this.layoutControlItem14.Text = "Qty:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.newPriceTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Unit price:";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(165, 24);
            this.layoutControlItem18.Text = "Unit price:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.currentPriceTextEdit;
            this.layoutControlItem19.CustomizationFormText = "Current Price:";
            this.layoutControlItem19.Location = new System.Drawing.Point(165, 96);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem19.Text = "Current Price:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.consignmentCheckEdit;
            this.layoutControlItem21.CustomizationFormText = "Consignment:";
            this.layoutControlItem21.Location = new System.Drawing.Point(321, 120);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem21.Text = "Consignment:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.newCostTextEdit;
            this.layoutControlItem25.CustomizationFormText = "Total Cost:";
            this.layoutControlItem25.Location = new System.Drawing.Point(165, 120);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem25.Text = "Total Cost:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditUseCurrentPrice;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(321, 96);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(321, 72);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(159, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.description1TextEdit;
            this.layoutControlItem27.CustomizationFormText = "Description1:";
            this.layoutControlItem27.Location = new System.Drawing.Point(181, 24);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(299, 24);
            this.layoutControlItem27.Text = "Description1:";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.serialIDButtonEdit;
            this.layoutControlItem28.CustomizationFormText = "Serial ID:";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItem28.Text = "Serial ID:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutLotNumber
            // 
            this.layoutLotNumber.Control = this.lotNumberTextEdit;
            this.layoutLotNumber.Location = new System.Drawing.Point(197, 192);
            this.layoutLotNumber.Name = "layoutLotNumber";
            this.layoutLotNumber.Size = new System.Drawing.Size(283, 24);
            this.layoutLotNumber.Text = "Lot Number:";
            this.layoutLotNumber.TextSize = new System.Drawing.Size(70, 13);
            // 
            // TransactionProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "TransactionProperties";
            this.Size = new System.Drawing.Size(500, 512);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRANSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCurrentPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transReasonCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRANSDETAILBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailEmployeeIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transCommentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPriceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPriceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transUsageTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.costTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailDateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDetailDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repairCalCycleTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transdateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transdateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transnumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLotNumber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource tRANSBindingSource;
        private Controls.NullableTextEdit quantityTextEdit;
        private DevExpress.XtraEditors.TextEdit repairCalCycleTextEdit;
        private DevExpress.XtraEditors.DateEdit transdateDateEdit;
        private DevExpress.XtraEditors.TextEdit transnumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private System.Windows.Forms.BindingSource tRANSDETAILBindingSource;
        private DevExpress.XtraEditors.DateEdit transDetailDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.TextEdit costTextEdit;
        private DevExpress.XtraEditors.CheckEdit consignmentCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private Controls.UserFieldsControl userFieldsControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.TextEdit typeDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private Controls.NullableTextEdit transUsageTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.TextEdit issuedToNameTextEdit;
        private Controls.PopupGridEdit issuedToPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.SpinEdit newQuantitySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.TextEdit currentPriceTextEdit;
        private Controls.NullableTextEdit newPriceTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.MemoEdit transCommentMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.TextEdit transDetailEmployeeIDTextEdit;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraEditors.LookUpEdit transReasonCodeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.CheckEdit checkEditUseCurrentPrice;
        private DevExpress.XtraEditors.TextEdit newCostTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraEditors.ButtonEdit serialIDButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.ButtonEdit itemButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit cribBinButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit employeeButtonEdit;
        private DevExpress.XtraEditors.TextEdit lotNumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutLotNumber;
    }
}
