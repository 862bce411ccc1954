namespace ValviVik.CribMaster.UI.Controls
{
    partial class BinQuantityChangeControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.binQuantityChangerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.consignmentOptionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.commentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.lotNumberLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.lotNumberBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.reasonCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.newBinQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.adjustmentAmountSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.upDateLastCountedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.unitCOstTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.includeAdjustmentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.adjustedUsageTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.currentUsageTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.plantQuanityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.oldBinQuanityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cribBinTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.binQuantityChangerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consignmentOptionRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newBinQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentAmountSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDateLastCountedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitCOstTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeAdjustmentCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustedUsageTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentUsageTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plantQuanityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldBinQuanityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
            this.SuspendLayout();
            // 
            // binQuantityChangerBindingSource
            // 
            this.binQuantityChangerBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.BinQuantityChanger);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.binQuantityChangerBindingSource, true);
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.consignmentOptionRadioGroup);
            this.mainLayoutControl.Controls.Add(this.commentMemoEdit);
            this.mainLayoutControl.Controls.Add(this.lotNumberLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.reasonCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.newBinQuantitySpinEdit);
            this.mainLayoutControl.Controls.Add(this.adjustmentAmountSpinEdit);
            this.mainLayoutControl.Controls.Add(this.upDateLastCountedCheckEdit);
            this.mainLayoutControl.Controls.Add(this.unitCOstTextEdit);
            this.mainLayoutControl.Controls.Add(this.includeAdjustmentCheckEdit);
            this.mainLayoutControl.Controls.Add(this.adjustedUsageTextEdit);
            this.mainLayoutControl.Controls.Add(this.currentUsageTextEdit);
            this.mainLayoutControl.Controls.Add(this.plantQuanityTextEdit);
            this.mainLayoutControl.Controls.Add(this.oldBinQuanityTextEdit);
            this.mainLayoutControl.Controls.Add(this.descriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.itemNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.cribBinTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(605, 373);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // consignmentOptionRadioGroup
            // 
            this.consignmentOptionRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "ConsignmentOption", true));
            this.consignmentOptionRadioGroup.Location = new System.Drawing.Point(117, 286);
            this.consignmentOptionRadioGroup.Name = "consignmentOptionRadioGroup";
            this.consignmentOptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Default (FIFO)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Apply adjustment to non-consigned inventory"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Apply adjustment to consigned inventory")});
            this.consignmentOptionRadioGroup.Size = new System.Drawing.Size(476, 75);
            this.consignmentOptionRadioGroup.StyleController = this.mainLayoutControl;
            this.consignmentOptionRadioGroup.TabIndex = 28;
            // 
            // commentMemoEdit
            // 
            this.commentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "Comment", true));
            this.commentMemoEdit.Location = new System.Drawing.Point(117, 204);
            this.commentMemoEdit.Name = "commentMemoEdit";
            this.commentMemoEdit.Size = new System.Drawing.Size(476, 78);
            this.commentMemoEdit.StyleController = this.mainLayoutControl;
            this.commentMemoEdit.TabIndex = 27;
            // 
            // lotNumberLookUpEdit
            // 
            this.lotNumberLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "LotNo", true));
            this.lotNumberLookUpEdit.Location = new System.Drawing.Point(117, 60);
            this.lotNumberLookUpEdit.Name = "lotNumberLookUpEdit";
            this.lotNumberLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lotNumberLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Add new lot number", null, null, true)});
            this.lotNumberLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LotNumberMember", "Lot Number"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LotTotalQuantity", "Quantity"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LotExpirationDate", "Expiration")});
            this.lotNumberLookUpEdit.Properties.DataSource = this.lotNumberBindingSource;
            this.lotNumberLookUpEdit.Properties.DisplayMember = "LotNumberMember";
            this.lotNumberLookUpEdit.Properties.NullText = "";
            this.lotNumberLookUpEdit.Properties.ValueMember = "LotNo";
            this.lotNumberLookUpEdit.Size = new System.Drawing.Size(277, 20);
            this.lotNumberLookUpEdit.StyleController = this.mainLayoutControl;
            this.lotNumberLookUpEdit.TabIndex = 26;
            this.lotNumberLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lotNumberLookUpEdit_ButtonClick);
            // 
            // lotNumberBindingSource
            // 
            this.lotNumberBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.LotNumber);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.lotNumberBindingSource, false);
            // 
            // reasonCodeLookUpEdit
            // 
            this.reasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "ReasonCode", true));
            this.reasonCodeLookUpEdit.Location = new System.Drawing.Point(117, 180);
            this.reasonCodeLookUpEdit.Name = "reasonCodeLookUpEdit";
            this.reasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.reasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonCode", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonDescription", "Description")});
            this.reasonCodeLookUpEdit.Properties.DataSource = this.reasonCodeBindingSource;
            this.reasonCodeLookUpEdit.Properties.NullText = "";
            this.reasonCodeLookUpEdit.Properties.ValueMember = "TransReasonCode";
            this.reasonCodeLookUpEdit.Size = new System.Drawing.Size(184, 20);
            this.reasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.reasonCodeLookUpEdit.TabIndex = 24;
            this.reasonCodeLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reasonCodeLookUpEdit_ButtonClick);
            // 
            // reasonCodeBindingSource
            // 
            this.reasonCodeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ReasonCode);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.reasonCodeBindingSource, false);
            // 
            // newBinQuantitySpinEdit
            // 
            this.newBinQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "NewBinQuantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.newBinQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.newBinQuantitySpinEdit.Location = new System.Drawing.Point(117, 108);
            this.newBinQuantitySpinEdit.Name = "newBinQuantitySpinEdit";
            this.newBinQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.newBinQuantitySpinEdit.Properties.DisplayFormat.FormatString = "n0";
            this.newBinQuantitySpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.newBinQuantitySpinEdit.Size = new System.Drawing.Size(188, 20);
            this.newBinQuantitySpinEdit.StyleController = this.mainLayoutControl;
            this.newBinQuantitySpinEdit.TabIndex = 22;
            // 
            // adjustmentAmountSpinEdit
            // 
            this.adjustmentAmountSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "AdjustmentAmount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.adjustmentAmountSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.adjustmentAmountSpinEdit.Location = new System.Drawing.Point(414, 108);
            this.adjustmentAmountSpinEdit.Name = "adjustmentAmountSpinEdit";
            this.adjustmentAmountSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.adjustmentAmountSpinEdit.Properties.DisplayFormat.FormatString = "n0";
            this.adjustmentAmountSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.adjustmentAmountSpinEdit.Size = new System.Drawing.Size(179, 20);
            this.adjustmentAmountSpinEdit.StyleController = this.mainLayoutControl;
            this.adjustmentAmountSpinEdit.TabIndex = 21;
            // 
            // upDateLastCountedCheckEdit
            // 
            this.upDateLastCountedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "UpdateLastCount", true));
            this.upDateLastCountedCheckEdit.Location = new System.Drawing.Point(305, 180);
            this.upDateLastCountedCheckEdit.Name = "upDateLastCountedCheckEdit";
            this.upDateLastCountedCheckEdit.Properties.Caption = "Update date last count/cycle count date for bin";
            this.upDateLastCountedCheckEdit.Size = new System.Drawing.Size(288, 19);
            this.upDateLastCountedCheckEdit.StyleController = this.mainLayoutControl;
            this.upDateLastCountedCheckEdit.TabIndex = 19;
            // 
            // unitCOstTextEdit
            // 
            this.unitCOstTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "UnitCOst", true));
            this.unitCOstTextEdit.Location = new System.Drawing.Point(415, 156);
            this.unitCOstTextEdit.Name = "unitCOstTextEdit";
            this.unitCOstTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.unitCOstTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.unitCOstTextEdit.Size = new System.Drawing.Size(178, 20);
            this.unitCOstTextEdit.StyleController = this.mainLayoutControl;
            this.unitCOstTextEdit.TabIndex = 17;
            this.unitCOstTextEdit.Validated += new System.EventHandler(this.CostChanged);
            // 
            // includeAdjustmentCheckEdit
            // 
            this.includeAdjustmentCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "IncludeAdjustment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.includeAdjustmentCheckEdit.Location = new System.Drawing.Point(12, 156);
            this.includeAdjustmentCheckEdit.Name = "includeAdjustmentCheckEdit";
            this.includeAdjustmentCheckEdit.Properties.Caption = "Include adjustment in usage calculations";
            this.includeAdjustmentCheckEdit.Size = new System.Drawing.Size(294, 19);
            this.includeAdjustmentCheckEdit.StyleController = this.mainLayoutControl;
            this.includeAdjustmentCheckEdit.TabIndex = 16;
            // 
            // adjustedUsageTextEdit
            // 
            this.adjustedUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "AdjustedUsage", true));
            this.adjustedUsageTextEdit.Location = new System.Drawing.Point(415, 132);
            this.adjustedUsageTextEdit.Name = "adjustedUsageTextEdit";
            this.adjustedUsageTextEdit.Properties.DisplayFormat.FormatString = "n0";
            this.adjustedUsageTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.adjustedUsageTextEdit.Properties.ReadOnly = true;
            this.adjustedUsageTextEdit.Size = new System.Drawing.Size(178, 20);
            this.adjustedUsageTextEdit.StyleController = this.mainLayoutControl;
            this.adjustedUsageTextEdit.TabIndex = 15;
            // 
            // currentUsageTextEdit
            // 
            this.currentUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "CurrentUsage", true));
            this.currentUsageTextEdit.Location = new System.Drawing.Point(117, 132);
            this.currentUsageTextEdit.Name = "currentUsageTextEdit";
            this.currentUsageTextEdit.Properties.DisplayFormat.FormatString = "n0";
            this.currentUsageTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.currentUsageTextEdit.Properties.ReadOnly = true;
            this.currentUsageTextEdit.Size = new System.Drawing.Size(189, 20);
            this.currentUsageTextEdit.StyleController = this.mainLayoutControl;
            this.currentUsageTextEdit.TabIndex = 14;
            // 
            // plantQuanityTextEdit
            // 
            this.plantQuanityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "PlantQuantity", true));
            this.plantQuanityTextEdit.Location = new System.Drawing.Point(414, 84);
            this.plantQuanityTextEdit.Name = "plantQuanityTextEdit";
            this.plantQuanityTextEdit.Properties.DisplayFormat.FormatString = "n0";
            this.plantQuanityTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.plantQuanityTextEdit.Properties.ReadOnly = true;
            this.plantQuanityTextEdit.Size = new System.Drawing.Size(179, 20);
            this.plantQuanityTextEdit.StyleController = this.mainLayoutControl;
            this.plantQuanityTextEdit.TabIndex = 10;
            // 
            // oldBinQuanityTextEdit
            // 
            this.oldBinQuanityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "OldBinQuantity", true));
            this.oldBinQuanityTextEdit.Location = new System.Drawing.Point(117, 84);
            this.oldBinQuanityTextEdit.Name = "oldBinQuanityTextEdit";
            this.oldBinQuanityTextEdit.Properties.DisplayFormat.FormatString = "n0";
            this.oldBinQuanityTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oldBinQuanityTextEdit.Properties.ReadOnly = true;
            this.oldBinQuanityTextEdit.Size = new System.Drawing.Size(188, 20);
            this.oldBinQuanityTextEdit.StyleController = this.mainLayoutControl;
            this.oldBinQuanityTextEdit.TabIndex = 9;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "Description", true));
            this.descriptionTextEdit.Location = new System.Drawing.Point(234, 36);
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            this.descriptionTextEdit.Properties.ReadOnly = true;
            this.descriptionTextEdit.Size = new System.Drawing.Size(359, 20);
            this.descriptionTextEdit.StyleController = this.mainLayoutControl;
            this.descriptionTextEdit.TabIndex = 7;
            // 
            // itemNumberTextEdit
            // 
            this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "ItemNumber", true));
            this.itemNumberTextEdit.Location = new System.Drawing.Point(117, 36);
            this.itemNumberTextEdit.Name = "itemNumberTextEdit";
            this.itemNumberTextEdit.Properties.ReadOnly = true;
            this.itemNumberTextEdit.Size = new System.Drawing.Size(113, 20);
            this.itemNumberTextEdit.StyleController = this.mainLayoutControl;
            this.itemNumberTextEdit.TabIndex = 6;
            // 
            // cribBinTextEdit
            // 
            this.cribBinTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.binQuantityChangerBindingSource, "CribBin", true));
            this.cribBinTextEdit.Location = new System.Drawing.Point(117, 12);
            this.cribBinTextEdit.Name = "cribBinTextEdit";
            this.cribBinTextEdit.Properties.ReadOnly = true;
            this.cribBinTextEdit.Size = new System.Drawing.Size(113, 20);
            this.cribBinTextEdit.StyleController = this.mainLayoutControl;
            this.cribBinTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem11,
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem15,
            this.layoutControlItem7,
            this.emptySpaceItem1,
            this.layoutControlItem17,
            this.layoutControlItem9,
            this.layoutControlItem14,
            this.layoutControlItem5,
            this.layoutControlItem8,
            this.layoutControlItem16,
            this.emptySpaceItem2});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(605, 373);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cribBinTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Crib Bin:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(222, 24);
            this.layoutControlItem2.Text = "Crib Bin:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.itemNumberTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Item Number:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(222, 24);
            this.layoutControlItem3.Text = "Item Number:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.descriptionTextEdit;
            this.layoutControlItem4.CustomizationFormText = "Description:";
            this.layoutControlItem4.Location = new System.Drawing.Point(222, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(363, 24);
            this.layoutControlItem4.Text = "Description:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.oldBinQuanityTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Old Bin Quantity:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(297, 24);
            this.layoutControlItem6.Text = "Old Bin Quantity:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.currentUsageTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Current Usage:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(298, 24);
            this.layoutControlItem11.Text = "Current Usage:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.adjustedUsageTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Adjusted Usage:";
            this.layoutControlItem10.Location = new System.Drawing.Point(298, 120);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(287, 24);
            this.layoutControlItem10.Text = "Adjusted Usage:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.includeAdjustmentCheckEdit;
            this.layoutControlItem12.CustomizationFormText = "Include Adjustment:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(298, 24);
            this.layoutControlItem12.Text = "Include Adjustment:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.unitCOstTextEdit;
            this.layoutControlItem13.CustomizationFormText = "Unit Cost:";
            this.layoutControlItem13.Location = new System.Drawing.Point(298, 144);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(287, 24);
            this.layoutControlItem13.Text = "Unit Cost:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.upDateLastCountedCheckEdit;
            this.layoutControlItem15.CustomizationFormText = "Up Date Last Counted:";
            this.layoutControlItem15.Location = new System.Drawing.Point(293, 168);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(292, 24);
            this.layoutControlItem15.Text = "Up Date Last Counted:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.plantQuanityTextEdit;
            this.layoutControlItem7.CustomizationFormText = "Plant Quanity:";
            this.layoutControlItem7.Location = new System.Drawing.Point(297, 72);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(288, 24);
            this.layoutControlItem7.Text = "Plant Quantity:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(101, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(222, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(363, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.adjustmentAmountSpinEdit;
            this.layoutControlItem17.CustomizationFormText = "Adjustment Amount:";
            this.layoutControlItem17.Location = new System.Drawing.Point(297, 96);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(288, 24);
            this.layoutControlItem17.Text = "Adjustment Amount:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.newBinQuantitySpinEdit;
            this.layoutControlItem9.CustomizationFormText = "New Bin Quantity:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(297, 24);
            this.layoutControlItem9.Text = "New Bin Quantity:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.reasonCodeLookUpEdit;
            this.layoutControlItem14.CustomizationFormText = "Reason Code:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(293, 24);
            this.layoutControlItem14.Text = "Reason Code:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lotNumberLookUpEdit;
            this.layoutControlItem5.CustomizationFormText = "Lot Number:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(386, 24);
            this.layoutControlItem5.Text = "Lot Number:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.commentMemoEdit;
            this.layoutControlItem8.CustomizationFormText = "Comment:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(585, 82);
            this.layoutControlItem8.Text = "Comment:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.consignmentOptionRadioGroup;
            this.layoutControlItem16.CustomizationFormText = "Consignment Option:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 274);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(585, 79);
            this.layoutControlItem16.Text = "Consignment Option:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(101, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(386, 48);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(199, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bindingSourceRefresh1
            // 
            this.bindingSourceRefresh1.Host = this;
            // 
            // BinQuantityChangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BinQuantityChangeControl";
            this.Size = new System.Drawing.Size(605, 373);
            ((System.ComponentModel.ISupportInitialize)(this.binQuantityChangerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consignmentOptionRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotNumberBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonCodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newBinQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentAmountSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDateLastCountedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitCOstTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeAdjustmentCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustedUsageTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentUsageTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plantQuanityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldBinQuanityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribBinTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource binQuantityChangerBindingSource;
        private DevExpress.XtraEditors.TextEdit descriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit cribBinTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.TextEdit oldBinQuanityTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.TextEdit plantQuanityTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.TextEdit currentUsageTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.TextEdit adjustedUsageTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.TextEdit unitCOstTextEdit;
        private DevExpress.XtraEditors.CheckEdit includeAdjustmentCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.CheckEdit upDateLastCountedCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SpinEdit newBinQuantitySpinEdit;
        private DevExpress.XtraEditors.SpinEdit adjustmentAmountSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.LookUpEdit reasonCodeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.LookUpEdit lotNumberLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private System.Windows.Forms.BindingSource lotNumberBindingSource;
        private System.Windows.Forms.BindingSource reasonCodeBindingSource;
        private DevExpress.XtraEditors.MemoEdit commentMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.RadioGroup consignmentOptionRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
