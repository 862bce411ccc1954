namespace ValviVik.CribMaster.UI.Controls
{
	partial class SendDataControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendDataControl));
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.dialogBannerLabel = new DevExpress.XtraEditors.LabelControl();
			this.EMailAddrPopupEdit = new DevExpress.XtraEditors.PopupContainerEdit();
			this.transportManagerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.EMailAddrPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
			this.EMailAddrPopupLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.wxEMailAddressFormatControl1 = new WxEMailAddressFormatControl();
			this.okButtonLcg = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.okButtonLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.cancelButtonLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.InstructionsText = new DevExpress.XtraEditors.LabelControl();
			this.EDIServerChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.EDIChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.EMailServerChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.WWEMailAddrText = new DevExpress.XtraEditors.TextEdit();
			this.WWFaxNumber = new DevExpress.XtraEditors.TextEdit();
			this.faxNumberText = new DevExpress.XtraEditors.TextEdit();
			this.faxServerChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.printServerChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.printChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.faxChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.EMailChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.printChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.printServerChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.faxChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.faxServerChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.faxNumberTextLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.WWFaxNumberLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.WWEMailAddrTextLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.EMailChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.EMailServerChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.EDIChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.EDIServerChkEditLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.InstructionsTextLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.EMailAddrTextLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.dialogBannerLci = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transportManagerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupContainer)).BeginInit();
			this.EMailAddrPopupContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupLayoutControl)).BeginInit();
			this.EMailAddrPopupLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.okButtonLcg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButtonLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIServerChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailServerChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WWEMailAddrText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WWFaxNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxNumberText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxServerChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printServerChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printServerChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxServerChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxNumberTextLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WWFaxNumberLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WWEMailAddrTextLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailServerChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIServerChkEditLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InstructionsTextLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrTextLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dialogBannerLci)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.dialogBannerLabel);
			this.mainLayoutControl.Controls.Add(this.EMailAddrPopupEdit);
			this.mainLayoutControl.Controls.Add(this.InstructionsText);
			this.mainLayoutControl.Controls.Add(this.EDIServerChkEdit);
			this.mainLayoutControl.Controls.Add(this.EDIChkEdit);
			this.mainLayoutControl.Controls.Add(this.EMailAddrPopupContainer);
			this.mainLayoutControl.Controls.Add(this.EMailServerChkEdit);
			this.mainLayoutControl.Controls.Add(this.WWEMailAddrText);
			this.mainLayoutControl.Controls.Add(this.WWFaxNumber);
			this.mainLayoutControl.Controls.Add(this.faxNumberText);
			this.mainLayoutControl.Controls.Add(this.faxServerChkEdit);
			this.mainLayoutControl.Controls.Add(this.printServerChkEdit);
			this.mainLayoutControl.Controls.Add(this.printChkEdit);
			this.mainLayoutControl.Controls.Add(this.faxChkEdit);
			this.mainLayoutControl.Controls.Add(this.EMailChkEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.layoutControlGroup1;
			this.mainLayoutControl.Size = new System.Drawing.Size(1041, 672);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// dialogBannerLabel
			// 
			this.dialogBannerLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.dialogBannerLabel.Appearance.Options.UseFont = true;
			this.dialogBannerLabel.Location = new System.Drawing.Point(12, 12);
			this.dialogBannerLabel.Name = "dialogBannerLabel";
			this.dialogBannerLabel.Size = new System.Drawing.Size(1017, 13);
			this.dialogBannerLabel.StyleController = this.mainLayoutControl;
			this.dialogBannerLabel.TabIndex = 20;
			// 
			// EMailAddrPopupEdit
			// 
			this.EMailAddrPopupEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "DecoratedFileName", true));
			this.EMailAddrPopupEdit.Location = new System.Drawing.Point(339, 100);
			this.EMailAddrPopupEdit.Name = "EMailAddrPopupEdit";
			this.EMailAddrPopupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.EMailAddrPopupEdit.Properties.CloseOnOuterMouseClick = false;
			this.EMailAddrPopupEdit.Properties.PopupControl = this.EMailAddrPopupContainer;
			this.EMailAddrPopupEdit.Properties.PopupSizeable = false;
			this.EMailAddrPopupEdit.Properties.ShowPopupCloseButton = false;
			this.EMailAddrPopupEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.EMailAddrPopupEdit.Size = new System.Drawing.Size(690, 20);
			this.EMailAddrPopupEdit.StyleController = this.mainLayoutControl;
			this.EMailAddrPopupEdit.TabIndex = 7;
			this.EMailAddrPopupEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.EMailAddrPopupEdit_CloseUp);
			this.EMailAddrPopupEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.EMailAddrPopupEdit_QueryPopUp);
			// 
			// transportManagerBindingSource
			// 
			this.transportManagerBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.TransportManager);
			// 
			// EMailAddrPopupContainer
			// 
			this.EMailAddrPopupContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.EMailAddrPopupContainer.Controls.Add(this.EMailAddrPopupLayoutControl);
			this.EMailAddrPopupContainer.Location = new System.Drawing.Point(260, 217);
			this.EMailAddrPopupContainer.MinimumSize = new System.Drawing.Size(100, 320);
			this.EMailAddrPopupContainer.Name = "EMailAddrPopupContainer";
			this.EMailAddrPopupContainer.Size = new System.Drawing.Size(647, 336);
			this.EMailAddrPopupContainer.TabIndex = 19;
			// 
			// EMailAddrPopupLayoutControl
			// 
			this.EMailAddrPopupLayoutControl.Controls.Add(this.cancelButton);
			this.EMailAddrPopupLayoutControl.Controls.Add(this.okButton);
			this.EMailAddrPopupLayoutControl.Controls.Add(this.wxEMailAddressFormatControl1);
			this.EMailAddrPopupLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EMailAddrPopupLayoutControl.Location = new System.Drawing.Point(2, 2);
			this.EMailAddrPopupLayoutControl.Name = "EMailAddrPopupLayoutControl";
			this.EMailAddrPopupLayoutControl.Root = this.okButtonLcg;
			this.EMailAddrPopupLayoutControl.Size = new System.Drawing.Size(643, 332);
			this.EMailAddrPopupLayoutControl.TabIndex = 0;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(49, 298);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(50, 22);
			this.cancelButton.StyleController = this.EMailAddrPopupLayoutControl;
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(12, 298);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(33, 22);
			this.okButton.StyleController = this.EMailAddrPopupLayoutControl;
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// wxEMailAddressFormatControl1
			// 
			this.wxEMailAddressFormatControl1.Location = new System.Drawing.Point(12, 12);
			this.wxEMailAddressFormatControl1.MainLayoutControl = null;
			this.wxEMailAddressFormatControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.wxEMailAddressFormatControl1.Name = "wxEMailAddressFormatControl1";
			this.wxEMailAddressFormatControl1.Size = new System.Drawing.Size(619, 282);
			this.wxEMailAddressFormatControl1.TabIndex = 4;
			this.wxEMailAddressFormatControl1.VisibilityIndex = 0;
			// 
			// okButtonLcg
			// 
			this.okButtonLcg.CustomizationFormText = "okButtonLcg";
			this.okButtonLcg.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.okButtonLci,
            this.emptySpaceItem2,
            this.cancelButtonLci});
			this.okButtonLcg.Location = new System.Drawing.Point(0, 0);
			this.okButtonLcg.Name = "okButtonLcg";
			this.okButtonLcg.Size = new System.Drawing.Size(643, 332);
			this.okButtonLcg.Text = "okButtonLcg";
			this.okButtonLcg.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.wxEMailAddressFormatControl1;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(623, 286);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// okButtonLci
			// 
			this.okButtonLci.Control = this.okButton;
			this.okButtonLci.CustomizationFormText = "okButtonLci";
			this.okButtonLci.Location = new System.Drawing.Point(0, 286);
			this.okButtonLci.Name = "okButtonLci";
			this.okButtonLci.Size = new System.Drawing.Size(37, 26);
			this.okButtonLci.Text = "okButtonLci";
			this.okButtonLci.TextSize = new System.Drawing.Size(0, 0);
			this.okButtonLci.TextToControlDistance = 0;
			this.okButtonLci.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(91, 286);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(532, 26);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// cancelButtonLci
			// 
			this.cancelButtonLci.Control = this.cancelButton;
			this.cancelButtonLci.CustomizationFormText = "cancelButtonLci";
			this.cancelButtonLci.Location = new System.Drawing.Point(37, 286);
			this.cancelButtonLci.Name = "cancelButtonLci";
			this.cancelButtonLci.Size = new System.Drawing.Size(54, 26);
			this.cancelButtonLci.Text = "cancelButtonLci";
			this.cancelButtonLci.TextSize = new System.Drawing.Size(0, 0);
			this.cancelButtonLci.TextToControlDistance = 0;
			this.cancelButtonLci.TextVisible = false;
			// 
			// InstructionsText
			// 
			this.InstructionsText.Appearance.BorderColor = System.Drawing.Color.Black;
			this.InstructionsText.Appearance.Options.UseBorderColor = true;
			this.InstructionsText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.InstructionsText.Location = new System.Drawing.Point(269, 148);
			this.InstructionsText.Name = "InstructionsText";
			this.InstructionsText.Size = new System.Drawing.Size(760, 26);
			this.InstructionsText.StyleController = this.mainLayoutControl;
			this.InstructionsText.TabIndex = 10;
			this.InstructionsText.Text = resources.GetString("InstructionsText.Text");
			this.InstructionsText.Click += new System.EventHandler(this.InstructionsText_Click);
			// 
			// EDIServerChkEdit
			// 
			this.EDIServerChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseServerEDI", true));
			this.EDIServerChkEdit.Location = new System.Drawing.Point(90, 148);
			this.EDIServerChkEdit.Name = "EDIServerChkEdit";
			this.EDIServerChkEdit.Properties.Caption = "Server EDI";
			this.EDIServerChkEdit.Size = new System.Drawing.Size(175, 19);
			this.EDIServerChkEdit.StyleController = this.mainLayoutControl;
			this.EDIServerChkEdit.TabIndex = 9;
			this.EDIServerChkEdit.ToolTip = "Server EDI";
			this.EDIServerChkEdit.Visible = false;
			// 
			// EDIChkEdit
			// 
			this.EDIChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseEDI", true));
			this.EDIChkEdit.Location = new System.Drawing.Point(12, 148);
			this.EDIChkEdit.Name = "EDIChkEdit";
			this.EDIChkEdit.Properties.Caption = "EDI";
			this.EDIChkEdit.Size = new System.Drawing.Size(74, 19);
			this.EDIChkEdit.StyleController = this.mainLayoutControl;
			this.EDIChkEdit.TabIndex = 8;
			this.EDIChkEdit.Visible = false;
			// 
			// EMailServerChkEdit
			// 
			this.EMailServerChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseServerEMail", true));
			this.EMailServerChkEdit.Location = new System.Drawing.Point(90, 100);
			this.EMailServerChkEdit.Name = "EMailServerChkEdit";
			this.EMailServerChkEdit.Properties.Caption = "Server Send";
			this.EMailServerChkEdit.Size = new System.Drawing.Size(175, 19);
			this.EMailServerChkEdit.StyleController = this.mainLayoutControl;
			this.EMailServerChkEdit.TabIndex = 6;
			this.EMailServerChkEdit.ToolTip = "Server Send (Send this report from the Server Computer)";
			// 
			// WWEMailAddrText
			// 
			this.WWEMailAddrText.EditValue = "support@vendor.example";
			this.WWEMailAddrText.Location = new System.Drawing.Point(339, 124);
			this.WWEMailAddrText.Name = "WWEMailAddrText";
			this.WWEMailAddrText.Properties.ReadOnly = true;
			this.WWEMailAddrText.Size = new System.Drawing.Size(690, 20);
			this.WWEMailAddrText.StyleController = this.mainLayoutControl;
			this.WWEMailAddrText.TabIndex = 11;
			this.WWEMailAddrText.TabStop = false;
			this.WWEMailAddrText.Visible = false;
			// 
			// WWFaxNumber
			// 
			this.WWFaxNumber.EditValue = "1-555-010-0100";
			this.WWFaxNumber.Location = new System.Drawing.Point(339, 76);
			this.WWFaxNumber.Name = "WWFaxNumber";
			this.WWFaxNumber.Properties.ReadOnly = true;
			this.WWFaxNumber.Size = new System.Drawing.Size(690, 20);
			this.WWFaxNumber.StyleController = this.mainLayoutControl;
			this.WWFaxNumber.TabIndex = 9;
			this.WWFaxNumber.TabStop = false;
			this.WWFaxNumber.Visible = false;
			// 
			// faxNumberText
			// 
			this.faxNumberText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.transportManagerBindingSource, "DestinationFaxNumber", true));
			this.faxNumberText.Location = new System.Drawing.Point(339, 52);
			this.faxNumberText.Name = "faxNumberText";
			this.faxNumberText.Size = new System.Drawing.Size(690, 20);
			this.faxNumberText.StyleController = this.mainLayoutControl;
			this.faxNumberText.TabIndex = 4;
			// 
			// faxServerChkEdit
			// 
			this.faxServerChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseServerFax", true));
			this.faxServerChkEdit.Location = new System.Drawing.Point(90, 52);
			this.faxServerChkEdit.Name = "faxServerChkEdit";
			this.faxServerChkEdit.Properties.Caption = "Server Fax";
			this.faxServerChkEdit.Size = new System.Drawing.Size(175, 19);
			this.faxServerChkEdit.StyleController = this.mainLayoutControl;
			this.faxServerChkEdit.TabIndex = 3;
			// 
			// printServerChkEdit
			// 
			this.printServerChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseServerPrint", true));
			this.printServerChkEdit.Location = new System.Drawing.Point(90, 29);
			this.printServerChkEdit.Name = "printServerChkEdit";
			this.printServerChkEdit.Properties.Caption = "Server Print";
			this.printServerChkEdit.Size = new System.Drawing.Size(175, 19);
			this.printServerChkEdit.StyleController = this.mainLayoutControl;
			this.printServerChkEdit.TabIndex = 1;
			this.printServerChkEdit.ToolTip = "Server Print (Print this report at the Server Computer)";
			// 
			// printChkEdit
			// 
			this.printChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UsePrint", true));
			this.printChkEdit.Location = new System.Drawing.Point(12, 29);
			this.printChkEdit.Name = "printChkEdit";
			this.printChkEdit.Properties.Caption = "Print";
			this.printChkEdit.Size = new System.Drawing.Size(74, 19);
			this.printChkEdit.StyleController = this.mainLayoutControl;
			this.printChkEdit.TabIndex = 0;
			// 
			// faxChkEdit
			// 
			this.faxChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseFax", true));
			this.faxChkEdit.Location = new System.Drawing.Point(12, 52);
			this.faxChkEdit.Name = "faxChkEdit";
			this.faxChkEdit.Properties.Caption = "Fax";
			this.faxChkEdit.Size = new System.Drawing.Size(74, 19);
			this.faxChkEdit.StyleController = this.mainLayoutControl;
			this.faxChkEdit.TabIndex = 2;
			// 
			// EMailChkEdit
			// 
			this.EMailChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "UseEMail", true));
			this.EMailChkEdit.Location = new System.Drawing.Point(12, 100);
			this.EMailChkEdit.Name = "EMailChkEdit";
			this.EMailChkEdit.Properties.Caption = "Send";
			this.EMailChkEdit.Size = new System.Drawing.Size(74, 19);
			this.EMailChkEdit.StyleController = this.mainLayoutControl;
			this.EMailChkEdit.TabIndex = 5;
			this.EMailChkEdit.ToolTip = "Send now via EMail or FTP using this computer";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mainLayoutControlGroup});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1041, 672);
			this.layoutControlGroup1.Text = "layoutControlGroup1";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup2";
			this.mainLayoutControlGroup.GroupBordersVisible = false;
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.printChkEditLci,
            this.printServerChkEditLci,
            this.emptySpaceItem1,
            this.faxChkEditLci,
            this.faxServerChkEditLci,
            this.faxNumberTextLci,
            this.WWFaxNumberLci,
            this.WWEMailAddrTextLci,
            this.EMailChkEditLci,
            this.EMailServerChkEditLci,
            this.EDIChkEditLci,
            this.EDIServerChkEditLci,
            this.InstructionsTextLci,
            this.EMailAddrTextLci,
            this.dialogBannerLci,
            this.emptySpaceItem3});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(1021, 652);
			this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// printChkEditLci
			// 
			this.printChkEditLci.Control = this.printChkEdit;
			this.printChkEditLci.CustomizationFormText = "layoutControlItem1";
			this.printChkEditLci.Location = new System.Drawing.Point(0, 17);
			this.printChkEditLci.Name = "printChkEditLci";
			this.printChkEditLci.Size = new System.Drawing.Size(78, 23);
			this.printChkEditLci.Text = "printChkEditLci";
			this.printChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.printChkEditLci.TextToControlDistance = 0;
			this.printChkEditLci.TextVisible = false;
			this.printChkEditLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// printServerChkEditLci
			// 
			this.printServerChkEditLci.Control = this.printServerChkEdit;
			this.printServerChkEditLci.CustomizationFormText = "layoutControlItem2";
			this.printServerChkEditLci.Location = new System.Drawing.Point(78, 17);
			this.printServerChkEditLci.Name = "printServerChkEditLci";
			this.printServerChkEditLci.Size = new System.Drawing.Size(179, 23);
			this.printServerChkEditLci.Text = "printServerChkEditLci";
			this.printServerChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.printServerChkEditLci.TextToControlDistance = 0;
			this.printServerChkEditLci.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(257, 17);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(764, 23);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// faxChkEditLci
			// 
			this.faxChkEditLci.Control = this.faxChkEdit;
			this.faxChkEditLci.CustomizationFormText = "layoutControlItem3";
			this.faxChkEditLci.Location = new System.Drawing.Point(0, 40);
			this.faxChkEditLci.Name = "faxChkEditLci";
			this.faxChkEditLci.Size = new System.Drawing.Size(78, 48);
			this.faxChkEditLci.Text = "faxChkEditLci";
			this.faxChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.faxChkEditLci.TextToControlDistance = 0;
			this.faxChkEditLci.TextVisible = false;
			// 
			// faxServerChkEditLci
			// 
			this.faxServerChkEditLci.Control = this.faxServerChkEdit;
			this.faxServerChkEditLci.CustomizationFormText = "layoutControlItem4";
			this.faxServerChkEditLci.Location = new System.Drawing.Point(78, 40);
			this.faxServerChkEditLci.Name = "faxServerChkEditLci";
			this.faxServerChkEditLci.Size = new System.Drawing.Size(179, 48);
			this.faxServerChkEditLci.Text = "faxServerChkEditLci";
			this.faxServerChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.faxServerChkEditLci.TextToControlDistance = 0;
			this.faxServerChkEditLci.TextVisible = false;
			this.faxServerChkEditLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// faxNumberTextLci
			// 
			this.faxNumberTextLci.Control = this.faxNumberText;
			this.faxNumberTextLci.CustomizationFormText = "Fax Number";
			this.faxNumberTextLci.Location = new System.Drawing.Point(257, 40);
			this.faxNumberTextLci.Name = "faxNumberTextLci";
			this.faxNumberTextLci.Size = new System.Drawing.Size(764, 24);
			this.faxNumberTextLci.Text = "Fax Number";
			this.faxNumberTextLci.TextSize = new System.Drawing.Size(66, 13);
			this.faxNumberTextLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// WWFaxNumberLci
			// 
			this.WWFaxNumberLci.Control = this.WWFaxNumber;
			this.WWFaxNumberLci.CustomizationFormText = "ValviVik";
			this.WWFaxNumberLci.Location = new System.Drawing.Point(257, 64);
			this.WWFaxNumberLci.Name = "WWFaxNumberLci";
			this.WWFaxNumberLci.Size = new System.Drawing.Size(764, 24);
			this.WWFaxNumberLci.Text = "ValviVik";
			this.WWFaxNumberLci.TextSize = new System.Drawing.Size(66, 13);
			this.WWFaxNumberLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// WWEMailAddrTextLci
			// 
			this.WWEMailAddrTextLci.Control = this.WWEMailAddrText;
			this.WWEMailAddrTextLci.CustomizationFormText = "ValviVik";
			this.WWEMailAddrTextLci.Location = new System.Drawing.Point(257, 112);
			this.WWEMailAddrTextLci.Name = "WWEMailAddrTextLci";
			this.WWEMailAddrTextLci.Size = new System.Drawing.Size(764, 24);
			this.WWEMailAddrTextLci.Text = "ValviVik";
			this.WWEMailAddrTextLci.TextSize = new System.Drawing.Size(66, 13);
			this.WWEMailAddrTextLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// EMailChkEditLci
			// 
			this.EMailChkEditLci.Control = this.EMailChkEdit;
			this.EMailChkEditLci.CustomizationFormText = "layoutControlItem9";
			this.EMailChkEditLci.Location = new System.Drawing.Point(0, 88);
			this.EMailChkEditLci.Name = "EMailChkEditLci";
			this.EMailChkEditLci.Size = new System.Drawing.Size(78, 48);
			this.EMailChkEditLci.Text = "EMailChkEditLci";
			this.EMailChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.EMailChkEditLci.TextToControlDistance = 0;
			this.EMailChkEditLci.TextVisible = false;
			// 
			// EMailServerChkEditLci
			// 
			this.EMailServerChkEditLci.Control = this.EMailServerChkEdit;
			this.EMailServerChkEditLci.CustomizationFormText = "layoutControlItem10";
			this.EMailServerChkEditLci.Location = new System.Drawing.Point(78, 88);
			this.EMailServerChkEditLci.Name = "EMailServerChkEditLci";
			this.EMailServerChkEditLci.Size = new System.Drawing.Size(179, 48);
			this.EMailServerChkEditLci.Text = "EMailServerChkEditLci";
			this.EMailServerChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.EMailServerChkEditLci.TextToControlDistance = 0;
			this.EMailServerChkEditLci.TextVisible = false;
			// 
			// EDIChkEditLci
			// 
			this.EDIChkEditLci.Control = this.EDIChkEdit;
			this.EDIChkEditLci.CustomizationFormText = "layoutControlItem12";
			this.EDIChkEditLci.Location = new System.Drawing.Point(0, 136);
			this.EDIChkEditLci.Name = "EDIChkEditLci";
			this.EDIChkEditLci.Size = new System.Drawing.Size(78, 30);
			this.EDIChkEditLci.Text = "EDIChkEditLci";
			this.EDIChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.EDIChkEditLci.TextToControlDistance = 0;
			this.EDIChkEditLci.TextVisible = false;
			// 
			// EDIServerChkEditLci
			// 
			this.EDIServerChkEditLci.Control = this.EDIServerChkEdit;
			this.EDIServerChkEditLci.CustomizationFormText = "layoutControlItem13";
			this.EDIServerChkEditLci.Location = new System.Drawing.Point(78, 136);
			this.EDIServerChkEditLci.Name = "EDIServerChkEditLci";
			this.EDIServerChkEditLci.Size = new System.Drawing.Size(179, 30);
			this.EDIServerChkEditLci.Text = "EDIServerChkEditLci";
			this.EDIServerChkEditLci.TextSize = new System.Drawing.Size(0, 0);
			this.EDIServerChkEditLci.TextToControlDistance = 0;
			this.EDIServerChkEditLci.TextVisible = false;
			this.EDIServerChkEditLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// InstructionsTextLci
			// 
			this.InstructionsTextLci.Control = this.InstructionsText;
			this.InstructionsTextLci.CustomizationFormText = "layoutControlItem11";
			this.InstructionsTextLci.Location = new System.Drawing.Point(257, 136);
			this.InstructionsTextLci.Name = "InstructionsTextLci";
			this.InstructionsTextLci.Size = new System.Drawing.Size(764, 30);
			this.InstructionsTextLci.Text = "InstructionsTextLci";
			this.InstructionsTextLci.TextSize = new System.Drawing.Size(0, 0);
			this.InstructionsTextLci.TextToControlDistance = 0;
			this.InstructionsTextLci.TextVisible = false;
			// 
			// EMailAddrTextLci
			// 
			this.EMailAddrTextLci.Control = this.EMailAddrPopupEdit;
			this.EMailAddrTextLci.CustomizationFormText = "EMail Address";
			this.EMailAddrTextLci.Location = new System.Drawing.Point(257, 88);
			this.EMailAddrTextLci.Name = "EMailAddrTextLci";
			this.EMailAddrTextLci.Size = new System.Drawing.Size(764, 24);
			this.EMailAddrTextLci.Text = "EMail Address";
			this.EMailAddrTextLci.TextSize = new System.Drawing.Size(66, 13);
			// 
			// dialogBannerLci
			// 
			this.dialogBannerLci.Control = this.dialogBannerLabel;
			this.dialogBannerLci.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.dialogBannerLci.CustomizationFormText = "dialogBannerLci";
			this.dialogBannerLci.Location = new System.Drawing.Point(0, 0);
			this.dialogBannerLci.Name = "dialogBannerLci";
			this.dialogBannerLci.Size = new System.Drawing.Size(1021, 17);
			this.dialogBannerLci.Text = "dialogBannerLci";
			this.dialogBannerLci.TextSize = new System.Drawing.Size(0, 0);
			this.dialogBannerLci.TextToControlDistance = 0;
			this.dialogBannerLci.TextVisible = false;
			this.dialogBannerLci.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 166);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(1021, 486);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// SendDataControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "SendDataControl";
			this.Size = new System.Drawing.Size(1041, 672);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transportManagerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupContainer)).EndInit();
			this.EMailAddrPopupContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrPopupLayoutControl)).EndInit();
			this.EMailAddrPopupLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.okButtonLcg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButtonLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIServerChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailServerChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WWEMailAddrText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WWFaxNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxNumberText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxServerChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printServerChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printServerChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxServerChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxNumberTextLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WWFaxNumberLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WWEMailAddrTextLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailServerChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EDIServerChkEditLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InstructionsTextLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EMailAddrTextLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dialogBannerLci)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.CheckEdit printServerChkEdit;
		private DevExpress.XtraEditors.CheckEdit printChkEdit;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem printChkEditLci;
		private DevExpress.XtraLayout.LayoutControlItem printServerChkEditLci;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.TextEdit WWFaxNumber;
		private DevExpress.XtraEditors.TextEdit faxNumberText;
		private DevExpress.XtraLayout.LayoutControlItem faxNumberTextLci;
		private DevExpress.XtraLayout.LayoutControlItem WWFaxNumberLci;
		private DevExpress.XtraEditors.CheckEdit EMailServerChkEdit;
		private DevExpress.XtraEditors.CheckEdit EMailChkEdit;
		private DevExpress.XtraEditors.TextEdit WWEMailAddrText;
		private DevExpress.XtraLayout.LayoutControlItem WWEMailAddrTextLci;
		private DevExpress.XtraLayout.LayoutControlItem EMailChkEditLci;
		private DevExpress.XtraLayout.LayoutControlItem EMailServerChkEditLci;
		private DevExpress.XtraEditors.CheckEdit EDIServerChkEdit;
		private DevExpress.XtraEditors.CheckEdit EDIChkEdit;
		private DevExpress.XtraLayout.LayoutControlItem EDIChkEditLci;
		private DevExpress.XtraLayout.LayoutControlItem EDIServerChkEditLci;
		private System.Windows.Forms.BindingSource transportManagerBindingSource;
		private DevExpress.XtraEditors.LabelControl InstructionsText;
		private DevExpress.XtraLayout.LayoutControlItem InstructionsTextLci;
		private DevExpress.XtraEditors.PopupContainerEdit EMailAddrPopupEdit;
		private DevExpress.XtraLayout.LayoutControlItem EMailAddrTextLci;
		private DevExpress.XtraEditors.PopupContainerControl EMailAddrPopupContainer;
		private DevExpress.XtraLayout.LayoutControl EMailAddrPopupLayoutControl;
		private WxEMailAddressFormatControl wxEMailAddressFormatControl1;
		private DevExpress.XtraLayout.LayoutControlGroup okButtonLcg;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraLayout.LayoutControlItem okButtonLci;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraLayout.LayoutControlItem cancelButtonLci;
		private DevExpress.XtraEditors.LabelControl dialogBannerLabel;
		private DevExpress.XtraLayout.LayoutControlItem dialogBannerLci;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraEditors.CheckEdit faxServerChkEdit;
		private DevExpress.XtraEditors.CheckEdit faxChkEdit;
		private DevExpress.XtraLayout.LayoutControlItem faxChkEditLci;
		private DevExpress.XtraLayout.LayoutControlItem faxServerChkEditLci;
	}
}
