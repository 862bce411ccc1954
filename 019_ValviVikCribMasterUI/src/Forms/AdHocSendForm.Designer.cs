namespace ValviVik.CribMaster.UI.Forms
{
    partial class AdHocSendForm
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.attachmentsGridControl = new DevExpress.XtraGrid.GridControl();
            this.attachmentsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.helpButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.attachmentBrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.messageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.subjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.emailTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.subjectLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.messageLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.okLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.helpLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.attachmentsGridLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.attachmentBrowseLci = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentBrowseLci)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.attachmentsGridControl);
            this.layoutControl1.Controls.Add(this.helpButton);
            this.layoutControl1.Controls.Add(this.cancelButton);
            this.layoutControl1.Controls.Add(this.okButton);
            this.layoutControl1.Controls.Add(this.attachmentBrowseButton);
            this.layoutControl1.Controls.Add(this.messageMemoEdit);
            this.layoutControl1.Controls.Add(this.subjectTextEdit);
            this.layoutControl1.Controls.Add(this.nameTextEdit);
            this.layoutControl1.Controls.Add(this.emailTextEdit);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(537, 466);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // attachmentsGridControl
            // 
            this.attachmentsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.attachmentsGridControl.Location = new System.Drawing.Point(110, 251);
            this.attachmentsGridControl.MainView = this.attachmentsGridView;
            this.attachmentsGridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.attachmentsGridControl.Name = "attachmentsGridControl";
            this.attachmentsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.attachmentsGridControl.Size = new System.Drawing.Size(380, 176);
            this.attachmentsGridControl.TabIndex = 4;
            this.attachmentsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.attachmentsGridView});
            this.attachmentsGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.attachmentsGridControl_KeyDown);
            // 
            // attachmentsGridView
            // 
            this.attachmentsGridView.ActiveFilterEnabled = false;
            this.attachmentsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.attachmentsGridView.GridControl = this.attachmentsGridControl;
            this.attachmentsGridView.Name = "attachmentsGridView";
            this.attachmentsGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.attachmentsGridView.OptionsDetail.EnableMasterViewMode = false;
            this.attachmentsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.attachmentsGridView.OptionsSelection.MultiSelect = true;
            this.attachmentsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.attachmentsGridView.OptionsView.ShowColumnHeaders = false;
            this.attachmentsGridView.OptionsView.ShowDetailButtons = false;
            this.attachmentsGridView.OptionsView.ShowGroupPanel = false;
            this.attachmentsGridView.OptionsView.ShowIndicator = false;
            this.attachmentsGridView.OptionsView.ShowPreviewLines = false;
            this.attachmentsGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Filename";
            this.gridColumn1.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // helpButton
            // 
            this.helpButton.AutoWidthInLayoutControl = true;
            this.helpButton.Location = new System.Drawing.Point(489, 431);
            this.helpButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(36, 23);
            this.helpButton.StyleController = this.layoutControl1;
            this.helpButton.TabIndex = 8;
            this.helpButton.Text = "Help";
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
            this.cancelButton.Location = new System.Drawing.Point(62, 431);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(68, 23);
            this.cancelButton.StyleController = this.layoutControl1;
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.check_16;
            this.okButton.Location = new System.Drawing.Point(12, 431);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(46, 23);
            this.okButton.StyleController = this.layoutControl1;
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // attachmentBrowseButton
            // 
            this.attachmentBrowseButton.Location = new System.Drawing.Point(492, 401);
            this.attachmentBrowseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.attachmentBrowseButton.Name = "attachmentBrowseButton";
            this.attachmentBrowseButton.Size = new System.Drawing.Size(30, 23);
            this.attachmentBrowseButton.StyleController = this.layoutControl1;
            this.attachmentBrowseButton.TabIndex = 5;
            this.attachmentBrowseButton.Text = "...";
            this.attachmentBrowseButton.Click += new System.EventHandler(this.attachmentBrowseButton_Click);
            // 
            // messageMemoEdit
            // 
            this.messageMemoEdit.EditValue = "";
            this.messageMemoEdit.Location = new System.Drawing.Point(110, 110);
            this.messageMemoEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.messageMemoEdit.Name = "messageMemoEdit";
            this.messageMemoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.messageMemoEdit.Size = new System.Drawing.Size(415, 137);
            this.messageMemoEdit.StyleController = this.layoutControl1;
            this.messageMemoEdit.TabIndex = 3;
            // 
            // subjectTextEdit
            // 
            this.subjectTextEdit.Location = new System.Drawing.Point(110, 84);
            this.subjectTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.subjectTextEdit.Name = "subjectTextEdit";
            this.subjectTextEdit.Size = new System.Drawing.Size(415, 22);
            this.subjectTextEdit.StyleController = this.layoutControl1;
            this.subjectTextEdit.TabIndex = 2;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Location = new System.Drawing.Point(110, 58);
            this.nameTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Size = new System.Drawing.Size(415, 22);
            this.nameTextEdit.StyleController = this.layoutControl1;
            this.nameTextEdit.TabIndex = 1;
            // 
            // emailTextEdit
            // 
            this.emailTextEdit.Location = new System.Drawing.Point(110, 32);
            this.emailTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.emailTextEdit.Name = "emailTextEdit";
            this.emailTextEdit.Size = new System.Drawing.Size(415, 22);
            this.emailTextEdit.StyleController = this.layoutControl1;
            this.emailTextEdit.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(123, 12);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(290, 16);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "EMail Address - For CribMaster support@vendor.example";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emailLci,
            this.nameLci,
            this.subjectLci,
            this.messageLci,
            this.okLci,
            this.cancelLci,
            this.helpLci,
            this.attachmentsGridLci,
            this.emptySpaceItem2,
            this.attachmentBrowseLci});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(537, 466);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl1;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(517, 20);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // emailLci
            // 
            this.emailLci.Control = this.emailTextEdit;
            this.emailLci.CustomizationFormText = "EMail";
            this.emailLci.Location = new System.Drawing.Point(0, 20);
            this.emailLci.Name = "emailLci";
            this.emailLci.Size = new System.Drawing.Size(517, 26);
            this.emailLci.Text = "EMail Address:";
            this.emailLci.TextSize = new System.Drawing.Size(94, 16);
            // 
            // nameLci
            // 
            this.nameLci.Control = this.nameTextEdit;
            this.nameLci.CustomizationFormText = "Name";
            this.nameLci.Location = new System.Drawing.Point(0, 46);
            this.nameLci.Name = "nameLci";
            this.nameLci.Size = new System.Drawing.Size(517, 26);
            this.nameLci.Text = "Recipient Name:";
            this.nameLci.TextSize = new System.Drawing.Size(94, 16);
            // 
            // subjectLci
            // 
            this.subjectLci.Control = this.subjectTextEdit;
            this.subjectLci.CustomizationFormText = "Subject";
            this.subjectLci.Location = new System.Drawing.Point(0, 72);
            this.subjectLci.Name = "subjectLci";
            this.subjectLci.Size = new System.Drawing.Size(517, 26);
            this.subjectLci.Text = "Subject:";
            this.subjectLci.TextSize = new System.Drawing.Size(94, 16);
            // 
            // messageLci
            // 
            this.messageLci.AppearanceItemCaption.Options.UseTextOptions = true;
            this.messageLci.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.messageLci.Control = this.messageMemoEdit;
            this.messageLci.CustomizationFormText = "Message";
            this.messageLci.Location = new System.Drawing.Point(0, 98);
            this.messageLci.Name = "messageLci";
            this.messageLci.Size = new System.Drawing.Size(517, 141);
            this.messageLci.Text = "Message:";
            this.messageLci.TextSize = new System.Drawing.Size(94, 16);
            // 
            // okLci
            // 
            this.okLci.Control = this.okButton;
            this.okLci.CustomizationFormText = "layoutControlItemEnablePM";
            this.okLci.Location = new System.Drawing.Point(0, 419);
            this.okLci.Name = "okLci";
            this.okLci.Size = new System.Drawing.Size(50, 27);
            this.okLci.Text = "okLci";
            this.okLci.TextSize = new System.Drawing.Size(0, 0);
            this.okLci.TextToControlDistance = 0;
            this.okLci.TextVisible = false;
            // 
            // cancelLci
            // 
            this.cancelLci.Control = this.cancelButton;
            this.cancelLci.CustomizationFormText = "layoutControlItem7";
            this.cancelLci.Location = new System.Drawing.Point(50, 419);
            this.cancelLci.Name = "cancelLci";
            this.cancelLci.Size = new System.Drawing.Size(72, 27);
            this.cancelLci.Text = "cancelLci";
            this.cancelLci.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLci.TextToControlDistance = 0;
            this.cancelLci.TextVisible = false;
            // 
            // helpLci
            // 
            this.helpLci.Control = this.helpButton;
            this.helpLci.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.helpLci.CustomizationFormText = "layoutControlItem8";
            this.helpLci.Location = new System.Drawing.Point(122, 419);
            this.helpLci.Name = "helpLci";
            this.helpLci.Size = new System.Drawing.Size(395, 27);
            this.helpLci.Text = "helpLci";
            this.helpLci.TextSize = new System.Drawing.Size(0, 0);
            this.helpLci.TextToControlDistance = 0;
            this.helpLci.TextVisible = false;
            // 
            // attachmentsGridLci
            // 
            this.attachmentsGridLci.AppearanceItemCaption.Options.UseTextOptions = true;
            this.attachmentsGridLci.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.attachmentsGridLci.Control = this.attachmentsGridControl;
            this.attachmentsGridLci.CustomizationFormText = "layoutControlItem2";
            this.attachmentsGridLci.Location = new System.Drawing.Point(0, 239);
            this.attachmentsGridLci.Name = "attachmentsGridLci";
            this.attachmentsGridLci.Size = new System.Drawing.Size(482, 180);
            this.attachmentsGridLci.Text = "Attachment(s):";
            this.attachmentsGridLci.TextSize = new System.Drawing.Size(94, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(482, 239);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(35, 147);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // attachmentBrowseLci
            // 
            this.attachmentBrowseLci.Control = this.attachmentBrowseButton;
            this.attachmentBrowseLci.CustomizationFormText = "layoutControlItem10";
            this.attachmentBrowseLci.Location = new System.Drawing.Point(482, 386);
            this.attachmentBrowseLci.Name = "attachmentBrowseLci";
            this.attachmentBrowseLci.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 5, 5, 5);
            this.attachmentBrowseLci.Size = new System.Drawing.Size(35, 33);
            this.attachmentBrowseLci.Text = "attachmentBrowseLci";
            this.attachmentBrowseLci.TextSize = new System.Drawing.Size(0, 0);
            this.attachmentBrowseLci.TextToControlDistance = 0;
            this.attachmentBrowseLci.TextVisible = false;
            // 
            // AdHocSendForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(537, 466);
            this.Controls.Add(this.layoutControl1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.Name = "AdHocSendForm";
            this.ShowIcon = false;
            this.Text = "Send EMail";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsGridLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentBrowseLci)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraEditors.TextEdit emailTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem emailLci;
        private DevExpress.XtraLayout.LayoutControlItem nameLci;
        private DevExpress.XtraEditors.MemoEdit messageMemoEdit;
        private DevExpress.XtraEditors.TextEdit subjectTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem subjectLci;
        private DevExpress.XtraLayout.LayoutControlItem messageLci;
        private DevExpress.XtraEditors.SimpleButton helpButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraLayout.LayoutControlItem okLci;
        private DevExpress.XtraLayout.LayoutControlItem cancelLci;
        private DevExpress.XtraLayout.LayoutControlItem helpLci;
        private DevExpress.XtraEditors.SimpleButton attachmentBrowseButton;
        private DevExpress.XtraLayout.LayoutControlItem attachmentBrowseLci;
        private DevExpress.XtraGrid.GridControl attachmentsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView attachmentsGridView;
        private DevExpress.XtraLayout.LayoutControlItem attachmentsGridLci;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
