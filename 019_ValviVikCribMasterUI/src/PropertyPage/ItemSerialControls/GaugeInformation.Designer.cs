namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    partial class GaugeInformation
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
            this.certifyIntervalTypeLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.inventryGaugeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ovrMaxInactiveDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.gaugeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ovrReminderDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ovrCertifyIntervalSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.usageBeforeNextCertifyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ovrCertifyIntervalTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.specialCertifyDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.itemDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reminderDaysTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyIntervalBaseDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.usageSinceLastCertifyButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditStatus = new DevExpress.XtraEditors.TextEdit();
            this.dateOutOfServiceDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.nextCertifyDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.inactiveDaysButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.maxInactiveDaysTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ovrUsageBeforeNextCertifySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.delayedDatingOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.lastCertifyDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.statusDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.itemSerialBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalTypeLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventryGaugeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrMaxInactiveDaysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrReminderDaysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrCertifyIntervalSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageBeforeNextCertifyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrCertifyIntervalTypeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCertifyDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCertifyDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescription1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reminderDaysTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalBaseDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalBaseDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageSinceLastCertifyButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOutOfServiceDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOutOfServiceDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextCertifyDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextCertifyDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inactiveDaysButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxInactiveDaysTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrUsageBeforeNextCertifySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayedDatingOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCertifyDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCertifyDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.mainLayoutControl.Controls.Add(this.certifyIntervalTypeLookupEdit);
            this.mainLayoutControl.Controls.Add(this.ovrMaxInactiveDaysSpinEdit);
            this.mainLayoutControl.Controls.Add(this.ovrReminderDaysSpinEdit);
            this.mainLayoutControl.Controls.Add(this.ovrCertifyIntervalSpinEdit);
            this.mainLayoutControl.Controls.Add(this.usageBeforeNextCertifyTextEdit);
            this.mainLayoutControl.Controls.Add(this.ovrCertifyIntervalTypeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.specialCertifyDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.itemDescription1TextEdit);
            this.mainLayoutControl.Controls.Add(this.certifyIntervalTextEdit);
            this.mainLayoutControl.Controls.Add(this.reminderDaysTextEdit);
            this.mainLayoutControl.Controls.Add(this.certifyIntervalBaseDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.usageSinceLastCertifyButtonEdit);
            this.mainLayoutControl.Controls.Add(this.textEditStatus);
            this.mainLayoutControl.Controls.Add(this.dateOutOfServiceDateEdit);
            this.mainLayoutControl.Controls.Add(this.nextCertifyDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.inactiveDaysButtonEdit);
            this.mainLayoutControl.Controls.Add(this.maxInactiveDaysTextEdit);
            this.mainLayoutControl.Controls.Add(this.ovrUsageBeforeNextCertifySpinEdit);
            this.mainLayoutControl.Controls.Add(this.delayedDatingOptionCheckEdit);
            this.mainLayoutControl.Controls.Add(this.lastCertifyDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.statusDateDateEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(484, 412);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // certifyIntervalTypeLookupEdit
            // 
            this.certifyIntervalTypeLookupEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyIntervalType", true));
            this.certifyIntervalTypeLookupEdit.Location = new System.Drawing.Point(225, 236);
            this.certifyIntervalTypeLookupEdit.Margin = new System.Windows.Forms.Padding(2);
            this.certifyIntervalTypeLookupEdit.Name = "certifyIntervalTypeLookupEdit";
            this.certifyIntervalTypeLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null)});
            this.certifyIntervalTypeLookupEdit.Properties.DisplayMember = "Value";
            this.certifyIntervalTypeLookupEdit.Properties.DropDownRows = 1;
            this.certifyIntervalTypeLookupEdit.Properties.HideSelection = false;
            this.certifyIntervalTypeLookupEdit.Properties.NullText = "";
            this.certifyIntervalTypeLookupEdit.Properties.ReadOnly = true;
            this.certifyIntervalTypeLookupEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.certifyIntervalTypeLookupEdit.Properties.ValueMember = "Key";
            this.certifyIntervalTypeLookupEdit.Size = new System.Drawing.Size(57, 20);
            this.certifyIntervalTypeLookupEdit.StyleController = this.mainLayoutControl;
            this.certifyIntervalTypeLookupEdit.TabIndex = 46;
            // 
            // inventryGaugeBindingSource
            // 
            this.inventryGaugeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.InventryGauge);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.inventryGaugeBindingSource, true);
            // 
            // ovrMaxInactiveDaysSpinEdit
            // 
            this.ovrMaxInactiveDaysSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "OvrMaxInactiveDays", true));
            this.ovrMaxInactiveDaysSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ovrMaxInactiveDaysSpinEdit.Location = new System.Drawing.Point(293, 317);
            this.ovrMaxInactiveDaysSpinEdit.Name = "ovrMaxInactiveDaysSpinEdit";
            this.ovrMaxInactiveDaysSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrMaxInactiveDaysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ovrMaxInactiveDaysSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.ovrMaxInactiveDaysSpinEdit.StyleController = this.mainLayoutControl;
            this.ovrMaxInactiveDaysSpinEdit.TabIndex = 45;
            this.ovrMaxInactiveDaysSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteSetToNull);
            // 
            // gaugeBindingSource
            // 
            this.gaugeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Gauge);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.gaugeBindingSource, true);
            // 
            // ovrReminderDaysSpinEdit
            // 
            this.ovrReminderDaysSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "OvrReminderDays", true));
            this.ovrReminderDaysSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ovrReminderDaysSpinEdit.Location = new System.Drawing.Point(293, 290);
            this.ovrReminderDaysSpinEdit.Name = "ovrReminderDaysSpinEdit";
            this.ovrReminderDaysSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrReminderDaysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ovrReminderDaysSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.ovrReminderDaysSpinEdit.StyleController = this.mainLayoutControl;
            this.ovrReminderDaysSpinEdit.TabIndex = 44;
            this.ovrReminderDaysSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteSetToNull);
            // 
            // ovrCertifyIntervalSpinEdit
            // 
            this.ovrCertifyIntervalSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "OvrCertifyInterval", true));
            this.ovrCertifyIntervalSpinEdit.EditValue = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.ovrCertifyIntervalSpinEdit.Location = new System.Drawing.Point(293, 236);
            this.ovrCertifyIntervalSpinEdit.Name = "ovrCertifyIntervalSpinEdit";
            this.ovrCertifyIntervalSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrCertifyIntervalSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ovrCertifyIntervalSpinEdit.Properties.Mask.EditMask = "n0";
            this.ovrCertifyIntervalSpinEdit.Properties.MaxValue = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.ovrCertifyIntervalSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ovrCertifyIntervalSpinEdit.Size = new System.Drawing.Size(87, 20);
            this.ovrCertifyIntervalSpinEdit.StyleController = this.mainLayoutControl;
            this.ovrCertifyIntervalSpinEdit.TabIndex = 42;
            this.ovrCertifyIntervalSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.onCertifyInterval_ButtonClick);
            // 
            // usageBeforeNextCertifyTextEdit
            // 
            this.usageBeforeNextCertifyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "UsageBeforeNextCertify", true));
            this.usageBeforeNextCertifyTextEdit.Location = new System.Drawing.Point(152, 263);
            this.usageBeforeNextCertifyTextEdit.Name = "usageBeforeNextCertifyTextEdit";
            this.usageBeforeNextCertifyTextEdit.Properties.ReadOnly = true;
            this.usageBeforeNextCertifyTextEdit.Size = new System.Drawing.Size(130, 20);
            this.usageBeforeNextCertifyTextEdit.StyleController = this.mainLayoutControl;
            this.usageBeforeNextCertifyTextEdit.TabIndex = 41;
            // 
            // ovrCertifyIntervalTypeLookUpEdit
            // 
            this.ovrCertifyIntervalTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "OvrCertifyIntervalType", true));
            this.ovrCertifyIntervalTypeLookUpEdit.Location = new System.Drawing.Point(387, 236);
            this.ovrCertifyIntervalTypeLookUpEdit.Name = "ovrCertifyIntervalTypeLookUpEdit";
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 37, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "", 32, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.DataSource = this.gaugeBindingSource;
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.NullText = "";
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.ShowHeader = false;
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.ovrCertifyIntervalTypeLookUpEdit.Properties.ValueMember = "Key";
            this.ovrCertifyIntervalTypeLookUpEdit.Size = new System.Drawing.Size(89, 20);
            this.ovrCertifyIntervalTypeLookUpEdit.StyleController = this.mainLayoutControl;
            this.ovrCertifyIntervalTypeLookUpEdit.TabIndex = 39;
            this.ovrCertifyIntervalTypeLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.onCertifyInterval_ButtonClick);
            // 
            // specialCertifyDateDateEdit
            // 
            this.specialCertifyDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "SpecialCertifyDate", true));
            this.specialCertifyDateDateEdit.EditValue = null;
            this.specialCertifyDateDateEdit.Location = new System.Drawing.Point(293, 209);
            this.specialCertifyDateDateEdit.Name = "specialCertifyDateDateEdit";
            this.specialCertifyDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.specialCertifyDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.specialCertifyDateDateEdit.Size = new System.Drawing.Size(104, 20);
            this.specialCertifyDateDateEdit.StyleController = this.mainLayoutControl;
            this.specialCertifyDateDateEdit.TabIndex = 38;
            this.specialCertifyDateDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteSetToNull);
            // 
            // itemDescription1TextEdit
            // 
            this.itemDescription1TextEdit.Location = new System.Drawing.Point(5, 5);
            this.itemDescription1TextEdit.Name = "itemDescription1TextEdit";
            this.itemDescription1TextEdit.Properties.ReadOnly = true;
            this.itemDescription1TextEdit.Size = new System.Drawing.Size(475, 20);
            this.itemDescription1TextEdit.StyleController = this.mainLayoutControl;
            this.itemDescription1TextEdit.TabIndex = 33;
            // 
            // certifyIntervalTextEdit
            // 
            this.certifyIntervalTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyInterval", true));
            this.certifyIntervalTextEdit.Location = new System.Drawing.Point(152, 236);
            this.certifyIntervalTextEdit.Name = "certifyIntervalTextEdit";
            this.certifyIntervalTextEdit.Properties.ReadOnly = true;
            this.certifyIntervalTextEdit.Size = new System.Drawing.Size(66, 20);
            this.certifyIntervalTextEdit.StyleController = this.mainLayoutControl;
            this.certifyIntervalTextEdit.TabIndex = 30;
            // 
            // reminderDaysTextEdit
            // 
            this.reminderDaysTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "ReminderDays", true));
            this.reminderDaysTextEdit.Location = new System.Drawing.Point(152, 290);
            this.reminderDaysTextEdit.Name = "reminderDaysTextEdit";
            this.reminderDaysTextEdit.Properties.ReadOnly = true;
            this.reminderDaysTextEdit.Size = new System.Drawing.Size(130, 20);
            this.reminderDaysTextEdit.StyleController = this.mainLayoutControl;
            this.reminderDaysTextEdit.TabIndex = 27;
            // 
            // certifyIntervalBaseDateDateEdit
            // 
            this.certifyIntervalBaseDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "CertifyIntervalBaseDate", true));
            this.certifyIntervalBaseDateDateEdit.EditValue = null;
            this.certifyIntervalBaseDateDateEdit.Location = new System.Drawing.Point(150, 162);
            this.certifyIntervalBaseDateDateEdit.Name = "certifyIntervalBaseDateDateEdit";
            this.certifyIntervalBaseDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.certifyIntervalBaseDateDateEdit.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.certifyIntervalBaseDateDateEdit.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.certifyIntervalBaseDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.certifyIntervalBaseDateDateEdit.Size = new System.Drawing.Size(134, 20);
            this.certifyIntervalBaseDateDateEdit.StyleController = this.mainLayoutControl;
            this.certifyIntervalBaseDateDateEdit.TabIndex = 16;
            this.certifyIntervalBaseDateDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteSetToNull);
            // 
            // usageSinceLastCertifyButtonEdit
            // 
            this.usageSinceLastCertifyButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "UsageSinceLastCertify", true));
            this.usageSinceLastCertifyButtonEdit.Location = new System.Drawing.Point(381, 52);
            this.usageSinceLastCertifyButtonEdit.Name = "usageSinceLastCertifyButtonEdit";
            this.usageSinceLastCertifyButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.usageSinceLastCertifyButtonEdit.Properties.ReadOnly = true;
            this.usageSinceLastCertifyButtonEdit.Size = new System.Drawing.Size(97, 20);
            this.usageSinceLastCertifyButtonEdit.StyleController = this.mainLayoutControl;
            this.usageSinceLastCertifyButtonEdit.TabIndex = 13;
            this.usageSinceLastCertifyButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.usageSinceLastCertifyButtonEdit_ButtonClick);
            // 
            // textEditStatus
            // 
            this.textEditStatus.Location = new System.Drawing.Point(150, 79);
            this.textEditStatus.Name = "textEditStatus";
            this.textEditStatus.Properties.ReadOnly = true;
            this.textEditStatus.Size = new System.Drawing.Size(81, 20);
            this.textEditStatus.StyleController = this.mainLayoutControl;
            this.textEditStatus.TabIndex = 12;
            // 
            // dateOutOfServiceDateEdit
            // 
            this.dateOutOfServiceDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "DateOutOfService", true));
            this.dateOutOfServiceDateEdit.EditValue = null;
            this.dateOutOfServiceDateEdit.Location = new System.Drawing.Point(381, 106);
            this.dateOutOfServiceDateEdit.Name = "dateOutOfServiceDateEdit";
            this.dateOutOfServiceDateEdit.Properties.ReadOnly = true;
            this.dateOutOfServiceDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateOutOfServiceDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateOutOfServiceDateEdit.Size = new System.Drawing.Size(97, 20);
            this.dateOutOfServiceDateEdit.StyleController = this.mainLayoutControl;
            this.dateOutOfServiceDateEdit.TabIndex = 11;
            // 
            // nextCertifyDateDateEdit
            // 
            this.nextCertifyDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "NextCertifyDate", true));
            this.nextCertifyDateDateEdit.EditValue = null;
            this.nextCertifyDateDateEdit.Location = new System.Drawing.Point(152, 209);
            this.nextCertifyDateDateEdit.Name = "nextCertifyDateDateEdit";
            this.nextCertifyDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.nextCertifyDateDateEdit.Properties.ReadOnly = true;
            this.nextCertifyDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.nextCertifyDateDateEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.nextCertifyDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nextCertifyDateDateEdit.Size = new System.Drawing.Size(130, 20);
            this.nextCertifyDateDateEdit.StyleController = this.mainLayoutControl;
            this.nextCertifyDateDateEdit.TabIndex = 18;
            this.nextCertifyDateDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.nextCertifyDateDateEdit_ButtonClick);
            // 
            // inactiveDaysButtonEdit
            // 
            this.inactiveDaysButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "InactiveDays", true));
            this.inactiveDaysButtonEdit.Location = new System.Drawing.Point(381, 79);
            this.inactiveDaysButtonEdit.Name = "inactiveDaysButtonEdit";
            this.inactiveDaysButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.inactiveDaysButtonEdit.Properties.ReadOnly = true;
            this.inactiveDaysButtonEdit.Size = new System.Drawing.Size(97, 20);
            this.inactiveDaysButtonEdit.StyleController = this.mainLayoutControl;
            this.inactiveDaysButtonEdit.TabIndex = 9;
            this.inactiveDaysButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.inactiveDaysButtonEdit_ButtonClick);
            // 
            // maxInactiveDaysTextEdit
            // 
            this.maxInactiveDaysTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "MaxInactiveDays", true));
            this.maxInactiveDaysTextEdit.Location = new System.Drawing.Point(152, 317);
            this.maxInactiveDaysTextEdit.Name = "maxInactiveDaysTextEdit";
            this.maxInactiveDaysTextEdit.Properties.ReadOnly = true;
            this.maxInactiveDaysTextEdit.Size = new System.Drawing.Size(130, 20);
            this.maxInactiveDaysTextEdit.StyleController = this.mainLayoutControl;
            this.maxInactiveDaysTextEdit.TabIndex = 6;
            // 
            // ovrUsageBeforeNextCertifySpinEdit
            // 
            this.ovrUsageBeforeNextCertifySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "OvrUsageBeforeNextCertify", true));
            this.ovrUsageBeforeNextCertifySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ovrUsageBeforeNextCertifySpinEdit.Location = new System.Drawing.Point(293, 263);
            this.ovrUsageBeforeNextCertifySpinEdit.Name = "ovrUsageBeforeNextCertifySpinEdit";
            this.ovrUsageBeforeNextCertifySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrUsageBeforeNextCertifySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ovrUsageBeforeNextCertifySpinEdit.Size = new System.Drawing.Size(72, 20);
            this.ovrUsageBeforeNextCertifySpinEdit.StyleController = this.mainLayoutControl;
            this.ovrUsageBeforeNextCertifySpinEdit.TabIndex = 43;
            this.ovrUsageBeforeNextCertifySpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDeleteSetToNull);
            // 
            // delayedDatingOptionCheckEdit
            // 
            this.delayedDatingOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "DelayedDatingOption", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this.delayedDatingOptionCheckEdit.Location = new System.Drawing.Point(7, 346);
            this.delayedDatingOptionCheckEdit.Name = "delayedDatingOptionCheckEdit";
            this.delayedDatingOptionCheckEdit.Properties.Caption = "Use delayed activation for this gauge.";
            this.delayedDatingOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.delayedDatingOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.delayedDatingOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.delayedDatingOptionCheckEdit.Size = new System.Drawing.Size(471, 19);
            this.delayedDatingOptionCheckEdit.StyleController = this.mainLayoutControl;
            this.delayedDatingOptionCheckEdit.TabIndex = 29;
            // 
            // lastCertifyDateDateEdit
            // 
            this.lastCertifyDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeBindingSource, "LastCertifyDate", true));
            this.lastCertifyDateDateEdit.EditValue = null;
            this.lastCertifyDateDateEdit.Location = new System.Drawing.Point(150, 106);
            this.lastCertifyDateDateEdit.Name = "lastCertifyDateDateEdit";
            this.lastCertifyDateDateEdit.Properties.ReadOnly = true;
            this.lastCertifyDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.lastCertifyDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lastCertifyDateDateEdit.Size = new System.Drawing.Size(81, 20);
            this.lastCertifyDateDateEdit.StyleController = this.mainLayoutControl;
            this.lastCertifyDateDateEdit.TabIndex = 10;
            // 
            // statusDateDateEdit
            // 
            this.statusDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "StatusDate", true));
            this.statusDateDateEdit.EditValue = null;
            this.statusDateDateEdit.Location = new System.Drawing.Point(150, 52);
            this.statusDateDateEdit.Name = "statusDateDateEdit";
            this.statusDateDateEdit.Properties.ReadOnly = true;
            this.statusDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.statusDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.statusDateDateEdit.Size = new System.Drawing.Size(81, 20);
            this.statusDateDateEdit.StyleController = this.mainLayoutControl;
            this.statusDateDateEdit.TabIndex = 5;
            // 
            // itemSerialBindingSource
            // 
            this.itemSerialBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ItemSerial);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.itemSerialBindingSource, true);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlItem17,
            this.emptySpaceItem1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(484, 412);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Status";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem9,
            this.layoutControlItem6,
            this.layoutControlItem1,
            this.layoutControlItem7,
            this.layoutControlItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 27);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(482, 103);
            this.layoutControlGroup1.Tag = "";
            this.layoutControlGroup1.Text = "Status";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.statusDateDateEdit;
            this.layoutControlItem2.CustomizationFormText = "Status Date:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(231, 27);
            this.layoutControlItem2.Text = "Status Date:";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem2.TextToControlDistance = 3;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.usageSinceLastCertifyButtonEdit;
            this.layoutControlItem9.CustomizationFormText = "Usage Since Last Certify:";
            this.layoutControlItem9.Location = new System.Drawing.Point(231, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(247, 27);
            this.layoutControlItem9.Text = "Current Usage:";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem9.TextToControlDistance = 3;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.inactiveDaysButtonEdit;
            this.layoutControlItem6.CustomizationFormText = "Inactive Days:";
            this.layoutControlItem6.Location = new System.Drawing.Point(231, 27);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(247, 27);
            this.layoutControlItem6.Text = "Inactive Days:";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem6.TextToControlDistance = 3;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textEditStatus;
            this.layoutControlItem1.CustomizationFormText = "Status";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(231, 27);
            this.layoutControlItem1.Text = "Status:";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem1.TextToControlDistance = 3;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.lastCertifyDateDateEdit;
            this.layoutControlItem7.CustomizationFormText = "Last Certify Date:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(231, 27);
            this.layoutControlItem7.Text = "Last Calibration:";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem7.TextToControlDistance = 3;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.dateOutOfServiceDateEdit;
            this.layoutControlItem8.CustomizationFormText = "Date Out Of Service:";
            this.layoutControlItem8.Location = new System.Drawing.Point(231, 54);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(247, 27);
            this.layoutControlItem8.Text = "Date Removed From Service:";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem8.TextToControlDistance = 3;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Calibration Schedule";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.emptySpaceItem3,
            this.layoutControlGroup4,
            this.layoutControlGroup3});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 137);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(482, 273);
            this.layoutControlGroup2.Text = "Calibration Schedule";
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.certifyIntervalBaseDateDateEdit;
            this.layoutControlItem10.CustomizationFormText = "Certify Interval Base Date:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(284, 27);
            this.layoutControlItem10.Text = "Base Date:";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem10.TextToControlDistance = 3;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.delayedDatingOptionCheckEdit;
            this.layoutControlItem12.CustomizationFormText = "Delayed Dating Option:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 184);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(478, 67);
            this.layoutControlItem12.Text = "Delayed Dating Option:";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(284, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(194, 27);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup4.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup4.CustomizationFormText = " ";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem22,
            this.layoutControlItem18,
            this.layoutControlItem20,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 27);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(284, 157);
            this.layoutControlGroup4.Text = " Defaults";
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.nextCertifyDateDateEdit;
            this.layoutControlItem13.CustomizationFormText = "Next Calibration Date:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(280, 27);
            this.layoutControlItem13.Text = "Next Calibration Date:";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem13.TextToControlDistance = 3;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.certifyIntervalTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Certify Interval:";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(216, 27);
            this.layoutControlItem22.Text = "Calibration Interval:";
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem22.TextToControlDistance = 3;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.usageBeforeNextCertifyTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Max Usage:";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(280, 27);
            this.layoutControlItem18.Text = "Max Usage:";
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem18.TextToControlDistance = 3;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.reminderDaysTextEdit;
            this.layoutControlItem20.CustomizationFormText = "Reminder Days:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(280, 27);
            this.layoutControlItem20.Text = "Reminder Days:";
            this.layoutControlItem20.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem20.TextToControlDistance = 3;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.maxInactiveDaysTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Max Inactive Days:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 108);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(280, 27);
            this.layoutControlItem3.Text = "Max Inactive Days:";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem3.TextToControlDistance = 3;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.certifyIntervalTypeLookupEdit;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(216, 27);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(64, 27);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup3.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup3.CustomizationFormText = "Override";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem16,
            this.layoutControlItem14,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.emptySpaceItem6});
            this.layoutControlGroup3.Location = new System.Drawing.Point(284, 27);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(194, 157);
            this.layoutControlGroup3.Text = "Override";
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.specialCertifyDateDateEdit;
            this.layoutControlItem25.CustomizationFormText = "Special Certify Date:";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(111, 27);
            this.layoutControlItem25.Tag = " (the ";
            this.layoutControlItem25.Text = "layoutControlItem25";
            this.layoutControlItem25.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.ovrCertifyIntervalTypeLookUpEdit;
            this.layoutControlItem26.CustomizationFormText = "Ovr Certify Interval Type:";
            this.layoutControlItem26.Location = new System.Drawing.Point(94, 27);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(96, 27);
            this.layoutControlItem26.Text = "Ovr Certify Interval Type:";
            this.layoutControlItem26.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.ovrCertifyIntervalSpinEdit;
            this.layoutControlItem16.CustomizationFormText = "Ovr Certify Interval:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(94, 27);
            this.layoutControlItem16.Text = "Ovr Certify Interval:";
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.ovrUsageBeforeNextCertifySpinEdit;
            this.layoutControlItem14.CustomizationFormText = "Ovr Usage Before Next Certify:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem14.Text = "Ovr Usage Before Next Certify:";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.ovrReminderDaysSpinEdit;
            this.layoutControlItem23.CustomizationFormText = "Ovr Reminder Days:";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem23.Text = "Ovr Reminder Days:";
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.ovrMaxInactiveDaysSpinEdit;
            this.layoutControlItem24.CustomizationFormText = "Ovr Max Inactive Days:";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 108);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem24.Text = "Ovr Max Inactive Days:";
            this.layoutControlItem24.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(79, 54);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(111, 27);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(79, 81);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(111, 27);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(79, 108);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(111, 27);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(111, 0);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(79, 27);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.itemDescription1TextEdit;
            this.layoutControlItem17.CustomizationFormText = "Item Description1:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(482, 27);
            this.layoutControlItem17.Text = "Description:";
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 130);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 7);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(6, 7);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(482, 7);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bindingSourceRefresh1
            // 
            this.bindingSourceRefresh1.Host = this;
            // 
            // GaugeInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GaugeInformation";
            this.Size = new System.Drawing.Size(484, 412);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalTypeLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventryGaugeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrMaxInactiveDaysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrReminderDaysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrCertifyIntervalSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageBeforeNextCertifyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrCertifyIntervalTypeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCertifyDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCertifyDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescription1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reminderDaysTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalBaseDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certifyIntervalBaseDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageSinceLastCertifyButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOutOfServiceDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOutOfServiceDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextCertifyDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextCertifyDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inactiveDaysButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxInactiveDaysTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrUsageBeforeNextCertifySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayedDatingOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCertifyDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCertifyDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.DateEdit statusDateDateEdit;
        private System.Windows.Forms.BindingSource itemSerialBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.BindingSource inventryGaugeBindingSource;
        private DevExpress.XtraEditors.ButtonEdit inactiveDaysButtonEdit;
        private System.Windows.Forms.BindingSource gaugeBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.DateEdit dateOutOfServiceDateEdit;
        private DevExpress.XtraEditors.DateEdit lastCertifyDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.ButtonEdit usageSinceLastCertifyButtonEdit;
        private DevExpress.XtraEditors.TextEdit textEditStatus;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.DateEdit nextCertifyDateDateEdit;
        private DevExpress.XtraEditors.DateEdit certifyIntervalBaseDateDateEdit;
        private DevExpress.XtraEditors.TextEdit reminderDaysTextEdit;
        private DevExpress.XtraEditors.CheckEdit delayedDatingOptionCheckEdit;
        private DevExpress.XtraEditors.TextEdit maxInactiveDaysTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit certifyIntervalTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.TextEdit itemDescription1TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.DateEdit specialCertifyDateDateEdit;
        private DevExpress.XtraEditors.LookUpEdit ovrCertifyIntervalTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit usageBeforeNextCertifyTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraEditors.SpinEdit ovrCertifyIntervalSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.SpinEdit ovrMaxInactiveDaysSpinEdit;
        private DevExpress.XtraEditors.SpinEdit ovrReminderDaysSpinEdit;
        private DevExpress.XtraEditors.SpinEdit ovrUsageBeforeNextCertifySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
        private DevExpress.XtraEditors.LookUpEdit certifyIntervalTypeLookupEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
    }
}
