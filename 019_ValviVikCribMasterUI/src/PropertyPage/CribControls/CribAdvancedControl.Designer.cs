using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraEditors;
namespace ValviVik.CribMaster.UI.PropertyPage.CribControls {
    partial class CribAdvancedControl {
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.restrictQtyChangeToATRCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cribBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.isCribStopOrderingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.isUserOverrideCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.primaryCribNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cribVendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cribVendorNumberLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.cribFODOptionLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.primaryCribLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.cribVendorOptionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.orderReviewOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.transferInPackageSizeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.trackSpaceOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.enableSiteTransfersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requireWOForIssueCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cribCheckOutTimeLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.binTypeOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.autoDeleteOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.itemCentricOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.returnOptionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemEnableSiteTransfers = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutReturnOption = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.restrictQtyChangeToATRCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCribStopOrderingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isUserOverrideCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCribNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorNumberLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribFODOptionLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCribLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorOptionRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderReviewOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferInPackageSizeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpaceOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableSiteTransfersCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requireWOForIssueCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribCheckOutTimeLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binTypeOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoDeleteOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCentricOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.returnOptionRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemEnableSiteTransfers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutReturnOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.restrictQtyChangeToATRCheckEdit);
            this.layoutControl1.Controls.Add(this.isCribStopOrderingCheckEdit);
            this.layoutControl1.Controls.Add(this.isUserOverrideCheckEdit);
            this.layoutControl1.Controls.Add(this.primaryCribNameTextEdit);
            this.layoutControl1.Controls.Add(this.cribVendorNameTextEdit);
            this.layoutControl1.Controls.Add(this.cribVendorNumberLookUpEdit);
            this.layoutControl1.Controls.Add(this.cribFODOptionLookUpEdit);
            this.layoutControl1.Controls.Add(this.primaryCribLookUpEdit);
            this.layoutControl1.Controls.Add(this.cribVendorOptionRadioGroup);
            this.layoutControl1.Controls.Add(this.orderReviewOptionCheckEdit);
            this.layoutControl1.Controls.Add(this.transferInPackageSizeCheckEdit);
            this.layoutControl1.Controls.Add(this.trackSpaceOptionCheckEdit);
            this.layoutControl1.Controls.Add(this.enableSiteTransfersCheckEdit);
            this.layoutControl1.Controls.Add(this.requireWOForIssueCheckEdit);
            this.layoutControl1.Controls.Add(this.cribCheckOutTimeLimitSpinEdit);
            this.layoutControl1.Controls.Add(this.binTypeOptionCheckEdit);
            this.layoutControl1.Controls.Add(this.autoDeleteOptionCheckEdit);
            this.layoutControl1.Controls.Add(this.itemCentricOptionCheckEdit);
            this.layoutControl1.Controls.Add(this.returnOptionRadioGroup);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(582, 765);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // restrictQtyChangeToATRCheckEdit
            // 
            this.restrictQtyChangeToATRCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "RestrictQtyChangeToATR", true));
            this.restrictQtyChangeToATRCheckEdit.Location = new System.Drawing.Point(15, 421);
            this.restrictQtyChangeToATRCheckEdit.Name = "restrictQtyChangeToATRCheckEdit";
            this.restrictQtyChangeToATRCheckEdit.Properties.Caption = "Restrict Quantity Changes to ATR (Adjustments, Receipts, Transfers)";
            this.restrictQtyChangeToATRCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.restrictQtyChangeToATRCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.restrictQtyChangeToATRCheckEdit.StyleController = this.layoutControl1;
            this.restrictQtyChangeToATRCheckEdit.TabIndex = 28;
            // 
            // cribBindingSource
            // 
            this.cribBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Crib);
            // 
            // isCribStopOrderingCheckEdit
            // 
            this.isCribStopOrderingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribStopOrdering", true));
            this.isCribStopOrderingCheckEdit.Location = new System.Drawing.Point(15, 395);
            this.isCribStopOrderingCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.isCribStopOrderingCheckEdit.Name = "isCribStopOrderingCheckEdit";
            this.isCribStopOrderingCheckEdit.Properties.Caption = "Disable ordering for this Crib";
            this.isCribStopOrderingCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.isCribStopOrderingCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.isCribStopOrderingCheckEdit.StyleController = this.layoutControl1;
            this.isCribStopOrderingCheckEdit.TabIndex = 27;
            this.isCribStopOrderingCheckEdit.EditValueChanged += new System.EventHandler(this.isCribStopOrderingCheckEdit_EditValueChanged);
            // 
            // isUserOverrideCheckEdit
            // 
            this.isUserOverrideCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "IsUserOverride", true));
            this.isUserOverrideCheckEdit.Location = new System.Drawing.Point(15, 369);
            this.isUserOverrideCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.isUserOverrideCheckEdit.Name = "isUserOverrideCheckEdit";
            this.isUserOverrideCheckEdit.Properties.Caption = "Override user-defined field configuration for this crib";
            this.isUserOverrideCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.isUserOverrideCheckEdit.StyleController = this.layoutControl1;
            this.isUserOverrideCheckEdit.TabIndex = 26;
            // 
            // primaryCribNameTextEdit
            // 
            this.primaryCribNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "PrimaryCribName", true));
            this.primaryCribNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.cribBindingSource, "IsItemCentric", true));
            this.primaryCribNameTextEdit.Location = new System.Drawing.Point(215, 79);
            this.primaryCribNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.primaryCribNameTextEdit.Name = "primaryCribNameTextEdit";
            this.primaryCribNameTextEdit.Size = new System.Drawing.Size(337, 22);
            this.primaryCribNameTextEdit.StyleController = this.layoutControl1;
            this.primaryCribNameTextEdit.TabIndex = 25;
            // 
            // cribVendorNameTextEdit
            // 
            this.cribVendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribVendorName", true));
            this.cribVendorNameTextEdit.Location = new System.Drawing.Point(293, 579);
            this.cribVendorNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribVendorNameTextEdit.Name = "cribVendorNameTextEdit";
            this.cribVendorNameTextEdit.Properties.ReadOnly = true;
            this.cribVendorNameTextEdit.Size = new System.Drawing.Size(259, 22);
            this.cribVendorNameTextEdit.StyleController = this.layoutControl1;
            this.cribVendorNameTextEdit.TabIndex = 24;
            // 
            // cribVendorNumberLookUpEdit
            // 
            this.cribVendorNumberLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribVendorNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cribVendorNumberLookUpEdit.Location = new System.Drawing.Point(145, 579);
            this.cribVendorNumberLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribVendorNumberLookUpEdit.Name = "cribVendorNumberLookUpEdit";
            this.cribVendorNumberLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cribVendorNumberLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Default)});
            this.cribVendorNumberLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VendorNumber", "Supplier"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VendorName", "Supplier Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Phone", "Phone"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FaxPhone", "Fax")});
            this.cribVendorNumberLookUpEdit.Properties.DisplayMember = "VendorNumber";
            this.cribVendorNumberLookUpEdit.Properties.NullText = "";
            this.cribVendorNumberLookUpEdit.Properties.ValueMember = "VendorNumber";
            this.cribVendorNumberLookUpEdit.Size = new System.Drawing.Size(142, 22);
            this.cribVendorNumberLookUpEdit.StyleController = this.layoutControl1;
            this.cribVendorNumberLookUpEdit.TabIndex = 22;
            this.cribVendorNumberLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribVendorNumberLookUpEdit_ButtonClick);
            // 
            // cribFODOptionLookUpEdit
            // 
            this.cribFODOptionLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribFODOption", true));
            this.cribFODOptionLookUpEdit.Location = new System.Drawing.Point(215, 208);
            this.cribFODOptionLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribFODOptionLookUpEdit.MinimumSize = new System.Drawing.Size(185, 0);
            this.cribFODOptionLookUpEdit.Name = "cribFODOptionLookUpEdit";
            this.cribFODOptionLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cribFODOptionLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cribFODOptionLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
            this.cribFODOptionLookUpEdit.Properties.DisplayMember = "Value";
            this.cribFODOptionLookUpEdit.Properties.NullText = "";
            this.cribFODOptionLookUpEdit.Properties.ValueMember = "Key";
            this.cribFODOptionLookUpEdit.Size = new System.Drawing.Size(196, 22);
            this.cribFODOptionLookUpEdit.StyleController = this.layoutControl1;
            this.cribFODOptionLookUpEdit.TabIndex = 21;
            // 
            // primaryCribLookUpEdit
            // 
            this.primaryCribLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "PrimaryCribShort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.primaryCribLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.cribBindingSource, "IsItemCentric", true));
            this.primaryCribLookUpEdit.Location = new System.Drawing.Point(111, 79);
            this.primaryCribLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.primaryCribLookUpEdit.MaximumSize = new System.Drawing.Size(115, 0);
            this.primaryCribLookUpEdit.Name = "primaryCribLookUpEdit";
            this.primaryCribLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.primaryCribLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Default)});
            this.primaryCribLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.primaryCribLookUpEdit.Properties.DisplayMember = "CribMember";
            this.primaryCribLookUpEdit.Properties.NullText = "";
            this.primaryCribLookUpEdit.Properties.ValueMember = "CribMember";
            this.primaryCribLookUpEdit.Size = new System.Drawing.Size(98, 22);
            this.primaryCribLookUpEdit.StyleController = this.layoutControl1;
            this.primaryCribLookUpEdit.TabIndex = 20;
            this.primaryCribLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.primaryCribLookUpEdit_ButtonClick);
            // 
            // cribVendorOptionRadioGroup
            // 
            this.cribVendorOptionRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribVendorOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cribVendorOptionRadioGroup.Location = new System.Drawing.Point(30, 481);
            this.cribVendorOptionRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cribVendorOptionRadioGroup.Name = "cribVendorOptionRadioGroup";
            this.cribVendorOptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(0)), "Determine default supplier using inventory item"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(1)), "Allow purchases from preferred supplier only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(2)), "Allow bins to be assigned to any supplier")});
            this.cribVendorOptionRadioGroup.Size = new System.Drawing.Size(522, 92);
            this.cribVendorOptionRadioGroup.StyleController = this.layoutControl1;
            this.cribVendorOptionRadioGroup.TabIndex = 18;
            this.cribVendorOptionRadioGroup.EditValueChanged += new System.EventHandler(this.cribVendorOptionRadioGroup_EditValueChanged);
            this.cribVendorOptionRadioGroup.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cribVendorOptionRadioGroup_FormatEditValue);
            // 
            // orderReviewOptionCheckEdit
            // 
            this.orderReviewOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "OrderReviewOption", true));
            this.orderReviewOptionCheckEdit.Location = new System.Drawing.Point(15, 317);
            this.orderReviewOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.orderReviewOptionCheckEdit.Name = "orderReviewOptionCheckEdit";
            this.orderReviewOptionCheckEdit.Properties.Caption = "Require order review before orders for this crib are processed";
            this.orderReviewOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.orderReviewOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.orderReviewOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.orderReviewOptionCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.orderReviewOptionCheckEdit.StyleController = this.layoutControl1;
            this.orderReviewOptionCheckEdit.TabIndex = 15;
            // 
            // transferInPackageSizeCheckEdit
            // 
            this.transferInPackageSizeCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "TransferInPackageSize", true));
            this.transferInPackageSizeCheckEdit.Location = new System.Drawing.Point(15, 239);
            this.transferInPackageSizeCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.transferInPackageSizeCheckEdit.Name = "transferInPackageSizeCheckEdit";
            this.transferInPackageSizeCheckEdit.Properties.Caption = "Outgoing automatic transfers in increments of Default Issue Quantity";
            this.transferInPackageSizeCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.transferInPackageSizeCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.transferInPackageSizeCheckEdit.StyleController = this.layoutControl1;
            this.transferInPackageSizeCheckEdit.TabIndex = 14;
            // 
            // trackSpaceOptionCheckEdit
            // 
            this.trackSpaceOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "TrackSpaceOption", true));
            this.trackSpaceOptionCheckEdit.Location = new System.Drawing.Point(15, 343);
            this.trackSpaceOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trackSpaceOptionCheckEdit.Name = "trackSpaceOptionCheckEdit";
            this.trackSpaceOptionCheckEdit.Properties.Caption = "Enable automatic bin space tracking";
            this.trackSpaceOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.trackSpaceOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.trackSpaceOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.trackSpaceOptionCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.trackSpaceOptionCheckEdit.StyleController = this.layoutControl1;
            this.trackSpaceOptionCheckEdit.TabIndex = 13;
            // 
            // enableSiteTransfersCheckEdit
            // 
            this.enableSiteTransfersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "EnableSiteTransfers", true));
            this.enableSiteTransfersCheckEdit.Location = new System.Drawing.Point(15, 291);
            this.enableSiteTransfersCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.enableSiteTransfersCheckEdit.Name = "enableSiteTransfersCheckEdit";
            this.enableSiteTransfersCheckEdit.Properties.Caption = "Allow inter-site transfers to and from this crib";
            this.enableSiteTransfersCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.enableSiteTransfersCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.enableSiteTransfersCheckEdit.StyleController = this.layoutControl1;
            this.enableSiteTransfersCheckEdit.TabIndex = 12;
            // 
            // requireWOForIssueCheckEdit
            // 
            this.requireWOForIssueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "RequireWOForIssue", true));
            this.requireWOForIssueCheckEdit.Location = new System.Drawing.Point(15, 265);
            this.requireWOForIssueCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requireWOForIssueCheckEdit.Name = "requireWOForIssueCheckEdit";
            this.requireWOForIssueCheckEdit.Properties.Caption = "Require Work Order when issuing items from this crib";
            this.requireWOForIssueCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.requireWOForIssueCheckEdit.Size = new System.Drawing.Size(552, 20);
            this.requireWOForIssueCheckEdit.StyleController = this.layoutControl1;
            this.requireWOForIssueCheckEdit.TabIndex = 11;
            // 
            // cribCheckOutTimeLimitSpinEdit
            // 
            this.cribCheckOutTimeLimitSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "CribCheckOutTimeLimit", true));
            this.cribCheckOutTimeLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cribCheckOutTimeLimitSpinEdit.Location = new System.Drawing.Point(215, 177);
            this.cribCheckOutTimeLimitSpinEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cribCheckOutTimeLimitSpinEdit.MaximumSize = new System.Drawing.Size(94, 0);
            this.cribCheckOutTimeLimitSpinEdit.MinimumSize = new System.Drawing.Size(94, 0);
            this.cribCheckOutTimeLimitSpinEdit.Name = "cribCheckOutTimeLimitSpinEdit";
            this.cribCheckOutTimeLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cribCheckOutTimeLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cribCheckOutTimeLimitSpinEdit.Size = new System.Drawing.Size(94, 22);
            this.cribCheckOutTimeLimitSpinEdit.StyleController = this.layoutControl1;
            this.cribCheckOutTimeLimitSpinEdit.TabIndex = 9;
            this.cribCheckOutTimeLimitSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribCheckOutTimeLimitSpinEdit_ButtonClick);
            // 
            // binTypeOptionCheckEdit
            // 
            this.binTypeOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "BinTypeOption", true));
            this.binTypeOptionCheckEdit.Location = new System.Drawing.Point(30, 136);
            this.binTypeOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.binTypeOptionCheckEdit.Name = "binTypeOptionCheckEdit";
            this.binTypeOptionCheckEdit.Properties.Caption = "Restrict types of bins that can be created in this crib";
            this.binTypeOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.binTypeOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.binTypeOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.binTypeOptionCheckEdit.Size = new System.Drawing.Size(522, 20);
            this.binTypeOptionCheckEdit.StyleController = this.layoutControl1;
            this.binTypeOptionCheckEdit.TabIndex = 8;
            // 
            // autoDeleteOptionCheckEdit
            // 
            this.autoDeleteOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "AutoDeleteOption", true));
            this.autoDeleteOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.cribBindingSource, "IsItemCentric", true));
            this.autoDeleteOptionCheckEdit.Location = new System.Drawing.Point(30, 110);
            this.autoDeleteOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.autoDeleteOptionCheckEdit.Name = "autoDeleteOptionCheckEdit";
            this.autoDeleteOptionCheckEdit.Properties.Caption = "Automatically delete secondary bins in this crib when emptied";
            this.autoDeleteOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.autoDeleteOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.autoDeleteOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.autoDeleteOptionCheckEdit.Size = new System.Drawing.Size(522, 20);
            this.autoDeleteOptionCheckEdit.StyleController = this.layoutControl1;
            this.autoDeleteOptionCheckEdit.TabIndex = 7;
            // 
            // itemCentricOptionCheckEdit
            // 
            this.itemCentricOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "ItemCentricOption", true));
            this.itemCentricOptionCheckEdit.Location = new System.Drawing.Point(30, 53);
            this.itemCentricOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.itemCentricOptionCheckEdit.Name = "itemCentricOptionCheckEdit";
            this.itemCentricOptionCheckEdit.Properties.Caption = "Use item-centric ordering for this crib";
            this.itemCentricOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.itemCentricOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.itemCentricOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.itemCentricOptionCheckEdit.Size = new System.Drawing.Size(522, 20);
            this.itemCentricOptionCheckEdit.StyleController = this.layoutControl1;
            this.itemCentricOptionCheckEdit.TabIndex = 5;
            this.itemCentricOptionCheckEdit.EditValueChanged += new System.EventHandler(this.itemCentricOptionCheckEdit_EditValueChanged);
            // 
            // returnOptionRadioGroup
            // 
            this.returnOptionRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cribBindingSource, "ReturnOption", true));
            this.returnOptionRadioGroup.Location = new System.Drawing.Point(215, 622);
            this.returnOptionRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.returnOptionRadioGroup.Name = "returnOptionRadioGroup";
            this.returnOptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(0)), "Use the global default setting"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(1)), "Return allowed only to home crib"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(2)), "Return anywhere with automatic transfer back to Home Crib"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(3)), "Return anywhere with Home Crib assignment change to return location")});
            this.returnOptionRadioGroup.Properties.NullText = "0";
            this.returnOptionRadioGroup.Size = new System.Drawing.Size(352, 109);
            this.returnOptionRadioGroup.StyleController = this.layoutControl1;
            this.returnOptionRadioGroup.TabIndex = 6;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlGroup3,
            this.layoutControlItem8,
            this.layoutItemEnableSiteTransfers,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlGroup4,
            this.layoutControlItem7,
            this.emptySpaceItem2,
            this.layoutControlItem9,
            this.layoutReturnOption,
            this.layoutControlItem1,
            this.layoutControlItem18});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(582, 765);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cribCheckOutTimeLimitSpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Crib Check Out Time Limit:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 162);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(146, 31);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(146, 31);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(558, 31);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "Crib Check Out Time Limit (Days)";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(197, 16);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Item-Centric Ordering Options";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem16});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(558, 162);
            this.layoutControlGroup3.Text = "Item-Centric Ordering Options";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.binTypeOptionCheckEdit;
            this.layoutControlItem5.CustomizationFormText = "Bin Type Option:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 83);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(528, 26);
            this.layoutControlItem5.Text = "Bin Type Option:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.autoDeleteOptionCheckEdit;
            this.layoutControlItem4.CustomizationFormText = "Auto Delete Option:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(528, 26);
            this.layoutControlItem4.Text = "Auto Delete Option:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.itemCentricOptionCheckEdit;
            this.layoutControlItem2.CustomizationFormText = "Item Centric Option:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(528, 26);
            this.layoutControlItem2.Text = "Item Centric Option:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.primaryCribLookUpEdit;
            this.layoutControlItem3.CustomizationFormText = "Primary Crib:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(185, 31);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(123, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(185, 31);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Primary Crib:";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(76, 16);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.primaryCribNameTextEdit;
            this.layoutControlItem16.CustomizationFormText = "Primary Crib Name:";
            this.layoutControlItem16.Location = new System.Drawing.Point(185, 26);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(343, 31);
            this.layoutControlItem16.Text = "Primary Crib Name:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.requireWOForIssueCheckEdit;
            this.layoutControlItem8.CustomizationFormText = "Require WOFor Issue:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 250);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem8.Text = "Require WOFor Issue:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutItemEnableSiteTransfers
            // 
            this.layoutItemEnableSiteTransfers.Control = this.enableSiteTransfersCheckEdit;
            this.layoutItemEnableSiteTransfers.CustomizationFormText = "Enable Site Transfers:";
            this.layoutItemEnableSiteTransfers.Location = new System.Drawing.Point(0, 276);
            this.layoutItemEnableSiteTransfers.Name = "layoutItemEnableSiteTransfers";
            this.layoutItemEnableSiteTransfers.Size = new System.Drawing.Size(558, 26);
            this.layoutItemEnableSiteTransfers.Text = "Enable Site Transfers:";
            this.layoutItemEnableSiteTransfers.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemEnableSiteTransfers.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.trackSpaceOptionCheckEdit;
            this.layoutControlItem10.CustomizationFormText = "Track Space Option:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 328);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem10.Text = "Track Space Option:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.transferInPackageSizeCheckEdit;
            this.layoutControlItem11.CustomizationFormText = "Transfer In Package Size:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 224);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem11.Text = "Transfer In Package Size:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.orderReviewOptionCheckEdit;
            this.layoutControlItem12.CustomizationFormText = "Order Review Option:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 302);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem12.Text = "Order Review Option:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem17,
            this.layoutControlItem15});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 432);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(558, 175);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.cribVendorOptionRadioGroup;
            this.layoutControlItem14.CustomizationFormText = "Crib Vendor Option:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(0, 117);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(47, 117);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(528, 117);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.Text = "Preferred/Default Supplier Options";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(197, 16);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.cribVendorNameTextEdit;
            this.layoutControlItem17.CustomizationFormText = "Crib Vendor Name:";
            this.layoutControlItem17.Location = new System.Drawing.Point(263, 117);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(265, 28);
            this.layoutControlItem17.Text = "Crib Vendor Name:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.cribVendorNumberLookUpEdit;
            this.layoutControlItem15.CustomizationFormText = "Crib Vendor Number:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 117);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(263, 28);
            this.layoutControlItem15.Text = "Preferred Supplier:";
            this.layoutControlItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(110, 16);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.cribFODOptionLookUpEdit;
            this.layoutControlItem7.CustomizationFormText = "Crib FODOption:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 193);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(231, 31);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(402, 31);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "Crib-level F.O.D. Control Setting";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(197, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(402, 193);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(156, 31);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.isUserOverrideCheckEdit;
            this.layoutControlItem9.CustomizationFormText = "IsUserOverride";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 354);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem9.Text = "IsUserOverride";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutReturnOption
            // 
            this.layoutReturnOption.Control = this.returnOptionRadioGroup;
            this.layoutReturnOption.CustomizationFormText = "Return Option:";
            this.layoutReturnOption.Location = new System.Drawing.Point(0, 607);
            this.layoutReturnOption.MaxSize = new System.Drawing.Size(0, 115);
            this.layoutReturnOption.MinSize = new System.Drawing.Size(165, 115);
            this.layoutReturnOption.Name = "layoutReturnOption";
            this.layoutReturnOption.Size = new System.Drawing.Size(558, 134);
            this.layoutReturnOption.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutReturnOption.Text = "Return Option:";
            this.layoutReturnOption.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutReturnOption.TextSize = new System.Drawing.Size(197, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.isCribStopOrderingCheckEdit;
            this.layoutControlItem1.CustomizationFormText = "isCribStopOrdering";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 380);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem1.Text = "isCribStopOrdering";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.restrictQtyChangeToATRCheckEdit;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 406);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(558, 26);
            this.layoutControlItem18.Text = "Restrict Qty Change To ATR:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(731, 605);
            this.layoutControlGroup2.Text = "Item-Centric Ordering Options";
            // 
            // CribAdvancedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "CribAdvancedControl";
            this.Size = new System.Drawing.Size(582, 765);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.restrictQtyChangeToATRCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isCribStopOrderingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isUserOverrideCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCribNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorNumberLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribFODOptionLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCribLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribVendorOptionRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderReviewOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transferInPackageSizeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpaceOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableSiteTransfersCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requireWOForIssueCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribCheckOutTimeLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binTypeOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoDeleteOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCentricOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.returnOptionRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemEnableSiteTransfers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutReturnOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource cribBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SpinEdit cribCheckOutTimeLimitSpinEdit;
        private DevExpress.XtraEditors.CheckEdit binTypeOptionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit autoDeleteOptionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit itemCentricOptionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.CheckEdit trackSpaceOptionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit enableSiteTransfersCheckEdit;
        private DevExpress.XtraEditors.CheckEdit requireWOForIssueCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemEnableSiteTransfers;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.CheckEdit orderReviewOptionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit transferInPackageSizeCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.RadioGroup cribVendorOptionRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private LookUpEdit primaryCribLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private LookUpEdit cribFODOptionLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private LookUpEdit cribVendorNumberLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private TextEdit cribVendorNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private TextEdit primaryCribNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.CheckEdit isUserOverrideCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.RadioGroup returnOptionRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutReturnOption;
        private CheckEdit isCribStopOrderingCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private CheckEdit restrictQtyChangeToATRCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
    }
}
