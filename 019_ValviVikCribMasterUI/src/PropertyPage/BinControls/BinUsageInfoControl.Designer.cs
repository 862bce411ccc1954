using DevExpress.XtraLayout;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
    partial class BinUsageInfoControl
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditShowSummary = new DevExpress.XtraEditors.CheckEdit();
            this.dateLastRecalculatedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.sTATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dateLastReceiptDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.dateLastIssueDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.prev24SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.stationHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.prev23SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev22SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev21SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev20SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev19SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev18SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev17SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev16SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev15SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev14SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev13SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev12SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev11SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev10SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev9SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev8SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev7SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev6SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev5SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev4SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev3SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev2SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.prev1SpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.usageThisMonthSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrev1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrev7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrev13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrev19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrev24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSummary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastReceiptDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastReceiptDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev24SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev23SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev22SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev21SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev20SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev19SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev18SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev17SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev16SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev15SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev14SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev13SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev12SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev11SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev10SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev9SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev8SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev7SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev6SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev5SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev4SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev3SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev2SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev1SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageThisMonthSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkEditShowSummary);
            this.layoutControl1.Controls.Add(this.dateLastRecalculatedDateEdit);
            this.layoutControl1.Controls.Add(this.dateLastReceiptDateEdit);
            this.layoutControl1.Controls.Add(this.dateLastIssueDateEdit);
            this.layoutControl1.Controls.Add(this.prev24SpinEdit);
            this.layoutControl1.Controls.Add(this.prev23SpinEdit);
            this.layoutControl1.Controls.Add(this.prev22SpinEdit);
            this.layoutControl1.Controls.Add(this.prev21SpinEdit);
            this.layoutControl1.Controls.Add(this.prev20SpinEdit);
            this.layoutControl1.Controls.Add(this.prev19SpinEdit);
            this.layoutControl1.Controls.Add(this.prev18SpinEdit);
            this.layoutControl1.Controls.Add(this.prev17SpinEdit);
            this.layoutControl1.Controls.Add(this.prev16SpinEdit);
            this.layoutControl1.Controls.Add(this.prev15SpinEdit);
            this.layoutControl1.Controls.Add(this.prev14SpinEdit);
            this.layoutControl1.Controls.Add(this.prev13SpinEdit);
            this.layoutControl1.Controls.Add(this.prev12SpinEdit);
            this.layoutControl1.Controls.Add(this.prev11SpinEdit);
            this.layoutControl1.Controls.Add(this.prev10SpinEdit);
            this.layoutControl1.Controls.Add(this.prev9SpinEdit);
            this.layoutControl1.Controls.Add(this.prev8SpinEdit);
            this.layoutControl1.Controls.Add(this.prev7SpinEdit);
            this.layoutControl1.Controls.Add(this.prev6SpinEdit);
            this.layoutControl1.Controls.Add(this.prev5SpinEdit);
            this.layoutControl1.Controls.Add(this.prev4SpinEdit);
            this.layoutControl1.Controls.Add(this.prev3SpinEdit);
            this.layoutControl1.Controls.Add(this.prev2SpinEdit);
            this.layoutControl1.Controls.Add(this.prev1SpinEdit);
            this.layoutControl1.Controls.Add(this.usageThisMonthSpinEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.AlignInGroups;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(602, 656);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkEditShowSummary
            // 
            this.checkEditShowSummary.Location = new System.Drawing.Point(236, 44);
            this.checkEditShowSummary.Name = "checkEditShowSummary";
            this.checkEditShowSummary.Properties.Caption = "Show summary activity for all primary and secondary bins";
            this.checkEditShowSummary.Size = new System.Drawing.Size(342, 19);
            this.checkEditShowSummary.StyleController = this.layoutControl1;
            this.checkEditShowSummary.TabIndex = 35;
            this.checkEditShowSummary.CheckedChanged += new System.EventHandler(this.checkEditShowSummary_CheckedChanged);
            // 
            // dateLastRecalculatedDateEdit
            // 
            this.dateLastRecalculatedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DateLastRecalculated", true));
            this.dateLastRecalculatedDateEdit.EditValue = null;
            this.dateLastRecalculatedDateEdit.Location = new System.Drawing.Point(141, 116);
            this.dateLastRecalculatedDateEdit.Name = "dateLastRecalculatedDateEdit";
            this.dateLastRecalculatedDateEdit.Properties.ReadOnly = true;
            this.dateLastRecalculatedDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateLastRecalculatedDateEdit.Size = new System.Drawing.Size(91, 20);
            this.dateLastRecalculatedDateEdit.StyleController = this.layoutControl1;
            this.dateLastRecalculatedDateEdit.TabIndex = 34;
            // 
            // sTATIONBindingSource
            // 
            this.sTATIONBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // dateLastReceiptDateEdit
            // 
            this.dateLastReceiptDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DateLastReceipt", true));
            this.dateLastReceiptDateEdit.EditValue = null;
            this.dateLastReceiptDateEdit.Location = new System.Drawing.Point(141, 92);
            this.dateLastReceiptDateEdit.Name = "dateLastReceiptDateEdit";
            this.dateLastReceiptDateEdit.Properties.ReadOnly = true;
            this.dateLastReceiptDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateLastReceiptDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateLastReceiptDateEdit.Size = new System.Drawing.Size(91, 20);
            this.dateLastReceiptDateEdit.StyleController = this.layoutControl1;
            this.dateLastReceiptDateEdit.TabIndex = 33;
            // 
            // dateLastIssueDateEdit
            // 
            this.dateLastIssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DateLastIssue", true));
            this.dateLastIssueDateEdit.EditValue = null;
            this.dateLastIssueDateEdit.Location = new System.Drawing.Point(141, 68);
            this.dateLastIssueDateEdit.Name = "dateLastIssueDateEdit";
            this.dateLastIssueDateEdit.Properties.ReadOnly = true;
            this.dateLastIssueDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateLastIssueDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateLastIssueDateEdit.Size = new System.Drawing.Size(91, 20);
            this.dateLastIssueDateEdit.StyleController = this.layoutControl1;
            this.dateLastIssueDateEdit.TabIndex = 32;
            // 
            // prev24SpinEdit
            // 
            this.prev24SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev24", true));
            this.prev24SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev24SpinEdit.Location = new System.Drawing.Point(484, 304);
            this.prev24SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev24SpinEdit.Name = "prev24SpinEdit";
            this.prev24SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev24SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev24SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev24SpinEdit.StyleController = this.layoutControl1;
            this.prev24SpinEdit.TabIndex = 31;
            // 
            // stationHistoryBindingSource
            // 
            this.stationHistoryBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.StationHistory);
            // 
            // prev23SpinEdit
            // 
            this.prev23SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev23", true));
            this.prev23SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev23SpinEdit.Location = new System.Drawing.Point(484, 280);
            this.prev23SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev23SpinEdit.Name = "prev23SpinEdit";
            this.prev23SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev23SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev23SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev23SpinEdit.StyleController = this.layoutControl1;
            this.prev23SpinEdit.TabIndex = 30;
            // 
            // prev22SpinEdit
            // 
            this.prev22SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev22", true));
            this.prev22SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev22SpinEdit.Location = new System.Drawing.Point(484, 256);
            this.prev22SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev22SpinEdit.Name = "prev22SpinEdit";
            this.prev22SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev22SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev22SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev22SpinEdit.StyleController = this.layoutControl1;
            this.prev22SpinEdit.TabIndex = 29;
            // 
            // prev21SpinEdit
            // 
            this.prev21SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev21", true));
            this.prev21SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev21SpinEdit.Location = new System.Drawing.Point(484, 232);
            this.prev21SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev21SpinEdit.Name = "prev21SpinEdit";
            this.prev21SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev21SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev21SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev21SpinEdit.StyleController = this.layoutControl1;
            this.prev21SpinEdit.TabIndex = 28;
            // 
            // prev20SpinEdit
            // 
            this.prev20SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev20", true));
            this.prev20SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev20SpinEdit.Location = new System.Drawing.Point(484, 208);
            this.prev20SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev20SpinEdit.Name = "prev20SpinEdit";
            this.prev20SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev20SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev20SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev20SpinEdit.StyleController = this.layoutControl1;
            this.prev20SpinEdit.TabIndex = 27;
            // 
            // prev19SpinEdit
            // 
            this.prev19SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev19", true));
            this.prev19SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev19SpinEdit.Location = new System.Drawing.Point(484, 184);
            this.prev19SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev19SpinEdit.Name = "prev19SpinEdit";
            this.prev19SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev19SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev19SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev19SpinEdit.StyleController = this.layoutControl1;
            this.prev19SpinEdit.TabIndex = 26;
            // 
            // prev18SpinEdit
            // 
            this.prev18SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev18", true));
            this.prev18SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev18SpinEdit.Location = new System.Drawing.Point(344, 304);
            this.prev18SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev18SpinEdit.Name = "prev18SpinEdit";
            this.prev18SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev18SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev18SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev18SpinEdit.StyleController = this.layoutControl1;
            this.prev18SpinEdit.TabIndex = 25;
            // 
            // prev17SpinEdit
            // 
            this.prev17SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev17", true));
            this.prev17SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev17SpinEdit.Location = new System.Drawing.Point(344, 280);
            this.prev17SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev17SpinEdit.Name = "prev17SpinEdit";
            this.prev17SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev17SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev17SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev17SpinEdit.StyleController = this.layoutControl1;
            this.prev17SpinEdit.TabIndex = 24;
            // 
            // prev16SpinEdit
            // 
            this.prev16SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev16", true));
            this.prev16SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev16SpinEdit.Location = new System.Drawing.Point(344, 256);
            this.prev16SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev16SpinEdit.Name = "prev16SpinEdit";
            this.prev16SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev16SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev16SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev16SpinEdit.StyleController = this.layoutControl1;
            this.prev16SpinEdit.TabIndex = 23;
            // 
            // prev15SpinEdit
            // 
            this.prev15SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev15", true));
            this.prev15SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev15SpinEdit.Location = new System.Drawing.Point(344, 232);
            this.prev15SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev15SpinEdit.Name = "prev15SpinEdit";
            this.prev15SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev15SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev15SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev15SpinEdit.StyleController = this.layoutControl1;
            this.prev15SpinEdit.TabIndex = 22;
            // 
            // prev14SpinEdit
            // 
            this.prev14SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev14", true));
            this.prev14SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev14SpinEdit.Location = new System.Drawing.Point(344, 208);
            this.prev14SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev14SpinEdit.Name = "prev14SpinEdit";
            this.prev14SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev14SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev14SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev14SpinEdit.StyleController = this.layoutControl1;
            this.prev14SpinEdit.TabIndex = 21;
            // 
            // prev13SpinEdit
            // 
            this.prev13SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev13", true));
            this.prev13SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev13SpinEdit.Location = new System.Drawing.Point(344, 184);
            this.prev13SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev13SpinEdit.Name = "prev13SpinEdit";
            this.prev13SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev13SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev13SpinEdit.Size = new System.Drawing.Size(95, 20);
            this.prev13SpinEdit.StyleController = this.layoutControl1;
            this.prev13SpinEdit.TabIndex = 20;
            // 
            // prev12SpinEdit
            // 
            this.prev12SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev12", true));
            this.prev12SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev12SpinEdit.Location = new System.Drawing.Point(205, 304);
            this.prev12SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev12SpinEdit.Name = "prev12SpinEdit";
            this.prev12SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev12SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev12SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev12SpinEdit.StyleController = this.layoutControl1;
            this.prev12SpinEdit.TabIndex = 19;
            // 
            // prev11SpinEdit
            // 
            this.prev11SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev11", true));
            this.prev11SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev11SpinEdit.Location = new System.Drawing.Point(205, 280);
            this.prev11SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev11SpinEdit.Name = "prev11SpinEdit";
            this.prev11SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev11SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev11SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev11SpinEdit.StyleController = this.layoutControl1;
            this.prev11SpinEdit.TabIndex = 18;
            // 
            // prev10SpinEdit
            // 
            this.prev10SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev10", true));
            this.prev10SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev10SpinEdit.Location = new System.Drawing.Point(205, 256);
            this.prev10SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev10SpinEdit.Name = "prev10SpinEdit";
            this.prev10SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev10SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev10SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev10SpinEdit.StyleController = this.layoutControl1;
            this.prev10SpinEdit.TabIndex = 17;
            // 
            // prev9SpinEdit
            // 
            this.prev9SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev9", true));
            this.prev9SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev9SpinEdit.Location = new System.Drawing.Point(205, 232);
            this.prev9SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev9SpinEdit.Name = "prev9SpinEdit";
            this.prev9SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev9SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev9SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev9SpinEdit.StyleController = this.layoutControl1;
            this.prev9SpinEdit.TabIndex = 16;
            // 
            // prev8SpinEdit
            // 
            this.prev8SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev8", true));
            this.prev8SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev8SpinEdit.Location = new System.Drawing.Point(205, 208);
            this.prev8SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev8SpinEdit.Name = "prev8SpinEdit";
            this.prev8SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev8SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev8SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev8SpinEdit.StyleController = this.layoutControl1;
            this.prev8SpinEdit.TabIndex = 15;
            // 
            // prev7SpinEdit
            // 
            this.prev7SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev7", true));
            this.prev7SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev7SpinEdit.Location = new System.Drawing.Point(205, 184);
            this.prev7SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev7SpinEdit.Name = "prev7SpinEdit";
            this.prev7SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev7SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev7SpinEdit.Size = new System.Drawing.Size(94, 20);
            this.prev7SpinEdit.StyleController = this.layoutControl1;
            this.prev7SpinEdit.TabIndex = 14;
            // 
            // prev6SpinEdit
            // 
            this.prev6SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev6", true));
            this.prev6SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev6SpinEdit.Location = new System.Drawing.Point(59, 304);
            this.prev6SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev6SpinEdit.Name = "prev6SpinEdit";
            this.prev6SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev6SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev6SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev6SpinEdit.StyleController = this.layoutControl1;
            this.prev6SpinEdit.TabIndex = 13;
            // 
            // prev5SpinEdit
            // 
            this.prev5SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev5", true));
            this.prev5SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev5SpinEdit.Location = new System.Drawing.Point(59, 280);
            this.prev5SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev5SpinEdit.Name = "prev5SpinEdit";
            this.prev5SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev5SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev5SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev5SpinEdit.StyleController = this.layoutControl1;
            this.prev5SpinEdit.TabIndex = 12;
            // 
            // prev4SpinEdit
            // 
            this.prev4SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev4", true));
            this.prev4SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev4SpinEdit.Location = new System.Drawing.Point(59, 256);
            this.prev4SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev4SpinEdit.Name = "prev4SpinEdit";
            this.prev4SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev4SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev4SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev4SpinEdit.StyleController = this.layoutControl1;
            this.prev4SpinEdit.TabIndex = 11;
            // 
            // prev3SpinEdit
            // 
            this.prev3SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev3", true));
            this.prev3SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev3SpinEdit.Location = new System.Drawing.Point(59, 232);
            this.prev3SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev3SpinEdit.Name = "prev3SpinEdit";
            this.prev3SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev3SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev3SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev3SpinEdit.StyleController = this.layoutControl1;
            this.prev3SpinEdit.TabIndex = 10;
            // 
            // prev2SpinEdit
            // 
            this.prev2SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev2", true));
            this.prev2SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev2SpinEdit.Location = new System.Drawing.Point(59, 208);
            this.prev2SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev2SpinEdit.Name = "prev2SpinEdit";
            this.prev2SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev2SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev2SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev2SpinEdit.StyleController = this.layoutControl1;
            this.prev2SpinEdit.TabIndex = 9;
            // 
            // prev1SpinEdit
            // 
            this.prev1SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.stationHistoryBindingSource, "Prev1", true));
            this.prev1SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prev1SpinEdit.Location = new System.Drawing.Point(59, 184);
            this.prev1SpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.prev1SpinEdit.Name = "prev1SpinEdit";
            this.prev1SpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.prev1SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prev1SpinEdit.Size = new System.Drawing.Size(101, 20);
            this.prev1SpinEdit.StyleController = this.layoutControl1;
            this.prev1SpinEdit.TabIndex = 8;
            // 
            // usageThisMonthSpinEdit
            // 
            this.usageThisMonthSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "UsageThisMonth", true));
            this.usageThisMonthSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.usageThisMonthSpinEdit.Location = new System.Drawing.Point(141, 44);
            this.usageThisMonthSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.usageThisMonthSpinEdit.Name = "usageThisMonthSpinEdit";
            this.usageThisMonthSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.usageThisMonthSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.usageThisMonthSpinEdit.Size = new System.Drawing.Size(91, 20);
            this.usageThisMonthSpinEdit.StyleController = this.layoutControl1;
            this.usageThisMonthSpinEdit.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup7});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(602, 656);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Usage History";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4,
            this.layoutControlGroup5,
            this.layoutControlGroup6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 140);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(582, 496);
            this.layoutControlGroup2.Text = "Usage History";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrev1,
            this.layoutControlItemPrev2,
            this.layoutControlItemPrev3,
            this.layoutControlItemPrev4,
            this.layoutControlItemPrev5,
            this.layoutControlItemPrev6});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(140, 452);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItemPrev1
            // 
            this.layoutControlItemPrev1.Control = this.prev1SpinEdit;
            this.layoutControlItemPrev1.CustomizationFormText = "Prev1:";
            this.layoutControlItemPrev1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrev1.Name = "layoutControlItemPrev1";
            this.layoutControlItemPrev1.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev1.Text = "Prev1:";
            this.layoutControlItemPrev1.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlItemPrev2
            // 
            this.layoutControlItemPrev2.Control = this.prev2SpinEdit;
            this.layoutControlItemPrev2.CustomizationFormText = "Prev2:";
            this.layoutControlItemPrev2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemPrev2.Name = "layoutControlItemPrev2";
            this.layoutControlItemPrev2.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev2.Text = "Prev2:";
            this.layoutControlItemPrev2.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlItemPrev3
            // 
            this.layoutControlItemPrev3.Control = this.prev3SpinEdit;
            this.layoutControlItemPrev3.CustomizationFormText = "Prev3:";
            this.layoutControlItemPrev3.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemPrev3.Name = "layoutControlItemPrev3";
            this.layoutControlItemPrev3.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev3.Text = "Prev3:";
            this.layoutControlItemPrev3.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlItemPrev4
            // 
            this.layoutControlItemPrev4.Control = this.prev4SpinEdit;
            this.layoutControlItemPrev4.CustomizationFormText = "Prev4:";
            this.layoutControlItemPrev4.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPrev4.Name = "layoutControlItemPrev4";
            this.layoutControlItemPrev4.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev4.Text = "Prev4:";
            this.layoutControlItemPrev4.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlItemPrev5
            // 
            this.layoutControlItemPrev5.Control = this.prev5SpinEdit;
            this.layoutControlItemPrev5.CustomizationFormText = "Prev5:";
            this.layoutControlItemPrev5.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemPrev5.Name = "layoutControlItemPrev5";
            this.layoutControlItemPrev5.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev5.Text = "Prev5:";
            this.layoutControlItemPrev5.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlItemPrev6
            // 
            this.layoutControlItemPrev6.Control = this.prev6SpinEdit;
            this.layoutControlItemPrev6.CustomizationFormText = "Prev6:";
            this.layoutControlItemPrev6.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemPrev6.Name = "layoutControlItemPrev6";
            this.layoutControlItemPrev6.Size = new System.Drawing.Size(140, 332);
            this.layoutControlItemPrev6.Text = "Prev6:";
            this.layoutControlItemPrev6.TextSize = new System.Drawing.Size(32, 13);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrev7,
            this.layoutControlItemPrev8,
            this.layoutControlItemPrev9,
            this.layoutControlItemPrev10,
            this.layoutControlItemPrev12,
            this.layoutControlItemPrev11});
            this.layoutControlGroup4.Location = new System.Drawing.Point(140, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(139, 452);
            this.layoutControlGroup4.Text = "layoutControlGroup4";
            // 
            // layoutControlItemPrev7
            // 
            this.layoutControlItemPrev7.Control = this.prev7SpinEdit;
            this.layoutControlItemPrev7.CustomizationFormText = "Prev7:";
            this.layoutControlItemPrev7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrev7.Name = "layoutControlItemPrev7";
            this.layoutControlItemPrev7.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev7.Text = "Prev7:";
            this.layoutControlItemPrev7.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev8
            // 
            this.layoutControlItemPrev8.Control = this.prev8SpinEdit;
            this.layoutControlItemPrev8.CustomizationFormText = "Prev8:";
            this.layoutControlItemPrev8.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemPrev8.Name = "layoutControlItemPrev8";
            this.layoutControlItemPrev8.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev8.Text = "Prev8:";
            this.layoutControlItemPrev8.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev9
            // 
            this.layoutControlItemPrev9.Control = this.prev9SpinEdit;
            this.layoutControlItemPrev9.CustomizationFormText = "Prev9:";
            this.layoutControlItemPrev9.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemPrev9.Name = "layoutControlItemPrev9";
            this.layoutControlItemPrev9.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev9.Text = "Prev9:";
            this.layoutControlItemPrev9.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev10
            // 
            this.layoutControlItemPrev10.Control = this.prev10SpinEdit;
            this.layoutControlItemPrev10.CustomizationFormText = "Prev10:";
            this.layoutControlItemPrev10.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPrev10.Name = "layoutControlItemPrev10";
            this.layoutControlItemPrev10.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev10.Text = "Prev10:";
            this.layoutControlItemPrev10.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev12
            // 
            this.layoutControlItemPrev12.Control = this.prev12SpinEdit;
            this.layoutControlItemPrev12.CustomizationFormText = "Prev12:";
            this.layoutControlItemPrev12.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemPrev12.Name = "layoutControlItemPrev12";
            this.layoutControlItemPrev12.Size = new System.Drawing.Size(139, 332);
            this.layoutControlItemPrev12.Text = "Prev12:";
            this.layoutControlItemPrev12.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev11
            // 
            this.layoutControlItemPrev11.Control = this.prev11SpinEdit;
            this.layoutControlItemPrev11.CustomizationFormText = "Prev11:";
            this.layoutControlItemPrev11.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemPrev11.Name = "layoutControlItemPrev11";
            this.layoutControlItemPrev11.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev11.Text = "Prev11:";
            this.layoutControlItemPrev11.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrev13,
            this.layoutControlItemPrev14,
            this.layoutControlItemPrev15,
            this.layoutControlItemPrev16,
            this.layoutControlItemPrev17,
            this.layoutControlItemPrev18});
            this.layoutControlGroup5.Location = new System.Drawing.Point(279, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(140, 452);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            // 
            // layoutControlItemPrev13
            // 
            this.layoutControlItemPrev13.Control = this.prev13SpinEdit;
            this.layoutControlItemPrev13.CustomizationFormText = "Prev13:";
            this.layoutControlItemPrev13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrev13.Name = "layoutControlItemPrev13";
            this.layoutControlItemPrev13.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev13.Text = "Prev13:";
            this.layoutControlItemPrev13.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev14
            // 
            this.layoutControlItemPrev14.Control = this.prev14SpinEdit;
            this.layoutControlItemPrev14.CustomizationFormText = "Prev14:";
            this.layoutControlItemPrev14.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemPrev14.Name = "layoutControlItemPrev14";
            this.layoutControlItemPrev14.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev14.Text = "Prev14:";
            this.layoutControlItemPrev14.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev15
            // 
            this.layoutControlItemPrev15.Control = this.prev15SpinEdit;
            this.layoutControlItemPrev15.CustomizationFormText = "Prev15:";
            this.layoutControlItemPrev15.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemPrev15.Name = "layoutControlItemPrev15";
            this.layoutControlItemPrev15.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev15.Text = "Prev15:";
            this.layoutControlItemPrev15.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev16
            // 
            this.layoutControlItemPrev16.Control = this.prev16SpinEdit;
            this.layoutControlItemPrev16.CustomizationFormText = "Prev16:";
            this.layoutControlItemPrev16.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPrev16.Name = "layoutControlItemPrev16";
            this.layoutControlItemPrev16.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev16.Text = "Prev16:";
            this.layoutControlItemPrev16.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev17
            // 
            this.layoutControlItemPrev17.Control = this.prev17SpinEdit;
            this.layoutControlItemPrev17.CustomizationFormText = "Prev17:";
            this.layoutControlItemPrev17.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemPrev17.Name = "layoutControlItemPrev17";
            this.layoutControlItemPrev17.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItemPrev17.Text = "Prev17:";
            this.layoutControlItemPrev17.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev18
            // 
            this.layoutControlItemPrev18.Control = this.prev18SpinEdit;
            this.layoutControlItemPrev18.CustomizationFormText = "Prev18:";
            this.layoutControlItemPrev18.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemPrev18.Name = "layoutControlItemPrev18";
            this.layoutControlItemPrev18.Size = new System.Drawing.Size(140, 332);
            this.layoutControlItemPrev18.Text = "Prev18:";
            this.layoutControlItemPrev18.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrev19,
            this.layoutControlItemPrev20,
            this.layoutControlItemPrev21,
            this.layoutControlItemPrev22,
            this.layoutControlItemPrev23,
            this.layoutControlItemPrev24});
            this.layoutControlGroup6.Location = new System.Drawing.Point(419, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(139, 452);
            this.layoutControlGroup6.Text = "layoutControlGroup6";
            // 
            // layoutControlItemPrev19
            // 
            this.layoutControlItemPrev19.Control = this.prev19SpinEdit;
            this.layoutControlItemPrev19.CustomizationFormText = "Prev19:";
            this.layoutControlItemPrev19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrev19.Name = "layoutControlItemPrev19";
            this.layoutControlItemPrev19.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev19.Text = "Prev19:";
            this.layoutControlItemPrev19.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev20
            // 
            this.layoutControlItemPrev20.Control = this.prev20SpinEdit;
            this.layoutControlItemPrev20.CustomizationFormText = "Prev20:";
            this.layoutControlItemPrev20.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemPrev20.Name = "layoutControlItemPrev20";
            this.layoutControlItemPrev20.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev20.Text = "Prev20:";
            this.layoutControlItemPrev20.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev21
            // 
            this.layoutControlItemPrev21.Control = this.prev21SpinEdit;
            this.layoutControlItemPrev21.CustomizationFormText = "Prev21:";
            this.layoutControlItemPrev21.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemPrev21.Name = "layoutControlItemPrev21";
            this.layoutControlItemPrev21.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev21.Text = "Prev21:";
            this.layoutControlItemPrev21.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev22
            // 
            this.layoutControlItemPrev22.Control = this.prev22SpinEdit;
            this.layoutControlItemPrev22.CustomizationFormText = "Prev22:";
            this.layoutControlItemPrev22.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPrev22.Name = "layoutControlItemPrev22";
            this.layoutControlItemPrev22.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev22.Text = "Prev22:";
            this.layoutControlItemPrev22.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev23
            // 
            this.layoutControlItemPrev23.Control = this.prev23SpinEdit;
            this.layoutControlItemPrev23.CustomizationFormText = "Prev23:";
            this.layoutControlItemPrev23.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemPrev23.Name = "layoutControlItemPrev23";
            this.layoutControlItemPrev23.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItemPrev23.Text = "Prev23:";
            this.layoutControlItemPrev23.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlItemPrev24
            // 
            this.layoutControlItemPrev24.Control = this.prev24SpinEdit;
            this.layoutControlItemPrev24.CustomizationFormText = "Prev24:";
            this.layoutControlItemPrev24.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemPrev24.Name = "layoutControlItemPrev24";
            this.layoutControlItemPrev24.Size = new System.Drawing.Size(139, 332);
            this.layoutControlItemPrev24.Text = "Prev24:";
            this.layoutControlItemPrev24.TextSize = new System.Drawing.Size(38, 13);
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.CustomizationFormText = "Recent Activity";
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem29,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutControlItem1});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Size = new System.Drawing.Size(582, 140);
            this.layoutControlGroup7.Text = "Recent Activity";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.dateLastIssueDateEdit;
            this.layoutControlItem3.CustomizationFormText = "Date Last Issue:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(212, 24);
            this.layoutControlItem3.Text = "Date Last Issue:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.dateLastReceiptDateEdit;
            this.layoutControlItem4.CustomizationFormText = "Date Last Receipt:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(212, 24);
            this.layoutControlItem4.Text = "Date Last Receipt:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.dateLastRecalculatedDateEdit;
            this.layoutControlItem29.CustomizationFormText = "Date Last Recalculated:";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(212, 24);
            this.layoutControlItem29.Text = "Date Last Recalculated:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(114, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(212, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(346, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(212, 48);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(346, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.usageThisMonthSpinEdit;
            this.layoutControlItem2.CustomizationFormText = "Usage This Month:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(212, 24);
            this.layoutControlItem2.Text = "Usage This Month:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(114, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(212, 24);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(346, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditShowSummary;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(212, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(346, 24);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // BinUsageInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BinUsageInfoControl";
            this.Size = new System.Drawing.Size(602, 656);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSummary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastReceiptDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastReceiptDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev24SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev23SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev22SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev21SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev20SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev19SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev18SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev17SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev16SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev15SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev14SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev13SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev12SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev11SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev10SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev9SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev8SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev7SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev6SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev5SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev4SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev3SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev2SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev1SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageThisMonthSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrev24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.BindingSource sTATIONBindingSource;
        private NullableSpinEdit usageThisMonthSpinEdit;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem2;
        private NullableSpinEdit prev24SpinEdit;
        private System.Windows.Forms.BindingSource stationHistoryBindingSource;
        private NullableSpinEdit prev23SpinEdit;
        private NullableSpinEdit prev22SpinEdit;
        private NullableSpinEdit prev21SpinEdit;
        private NullableSpinEdit prev20SpinEdit;
        private NullableSpinEdit prev19SpinEdit;
        private NullableSpinEdit prev18SpinEdit;
        private NullableSpinEdit prev17SpinEdit;
        private NullableSpinEdit prev16SpinEdit;
        private NullableSpinEdit prev15SpinEdit;
        private NullableSpinEdit prev14SpinEdit;
        private NullableSpinEdit prev13SpinEdit;
        private NullableSpinEdit prev12SpinEdit;
        private NullableSpinEdit prev11SpinEdit;
        private NullableSpinEdit prev10SpinEdit;
        private NullableSpinEdit prev9SpinEdit;
        private NullableSpinEdit prev8SpinEdit;
        private NullableSpinEdit prev7SpinEdit;
        private NullableSpinEdit prev6SpinEdit;
        private NullableSpinEdit prev5SpinEdit;
        private NullableSpinEdit prev4SpinEdit;
        private NullableSpinEdit prev3SpinEdit;
        private NullableSpinEdit prev2SpinEdit;
        private NullableSpinEdit prev1SpinEdit;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItemPrev24;
        private LayoutControlItem layoutControlItemPrev23;
        private LayoutControlItem layoutControlItemPrev22;
        private LayoutControlItem layoutControlItemPrev21;
        private LayoutControlItem layoutControlItemPrev14;
        private LayoutControlItem layoutControlItemPrev15;
        private LayoutControlItem layoutControlItemPrev16;
        private LayoutControlItem layoutControlItemPrev17;
        private LayoutControlItem layoutControlItemPrev18;
        private LayoutControlItem layoutControlItemPrev20;
        private LayoutControlItem layoutControlItemPrev12;
        private LayoutControlItem layoutControlItemPrev11;
        private LayoutControlItem layoutControlItemPrev10;
        private LayoutControlItem layoutControlItemPrev9;
        private LayoutControlItem layoutControlItemPrev8;
        private LayoutControlItem layoutControlItemPrev6;
        private LayoutControlItem layoutControlItemPrev5;
        private LayoutControlItem layoutControlItemPrev4;
        private LayoutControlItem layoutControlItemPrev3;
        private LayoutControlItem layoutControlItemPrev2;
        private LayoutControlItem layoutControlItemPrev1;
        private LayoutControlItem layoutControlItemPrev7;
        private LayoutControlItem layoutControlItemPrev13;
        private LayoutControlItem layoutControlItemPrev19;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlGroup layoutControlGroup4;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraEditors.DateEdit dateLastRecalculatedDateEdit;
        private DevExpress.XtraEditors.DateEdit dateLastReceiptDateEdit;
        private DevExpress.XtraEditors.DateEdit dateLastIssueDateEdit;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem29;
        private LayoutControlGroup layoutControlGroup7;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditShowSummary;
        private LayoutControlItem layoutControlItem1;

    }
}
