namespace ValviVik.CribMaster.UI.Controls
{
    partial class UserLoginControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLoginControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.applicationRoleComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnChgPasswd = new DevExpress.XtraEditors.SimpleButton();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.credentialBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userIDPopupContainer = new DevExpress.XtraEditors.PopupContainerEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.userIDLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameTextLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.btnChgPasswdLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationRoleComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userIDPopupContainer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userIDLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChgPasswdLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.applicationRoleComboBoxEdit);
            this.layoutControl1.Controls.Add(this.btnChgPasswd);
            this.layoutControl1.Controls.Add(this.passwordTextEdit);
            this.layoutControl1.Controls.Add(this.nameTextEdit);
            this.layoutControl1.Controls.Add(this.userIDPopupContainer);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // applicationRoleComboBoxEdit
            // 
            this.applicationRoleComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.credentialBindingSource, "ApplicationRole", true));
            resources.ApplyResources(this.applicationRoleComboBoxEdit, "applicationRoleComboBoxEdit");
            this.applicationRoleComboBoxEdit.Name = "applicationRoleComboBoxEdit";
            this.applicationRoleComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("applicationRoleComboBoxEdit.Properties.Buttons"))))});
            this.applicationRoleComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.applicationRoleComboBoxEdit.StyleController = this.layoutControl1;
            this.applicationRoleComboBoxEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.applicationRoleComboBoxEdit_CustomDisplayText);
            // 
            // btnChgPasswd
            // 
            resources.ApplyResources(this.btnChgPasswd, "btnChgPasswd");
            this.btnChgPasswd.Name = "btnChgPasswd";
            this.btnChgPasswd.StyleController = this.layoutControl1;
            this.btnChgPasswd.TabStop = false;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.credentialBindingSource, "Passwd", true));
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.passwordTextEdit.StyleController = this.layoutControl1;
            // 
            // credentialBindingSource
            // 
            this.credentialBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.WxUser.WxCredential);
            // 
            // nameTextEdit
            // 
            resources.ApplyResources(this.nameTextEdit, "nameTextEdit");
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.ReadOnly = true;
            this.nameTextEdit.StyleController = this.layoutControl1;
            this.nameTextEdit.TabStop = false;
            // 
            // userIDPopupContainer
            // 
            this.userIDPopupContainer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.credentialBindingSource, "UserID", true));
            resources.ApplyResources(this.userIDPopupContainer, "userIDPopupContainer");
            this.userIDPopupContainer.Name = "userIDPopupContainer";
            this.userIDPopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userIDPopupContainer.Properties.CloseOnLostFocus = false;
            this.userIDPopupContainer.Properties.CloseOnOuterMouseClick = false;
            this.userIDPopupContainer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.userIDPopupContainer.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.userIDLayoutControl,
            this.passwordLayoutControl,
            this.nameTextLayoutControl,
            this.emptySpaceItem1,
            this.btnChgPasswdLayoutControl,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(360, 112);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // userIDLayoutControl
            // 
            this.userIDLayoutControl.Control = this.userIDPopupContainer;
            resources.ApplyResources(this.userIDLayoutControl, "userIDLayoutControl");
            this.userIDLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.userIDLayoutControl.Name = "userIDLayoutControl";
            this.userIDLayoutControl.Size = new System.Drawing.Size(189, 33);
            this.userIDLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.userIDLayoutControl.TextSize = new System.Drawing.Size(96, 16);
            // 
            // passwordLayoutControl
            // 
            this.passwordLayoutControl.Control = this.passwordTextEdit;
            resources.ApplyResources(this.passwordLayoutControl, "passwordLayoutControl");
            this.passwordLayoutControl.Location = new System.Drawing.Point(0, 33);
            this.passwordLayoutControl.Name = "passwordLayoutControl";
            this.passwordLayoutControl.Size = new System.Drawing.Size(189, 36);
            this.passwordLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.passwordLayoutControl.TextSize = new System.Drawing.Size(96, 16);
            // 
            // nameTextLayoutControl
            // 
            this.nameTextLayoutControl.Control = this.nameTextEdit;
            resources.ApplyResources(this.nameTextLayoutControl, "nameTextLayoutControl");
            this.nameTextLayoutControl.Location = new System.Drawing.Point(189, 0);
            this.nameTextLayoutControl.Name = "nameTextLayoutControl";
            this.nameTextLayoutControl.Size = new System.Drawing.Size(171, 33);
            this.nameTextLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.nameTextLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.nameTextLayoutControl.TextToControlDistance = 0;
            this.nameTextLayoutControl.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(189, 33);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(24, 36);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // btnChgPasswdLayoutControl
            // 
            this.btnChgPasswdLayoutControl.Control = this.btnChgPasswd;
            resources.ApplyResources(this.btnChgPasswdLayoutControl, "btnChgPasswdLayoutControl");
            this.btnChgPasswdLayoutControl.Location = new System.Drawing.Point(213, 33);
            this.btnChgPasswdLayoutControl.Name = "btnChgPasswdLayoutControl";
            this.btnChgPasswdLayoutControl.Size = new System.Drawing.Size(147, 36);
            this.btnChgPasswdLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.btnChgPasswdLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.btnChgPasswdLayoutControl.TextToControlDistance = 0;
            this.btnChgPasswdLayoutControl.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.applicationRoleComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(360, 43);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(96, 16);
            // 
            // UserLoginControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "UserLoginControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.applicationRoleComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userIDPopupContainer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userIDLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChgPasswdLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PopupContainerEdit userIDPopupContainer;
        private DevExpress.XtraLayout.LayoutControlItem userIDLayoutControl;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem passwordLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem nameTextLayoutControl;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton btnChgPasswd;
        private DevExpress.XtraLayout.LayoutControlItem btnChgPasswdLayoutControl;
        private System.Windows.Forms.BindingSource credentialBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit applicationRoleComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
