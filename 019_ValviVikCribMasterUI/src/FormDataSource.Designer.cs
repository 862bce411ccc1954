namespace ValviVik.CribMaster.UI
{
    partial class FormDataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxProvider;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSources;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlDataSources;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlProvider;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUserName;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCustom;
        private DevExpress.XtraEditors.CheckEdit checkIntegratedSecurity;
        private DevExpress.XtraEditors.MRUEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.TextEdit textPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAuthorization;
        private System.Windows.Forms.BindingSource connectionDescriptorBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSchemaCategory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit checkEncrypted;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditOracleODP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlOracleODP;
        private DevExpress.XtraEditors.MRUEdit textBoxDatabase;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditOracleODP = new DevExpress.XtraEditors.CheckEdit();
            this.checkEncrypted = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxSchemaCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textPassword = new DevExpress.XtraEditors.TextEdit();
            this.connectionDescriptorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkIntegratedSecurity = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit1 = new DevExpress.XtraEditors.MRUEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxSources = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxDatabase = new DevExpress.XtraEditors.MRUEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlDataSources = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlProvider = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCustom = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAuthorization = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUserName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlOracleODP = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOracleODP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEncrypted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSchemaCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionDescriptorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntegratedSecurity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDataSources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAuthorization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOracleODP)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 362);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(32, 22);
            this.okButton.StyleController = this.layoutControl1;
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.checkEditOracleODP);
            this.layoutControl1.Controls.Add(this.checkEncrypted);
            this.layoutControl1.Controls.Add(this.comboBoxSchemaCategory);
            this.layoutControl1.Controls.Add(this.textPassword);
            this.layoutControl1.Controls.Add(this.checkIntegratedSecurity);
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.memoEdit1);
            this.layoutControl1.Controls.Add(this.textEditUserName);
            this.layoutControl1.Controls.Add(this.comboBoxProvider);
            this.layoutControl1.Controls.Add(this.comboBoxSources);
            this.layoutControl1.Controls.Add(this.cancelButton);
            this.layoutControl1.Controls.Add(this.okButton);
            this.layoutControl1.Controls.Add(this.textBoxDatabase);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(533, 396);
            this.layoutControl1.TabIndex = 29;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkEditOracleODP
            // 
            this.checkEditOracleODP.Location = new System.Drawing.Point(12, 60);
            this.checkEditOracleODP.Name = "checkEditOracleODP";
            this.checkEditOracleODP.Properties.Caption = "Use Oracle Data Provider for .NET";
            this.checkEditOracleODP.Size = new System.Drawing.Size(509, 19);
            this.checkEditOracleODP.StyleController = this.layoutControl1;
            this.checkEditOracleODP.TabIndex = 39;
            // 
            // checkEncrypted
            // 
            this.checkEncrypted.Location = new System.Drawing.Point(12, 339);
            this.checkEncrypted.Name = "checkEncrypted";
            this.checkEncrypted.Properties.Caption = "Encrypt Connection Strings";
            this.checkEncrypted.Size = new System.Drawing.Size(509, 19);
            this.checkEncrypted.StyleController = this.layoutControl1;
            this.checkEncrypted.TabIndex = 38;
            // 
            // comboBoxSchemaCategory
            // 
            this.comboBoxSchemaCategory.Location = new System.Drawing.Point(167, 12);
            this.comboBoxSchemaCategory.Name = "comboBoxSchemaCategory";
            this.comboBoxSchemaCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSchemaCategory.Properties.DropDownRows = 3;
            this.comboBoxSchemaCategory.Size = new System.Drawing.Size(354, 20);
            this.comboBoxSchemaCategory.StyleController = this.layoutControl1;
            this.comboBoxSchemaCategory.TabIndex = 37;
            this.comboBoxSchemaCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchemaCategory_SelectedIndexChanged);
            // 
            // textPassword
            // 
            this.textPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "Password", true));
            this.textPassword.Location = new System.Drawing.Point(179, 234);
            this.textPassword.Name = "textPassword";
            this.textPassword.Properties.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(330, 20);
            this.textPassword.StyleController = this.layoutControl1;
            this.textPassword.TabIndex = 36;
            // 
            // connectionDescriptorBindingSource
            // 
            this.connectionDescriptorBindingSource.DataSource = typeof(ValviVik.CribMaster.Util.ConnectionDescriptor);
            // 
            // checkIntegratedSecurity
            // 
            this.checkIntegratedSecurity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "UseIntegratedSecurity", true));
            this.checkIntegratedSecurity.Location = new System.Drawing.Point(24, 187);
            this.checkIntegratedSecurity.Name = "checkIntegratedSecurity";
            this.checkIntegratedSecurity.Properties.Caption = "Use Integrated Security";
            this.checkIntegratedSecurity.Size = new System.Drawing.Size(485, 19);
            this.checkIntegratedSecurity.StyleController = this.layoutControl1;
            this.checkIntegratedSecurity.TabIndex = 35;
            this.checkIntegratedSecurity.TabStop = false;
            this.checkIntegratedSecurity.CheckedChanged += new System.EventHandler(this.checkIntegratedSecurity_CheckedChanged);
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "ServerName", true));
            this.textEdit1.Location = new System.Drawing.Point(167, 107);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEdit1.Properties.MaxItemCount = 10;
            this.textEdit1.Properties.ValidateOnEnterKey = false;
            this.textEdit1.Size = new System.Drawing.Size(354, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 34;
            // 
            // memoEdit1
            // 
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "CustomConnectionString", true));
            this.memoEdit1.Location = new System.Drawing.Point(167, 270);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(354, 65);
            this.memoEdit1.StyleController = this.layoutControl1;
            this.memoEdit1.TabIndex = 33;
            // 
            // textEditUserName
            // 
            this.textEditUserName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "UserName", true));
            this.textEditUserName.Location = new System.Drawing.Point(179, 210);
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Size = new System.Drawing.Size(330, 20);
            this.textEditUserName.StyleController = this.layoutControl1;
            this.textEditUserName.TabIndex = 32;
            // 
            // comboBoxProvider
            // 
            this.comboBoxProvider.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "DescriptorTypeName", true));
            this.comboBoxProvider.Location = new System.Drawing.Point(167, 36);
            this.comboBoxProvider.Name = "comboBoxProvider";
            this.comboBoxProvider.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxProvider.Properties.Items.AddRange(new object[] {
            "SQL Server",
            "Oracle",
            "WCF Service",
            "Web Service",
            ".NET Remoting",
            "Access",
            "(none)"});
            this.comboBoxProvider.Size = new System.Drawing.Size(354, 20);
            this.comboBoxProvider.StyleController = this.layoutControl1;
            this.comboBoxProvider.TabIndex = 31;
            this.comboBoxProvider.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvider_SelectedIndexChanged);
            // 
            // comboBoxSources
            // 
            this.comboBoxSources.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "DsnName", true));
            this.comboBoxSources.Location = new System.Drawing.Point(167, 83);
            this.comboBoxSources.Name = "comboBoxSources";
            this.comboBoxSources.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSources.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxSources.Size = new System.Drawing.Size(354, 20);
            this.comboBoxSources.StyleController = this.layoutControl1;
            this.comboBoxSources.TabIndex = 30;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(48, 362);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(50, 22);
            this.cancelButton.StyleController = this.layoutControl1;
            this.cancelButton.TabIndex = 28;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.connectionDescriptorBindingSource, "DatabaseName", true));
            this.textBoxDatabase.Location = new System.Drawing.Point(167, 131);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textBoxDatabase.Properties.MaxItemCount = 10;
            this.textBoxDatabase.Properties.ValidateOnEnterKey = false;
            this.textBoxDatabase.Size = new System.Drawing.Size(354, 20);
            this.textBoxDatabase.StyleController = this.layoutControl1;
            this.textBoxDatabase.TabIndex = 29;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlDatabase,
            this.layoutControlDataSources,
            this.layoutControlProvider,
            this.layoutControlItemCustom,
            this.layoutControlServer,
            this.layoutControlGroupAuthorization,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlOracleODP});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(533, 396);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.okButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 350);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(36, 26);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.cancelButton;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(36, 350);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(477, 26);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlDatabase
            // 
            this.layoutControlDatabase.Control = this.textBoxDatabase;
            this.layoutControlDatabase.CustomizationFormText = "Database Name";
            this.layoutControlDatabase.Location = new System.Drawing.Point(0, 119);
            this.layoutControlDatabase.Name = "layoutControlDatabase";
            this.layoutControlDatabase.Size = new System.Drawing.Size(513, 24);
            this.layoutControlDatabase.Text = "Database Name";
            this.layoutControlDatabase.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlDataSources
            // 
            this.layoutControlDataSources.Control = this.comboBoxSources;
            this.layoutControlDataSources.CustomizationFormText = "Data Sources";
            this.layoutControlDataSources.Location = new System.Drawing.Point(0, 71);
            this.layoutControlDataSources.Name = "layoutControlDataSources";
            this.layoutControlDataSources.Size = new System.Drawing.Size(513, 24);
            this.layoutControlDataSources.Text = "Data Sources";
            this.layoutControlDataSources.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlProvider
            // 
            this.layoutControlProvider.Control = this.comboBoxProvider;
            this.layoutControlProvider.CustomizationFormText = "Database Provider Type";
            this.layoutControlProvider.Location = new System.Drawing.Point(0, 24);
            this.layoutControlProvider.Name = "layoutControlProvider";
            this.layoutControlProvider.Size = new System.Drawing.Size(513, 24);
            this.layoutControlProvider.Text = "Database Provider Type";
            this.layoutControlProvider.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlItemCustom
            // 
            this.layoutControlItemCustom.Control = this.memoEdit1;
            this.layoutControlItemCustom.CustomizationFormText = "Custom Connection Information";
            this.layoutControlItemCustom.Location = new System.Drawing.Point(0, 258);
            this.layoutControlItemCustom.Name = "layoutControlItemCustom";
            this.layoutControlItemCustom.Size = new System.Drawing.Size(513, 69);
            this.layoutControlItemCustom.Text = "Custom Connection Information";
            this.layoutControlItemCustom.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlServer
            // 
            this.layoutControlServer.Control = this.textEdit1;
            this.layoutControlServer.CustomizationFormText = "Server Name";
            this.layoutControlServer.Location = new System.Drawing.Point(0, 95);
            this.layoutControlServer.Name = "layoutControlServer";
            this.layoutControlServer.Size = new System.Drawing.Size(513, 24);
            this.layoutControlServer.Text = "Server Name";
            this.layoutControlServer.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlGroupAuthorization
            // 
            this.layoutControlGroupAuthorization.CustomizationFormText = "Database Authorization";
            this.layoutControlGroupAuthorization.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItemUserName,
            this.layoutControlItemPassword});
            this.layoutControlGroupAuthorization.Location = new System.Drawing.Point(0, 143);
            this.layoutControlGroupAuthorization.Name = "layoutControlGroupAuthorization";
            this.layoutControlGroupAuthorization.Size = new System.Drawing.Size(513, 115);
            this.layoutControlGroupAuthorization.Text = "Database Authorization";
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkIntegratedSecurity;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(489, 23);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItemUserName
            // 
            this.layoutControlItemUserName.Control = this.textEditUserName;
            this.layoutControlItemUserName.CustomizationFormText = "User Name";
            this.layoutControlItemUserName.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemUserName.Name = "layoutControlItemUserName";
            this.layoutControlItemUserName.Size = new System.Drawing.Size(489, 24);
            this.layoutControlItemUserName.Text = "User Name";
            this.layoutControlItemUserName.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.textPassword;
            this.layoutControlItemPassword.CustomizationFormText = "Password";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(489, 24);
            this.layoutControlItemPassword.Text = "Password";
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.comboBoxSchemaCategory;
            this.layoutControlItem1.CustomizationFormText = "Database";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(513, 24);
            this.layoutControlItem1.Text = "Database";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(152, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEncrypted;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 327);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(513, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlOracleODP
            // 
            this.layoutControlOracleODP.Control = this.checkEditOracleODP;
            this.layoutControlOracleODP.CustomizationFormText = "layoutControlOracleODP";
            this.layoutControlOracleODP.Location = new System.Drawing.Point(0, 48);
            this.layoutControlOracleODP.Name = "layoutControlOracleODP";
            this.layoutControlOracleODP.Size = new System.Drawing.Size(513, 23);
            this.layoutControlOracleODP.Text = "layoutControlOracleODP";
            this.layoutControlOracleODP.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlOracleODP.TextToControlDistance = 0;
            this.layoutControlOracleODP.TextVisible = false;
            this.layoutControlOracleODP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // FormDataSource
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(533, 396);
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FormDataSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Data Source";
            this.Load += new System.EventHandler(this.FormDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOracleODP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEncrypted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSchemaCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionDescriptorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntegratedSecurity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDataSources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAuthorization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOracleODP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
