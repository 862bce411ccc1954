namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls
{
	partial class SupplierAddressInfo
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
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.contactInfoMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.vENDORBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.commentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.catalogPageTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.homePageTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.alertEMailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.eDIPhoneTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.eMailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.faxPhoneTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.phoneTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.purchaseZipTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.purchaseStateTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.purchaseCityTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.purchaseAddress2TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.purchaseAddress1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.vendorInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.vendorNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.contactInfoMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vENDORBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.catalogPageTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.homePageTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alertEMailAddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eDIPhoneTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseZipTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseStateTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseCityTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseAddress2TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseAddress1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorInactiveCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
			this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
			this.mainLayoutControl.Controls.Add(this.contactInfoMemoEdit);
			this.mainLayoutControl.Controls.Add(this.commentsMemoEdit);
			this.mainLayoutControl.Controls.Add(this.catalogPageTextEdit);
			this.mainLayoutControl.Controls.Add(this.homePageTextEdit);
			this.mainLayoutControl.Controls.Add(this.alertEMailAddressTextEdit);
			this.mainLayoutControl.Controls.Add(this.eDIPhoneTextEdit);
			this.mainLayoutControl.Controls.Add(this.eMailAddressTextEdit);
			this.mainLayoutControl.Controls.Add(this.faxPhoneTextEdit);
			this.mainLayoutControl.Controls.Add(this.phoneTextEdit);
			this.mainLayoutControl.Controls.Add(this.purchaseZipTextEdit);
			this.mainLayoutControl.Controls.Add(this.purchaseStateTextEdit);
			this.mainLayoutControl.Controls.Add(this.purchaseCityTextEdit);
			this.mainLayoutControl.Controls.Add(this.purchaseAddress2TextEdit);
			this.mainLayoutControl.Controls.Add(this.purchaseAddress1TextEdit);
			this.mainLayoutControl.Controls.Add(this.vendorInactiveCheckEdit);
			this.mainLayoutControl.Controls.Add(this.vendorNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.vendorNumberTextEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(495, 612);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// contactInfoMemoEdit
			// 
			this.contactInfoMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "ContactInfo", true));
			this.contactInfoMemoEdit.Location = new System.Drawing.Point(259, 229);
			this.contactInfoMemoEdit.Margin = new System.Windows.Forms.Padding(2);
			this.contactInfoMemoEdit.Name = "contactInfoMemoEdit";
			this.contactInfoMemoEdit.Size = new System.Drawing.Size(224, 71);
			this.contactInfoMemoEdit.StyleController = this.mainLayoutControl;
			this.contactInfoMemoEdit.TabIndex = 22;
			// 
			// vENDORBindingSource
			// 
			this.vENDORBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.VENDOR);
			// 
			// commentsMemoEdit
			// 
			this.commentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "Comments", true));
			this.commentsMemoEdit.Location = new System.Drawing.Point(9, 539);
			this.commentsMemoEdit.Margin = new System.Windows.Forms.Padding(2);
			this.commentsMemoEdit.Name = "commentsMemoEdit";
			this.commentsMemoEdit.Size = new System.Drawing.Size(478, 64);
			this.commentsMemoEdit.StyleController = this.mainLayoutControl;
			this.commentsMemoEdit.TabIndex = 21;
			// 
			// catalogPageTextEdit
			// 
			this.catalogPageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "CatalogPage", true));
			this.catalogPageTextEdit.Location = new System.Drawing.Point(132, 477);
			this.catalogPageTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.catalogPageTextEdit.Name = "catalogPageTextEdit";
			this.catalogPageTextEdit.Size = new System.Drawing.Size(355, 22);
			this.catalogPageTextEdit.StyleController = this.mainLayoutControl;
			this.catalogPageTextEdit.TabIndex = 20;
			// 
			// homePageTextEdit
			// 
			this.homePageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "HomePage", true));
			this.homePageTextEdit.Location = new System.Drawing.Point(132, 438);
			this.homePageTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.homePageTextEdit.Name = "homePageTextEdit";
			this.homePageTextEdit.Size = new System.Drawing.Size(355, 22);
			this.homePageTextEdit.StyleController = this.mainLayoutControl;
			this.homePageTextEdit.TabIndex = 19;
			// 
			// alertEMailAddressTextEdit
			// 
			this.alertEMailAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "AlertEMailAddress", true));
			this.alertEMailAddressTextEdit.Location = new System.Drawing.Point(132, 399);
			this.alertEMailAddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.alertEMailAddressTextEdit.Name = "alertEMailAddressTextEdit";
			this.alertEMailAddressTextEdit.Size = new System.Drawing.Size(355, 22);
			this.alertEMailAddressTextEdit.StyleController = this.mainLayoutControl;
			this.alertEMailAddressTextEdit.TabIndex = 18;
			this.alertEMailAddressTextEdit.ToolTip = "This address is used to auto deliver POs when EDI is specified as the Auto Deliver" +
    "y method";
			// 
			// eDIPhoneTextEdit
			// 
			this.eDIPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "EDIPhone", true));
			this.eDIPhoneTextEdit.Location = new System.Drawing.Point(132, 360);
			this.eDIPhoneTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.eDIPhoneTextEdit.Name = "eDIPhoneTextEdit";
			this.eDIPhoneTextEdit.Size = new System.Drawing.Size(355, 22);
			this.eDIPhoneTextEdit.StyleController = this.mainLayoutControl;
			this.eDIPhoneTextEdit.TabIndex = 17;
			// 
			// eMailAddressTextEdit
			// 
			this.eMailAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "EMailAddress", true));
			this.eMailAddressTextEdit.Location = new System.Drawing.Point(132, 321);
			this.eMailAddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.eMailAddressTextEdit.Name = "eMailAddressTextEdit";
			this.eMailAddressTextEdit.Size = new System.Drawing.Size(355, 22);
			this.eMailAddressTextEdit.StyleController = this.mainLayoutControl;
			this.eMailAddressTextEdit.TabIndex = 16;
			// 
			// faxPhoneTextEdit
			// 
			this.faxPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "FaxPhone", true));
			this.faxPhoneTextEdit.Location = new System.Drawing.Point(136, 268);
			this.faxPhoneTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.faxPhoneTextEdit.Name = "faxPhoneTextEdit";
			this.faxPhoneTextEdit.Size = new System.Drawing.Size(100, 22);
			this.faxPhoneTextEdit.StyleController = this.mainLayoutControl;
			this.faxPhoneTextEdit.TabIndex = 14;
			// 
			// phoneTextEdit
			// 
			this.phoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "Phone", true));
			this.phoneTextEdit.Location = new System.Drawing.Point(136, 229);
			this.phoneTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.phoneTextEdit.Name = "phoneTextEdit";
			this.phoneTextEdit.Size = new System.Drawing.Size(100, 22);
			this.phoneTextEdit.StyleController = this.mainLayoutControl;
			this.phoneTextEdit.TabIndex = 13;
			// 
			// purchaseZipTextEdit
			// 
			this.purchaseZipTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "PurchaseZip", true));
			this.purchaseZipTextEdit.Location = new System.Drawing.Point(334, 166);
			this.purchaseZipTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.purchaseZipTextEdit.Name = "purchaseZipTextEdit";
			this.purchaseZipTextEdit.Size = new System.Drawing.Size(71, 22);
			this.purchaseZipTextEdit.StyleController = this.mainLayoutControl;
			this.purchaseZipTextEdit.TabIndex = 12;
			// 
			// purchaseStateTextEdit
			// 
			this.purchaseStateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "PurchaseState", true));
			this.purchaseStateTextEdit.Location = new System.Drawing.Point(265, 166);
			this.purchaseStateTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.purchaseStateTextEdit.Name = "purchaseStateTextEdit";
			this.purchaseStateTextEdit.Size = new System.Drawing.Size(54, 22);
			this.purchaseStateTextEdit.StyleController = this.mainLayoutControl;
			this.purchaseStateTextEdit.TabIndex = 11;
			// 
			// purchaseCityTextEdit
			// 
			this.purchaseCityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "PurchaseCity", true));
			this.purchaseCityTextEdit.Location = new System.Drawing.Point(132, 166);
			this.purchaseCityTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.purchaseCityTextEdit.Name = "purchaseCityTextEdit";
			this.purchaseCityTextEdit.Size = new System.Drawing.Size(118, 22);
			this.purchaseCityTextEdit.StyleController = this.mainLayoutControl;
			this.purchaseCityTextEdit.TabIndex = 10;
			// 
			// purchaseAddress2TextEdit
			// 
			this.purchaseAddress2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "PurchaseAddress2", true));
			this.purchaseAddress2TextEdit.Location = new System.Drawing.Point(132, 127);
			this.purchaseAddress2TextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.purchaseAddress2TextEdit.Name = "purchaseAddress2TextEdit";
			this.purchaseAddress2TextEdit.Size = new System.Drawing.Size(355, 22);
			this.purchaseAddress2TextEdit.StyleController = this.mainLayoutControl;
			this.purchaseAddress2TextEdit.TabIndex = 9;
			// 
			// purchaseAddress1TextEdit
			// 
			this.purchaseAddress1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "PurchaseAddress1", true));
			this.purchaseAddress1TextEdit.Location = new System.Drawing.Point(132, 88);
			this.purchaseAddress1TextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.purchaseAddress1TextEdit.Name = "purchaseAddress1TextEdit";
			this.purchaseAddress1TextEdit.Size = new System.Drawing.Size(355, 22);
			this.purchaseAddress1TextEdit.StyleController = this.mainLayoutControl;
			this.purchaseAddress1TextEdit.TabIndex = 8;
			// 
			// vendorInactiveCheckEdit
			// 
			this.vendorInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "VendorInactive", true));
			this.vendorInactiveCheckEdit.Location = new System.Drawing.Point(272, 10);
			this.vendorInactiveCheckEdit.Margin = new System.Windows.Forms.Padding(2);
			this.vendorInactiveCheckEdit.Name = "vendorInactiveCheckEdit";
			this.vendorInactiveCheckEdit.Properties.Caption = "Remove from active list";
			this.vendorInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.vendorInactiveCheckEdit.Size = new System.Drawing.Size(215, 21);
			this.vendorInactiveCheckEdit.StyleController = this.mainLayoutControl;
			this.vendorInactiveCheckEdit.TabIndex = 7;
			// 
			// vendorNameTextEdit
			// 
			this.vendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "VendorName", true));
			this.vendorNameTextEdit.Location = new System.Drawing.Point(132, 49);
			this.vendorNameTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.vendorNameTextEdit.Name = "vendorNameTextEdit";
			this.vendorNameTextEdit.Size = new System.Drawing.Size(355, 22);
			this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
			this.vendorNameTextEdit.TabIndex = 6;
			// 
			// vendorNumberTextEdit
			// 
			this.vendorNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.vENDORBindingSource, "VendorNumber", true));
			this.vendorNumberTextEdit.Location = new System.Drawing.Point(132, 10);
			this.vendorNumberTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.vendorNumberTextEdit.Name = "vendorNumberTextEdit";
			this.vendorNumberTextEdit.Size = new System.Drawing.Size(125, 22);
			this.vendorNumberTextEdit.StyleController = this.mainLayoutControl;
			this.vendorNumberTextEdit.TabIndex = 5;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem18,
            this.layoutControlItem4,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.layoutControlGroup1,
            this.layoutControlItem13,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlGroup2,
            this.layoutControlItem14});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(495, 612);
			this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.vendorNumberTextEdit;
			this.layoutControlItem2.CustomizationFormText = "Vendor Number:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(263, 39);
			this.layoutControlItem2.Text = "Supplier ID";
			this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem2.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem2.TextToControlDistance = 7;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.vendorNameTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Vendor Name:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 39);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem3.Text = "Supplier Name";
			this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem3.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem3.TextToControlDistance = 7;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.purchaseAddress1TextEdit;
			this.layoutControlItem5.CustomizationFormText = "Purchase Address1:";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 78);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem5.Text = "Address1:";
			this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem5.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem5.TextToControlDistance = 7;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.purchaseAddress2TextEdit;
			this.layoutControlItem6.CustomizationFormText = "Purchase Address2:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 117);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem6.Text = "Address2:";
			this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem6.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem6.TextToControlDistance = 7;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.purchaseCityTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Purchase City:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 156);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(256, 39);
			this.layoutControlItem7.Text = "City, State, Zip";
			this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem7.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem7.TextToControlDistance = 7;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.commentsMemoEdit;
			this.layoutControlItem18.CustomizationFormText = "Comments:";
			this.layoutControlItem18.Location = new System.Drawing.Point(0, 506);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(493, 104);
			this.layoutControlItem18.Text = "Comments:";
			this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem18.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem18.TextToControlDistance = 7;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.vendorInactiveCheckEdit;
			this.layoutControlItem4.CustomizationFormText = "Vendor Inactive:";
			this.layoutControlItem4.Location = new System.Drawing.Point(263, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(230, 39);
			this.layoutControlItem4.Text = "Vendor Inactive:";
			this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.purchaseStateTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Purchase State:";
			this.layoutControlItem8.Location = new System.Drawing.Point(256, 156);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(69, 39);
			this.layoutControlItem8.Text = "Purchase State:";
			this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.purchaseZipTextEdit;
			this.layoutControlItem9.CustomizationFormText = "Purchase Zip:";
			this.layoutControlItem9.Location = new System.Drawing.Point(325, 156);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(86, 39);
			this.layoutControlItem9.Text = "Purchase Zip:";
			this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(411, 156);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(82, 39);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Phone Numbers";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.emptySpaceItem2});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 195);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(246, 116);
			this.layoutControlGroup1.Text = "Phone Numbers";
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.phoneTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Phone:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(238, 39);
			this.layoutControlItem10.Text = "Phone:";
			this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem10.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem10.TextToControlDistance = 7;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.faxPhoneTextEdit;
			this.layoutControlItem11.CustomizationFormText = "Fax Phone:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 39);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(238, 39);
			this.layoutControlItem11.Text = "Fax Phone:";
			this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem11.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem11.TextToControlDistance = 7;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 78);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(238, 10);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.eMailAddressTextEdit;
			this.layoutControlItem13.CustomizationFormText = "EMail Address:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 311);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem13.Text = "EMail Address:";
			this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem13.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem13.TextToControlDistance = 7;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.alertEMailAddressTextEdit;
			this.layoutControlItem15.CustomizationFormText = "Alert EMail Address:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 389);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem15.Text = "Alert EMail Address:";
			this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem15.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem15.TextToControlDistance = 7;
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.homePageTextEdit;
			this.layoutControlItem16.CustomizationFormText = "Home Page:";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 428);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem16.Text = "Home Page:";
			this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem16.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem16.TextToControlDistance = 7;
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.catalogPageTextEdit;
			this.layoutControlItem17.CustomizationFormText = "Catalog Page:";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 467);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem17.Text = "Catalog Page:";
			this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem17.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem17.TextToControlDistance = 7;
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Contact Information";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12});
			this.layoutControlGroup2.Location = new System.Drawing.Point(246, 195);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(247, 116);
			this.layoutControlGroup2.Text = "Contact Information";
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.contactInfoMemoEdit;
			this.layoutControlItem12.CustomizationFormText = "Contact Info:";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(239, 88);
			this.layoutControlItem12.Text = "Contact Info:";
			this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.eDIPhoneTextEdit;
			this.layoutControlItem14.CustomizationFormText = "EDIPhone:";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 350);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(493, 39);
			this.layoutControlItem14.Text = "EDI Address:";
			this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem14.TextSize = new System.Drawing.Size(116, 16);
			this.layoutControlItem14.TextToControlDistance = 7;
			// 
			// SupplierAddressInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.Name = "SupplierAddressInfo";
			this.Size = new System.Drawing.Size(495, 612);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contactInfoMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vENDORBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.catalogPageTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.homePageTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alertEMailAddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eDIPhoneTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseZipTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseStateTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseCityTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseAddress2TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchaseAddress1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorInactiveCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private System.Windows.Forms.BindingSource vENDORBindingSource;
		private DevExpress.XtraEditors.TextEdit eMailAddressTextEdit;
		private DevExpress.XtraEditors.TextEdit faxPhoneTextEdit;
		private DevExpress.XtraEditors.TextEdit phoneTextEdit;
		private DevExpress.XtraEditors.TextEdit purchaseZipTextEdit;
		private DevExpress.XtraEditors.TextEdit purchaseStateTextEdit;
		private DevExpress.XtraEditors.TextEdit purchaseCityTextEdit;
		private DevExpress.XtraEditors.TextEdit purchaseAddress2TextEdit;
		private DevExpress.XtraEditors.TextEdit purchaseAddress1TextEdit;
		private DevExpress.XtraEditors.CheckEdit vendorInactiveCheckEdit;
		private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
		private DevExpress.XtraEditors.TextEdit vendorNumberTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraEditors.TextEdit eDIPhoneTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraEditors.TextEdit alertEMailAddressTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraEditors.TextEdit catalogPageTextEdit;
		private DevExpress.XtraEditors.TextEdit homePageTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraEditors.MemoEdit contactInfoMemoEdit;
		private DevExpress.XtraEditors.MemoEdit commentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
	}
}
