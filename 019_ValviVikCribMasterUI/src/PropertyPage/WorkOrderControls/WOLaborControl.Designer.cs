using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    partial class WOLaborControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.wOLaborCraftCodeGridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
            this.wOLaborBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wOLaborCraftCodeGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wOLaborPayTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.taskDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.estimatedCostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.craftCodeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wODescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOLaborCostOvrNullableTextEdit = new CribMaster.UI.Controls.NullableTextEdit();
            this.wOLaborCostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.setEndTimeToCurrentButton = new DevExpress.XtraEditors.SimpleButton();
            this.setStartTimeToCurrentButton = new DevExpress.XtraEditors.SimpleButton();
            this.durationTimeSpanDurationEdit = new DevExpress.XtraScheduler.UI.DurationEdit();
            this.estimatedDurationTimeSpanDurationEdit = new DevExpress.XtraScheduler.UI.DurationEdit();
            this.wOLaborRateNullableTextEdit = new CribMaster.UI.Controls.NullableTextEdit();
            this.wOLaborDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.wOLaborCommentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.userFieldsControl1 = new CribMaster.UI.Controls.UserFieldsControl();
            this.wOLaborEndTimeDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.wOLaborStartTimeDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.employeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOTaskNoGridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
            this.wOTaskNoGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wOLaborNoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wOLaborEmployeeIDPopupGridEdit = new CribMaster.UI.Controls.PopupGridEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCostCenters = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCraftCodeGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCraftCodeGridLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborPayTypeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.estimatedCostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCostOvrNullableTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTimeSpanDurationEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.estimatedDurationTimeSpanDurationEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborRateNullableTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCommentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEndTimeDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEndTimeDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborStartTimeDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborStartTimeDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskNoGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskNoGridLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEmployeeIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEmployeeIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCostCenters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.mainLayoutControl.Controls.Add(this.wOLaborCraftCodeGridLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborPayTypeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.taskDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.estimatedCostTextEdit);
            this.mainLayoutControl.Controls.Add(this.craftCodeDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wODescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborCostOvrNullableTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborCostTextEdit);
            this.mainLayoutControl.Controls.Add(this.setEndTimeToCurrentButton);
            this.mainLayoutControl.Controls.Add(this.setStartTimeToCurrentButton);
            this.mainLayoutControl.Controls.Add(this.durationTimeSpanDurationEdit);
            this.mainLayoutControl.Controls.Add(this.estimatedDurationTimeSpanDurationEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborRateNullableTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborCommentMemoEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.wOLaborEndTimeDateEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborStartTimeDateEdit);
            this.mainLayoutControl.Controls.Add(this.employeeNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOTaskNoGridLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.wOLaborEmployeeIDPopupGridEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(724, 636);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wOLaborCraftCodeGridLookUpEdit
            // 
            this.wOLaborCraftCodeGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborCraftCode", true));
            this.wOLaborCraftCodeGridLookUpEdit.EditValue = "";
            this.wOLaborCraftCodeGridLookUpEdit.Location = new System.Drawing.Point(99, 76);
            this.wOLaborCraftCodeGridLookUpEdit.Name = "wOLaborCraftCodeGridLookUpEdit";
            this.wOLaborCraftCodeGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOLaborCraftCodeGridLookUpEdit.Properties.NullText = "";
            this.wOLaborCraftCodeGridLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wOLaborCraftCodeGridLookUpEdit.Properties.View = this.wOLaborCraftCodeGridLookUpEditView;
            this.wOLaborCraftCodeGridLookUpEdit.Size = new System.Drawing.Size(140, 22);
            this.wOLaborCraftCodeGridLookUpEdit.StyleController = this.mainLayoutControl;
            this.wOLaborCraftCodeGridLookUpEdit.TabIndex = 30;
            // 
            // wOLaborBindingSource
            // 
            this.wOLaborBindingSource.DataSource = typeof(CribMaster.Data.WOLabor);
            // 
            // wOLaborCraftCodeGridLookUpEditView
            // 
            this.wOLaborCraftCodeGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.wOLaborCraftCodeGridLookUpEditView.Name = "wOLaborCraftCodeGridLookUpEditView";
            this.wOLaborCraftCodeGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.wOLaborCraftCodeGridLookUpEditView.OptionsView.ShowGroupPanel = false;
            // 
            // wOLaborPayTypeLookUpEdit
            // 
            this.wOLaborPayTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborPayType", true));
            this.wOLaborPayTypeLookUpEdit.Location = new System.Drawing.Point(99, 208);
            this.wOLaborPayTypeLookUpEdit.Name = "wOLaborPayTypeLookUpEdit";
            this.wOLaborPayTypeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.wOLaborPayTypeLookUpEdit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.wOLaborPayTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOLaborPayTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Pay Type")});
            this.wOLaborPayTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.wOLaborPayTypeLookUpEdit.Properties.NullText = "";
            this.wOLaborPayTypeLookUpEdit.Properties.ShowHeader = false;
            this.wOLaborPayTypeLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wOLaborPayTypeLookUpEdit.Properties.ValueMember = "Key";
            this.wOLaborPayTypeLookUpEdit.Size = new System.Drawing.Size(148, 22);
            this.wOLaborPayTypeLookUpEdit.StyleController = this.mainLayoutControl;
            this.wOLaborPayTypeLookUpEdit.TabIndex = 28;
            // 
            // taskDescriptionTextEdit
            // 
            this.taskDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "TaskDescription", true));
            this.taskDescriptionTextEdit.Location = new System.Drawing.Point(207, 109);
            this.taskDescriptionTextEdit.Name = "taskDescriptionTextEdit";
            this.taskDescriptionTextEdit.Size = new System.Drawing.Size(511, 22);
            this.taskDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.taskDescriptionTextEdit.TabIndex = 27;
            // 
            // estimatedCostTextEdit
            // 
            this.estimatedCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "EstimatedCost", true));
            this.estimatedCostTextEdit.Location = new System.Drawing.Point(500, 142);
            this.estimatedCostTextEdit.Name = "estimatedCostTextEdit";
            this.estimatedCostTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.estimatedCostTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.estimatedCostTextEdit.Properties.EditFormat.FormatString = "c2";
            this.estimatedCostTextEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.estimatedCostTextEdit.Properties.ReadOnly = true;
            this.estimatedCostTextEdit.Size = new System.Drawing.Size(97, 22);
            this.estimatedCostTextEdit.StyleController = this.mainLayoutControl;
            this.estimatedCostTextEdit.TabIndex = 26;
            // 
            // craftCodeDescriptionTextEdit
            // 
            this.craftCodeDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "CraftCodeDescription", true));
            this.craftCodeDescriptionTextEdit.Location = new System.Drawing.Point(250, 76);
            this.craftCodeDescriptionTextEdit.Name = "craftCodeDescriptionTextEdit";
            this.craftCodeDescriptionTextEdit.Properties.ReadOnly = true;
            this.craftCodeDescriptionTextEdit.Size = new System.Drawing.Size(468, 22);
            this.craftCodeDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.craftCodeDescriptionTextEdit.TabIndex = 25;
            // 
            // wODescriptionTextEdit
            // 
            this.wODescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WODescription", true));
            this.wODescriptionTextEdit.Location = new System.Drawing.Point(224, 7);
            this.wODescriptionTextEdit.Name = "wODescriptionTextEdit";
            this.wODescriptionTextEdit.Properties.ReadOnly = true;
            this.wODescriptionTextEdit.Size = new System.Drawing.Size(314, 22);
            this.wODescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.wODescriptionTextEdit.TabIndex = 24;
            // 
            // wOIDTextEdit
            // 
            this.wOIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOID", true));
            this.wOIDTextEdit.Location = new System.Drawing.Point(99, 7);
            this.wOIDTextEdit.Name = "wOIDTextEdit";
            this.wOIDTextEdit.Properties.ReadOnly = true;
            this.wOIDTextEdit.Size = new System.Drawing.Size(114, 22);
            this.wOIDTextEdit.StyleController = this.mainLayoutControl;
            this.wOIDTextEdit.TabIndex = 23;
            // 
            // wOLaborCostOvrNullableTextEdit
            // 
            this.wOLaborCostOvrNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborCostOvr", true));
            this.wOLaborCostOvrNullableTextEdit.Location = new System.Drawing.Point(500, 175);
            this.wOLaborCostOvrNullableTextEdit.Name = "wOLaborCostOvrNullableTextEdit";
            this.wOLaborCostOvrNullableTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOLaborCostOvrNullableTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOLaborCostOvrNullableTextEdit.Size = new System.Drawing.Size(97, 22);
            this.wOLaborCostOvrNullableTextEdit.StyleController = this.mainLayoutControl;
            this.wOLaborCostOvrNullableTextEdit.TabIndex = 22;
            // 
            // wOLaborCostTextEdit
            // 
            this.wOLaborCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborCost", true));
            this.wOLaborCostTextEdit.Location = new System.Drawing.Point(299, 175);
            this.wOLaborCostTextEdit.Name = "wOLaborCostTextEdit";
            this.wOLaborCostTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOLaborCostTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOLaborCostTextEdit.Properties.EditFormat.FormatString = "c2";
            this.wOLaborCostTextEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOLaborCostTextEdit.Properties.ReadOnly = true;
            this.wOLaborCostTextEdit.Size = new System.Drawing.Size(98, 22);
            this.wOLaborCostTextEdit.StyleController = this.mainLayoutControl;
            this.wOLaborCostTextEdit.TabIndex = 21;
            // 
            // setEndTimeToCurrentButton
            // 
            this.setEndTimeToCurrentButton.Location = new System.Drawing.Point(343, 277);
            this.setEndTimeToCurrentButton.Name = "setEndTimeToCurrentButton";
            this.setEndTimeToCurrentButton.Size = new System.Drawing.Size(144, 25);
            this.setEndTimeToCurrentButton.StyleController = this.mainLayoutControl;
            this.setEndTimeToCurrentButton.TabIndex = 20;
            this.setEndTimeToCurrentButton.Text = "<-- S&et Current Time";
            this.setEndTimeToCurrentButton.Click += new System.EventHandler(this.setEndTimeToCurrentButton_Click);
            // 
            // setStartTimeToCurrentButton
            // 
            this.setStartTimeToCurrentButton.Location = new System.Drawing.Point(343, 241);
            this.setStartTimeToCurrentButton.Name = "setStartTimeToCurrentButton";
            this.setStartTimeToCurrentButton.Size = new System.Drawing.Size(144, 25);
            this.setStartTimeToCurrentButton.StyleController = this.mainLayoutControl;
            this.setStartTimeToCurrentButton.TabIndex = 19;
            this.setStartTimeToCurrentButton.Text = "<-- Set &Current Time";
            this.setStartTimeToCurrentButton.Click += new System.EventHandler(this.setStartTimeToCurrentButton_Click);
            // 
            // durationTimeSpanDurationEdit
            // 
            this.durationTimeSpanDurationEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "DurationTimeSpan", true));
            this.durationTimeSpanDurationEdit.Location = new System.Drawing.Point(99, 175);
            this.durationTimeSpanDurationEdit.Name = "durationTimeSpanDurationEdit";
            this.durationTimeSpanDurationEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.durationTimeSpanDurationEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.durationTimeSpanDurationEdit.Size = new System.Drawing.Size(97, 22);
            this.durationTimeSpanDurationEdit.StyleController = this.mainLayoutControl;
            this.durationTimeSpanDurationEdit.TabIndex = 17;
            this.durationTimeSpanDurationEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.wOLaborStartTimeDateEdit_ParseEditValue);
            // 
            // estimatedDurationTimeSpanDurationEdit
            // 
            this.estimatedDurationTimeSpanDurationEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "EstimatedDurationTimeSpan", true));
            this.estimatedDurationTimeSpanDurationEdit.Location = new System.Drawing.Point(99, 142);
            this.estimatedDurationTimeSpanDurationEdit.Name = "estimatedDurationTimeSpanDurationEdit";
            this.estimatedDurationTimeSpanDurationEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.estimatedDurationTimeSpanDurationEdit.Size = new System.Drawing.Size(97, 22);
            this.estimatedDurationTimeSpanDurationEdit.StyleController = this.mainLayoutControl;
            this.estimatedDurationTimeSpanDurationEdit.TabIndex = 16;
            this.estimatedDurationTimeSpanDurationEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.wOLaborStartTimeDateEdit_ParseEditValue);
            // 
            // wOLaborRateNullableTextEdit
            // 
            this.wOLaborRateNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborRate", true));
            this.wOLaborRateNullableTextEdit.Location = new System.Drawing.Point(299, 142);
            this.wOLaborRateNullableTextEdit.Name = "wOLaborRateNullableTextEdit";
            this.wOLaborRateNullableTextEdit.Properties.DisplayFormat.FormatString = "c2";
            this.wOLaborRateNullableTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.wOLaborRateNullableTextEdit.Size = new System.Drawing.Size(98, 22);
            this.wOLaborRateNullableTextEdit.StyleController = this.mainLayoutControl;
            this.wOLaborRateNullableTextEdit.TabIndex = 15;
            // 
            // wOLaborDateDateEdit
            // 
            this.wOLaborDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborDate", true));
            this.wOLaborDateDateEdit.EditValue = null;
            this.wOLaborDateDateEdit.Location = new System.Drawing.Point(99, 313);
            this.wOLaborDateDateEdit.Name = "wOLaborDateDateEdit";
            this.wOLaborDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOLaborDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.wOLaborDateDateEdit.Size = new System.Drawing.Size(142, 22);
            this.wOLaborDateDateEdit.StyleController = this.mainLayoutControl;
            this.wOLaborDateDateEdit.TabIndex = 14;
            // 
            // wOLaborCommentMemoEdit
            // 
            this.wOLaborCommentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborComment", true));
            this.wOLaborCommentMemoEdit.Location = new System.Drawing.Point(99, 346);
            this.wOLaborCommentMemoEdit.Name = "wOLaborCommentMemoEdit";
            this.wOLaborCommentMemoEdit.Size = new System.Drawing.Size(619, 234);
            this.wOLaborCommentMemoEdit.StyleController = this.mainLayoutControl;
            this.wOLaborCommentMemoEdit.TabIndex = 13;
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(7, 612);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 18);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 18);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(711, 18);
            this.userFieldsControl1.TabIndex = 12;
            this.userFieldsControl1.UserTableContext = CribMaster.Data.Util.UserTableInfo.context.WOLabor;
            this.userFieldsControl1.UserTableContextIndex = 2;
            this.userFieldsControl1.VisibilityIndex = 0;
            // 
            // wOLaborEndTimeDateEdit
            // 
            this.wOLaborEndTimeDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborEndTime", true));
            this.wOLaborEndTimeDateEdit.EditValue = null;
            this.wOLaborEndTimeDateEdit.Location = new System.Drawing.Point(99, 277);
            this.wOLaborEndTimeDateEdit.Name = "wOLaborEndTimeDateEdit";
            this.wOLaborEndTimeDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOLaborEndTimeDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.wOLaborEndTimeDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.wOLaborEndTimeDateEdit.Properties.EditFormat.FormatString = "g";
            this.wOLaborEndTimeDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.wOLaborEndTimeDateEdit.Properties.Mask.EditMask = "g";
            this.wOLaborEndTimeDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.wOLaborEndTimeDateEdit.Size = new System.Drawing.Size(233, 22);
            this.wOLaborEndTimeDateEdit.StyleController = this.mainLayoutControl;
            this.wOLaborEndTimeDateEdit.TabIndex = 11;
            // 
            // wOLaborStartTimeDateEdit
            // 
            this.wOLaborStartTimeDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborStartTime", true));
            this.wOLaborStartTimeDateEdit.EditValue = null;
            this.wOLaborStartTimeDateEdit.Location = new System.Drawing.Point(99, 241);
            this.wOLaborStartTimeDateEdit.Name = "wOLaborStartTimeDateEdit";
            this.wOLaborStartTimeDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOLaborStartTimeDateEdit.Properties.DisplayFormat.FormatString = "g";
            this.wOLaborStartTimeDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.wOLaborStartTimeDateEdit.Properties.EditFormat.FormatString = "g";
            this.wOLaborStartTimeDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.wOLaborStartTimeDateEdit.Properties.Mask.EditMask = "g";
            this.wOLaborStartTimeDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.wOLaborStartTimeDateEdit.Size = new System.Drawing.Size(233, 22);
            this.wOLaborStartTimeDateEdit.StyleController = this.mainLayoutControl;
            this.wOLaborStartTimeDateEdit.TabIndex = 10;
            // 
            // employeeNameTextEdit
            // 
            this.employeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "EmployeeName", true));
            this.employeeNameTextEdit.Location = new System.Drawing.Point(250, 40);
            this.employeeNameTextEdit.Name = "employeeNameTextEdit";
            this.employeeNameTextEdit.Properties.ReadOnly = true;
            this.employeeNameTextEdit.Size = new System.Drawing.Size(468, 22);
            this.employeeNameTextEdit.StyleController = this.mainLayoutControl;
            this.employeeNameTextEdit.TabIndex = 9;
            // 
            // wOTaskNoGridLookUpEdit
            // 
            this.wOTaskNoGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOTaskNo", true));
            this.wOTaskNoGridLookUpEdit.EditValue = "";
            this.wOTaskNoGridLookUpEdit.Location = new System.Drawing.Point(99, 109);
            this.wOTaskNoGridLookUpEdit.Name = "wOTaskNoGridLookUpEdit";
            this.wOTaskNoGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.wOTaskNoGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wOTaskNoGridLookUpEdit.Properties.DisplayMember = "TaskID";
            this.wOTaskNoGridLookUpEdit.Properties.NullText = "";
            this.wOTaskNoGridLookUpEdit.Properties.ValueMember = "WOTaskNo";
            this.wOTaskNoGridLookUpEdit.Properties.View = this.wOTaskNoGridLookUpEditView;
            this.wOTaskNoGridLookUpEdit.Size = new System.Drawing.Size(97, 22);
            this.wOTaskNoGridLookUpEdit.StyleController = this.mainLayoutControl;
            this.wOTaskNoGridLookUpEdit.TabIndex = 8;
            // 
            // wOTaskNoGridLookUpEditView
            // 
            this.wOTaskNoGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.wOTaskNoGridLookUpEditView.Name = "wOTaskNoGridLookUpEditView";
            this.wOTaskNoGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.wOTaskNoGridLookUpEditView.OptionsView.ShowGroupPanel = false;
            // 
            // wOLaborNoTextEdit
            // 
            this.wOLaborNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOLaborBindingSource, "WOLaborNo", true));
            this.wOLaborNoTextEdit.Location = new System.Drawing.Point(576, 7);
            this.wOLaborNoTextEdit.Name = "wOLaborNoTextEdit";
            this.wOLaborNoTextEdit.Properties.ReadOnly = true;
            this.wOLaborNoTextEdit.Size = new System.Drawing.Size(142, 22);
            this.wOLaborNoTextEdit.StyleController = this.mainLayoutControl;
            this.wOLaborNoTextEdit.TabIndex = 6;
            // 
            // wOLaborEmployeeIDPopupGridEdit
            // 
            this.wOLaborEmployeeIDPopupGridEdit.AutoMinPopupSize = true;
            this.wOLaborEmployeeIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.wOLaborEmployeeIDPopupGridEdit.ColumnNames = null;
            this.wOLaborEmployeeIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.wOLaborEmployeeIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOLaborBindingSource, "WOLaborEmployeeID", true));
            this.wOLaborEmployeeIDPopupGridEdit.DataSource = null;
            this.wOLaborEmployeeIDPopupGridEdit.DisplayMember = null;
            this.wOLaborEmployeeIDPopupGridEdit.DisplayText = null;
            this.wOLaborEmployeeIDPopupGridEdit.EditValue = null;
            this.wOLaborEmployeeIDPopupGridEdit.Filter = null;
            this.wOLaborEmployeeIDPopupGridEdit.Location = new System.Drawing.Point(99, 40);
            this.wOLaborEmployeeIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wOLaborEmployeeIDPopupGridEdit.MaximumSize = new System.Drawing.Size(106, 22);
            this.wOLaborEmployeeIDPopupGridEdit.MinimumSize = new System.Drawing.Size(140, 25);
            this.wOLaborEmployeeIDPopupGridEdit.Name = "wOLaborEmployeeIDPopupGridEdit";
            this.wOLaborEmployeeIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "Current User", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Current User", null, null, true)});
            this.wOLaborEmployeeIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.wOLaborEmployeeIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.wOLaborEmployeeIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.wOLaborEmployeeIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wOLaborEmployeeIDPopupGridEdit.Size = new System.Drawing.Size(140, 25);
            this.wOLaborEmployeeIDPopupGridEdit.StyleController = null;
            this.wOLaborEmployeeIDPopupGridEdit.TabIndex = 5;
            this.wOLaborEmployeeIDPopupGridEdit.TableName = "EMPLOYEE";
            this.wOLaborEmployeeIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.wOLaborEmployeeIDPopupGridEdit.Validated += new System.EventHandler(this.wOLaborEmployeeIDPopupGridEdit_Validated);
            this.wOLaborEmployeeIDPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.wOLaborEmployeeIDPopupGridEdit_ButtonClick);
            this.wOLaborEmployeeIDPopupGridEdit.OnGetForceReload += new CribMaster.UI.GetResultEventHandler(this.wOLaborEmployeeIDPopupGridEdit_OnGetForceReload);
            this.wOLaborEmployeeIDPopupGridEdit.GetDataEvent += new CribMaster.UI.Controls.GetDataEventHandler(this.wOLaborEmployeeIDPopupGridEdit_GetDataEvent);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItemCostCenters,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.emptySpaceItem1,
            this.layoutControlItem9,
            this.layoutControlItem16,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem3,
            this.layoutControlItem17,
            this.layoutControlItem22,
            this.layoutControlItem14,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem23,
            this.emptySpaceItem5,
            this.emptySpaceItem6,
            this.layoutControlItem24,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(724, 636);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.wOLaborEmployeeIDPopupGridEdit;
            this.layoutControlItem2.CustomizationFormText = "WOLabor Employee ID:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(243, 36);
            this.layoutControlItem2.Text = "Employee:";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.wOTaskNoGridLookUpEdit;
            this.layoutControlItem5.CustomizationFormText = "WOTask No:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(200, 33);
            this.layoutControlItem5.Text = "Task:";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.employeeNameTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Employee Name:";
            this.layoutControlItem6.Location = new System.Drawing.Point(243, 33);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(479, 36);
            this.layoutControlItem6.Text = "Employee Name:";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.wOLaborStartTimeDateEdit;
            this.layoutControlItem7.CustomizationFormText = "Start Time:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 234);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(336, 36);
            this.layoutControlItem7.Text = "Start Time:";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.wOLaborEndTimeDateEdit;
            this.layoutControlItem8.CustomizationFormText = "End Time:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 270);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(336, 36);
            this.layoutControlItem8.Text = "End Time:";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItemCostCenters
            // 
            this.layoutControlItemCostCenters.Control = this.userFieldsControl1;
            this.layoutControlItemCostCenters.CustomizationFormText = "Cost Centers";
            this.layoutControlItemCostCenters.Location = new System.Drawing.Point(0, 584);
            this.layoutControlItemCostCenters.Name = "layoutControlItemCostCenters";
            this.layoutControlItemCostCenters.Size = new System.Drawing.Size(722, 50);
            this.layoutControlItemCostCenters.Text = "Cost Centers";
            this.layoutControlItemCostCenters.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemCostCenters.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.wOLaborCommentMemoEdit;
            this.layoutControlItem10.CustomizationFormText = "Comment:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 339);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(722, 245);
            this.layoutControlItem10.Text = "Comment:";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.wOLaborDateDateEdit;
            this.layoutControlItem11.CustomizationFormText = "Recorded On:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 306);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(245, 33);
            this.layoutControlItem11.Text = "Recorded On:";
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.wOLaborRateNullableTextEdit;
            this.layoutControlItem12.CustomizationFormText = "Rate:";
            this.layoutControlItem12.Location = new System.Drawing.Point(200, 135);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(201, 33);
            this.layoutControlItem12.Text = "Rate:";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.estimatedDurationTimeSpanDurationEdit;
            this.layoutControlItem13.CustomizationFormText = "Est Duration:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 135);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(200, 33);
            this.layoutControlItem13.Text = "Est Duration:";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(87, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(251, 201);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(471, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.setStartTimeToCurrentButton;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(336, 234);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(155, 36);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.setEndTimeToCurrentButton;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(336, 270);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(155, 36);
            this.layoutControlItem16.Text = "layoutControlItem16";
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(491, 234);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(231, 36);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(491, 270);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(231, 36);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(245, 306);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(477, 33);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.wOIDTextEdit;
            this.layoutControlItem20.CustomizationFormText = "WOID:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(217, 33);
            this.layoutControlItem20.Text = "WOID:";
            this.layoutControlItem20.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.wODescriptionTextEdit;
            this.layoutControlItem21.CustomizationFormText = "WODescription:";
            this.layoutControlItem21.Location = new System.Drawing.Point(217, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(325, 33);
            this.layoutControlItem21.Text = "WODescription:";
            this.layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.wOLaborNoTextEdit;
            this.layoutControlItem3.CustomizationFormText = "WOLabor No:";
            this.layoutControlItem3.Location = new System.Drawing.Point(542, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(180, 33);
            this.layoutControlItem3.Text = "No:";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(20, 16);
            this.layoutControlItem3.TextToControlDistance = 7;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.craftCodeDescriptionTextEdit;
            this.layoutControlItem17.CustomizationFormText = "Craft Code Description:";
            this.layoutControlItem17.Location = new System.Drawing.Point(243, 69);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(479, 33);
            this.layoutControlItem17.Text = "Craft Code Description:";
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.estimatedCostTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Est Total:";
            this.layoutControlItem22.Location = new System.Drawing.Point(401, 135);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(200, 33);
            this.layoutControlItem22.Text = "Est Total:";
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.durationTimeSpanDurationEdit;
            this.layoutControlItem14.CustomizationFormText = "Duration:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(200, 33);
            this.layoutControlItem14.Text = "Duration:";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.wOLaborCostTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Total:";
            this.layoutControlItem18.Location = new System.Drawing.Point(200, 168);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(201, 33);
            this.layoutControlItem18.Text = "Total:";
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.wOLaborCostOvrNullableTextEdit;
            this.layoutControlItem19.CustomizationFormText = "Override Total:";
            this.layoutControlItem19.Location = new System.Drawing.Point(401, 168);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(200, 33);
            this.layoutControlItem19.Text = "Override Total:";
            this.layoutControlItem19.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.taskDescriptionTextEdit;
            this.layoutControlItem23.CustomizationFormText = "Task Description:";
            this.layoutControlItem23.Location = new System.Drawing.Point(200, 102);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(522, 33);
            this.layoutControlItem23.Text = "Task Description:";
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(601, 135);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(121, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(601, 168);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(121, 33);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.wOLaborPayTypeLookUpEdit;
            this.layoutControlItem24.CustomizationFormText = "Pay Type:";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 201);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(251, 33);
            this.layoutControlItem24.Text = "Pay Type:";
            this.layoutControlItem24.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(87, 16);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wOLaborCraftCodeGridLookUpEdit;
            this.layoutControlItem4.CustomizationFormText = "Craft Code:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(243, 33);
            this.layoutControlItem4.Text = "Craft Code:";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(87, 16);
            // 
            // WOLaborControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "WOLaborControl";
            this.Size = new System.Drawing.Size(724, 636);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCraftCodeGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCraftCodeGridLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborPayTypeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.estimatedCostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCostOvrNullableTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTimeSpanDurationEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.estimatedDurationTimeSpanDurationEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborRateNullableTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborCommentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEndTimeDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEndTimeDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborStartTimeDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborStartTimeDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskNoGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOTaskNoGridLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEmployeeIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wOLaborEmployeeIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCostCenters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource wOLaborBindingSource;
        private DevExpress.XtraEditors.TextEdit wOLaborNoTextEdit;
        private CribMaster.UI.Controls.PopupGridEdit wOLaborEmployeeIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.GridLookUpEdit wOTaskNoGridLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView wOTaskNoGridLookUpEditView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.DateEdit wOLaborEndTimeDateEdit;
        private DevExpress.XtraEditors.DateEdit wOLaborStartTimeDateEdit;
        private CribMaster.UI.Controls.UserFieldsControl userFieldsControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCostCenters;
        private DevExpress.XtraEditors.DateEdit wOLaborDateDateEdit;
        private DevExpress.XtraEditors.MemoEdit wOLaborCommentMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraScheduler.UI.DurationEdit durationTimeSpanDurationEdit;
        private DevExpress.XtraScheduler.UI.DurationEdit estimatedDurationTimeSpanDurationEdit;
        private CribMaster.UI.Controls.NullableTextEdit wOLaborRateNullableTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.SimpleButton setEndTimeToCurrentButton;
        private DevExpress.XtraEditors.SimpleButton setStartTimeToCurrentButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private CribMaster.UI.Controls.NullableTextEdit wOLaborCostOvrNullableTextEdit;
        private DevExpress.XtraEditors.TextEdit wOLaborCostTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit wODescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit wOIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraEditors.TextEdit craftCodeDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.TextEdit taskDescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit estimatedCostTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.LookUpEdit wOLaborPayTypeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraEditors.GridLookUpEdit wOLaborCraftCodeGridLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView wOLaborCraftCodeGridLookUpEditView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    }
}
