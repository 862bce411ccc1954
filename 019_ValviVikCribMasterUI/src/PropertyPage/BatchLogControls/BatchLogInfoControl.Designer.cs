namespace ValviVik.CribMaster.UI.PropertyPage.BatchLogControls {
    partial class BatchLogInfoControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
 
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region DESIGNER GENERATED CODE
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.employeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.batchAssistantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.issuedToNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.serialIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.itemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.cribBinPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.userFieldsControl1 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
            this.batchLogMsgMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.batchLogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.batchHomeCribPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.batchReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.batchQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.batchIssuedToPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.batchTransferIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.batchEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.batchModeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.batchItemQualifierTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.batchTransDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.batchLogNoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchAssistantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogMsgMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchHomeCribPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchHomeCribPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchReasonCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchIssuedToPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchIssuedToPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransferIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchModeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchItemQualifierTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.mainLayoutControl.Controls.Add(this.employeeNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.issuedToNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.description1TextEdit);
            this.mainLayoutControl.Controls.Add(this.serialIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.itemNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.cribBinPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.batchLogMsgMemoEdit);
            this.mainLayoutControl.Controls.Add(this.batchHomeCribPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.batchReasonCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.batchQuantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.batchIssuedToPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.batchTransferIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.batchEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.batchModeTextEdit);
            this.mainLayoutControl.Controls.Add(this.batchItemQualifierTextEdit);
            this.mainLayoutControl.Controls.Add(this.batchTransDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.batchLogNoTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(650, 642);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // employeeNameTextEdit
            // 
            this.employeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchAssistantBindingSource, "EmployeeName", true));
            this.employeeNameTextEdit.Location = new System.Drawing.Point(246, 250);
            this.employeeNameTextEdit.Name = "employeeNameTextEdit";
            this.employeeNameTextEdit.Properties.ReadOnly = true;
            this.employeeNameTextEdit.Size = new System.Drawing.Size(398, 22);
            this.employeeNameTextEdit.StyleController = this.mainLayoutControl;
            this.employeeNameTextEdit.TabIndex = 22;
            // 
            // batchAssistantBindingSource
            // 
            this.batchAssistantBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.BatchAssistant);
            // 
            // issuedToNameTextEdit
            // 
            this.issuedToNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchAssistantBindingSource, "IssuedToName", true));
            this.issuedToNameTextEdit.Location = new System.Drawing.Point(246, 214);
            this.issuedToNameTextEdit.Name = "issuedToNameTextEdit";
            this.issuedToNameTextEdit.Properties.ReadOnly = true;
            this.issuedToNameTextEdit.Size = new System.Drawing.Size(398, 22);
            this.issuedToNameTextEdit.StyleController = this.mainLayoutControl;
            this.issuedToNameTextEdit.TabIndex = 21;
            // 
            // description1TextEdit
            // 
            this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchAssistantBindingSource, "Description1", true));
            this.description1TextEdit.Location = new System.Drawing.Point(246, 73);
            this.description1TextEdit.Name = "description1TextEdit";
            this.description1TextEdit.Properties.ReadOnly = true;
            this.description1TextEdit.Size = new System.Drawing.Size(398, 22);
            this.description1TextEdit.StyleController = this.mainLayoutControl;
            this.description1TextEdit.TabIndex = 20;
            // 
            // serialIDPopupGridEdit
            // 
            this.serialIDPopupGridEdit.AutoMinPopupSize = true;
            this.serialIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.serialIDPopupGridEdit.ColumnNames = null;
            this.serialIDPopupGridEdit.ColumnProfileKey = "ITEMSERIAL-POPUPGRIDEDIT";
            this.serialIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchAssistantBindingSource, "SerialID", true));
            this.serialIDPopupGridEdit.DataSource = null;
            this.serialIDPopupGridEdit.DisplayMember = null;
            this.serialIDPopupGridEdit.DisplayText = null;
            this.serialIDPopupGridEdit.EditValue = null;
            this.serialIDPopupGridEdit.Filter = null;
            this.serialIDPopupGridEdit.Location = new System.Drawing.Point(95, 145);
            this.serialIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.serialIDPopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.serialIDPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.serialIDPopupGridEdit.Name = "serialIDPopupGridEdit";
            this.serialIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)});
            this.serialIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.serialIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.serialIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.serialIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.serialIDPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.serialIDPopupGridEdit.StyleController = null;
            this.serialIDPopupGridEdit.TabIndex = 19;
            this.serialIDPopupGridEdit.TableName = "ITEMSERIAL";
            this.serialIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.serialIDPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serialIDPopupGridEdit_ButtonClick);
            // 
            // itemNumberPopupGridEdit
            // 
            this.itemNumberPopupGridEdit.AutoMinPopupSize = true;
            this.itemNumberPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.itemNumberPopupGridEdit.ColumnNames = null;
            this.itemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            this.itemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchAssistantBindingSource, "ItemNumber", true));
            this.itemNumberPopupGridEdit.DataSource = null;
            this.itemNumberPopupGridEdit.DisplayMember = null;
            this.itemNumberPopupGridEdit.DisplayText = null;
            this.itemNumberPopupGridEdit.EditValue = null;
            this.itemNumberPopupGridEdit.Filter = null;
            this.itemNumberPopupGridEdit.Location = new System.Drawing.Point(95, 73);
            this.itemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.itemNumberPopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.itemNumberPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.itemNumberPopupGridEdit.Name = "itemNumberPopupGridEdit";
            this.itemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)});
            this.itemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.itemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.itemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.itemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.itemNumberPopupGridEdit.StyleController = null;
            this.itemNumberPopupGridEdit.TabIndex = 18;
            this.itemNumberPopupGridEdit.TableName = "INVENTRY";
            this.itemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemNumberPopupGridEdit_ButtonClick);
            // 
            // cribBinPopupGridEdit
            // 
            this.cribBinPopupGridEdit.AutoMinPopupSize = true;
            this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.cribBinPopupGridEdit.ColumnNames = null;
            this.cribBinPopupGridEdit.ColumnProfileKey = "STATION-POPUPGRIDEDIT";
            this.cribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchAssistantBindingSource, "CribBin", true));
            this.cribBinPopupGridEdit.DataSource = null;
            this.cribBinPopupGridEdit.DisplayMember = null;
            this.cribBinPopupGridEdit.DisplayText = null;
            this.cribBinPopupGridEdit.EditValue = null;
            this.cribBinPopupGridEdit.Filter = null;
            this.cribBinPopupGridEdit.Location = new System.Drawing.Point(95, 109);
            this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribBinPopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.cribBinPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
            this.cribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)});
            this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.cribBinPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(560, 507);
            this.cribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.cribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cribBinPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.cribBinPopupGridEdit.StyleController = null;
            this.cribBinPopupGridEdit.TabIndex = 17;
            this.cribBinPopupGridEdit.TableName = "STATION";
            this.cribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinPopupGridEdit_ButtonClick);
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(7, 286);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 90);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 90);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(637, 90);
            this.userFieldsControl1.TabIndex = 16;
            this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.BATCH;
            this.userFieldsControl1.UserTableContextIndex = 3;
            this.userFieldsControl1.VisibilityIndex = 0;
            // 
            // batchLogMsgMemoEdit
            // 
            this.batchLogMsgMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchLogMsg", true));
            this.batchLogMsgMemoEdit.Location = new System.Drawing.Point(7, 510);
            this.batchLogMsgMemoEdit.Name = "batchLogMsgMemoEdit";
            this.batchLogMsgMemoEdit.Properties.ReadOnly = true;
            this.batchLogMsgMemoEdit.Size = new System.Drawing.Size(637, 126);
            this.batchLogMsgMemoEdit.StyleController = this.mainLayoutControl;
            this.batchLogMsgMemoEdit.TabIndex = 15;
            // 
            // batchLogBindingSource
            // 
            this.batchLogBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.BatchLog);
            // 
            // batchHomeCribPopupGridEdit
            // 
            this.batchHomeCribPopupGridEdit.AutoMinPopupSize = true;
            this.batchHomeCribPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.batchHomeCribPopupGridEdit.ColumnNames = null;
            this.batchHomeCribPopupGridEdit.ColumnProfileKey = "CRIB-POPUPGRIDEDIT";
            this.batchHomeCribPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchLogBindingSource, "BatchHomeCrib", true));
            this.batchHomeCribPopupGridEdit.DataSource = null;
            this.batchHomeCribPopupGridEdit.DisplayMember = null;
            this.batchHomeCribPopupGridEdit.DisplayText = null;
            this.batchHomeCribPopupGridEdit.EditValue = null;
            this.batchHomeCribPopupGridEdit.Filter = null;
            this.batchHomeCribPopupGridEdit.Location = new System.Drawing.Point(95, 420);
            this.batchHomeCribPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.batchHomeCribPopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.batchHomeCribPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.batchHomeCribPopupGridEdit.Name = "batchHomeCribPopupGridEdit";
            this.batchHomeCribPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.batchHomeCribPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.batchHomeCribPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.batchHomeCribPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.batchHomeCribPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchHomeCribPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.batchHomeCribPopupGridEdit.StyleController = null;
            this.batchHomeCribPopupGridEdit.TabIndex = 13;
            this.batchHomeCribPopupGridEdit.TableName = "CRIB";
            this.batchHomeCribPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // batchReasonCodeLookUpEdit
            // 
            this.batchReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchReasonCode", true));
            this.batchReasonCodeLookUpEdit.Location = new System.Drawing.Point(95, 387);
            this.batchReasonCodeLookUpEdit.Name = "batchReasonCodeLookUpEdit";
            this.batchReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.batchReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonCode", "Reason Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonDescription", "Description")});
            this.batchReasonCodeLookUpEdit.Properties.DisplayMember = "TransReasonCode";
            this.batchReasonCodeLookUpEdit.Properties.NullText = "";
            this.batchReasonCodeLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchReasonCodeLookUpEdit.Properties.ValueMember = "TransReasonCode";
            this.batchReasonCodeLookUpEdit.Size = new System.Drawing.Size(162, 22);
            this.batchReasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.batchReasonCodeLookUpEdit.TabIndex = 12;
            this.batchReasonCodeLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.batchReasonCodeLookUpEdit_CustomDisplayText);
            // 
            // batchQuantitySpinEdit
            // 
            this.batchQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchQuantity", true));
            this.batchQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.batchQuantitySpinEdit.Location = new System.Drawing.Point(95, 181);
            this.batchQuantitySpinEdit.Name = "batchQuantitySpinEdit";
            this.batchQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.batchQuantitySpinEdit.Size = new System.Drawing.Size(61, 22);
            this.batchQuantitySpinEdit.StyleController = this.mainLayoutControl;
            this.batchQuantitySpinEdit.TabIndex = 11;
            // 
            // batchIssuedToPopupGridEdit
            // 
            this.batchIssuedToPopupGridEdit.AutoMinPopupSize = true;
            this.batchIssuedToPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.batchIssuedToPopupGridEdit.ColumnNames = null;
            this.batchIssuedToPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.batchIssuedToPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchLogBindingSource, "BatchIssuedTo", true));
            this.batchIssuedToPopupGridEdit.DataSource = null;
            this.batchIssuedToPopupGridEdit.DisplayMember = null;
            this.batchIssuedToPopupGridEdit.DisplayText = null;
            this.batchIssuedToPopupGridEdit.EditValue = null;
            this.batchIssuedToPopupGridEdit.Filter = null;
            this.batchIssuedToPopupGridEdit.Location = new System.Drawing.Point(95, 214);
            this.batchIssuedToPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.batchIssuedToPopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.batchIssuedToPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.batchIssuedToPopupGridEdit.Name = "batchIssuedToPopupGridEdit";
            this.batchIssuedToPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)});
            this.batchIssuedToPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.batchIssuedToPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.batchIssuedToPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(560, 507);
            this.batchIssuedToPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.batchIssuedToPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchIssuedToPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.batchIssuedToPopupGridEdit.StyleController = null;
            this.batchIssuedToPopupGridEdit.TabIndex = 10;
            this.batchIssuedToPopupGridEdit.TableName = "EMPLOYEE";
            this.batchIssuedToPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchIssuedToPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.batchIssuedToPopupGridEdit_ButtonClick);
            // 
            // batchTransferIDTextEdit
            // 
            this.batchTransferIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchTransferID", true));
            this.batchTransferIDTextEdit.Location = new System.Drawing.Point(95, 456);
            this.batchTransferIDTextEdit.Name = "batchTransferIDTextEdit";
            this.batchTransferIDTextEdit.Properties.ReadOnly = true;
            this.batchTransferIDTextEdit.Size = new System.Drawing.Size(225, 22);
            this.batchTransferIDTextEdit.StyleController = this.mainLayoutControl;
            this.batchTransferIDTextEdit.TabIndex = 14;
            // 
            // batchEmployeePopupGridEdit
            // 
            this.batchEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.batchEmployeePopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.batchEmployeePopupGridEdit.ColumnNames = null;
            this.batchEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.batchEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.batchLogBindingSource, "BatchEmployee", true));
            this.batchEmployeePopupGridEdit.DataSource = null;
            this.batchEmployeePopupGridEdit.DisplayMember = null;
            this.batchEmployeePopupGridEdit.DisplayText = null;
            this.batchEmployeePopupGridEdit.EditValue = null;
            this.batchEmployeePopupGridEdit.Filter = null;
            this.batchEmployeePopupGridEdit.Location = new System.Drawing.Point(95, 250);
            this.batchEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.batchEmployeePopupGridEdit.MaximumSize = new System.Drawing.Size(140, 22);
            this.batchEmployeePopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.batchEmployeePopupGridEdit.Name = "batchEmployeePopupGridEdit";
            this.batchEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)});
            this.batchEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.batchEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.batchEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.batchEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchEmployeePopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.batchEmployeePopupGridEdit.StyleController = null;
            this.batchEmployeePopupGridEdit.TabIndex = 9;
            this.batchEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.batchEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.batchEmployeePopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.batchEmployeePopupGridEdit_ButtonClick);
            // 
            // batchModeTextEdit
            // 
            this.batchModeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchMode", true));
            this.batchModeTextEdit.Location = new System.Drawing.Point(553, 7);
            this.batchModeTextEdit.Name = "batchModeTextEdit";
            this.batchModeTextEdit.Properties.ReadOnly = true;
            this.batchModeTextEdit.Size = new System.Drawing.Size(91, 22);
            this.batchModeTextEdit.StyleController = this.mainLayoutControl;
            this.batchModeTextEdit.TabIndex = 8;
            // 
            // batchItemQualifierTextEdit
            // 
            this.batchItemQualifierTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchItemQualifier", true));
            this.batchItemQualifierTextEdit.Location = new System.Drawing.Point(95, 40);
            this.batchItemQualifierTextEdit.Name = "batchItemQualifierTextEdit";
            this.batchItemQualifierTextEdit.Size = new System.Drawing.Size(222, 22);
            this.batchItemQualifierTextEdit.StyleController = this.mainLayoutControl;
            this.batchItemQualifierTextEdit.TabIndex = 7;
            // 
            // batchTransDateDateEdit
            // 
            this.batchTransDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchTransDate", true));
            this.batchTransDateDateEdit.EditValue = null;
            this.batchTransDateDateEdit.Location = new System.Drawing.Point(273, 7);
            this.batchTransDateDateEdit.Name = "batchTransDateDateEdit";
            this.batchTransDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.batchTransDateDateEdit.Properties.ReadOnly = true;
            this.batchTransDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.batchTransDateDateEdit.Size = new System.Drawing.Size(181, 22);
            this.batchTransDateDateEdit.StyleController = this.mainLayoutControl;
            this.batchTransDateDateEdit.TabIndex = 6;
            // 
            // batchLogNoTextEdit
            // 
            this.batchLogNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.batchLogBindingSource, "BatchLogNo", true));
            this.batchLogNoTextEdit.Location = new System.Drawing.Point(95, 7);
            this.batchLogNoTextEdit.Name = "batchLogNoTextEdit";
            this.batchLogNoTextEdit.Properties.ReadOnly = true;
            this.batchLogNoTextEdit.Size = new System.Drawing.Size(79, 22);
            this.batchLogNoTextEdit.StyleController = this.mainLayoutControl;
            this.batchLogNoTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem12,
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem8,
            this.emptySpaceItem2,
            this.layoutControlItem14,
            this.layoutControlItem7,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.layoutControlItem11,
            this.emptySpaceItem5});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(650, 642);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.batchLogNoTextEdit;
            this.layoutControlItem2.CustomizationFormText = "No.:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(178, 33);
            this.layoutControlItem2.Text = "No.:";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.batchItemQualifierTextEdit;
            this.layoutControlItem4.CustomizationFormText = "Item Qualifier:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(321, 33);
            this.layoutControlItem4.Text = "Item Qualifier:";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.batchEmployeePopupGridEdit;
            this.layoutControlItem6.CustomizationFormText = "Employee:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 243);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(239, 36);
            this.layoutControlItem6.Text = "Employee:";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.batchReasonCodeLookUpEdit;
            this.layoutControlItem9.CustomizationFormText = "Reason Code:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 380);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(261, 33);
            this.layoutControlItem9.Text = "Reason Code:";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.batchHomeCribPopupGridEdit;
            this.layoutControlItem10.CustomizationFormText = "Home Crib:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 413);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(239, 36);
            this.layoutControlItem10.Text = "Home Crib:";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.batchTransDateDateEdit;
            this.layoutControlItem3.CustomizationFormText = "Date:";
            this.layoutControlItem3.Location = new System.Drawing.Point(178, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(280, 33);
            this.layoutControlItem3.Text = "Date:";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.batchModeTextEdit;
            this.layoutControlItem5.CustomizationFormText = "Operation:";
            this.layoutControlItem5.Location = new System.Drawing.Point(458, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(190, 33);
            this.layoutControlItem5.Text = "Operation:";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.batchLogMsgMemoEdit;
            this.layoutControlItem12.CustomizationFormText = "Message(s)";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 482);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(648, 158);
            this.layoutControlItem12.Text = "Message(s)";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.userFieldsControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 279);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(648, 101);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(321, 33);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(327, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.itemNumberPopupGridEdit;
            this.layoutControlItem15.CustomizationFormText = "Item Number:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(239, 36);
            this.layoutControlItem15.Text = "Item Number:";
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.serialIDPopupGridEdit;
            this.layoutControlItem16.CustomizationFormText = "Serial ID:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(648, 36);
            this.layoutControlItem16.Text = "Serial ID:";
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.batchQuantitySpinEdit;
            this.layoutControlItem8.CustomizationFormText = "Qty:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 174);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(160, 33);
            this.layoutControlItem8.Text = "Qty:";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(83, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(160, 174);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(488, 33);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.cribBinPopupGridEdit;
            this.layoutControlItem14.CustomizationFormText = "Crib Bin:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(648, 36);
            this.layoutControlItem14.Text = "Crib Bin:";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.batchIssuedToPopupGridEdit;
            this.layoutControlItem7.CustomizationFormText = "Issued To:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 207);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(239, 36);
            this.layoutControlItem7.Text = "Issued To:";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(83, 16);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.description1TextEdit;
            this.layoutControlItem17.CustomizationFormText = "Description1:";
            this.layoutControlItem17.Location = new System.Drawing.Point(239, 66);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(409, 36);
            this.layoutControlItem17.Text = "Description1:";
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.issuedToNameTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Issued To Name:";
            this.layoutControlItem18.Location = new System.Drawing.Point(239, 207);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(409, 36);
            this.layoutControlItem18.Text = "Issued To Name:";
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.employeeNameTextEdit;
            this.layoutControlItem19.CustomizationFormText = "Employee Name:";
            this.layoutControlItem19.Location = new System.Drawing.Point(239, 243);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(409, 36);
            this.layoutControlItem19.Text = "Employee Name:";
            this.layoutControlItem19.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(261, 380);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(387, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(239, 413);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(409, 36);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.batchTransferIDTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Transfer ID:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 449);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(324, 33);
            this.layoutControlItem11.Text = "Transfer ID:";
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(83, 16);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(324, 449);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(324, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // BatchLogInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "BatchLogInfoControl";
            this.Size = new System.Drawing.Size(650, 642);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchAssistantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogMsgMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchHomeCribPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchHomeCribPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchReasonCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchIssuedToPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchIssuedToPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransferIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchModeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchItemQualifierTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchTransDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batchLogNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.LookUpEdit batchReasonCodeLookUpEdit;
        private System.Windows.Forms.BindingSource batchLogBindingSource;
        private DevExpress.XtraEditors.SpinEdit batchQuantitySpinEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit batchIssuedToPopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit batchEmployeePopupGridEdit;
        private DevExpress.XtraEditors.TextEdit batchModeTextEdit;
        private DevExpress.XtraEditors.TextEdit batchItemQualifierTextEdit;
        private DevExpress.XtraEditors.DateEdit batchTransDateDateEdit;
        private DevExpress.XtraEditors.TextEdit batchLogNoTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.TextEdit batchTransferIDTextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit batchHomeCribPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.MemoEdit batchLogMsgMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private ValviVik.CribMaster.UI.Controls.UserFieldsControl userFieldsControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit serialIDPopupGridEdit;
        private System.Windows.Forms.BindingSource batchAssistantBindingSource;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit itemNumberPopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit cribBinPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit;
        private DevExpress.XtraEditors.TextEdit issuedToNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
    }
}
