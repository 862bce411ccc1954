namespace ValviVik.CribMaster.UI.Controls {
    partial class KitMergeControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.mergeOptionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.kitComponentMergerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.createXREFCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.inactivateSourceItemCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.sourceDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.sourceDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.destItemNumberPopupGridEdit = new PopupGridEdit();
			this.destDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.destDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.sourceItemNumberPopupGridEdit = new PopupGridEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mergeOptionRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kitComponentMergerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.createXREFCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inactivateSourceItemCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceDescription2TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceDescription1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destItemNumberPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destItemNumberPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destDescription2TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destDescription1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceItemNumberPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceItemNumberPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.mergeOptionRadioGroup);
			this.mainLayoutControl.Controls.Add(this.createXREFCheckEdit);
			this.mainLayoutControl.Controls.Add(this.inactivateSourceItemCheckEdit);
			this.mainLayoutControl.Controls.Add(this.sourceDescription2TextEdit);
			this.mainLayoutControl.Controls.Add(this.sourceDescription1TextEdit);
			this.mainLayoutControl.Controls.Add(this.destItemNumberPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.destDescription2TextEdit);
			this.mainLayoutControl.Controls.Add(this.destDescription1TextEdit);
			this.mainLayoutControl.Controls.Add(this.sourceItemNumberPopupGridEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(542, 339);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// mergeOptionRadioGroup
			// 
			this.mergeOptionRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "MergeOption", true));
			this.mergeOptionRadioGroup.Location = new System.Drawing.Point(12, 185);
			this.mergeOptionRadioGroup.Name = "mergeOptionRadioGroup";
			this.mergeOptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "No duplicate component items to merge"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Add duplicate component quantity from source to destination kit component quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Add duplicate component quantity only if insufficient quantity in destination kit"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Create separate kit component items in destination for each duplicate (not recommended)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Skip components in source which have duplicate component in destination")});
			this.mergeOptionRadioGroup.Size = new System.Drawing.Size(518, 142);
			this.mergeOptionRadioGroup.StyleController = this.mainLayoutControl;
			this.mergeOptionRadioGroup.TabIndex = 5;
			// 
			// kitComponentMergerBindingSource
			// 
			this.kitComponentMergerBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Util.KitComponentMerger);
			// 
			// createXREFCheckEdit
			// 
			this.createXREFCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "CreateXREF", true));
			this.createXREFCheckEdit.Location = new System.Drawing.Point(12, 141);
			this.createXREFCheckEdit.Name = "createXREFCheckEdit";
			this.createXREFCheckEdit.Properties.Caption = "Create XREF relationship between source and destination item";
			this.createXREFCheckEdit.Size = new System.Drawing.Size(518, 21);
			this.createXREFCheckEdit.StyleController = this.mainLayoutControl;
			this.createXREFCheckEdit.TabIndex = 4;
			// 
			// inactivateSourceItemCheckEdit
			// 
			this.inactivateSourceItemCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "InactivateSourceItem", true));
			this.inactivateSourceItemCheckEdit.Location = new System.Drawing.Point(12, 116);
			this.inactivateSourceItemCheckEdit.Name = "inactivateSourceItemCheckEdit";
			this.inactivateSourceItemCheckEdit.Properties.Caption = "Inactivate source item after merging components";
			this.inactivateSourceItemCheckEdit.Size = new System.Drawing.Size(518, 21);
			this.inactivateSourceItemCheckEdit.StyleController = this.mainLayoutControl;
			this.inactivateSourceItemCheckEdit.TabIndex = 3;
			// 
			// sourceDescription2TextEdit
			// 
			this.sourceDescription2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "SourceDescription2", true));
			this.sourceDescription2TextEdit.Location = new System.Drawing.Point(284, 38);
			this.sourceDescription2TextEdit.Name = "sourceDescription2TextEdit";
			this.sourceDescription2TextEdit.Properties.ReadOnly = true;
			this.sourceDescription2TextEdit.Size = new System.Drawing.Size(246, 22);
			this.sourceDescription2TextEdit.StyleController = this.mainLayoutControl;
			this.sourceDescription2TextEdit.TabIndex = 8;
			// 
			// sourceDescription1TextEdit
			// 
			this.sourceDescription1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "SourceDescription1", true));
			this.sourceDescription1TextEdit.Location = new System.Drawing.Point(284, 12);
			this.sourceDescription1TextEdit.Name = "sourceDescription1TextEdit";
			this.sourceDescription1TextEdit.Properties.ReadOnly = true;
			this.sourceDescription1TextEdit.Size = new System.Drawing.Size(246, 22);
			this.sourceDescription1TextEdit.StyleController = this.mainLayoutControl;
			this.sourceDescription1TextEdit.TabIndex = 7;
			// 
			// destItemNumberPopupGridEdit
			// 
			this.destItemNumberPopupGridEdit.AutoMinPopupSize = true;
			this.destItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.destItemNumberPopupGridEdit.ColumnNames = null;
			this.destItemNumberPopupGridEdit.ColumnProfileKey = null;
			this.destItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.kitComponentMergerBindingSource, "DestItemNumber", true));
			this.destItemNumberPopupGridEdit.DataSource = null;
			this.destItemNumberPopupGridEdit.DisplayMember = null;
			this.destItemNumberPopupGridEdit.DisplayText = null;
			this.destItemNumberPopupGridEdit.EditValue = null;
			this.destItemNumberPopupGridEdit.Filter = "ITEMTYPE=4";
			this.destItemNumberPopupGridEdit.Location = new System.Drawing.Point(140, 64);
			this.destItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.destItemNumberPopupGridEdit.Name = "destItemNumberPopupGridEdit";
			this.destItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.destItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.destItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.destItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.destItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.destItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.destItemNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
			this.destItemNumberPopupGridEdit.StyleController = null;
			this.destItemNumberPopupGridEdit.TabIndex = 0;
			this.destItemNumberPopupGridEdit.TableName = "INVENTRY";
			this.destItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			// 
			// destDescription2TextEdit
			// 
			this.destDescription2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "DestDescription2", true));
			this.destDescription2TextEdit.Location = new System.Drawing.Point(284, 90);
			this.destDescription2TextEdit.Name = "destDescription2TextEdit";
			this.destDescription2TextEdit.Properties.ReadOnly = true;
			this.destDescription2TextEdit.Size = new System.Drawing.Size(246, 22);
			this.destDescription2TextEdit.StyleController = this.mainLayoutControl;
			this.destDescription2TextEdit.TabIndex = 2;
			// 
			// destDescription1TextEdit
			// 
			this.destDescription1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kitComponentMergerBindingSource, "DestDescription1", true));
			this.destDescription1TextEdit.Location = new System.Drawing.Point(284, 64);
			this.destDescription1TextEdit.Name = "destDescription1TextEdit";
			this.destDescription1TextEdit.Properties.ReadOnly = true;
			this.destDescription1TextEdit.Size = new System.Drawing.Size(246, 22);
			this.destDescription1TextEdit.StyleController = this.mainLayoutControl;
			this.destDescription1TextEdit.TabIndex = 1;
			// 
			// sourceItemNumberPopupGridEdit
			// 
			this.sourceItemNumberPopupGridEdit.AutoMinPopupSize = true;
			this.sourceItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.sourceItemNumberPopupGridEdit.ColumnNames = null;
			this.sourceItemNumberPopupGridEdit.ColumnProfileKey = null;
			this.sourceItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.kitComponentMergerBindingSource, "SourceItemNumber", true));
			this.sourceItemNumberPopupGridEdit.DataSource = null;
			this.sourceItemNumberPopupGridEdit.DisplayMember = null;
			this.sourceItemNumberPopupGridEdit.DisplayText = null;
			this.sourceItemNumberPopupGridEdit.EditValue = null;
			this.sourceItemNumberPopupGridEdit.Filter = "ITEMTYPE=4";
			this.sourceItemNumberPopupGridEdit.Location = new System.Drawing.Point(140, 12);
			this.sourceItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.sourceItemNumberPopupGridEdit.Name = "sourceItemNumberPopupGridEdit";
			this.sourceItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.sourceItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.sourceItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.sourceItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.sourceItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.sourceItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.sourceItemNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
			this.sourceItemNumberPopupGridEdit.StyleController = null;
			this.sourceItemNumberPopupGridEdit.TabIndex = 6;
			this.sourceItemNumberPopupGridEdit.TableName = "INVENTRY";
			this.sourceItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem10});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(542, 339);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.sourceItemNumberPopupGridEdit;
			this.layoutControlItem2.CustomizationFormText = "Source Item Number:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(272, 52);
			this.layoutControlItem2.Text = "Source Item Number:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(124, 16);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.inactivateSourceItemCheckEdit;
			this.layoutControlItem8.CustomizationFormText = "Inactivate Source Item:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 104);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(522, 25);
			this.layoutControlItem8.Text = "Inactivate Source Item:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.createXREFCheckEdit;
			this.layoutControlItem9.CustomizationFormText = "Create XREF:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 129);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(522, 25);
			this.layoutControlItem9.Text = "Create XREF:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.sourceDescription1TextEdit;
			this.layoutControlItem6.CustomizationFormText = "Source Description1:";
			this.layoutControlItem6.Location = new System.Drawing.Point(272, 0);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(250, 26);
			this.layoutControlItem6.Text = "Source Description1:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.sourceDescription2TextEdit;
			this.layoutControlItem7.CustomizationFormText = "Source Description2:";
			this.layoutControlItem7.Location = new System.Drawing.Point(272, 26);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(250, 26);
			this.layoutControlItem7.Text = "Source Description2:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.destItemNumberPopupGridEdit;
			this.layoutControlItem5.CustomizationFormText = "Dest Item Number:";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 52);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(272, 52);
			this.layoutControlItem5.Text = "Dest Item Number:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(124, 16);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.destDescription1TextEdit;
			this.layoutControlItem3.CustomizationFormText = "Dest Description1:";
			this.layoutControlItem3.Location = new System.Drawing.Point(272, 52);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(250, 26);
			this.layoutControlItem3.Text = "Dest Description1:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.destDescription2TextEdit;
			this.layoutControlItem4.CustomizationFormText = "Dest Description2:";
			this.layoutControlItem4.Location = new System.Drawing.Point(272, 78);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(250, 26);
			this.layoutControlItem4.Text = "Dest Description2:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.mergeOptionRadioGroup;
			this.layoutControlItem10.CustomizationFormText = "Merge Option:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 154);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(522, 165);
			this.layoutControlItem10.Text = "Merge Option:";
			this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem10.TextSize = new System.Drawing.Size(124, 16);
			// 
			// KitMergeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.Name = "KitMergeControl";
			this.Size = new System.Drawing.Size(542, 339);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mergeOptionRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kitComponentMergerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.createXREFCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inactivateSourceItemCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceDescription2TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceDescription1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destItemNumberPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destItemNumberPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destDescription2TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destDescription1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceItemNumberPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceItemNumberPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraEditors.CheckEdit createXREFCheckEdit;
		private System.Windows.Forms.BindingSource kitComponentMergerBindingSource;
		private DevExpress.XtraEditors.CheckEdit inactivateSourceItemCheckEdit;
		private DevExpress.XtraEditors.TextEdit sourceDescription2TextEdit;
		private DevExpress.XtraEditors.TextEdit sourceDescription1TextEdit;
		private PopupGridEdit destItemNumberPopupGridEdit;
		private DevExpress.XtraEditors.TextEdit destDescription2TextEdit;
		private DevExpress.XtraEditors.TextEdit destDescription1TextEdit;
		private PopupGridEdit sourceItemNumberPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraEditors.RadioGroup mergeOptionRadioGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
	}
}
