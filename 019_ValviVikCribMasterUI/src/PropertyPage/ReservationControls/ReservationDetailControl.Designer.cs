namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    partial class ReservationDetailControl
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
            this.usageItemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.originalItemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationCribBinPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.usageItemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.usageCribBinPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.usageTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.originalItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationActualQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ovrOrderOptionLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.reservationDetailCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.reservationPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.reservationDetailStatusLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.reservationQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.description2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationItemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.reservationDetailNoTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usageItemDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalItemDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationCribBinPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationCribBinPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageItemNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageItemNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCribBinPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCribBinPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageTypeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalItemNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationActualQuantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrOrderOptionLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailCommentsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationPrioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailStatusLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationItemNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationItemNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailNoTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.usageItemDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.originalItemDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.reservationCribBinPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.usageItemNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.usageCribBinPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.usageTypeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.originalItemNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.reservationActualQuantityTextEdit);
            this.mainLayoutControl.Controls.Add(this.ovrOrderOptionLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.reservationDetailCommentsMemoEdit);
            this.mainLayoutControl.Controls.Add(this.reservationPrioritySpinEdit);
            this.mainLayoutControl.Controls.Add(this.reservationDetailStatusLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.reservationQuantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.description2TextEdit);
            this.mainLayoutControl.Controls.Add(this.description1TextEdit);
            this.mainLayoutControl.Controls.Add(this.reservationItemNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reservationDetailNoTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(689, 611);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // usageItemDescriptionTextEdit
            // 
            this.usageItemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "UsageItemDescription", true));
            this.usageItemDescriptionTextEdit.Location = new System.Drawing.Point(308, 533);
            this.usageItemDescriptionTextEdit.Name = "usageItemDescriptionTextEdit";
            this.usageItemDescriptionTextEdit.Properties.ReadOnly = true;
            this.usageItemDescriptionTextEdit.Size = new System.Drawing.Size(357, 22);
            this.usageItemDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.usageItemDescriptionTextEdit.TabIndex = 22;
            // 
            // reservationDetailBindingSource
            // 
            this.reservationDetailBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ReservationDetail);
            // 
            // originalItemDescriptionTextEdit
            // 
            this.originalItemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "OriginalItemDescription", true));
            this.originalItemDescriptionTextEdit.Location = new System.Drawing.Point(302, 481);
            this.originalItemDescriptionTextEdit.Name = "originalItemDescriptionTextEdit";
            this.originalItemDescriptionTextEdit.Properties.ReadOnly = true;
            this.originalItemDescriptionTextEdit.Size = new System.Drawing.Size(363, 22);
            this.originalItemDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.originalItemDescriptionTextEdit.TabIndex = 21;
            // 
            // reservationCribBinPopupGridEdit
            // 
            this.reservationCribBinPopupGridEdit.AutoMinPopupSize = true;
            this.reservationCribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reservationCribBinPopupGridEdit.ColumnNames = null;
            this.reservationCribBinPopupGridEdit.ColumnProfileKey = "STATION-POPUPGRIDEDIT";
            this.reservationCribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationDetailBindingSource, "ReservationCribBin", true));
            this.reservationCribBinPopupGridEdit.DataSource = null;
            this.reservationCribBinPopupGridEdit.DisplayMember = null;
            this.reservationCribBinPopupGridEdit.DisplayText = null;
            this.reservationCribBinPopupGridEdit.EditValue = null;
            this.reservationCribBinPopupGridEdit.Filter = null;
            this.reservationCribBinPopupGridEdit.Location = new System.Drawing.Point(135, 90);
            this.reservationCribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reservationCribBinPopupGridEdit.Name = "reservationCribBinPopupGridEdit";
            this.reservationCribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reservationCribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reservationCribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reservationCribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reservationCribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reservationCribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reservationCribBinPopupGridEdit.Size = new System.Drawing.Size(141, 25);
            this.reservationCribBinPopupGridEdit.StyleController = null;
            this.reservationCribBinPopupGridEdit.TabIndex = 20;
            this.reservationCribBinPopupGridEdit.TableName = "STATION";
            this.reservationCribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reservationCribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reservationCribBinPopupGridEdit_ButtonClick);
            // 
            // usageItemNumberPopupGridEdit
            // 
            this.usageItemNumberPopupGridEdit.AutoMinPopupSize = true;
            this.usageItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.usageItemNumberPopupGridEdit.ColumnNames = null;
            this.usageItemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            this.usageItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationDetailBindingSource, "UsageItemNumber", true));
            this.usageItemNumberPopupGridEdit.DataSource = null;
            this.usageItemNumberPopupGridEdit.DisplayMember = null;
            this.usageItemNumberPopupGridEdit.DisplayText = null;
            this.usageItemNumberPopupGridEdit.EditValue = null;
            this.usageItemNumberPopupGridEdit.Filter = null;
            this.usageItemNumberPopupGridEdit.Location = new System.Drawing.Point(147, 533);
            this.usageItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.usageItemNumberPopupGridEdit.Name = "usageItemNumberPopupGridEdit";
            this.usageItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.usageItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.usageItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.usageItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.usageItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.usageItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.usageItemNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.usageItemNumberPopupGridEdit.StyleController = null;
            this.usageItemNumberPopupGridEdit.TabIndex = 18;
            this.usageItemNumberPopupGridEdit.TableName = "INVENTRY";
            this.usageItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // usageCribBinPopupGridEdit
            // 
            this.usageCribBinPopupGridEdit.AutoMinPopupSize = true;
            this.usageCribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.usageCribBinPopupGridEdit.ColumnNames = null;
            this.usageCribBinPopupGridEdit.ColumnProfileKey = "STATION-POPUPGRIDEDIT";
            this.usageCribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationDetailBindingSource, "UsageCribBin", true));
            this.usageCribBinPopupGridEdit.DataSource = null;
            this.usageCribBinPopupGridEdit.DisplayMember = null;
            this.usageCribBinPopupGridEdit.DisplayText = null;
            this.usageCribBinPopupGridEdit.EditValue = null;
            this.usageCribBinPopupGridEdit.Filter = null;
            this.usageCribBinPopupGridEdit.Location = new System.Drawing.Point(147, 562);
            this.usageCribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.usageCribBinPopupGridEdit.Name = "usageCribBinPopupGridEdit";
            this.usageCribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.usageCribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.usageCribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.usageCribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.usageCribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.usageCribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.usageCribBinPopupGridEdit.Size = new System.Drawing.Size(518, 25);
            this.usageCribBinPopupGridEdit.StyleController = null;
            this.usageCribBinPopupGridEdit.TabIndex = 17;
            this.usageCribBinPopupGridEdit.TableName = "STATION";
            this.usageCribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // usageTypeLookUpEdit
            // 
            this.usageTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "UsageType", true));
            this.usageTypeLookUpEdit.Location = new System.Drawing.Point(147, 507);
            this.usageTypeLookUpEdit.Name = "usageTypeLookUpEdit";
            this.usageTypeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.usageTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.usageTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", 10, "No"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Description")});
            this.usageTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.usageTypeLookUpEdit.Properties.NullText = "";
            this.usageTypeLookUpEdit.Properties.ValueMember = "Key";
            this.usageTypeLookUpEdit.Size = new System.Drawing.Size(195, 22);
            this.usageTypeLookUpEdit.StyleController = this.mainLayoutControl;
            this.usageTypeLookUpEdit.TabIndex = 16;
            // 
            // originalItemNumberTextEdit
            // 
            this.originalItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "OriginalItemNumber", true));
            this.originalItemNumberTextEdit.Location = new System.Drawing.Point(147, 481);
            this.originalItemNumberTextEdit.Name = "originalItemNumberTextEdit";
            this.originalItemNumberTextEdit.Properties.ReadOnly = true;
            this.originalItemNumberTextEdit.Size = new System.Drawing.Size(151, 22);
            this.originalItemNumberTextEdit.StyleController = this.mainLayoutControl;
            this.originalItemNumberTextEdit.TabIndex = 15;
            // 
            // reservationActualQuantityTextEdit
            // 
            this.reservationActualQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationActualQuantity", true));
            this.reservationActualQuantityTextEdit.Location = new System.Drawing.Point(135, 145);
            this.reservationActualQuantityTextEdit.Name = "reservationActualQuantityTextEdit";
            this.reservationActualQuantityTextEdit.Properties.ReadOnly = true;
            this.reservationActualQuantityTextEdit.Size = new System.Drawing.Size(141, 22);
            this.reservationActualQuantityTextEdit.StyleController = this.mainLayoutControl;
            this.reservationActualQuantityTextEdit.TabIndex = 14;
            // 
            // ovrOrderOptionLookUpEdit
            // 
            this.ovrOrderOptionLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "OvrOrderOption", true));
            this.ovrOrderOptionLookUpEdit.Location = new System.Drawing.Point(135, 171);
            this.ovrOrderOptionLookUpEdit.Name = "ovrOrderOptionLookUpEdit";
            this.ovrOrderOptionLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ovrOrderOptionLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.ovrOrderOptionLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", 10, "No"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Description")});
            this.ovrOrderOptionLookUpEdit.Properties.DisplayMember = "Value";
            this.ovrOrderOptionLookUpEdit.Properties.NullText = "";
            this.ovrOrderOptionLookUpEdit.Properties.ValueMember = "Key";
            this.ovrOrderOptionLookUpEdit.Size = new System.Drawing.Size(141, 22);
            this.ovrOrderOptionLookUpEdit.StyleController = this.mainLayoutControl;
            this.ovrOrderOptionLookUpEdit.TabIndex = 13;
            // 
            // reservationDetailCommentsMemoEdit
            // 
            this.reservationDetailCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationDetailComments", true));
            this.reservationDetailCommentsMemoEdit.Location = new System.Drawing.Point(135, 197);
            this.reservationDetailCommentsMemoEdit.Name = "reservationDetailCommentsMemoEdit";
            this.reservationDetailCommentsMemoEdit.Size = new System.Drawing.Size(542, 246);
            this.reservationDetailCommentsMemoEdit.StyleController = this.mainLayoutControl;
            this.reservationDetailCommentsMemoEdit.TabIndex = 12;
            // 
            // reservationPrioritySpinEdit
            // 
            this.reservationPrioritySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationPriority", true));
            this.reservationPrioritySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reservationPrioritySpinEdit.Location = new System.Drawing.Point(534, 90);
            this.reservationPrioritySpinEdit.Name = "reservationPrioritySpinEdit";
            this.reservationPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reservationPrioritySpinEdit.Size = new System.Drawing.Size(143, 22);
            this.reservationPrioritySpinEdit.StyleController = this.mainLayoutControl;
            this.reservationPrioritySpinEdit.TabIndex = 11;
            // 
            // reservationDetailStatusLookUpEdit
            // 
            this.reservationDetailStatusLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationDetailStatus", true));
            this.reservationDetailStatusLookUpEdit.Location = new System.Drawing.Point(328, 90);
            this.reservationDetailStatusLookUpEdit.Name = "reservationDetailStatusLookUpEdit";
            this.reservationDetailStatusLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.reservationDetailStatusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.reservationDetailStatusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", 10, "No"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Description")});
            this.reservationDetailStatusLookUpEdit.Properties.DisplayMember = "Value";
            this.reservationDetailStatusLookUpEdit.Properties.NullText = "";
            this.reservationDetailStatusLookUpEdit.Properties.ValueMember = "Key";
            this.reservationDetailStatusLookUpEdit.Size = new System.Drawing.Size(150, 22);
            this.reservationDetailStatusLookUpEdit.StyleController = this.mainLayoutControl;
            this.reservationDetailStatusLookUpEdit.TabIndex = 10;
            // 
            // reservationQuantitySpinEdit
            // 
            this.reservationQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationQuantity", true));
            this.reservationQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.reservationQuantitySpinEdit.Location = new System.Drawing.Point(135, 119);
            this.reservationQuantitySpinEdit.Name = "reservationQuantitySpinEdit";
            this.reservationQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reservationQuantitySpinEdit.Size = new System.Drawing.Size(141, 22);
            this.reservationQuantitySpinEdit.StyleController = this.mainLayoutControl;
            this.reservationQuantitySpinEdit.TabIndex = 9;
            // 
            // description2TextEdit
            // 
            this.description2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "Description2", true));
            this.description2TextEdit.Location = new System.Drawing.Point(280, 64);
            this.description2TextEdit.Name = "description2TextEdit";
            this.description2TextEdit.Properties.ReadOnly = true;
            this.description2TextEdit.Size = new System.Drawing.Size(397, 22);
            this.description2TextEdit.StyleController = this.mainLayoutControl;
            this.description2TextEdit.TabIndex = 8;
            // 
            // description1TextEdit
            // 
            this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "Description1", true));
            this.description1TextEdit.Location = new System.Drawing.Point(280, 38);
            this.description1TextEdit.Name = "description1TextEdit";
            this.description1TextEdit.Properties.ReadOnly = true;
            this.description1TextEdit.Size = new System.Drawing.Size(397, 22);
            this.description1TextEdit.StyleController = this.mainLayoutControl;
            this.description1TextEdit.TabIndex = 7;
            // 
            // reservationItemNumberPopupGridEdit
            // 
            this.reservationItemNumberPopupGridEdit.AutoMinPopupSize = true;
            this.reservationItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reservationItemNumberPopupGridEdit.ColumnNames = null;
            this.reservationItemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            this.reservationItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationDetailBindingSource, "ReservationItemNumber", true));
            this.reservationItemNumberPopupGridEdit.DataSource = null;
            this.reservationItemNumberPopupGridEdit.DisplayMember = null;
            this.reservationItemNumberPopupGridEdit.DisplayText = null;
            this.reservationItemNumberPopupGridEdit.EditValue = null;
            this.reservationItemNumberPopupGridEdit.Filter = null;
            this.reservationItemNumberPopupGridEdit.Location = new System.Drawing.Point(135, 38);
            this.reservationItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reservationItemNumberPopupGridEdit.Name = "reservationItemNumberPopupGridEdit";
            this.reservationItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reservationItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reservationItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reservationItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reservationItemNumberPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(640, 582);
            this.reservationItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reservationItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reservationItemNumberPopupGridEdit.Size = new System.Drawing.Size(141, 25);
            this.reservationItemNumberPopupGridEdit.StyleController = null;
            this.reservationItemNumberPopupGridEdit.TabIndex = 6;
            this.reservationItemNumberPopupGridEdit.TableName = "INVENTRY";
            this.reservationItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reservationItemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reservationItemNumberPopupGridEdit_ButtonClick);
            this.reservationItemNumberPopupGridEdit.EditValueChanged += new System.EventHandler(this.reservationItemNumberPopupGridEdit_EditValueChanged);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem6,
            this.layoutControlItem9,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.layoutControlItem1,
            this.layoutControlItem16,
            this.layoutControlGroup1,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem11,
            this.layoutControlItem10,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.layoutControlItem5});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(689, 611);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.reservationItemNumberPopupGridEdit;
            this.layoutControlItem3.CustomizationFormText = "Item Number:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(268, 52);
            this.layoutControlItem3.Text = "Item Number:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.reservationQuantitySpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Reservation Quantity:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 107);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(268, 26);
            this.layoutControlItem6.Text = "Reserved Qty:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.reservationDetailCommentsMemoEdit;
            this.layoutControlItem9.CustomizationFormText = "Reservation Detail Comments:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 185);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(669, 250);
            this.layoutControlItem9.Text = "Comments:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.description1TextEdit;
            this.layoutControlItem4.CustomizationFormText = "Description1:";
            this.layoutControlItem4.Location = new System.Drawing.Point(268, 26);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(401, 26);
            this.layoutControlItem4.Text = "Description1:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(424, 26);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.reservationDetailNoTextEdit;
            this.layoutControlItem1.CustomizationFormText = "No.";
            this.layoutControlItem1.Location = new System.Drawing.Point(424, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(245, 26);
            this.layoutControlItem1.Text = "No.";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.reservationCribBinPopupGridEdit;
            this.layoutControlItem16.CustomizationFormText = "Crib/Bin:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(268, 29);
            this.layoutControlItem16.Text = "Crib/Bin:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Usage/Substitute Information";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem2,
            this.layoutControlItem18,
            this.emptySpaceItem1,
            this.emptySpaceItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 435);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(669, 156);
            this.layoutControlGroup1.Text = "Usage/Substitute Information";
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.originalItemNumberTextEdit;
            this.layoutControlItem12.CustomizationFormText = "Original Item #:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(278, 26);
            this.layoutControlItem12.Text = "Original Item #:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.usageTypeLookUpEdit;
            this.layoutControlItem13.CustomizationFormText = "Usage Type:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(322, 26);
            this.layoutControlItem13.Text = "Usage Type:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.usageCribBinPopupGridEdit;
            this.layoutControlItem14.CustomizationFormText = "Usage Crib Bin:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(645, 29);
            this.layoutControlItem14.Text = "Usage Crib Bin:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.usageItemNumberPopupGridEdit;
            this.layoutControlItem15.CustomizationFormText = "Usage Item Number:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(267, 29);
            this.layoutControlItem15.Text = "Usage Item Number:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.originalItemDescriptionTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Original Item Description:";
            this.layoutControlItem2.Location = new System.Drawing.Point(278, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(367, 26);
            this.layoutControlItem2.Text = "Original Item Description:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.usageItemDescriptionTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Usage Item Description:";
            this.layoutControlItem18.Location = new System.Drawing.Point(284, 52);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(361, 29);
            this.layoutControlItem18.Text = "Usage Item Description:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(322, 26);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(323, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(267, 52);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(17, 29);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.reservationDetailStatusLookUpEdit;
            this.layoutControlItem7.CustomizationFormText = "Reservation Detail Status:";
            this.layoutControlItem7.Location = new System.Drawing.Point(268, 78);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(202, 29);
            this.layoutControlItem7.Text = "Status:";
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(41, 16);
            this.layoutControlItem7.TextToControlDistance = 7;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.reservationPrioritySpinEdit;
            this.layoutControlItem8.CustomizationFormText = "Reservation Priority:";
            this.layoutControlItem8.Location = new System.Drawing.Point(470, 78);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(199, 29);
            this.layoutControlItem8.Text = "Priority:";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(45, 16);
            this.layoutControlItem8.TextToControlDistance = 7;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.reservationActualQuantityTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Reservation Actual Quantity:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 133);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(268, 26);
            this.layoutControlItem11.Text = "Actual Qty:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(119, 16);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.ovrOrderOptionLookUpEdit;
            this.layoutControlItem10.CustomizationFormText = "Ovr Order Option:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 159);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(268, 26);
            this.layoutControlItem10.Text = "Order Option:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(119, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(268, 107);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(401, 26);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(268, 133);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(401, 26);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(268, 159);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(401, 26);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.description2TextEdit;
            this.layoutControlItem5.CustomizationFormText = "Description2:";
            this.layoutControlItem5.Location = new System.Drawing.Point(268, 52);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(401, 26);
            this.layoutControlItem5.Text = "Description2:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // reservationDetailNoTextEdit
            // 
            this.reservationDetailNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationDetailBindingSource, "ReservationDetailNo", true));
            this.reservationDetailNoTextEdit.Location = new System.Drawing.Point(559, 12);
            this.reservationDetailNoTextEdit.Name = "reservationDetailNoTextEdit";
            this.reservationDetailNoTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reservationDetailNoTextEdit.Properties.ReadOnly = true;
            this.reservationDetailNoTextEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reservationDetailNoTextEdit_Properties_ButtonClick);
            this.reservationDetailNoTextEdit.Size = new System.Drawing.Size(118, 22);
            this.reservationDetailNoTextEdit.StyleController = this.mainLayoutControl;
            this.reservationDetailNoTextEdit.TabIndex = 19;
            this.reservationDetailNoTextEdit.TabStop = false;
            // 
            // ReservationDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "ReservationDetailControl";
            this.Size = new System.Drawing.Size(689, 611);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usageItemDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalItemDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationCribBinPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationCribBinPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageItemNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageItemNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCribBinPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCribBinPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageTypeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalItemNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationActualQuantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrOrderOptionLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailCommentsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationPrioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailStatusLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationItemNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationItemNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailNoTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.SpinEdit reservationQuantitySpinEdit;
        private System.Windows.Forms.BindingSource reservationDetailBindingSource;
        private DevExpress.XtraEditors.TextEdit description2TextEdit;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reservationItemNumberPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit usageItemNumberPopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit usageCribBinPopupGridEdit;
        private DevExpress.XtraEditors.LookUpEdit usageTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit originalItemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit reservationActualQuantityTextEdit;
        private DevExpress.XtraEditors.LookUpEdit ovrOrderOptionLookUpEdit;
        private DevExpress.XtraEditors.MemoEdit reservationDetailCommentsMemoEdit;
        private DevExpress.XtraEditors.SpinEdit reservationPrioritySpinEdit;
        private DevExpress.XtraEditors.LookUpEdit reservationDetailStatusLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reservationCribBinPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.TextEdit originalItemDescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit usageItemDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.ButtonEdit reservationDetailNoTextEdit;
    }
}
