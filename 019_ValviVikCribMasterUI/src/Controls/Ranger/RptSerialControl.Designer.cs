namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RptSerialControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private RangerDateControl rangerDateControl1;
        private RangerBaseControl rangerBaseControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private RangerReportListControl rangerReportListControl1;
        private DevExpress.XtraEditors.SpinEdit daysSpinEdit;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private RangerCheckListControl rangerItemTypes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.RadioGroup gaugeTypeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private RangerCheckListControl rangerCheckListAssemblyStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private RangerCheckListControl rangerCheckListTransactionStatus;
        private RangerCheckListControl rangerCheckListStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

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
            this.rangerCheckListTransactionStatus = new ValviVik.CribMaster.UI.Controls.Ranger.RangerCheckListControl();
            this.rangerCheckListStatus = new ValviVik.CribMaster.UI.Controls.Ranger.RangerCheckListControl();
            this.rangerCheckListAssemblyStatus = new ValviVik.CribMaster.UI.Controls.Ranger.RangerCheckListControl();
            this.gaugeTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rangerItemTypes = new ValviVik.CribMaster.UI.Controls.Ranger.RangerCheckListControl();
            this.rangerReportListControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerReportListControl();
            this.daysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rangerDateControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerDateControl();
            this.rangerBaseControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerBaseControl();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.rangerCheckListTransactionStatus);
            this.mainLayoutControl.Controls.Add(this.rangerCheckListStatus);
            this.mainLayoutControl.Controls.Add(this.rangerCheckListAssemblyStatus);
            this.mainLayoutControl.Controls.Add(this.gaugeTypeRadioGroup);
            this.mainLayoutControl.Controls.Add(this.rangerItemTypes);
            this.mainLayoutControl.Controls.Add(this.rangerReportListControl1);
            this.mainLayoutControl.Controls.Add(this.daysSpinEdit);
            this.mainLayoutControl.Controls.Add(this.rangerDateControl1);
            this.mainLayoutControl.Controls.Add(this.rangerBaseControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(824, 484);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // rangerCheckListTransactionStatus
            // 
            this.rangerCheckListTransactionStatus.CheckSaverName = "TransTypes";
            this.rangerCheckListTransactionStatus.ColumnNames = new string[] {
        "Key",
        "Value"};
            this.rangerCheckListTransactionStatus.DbColumnNameFull = "TRANS.TypeDescription";
            this.rangerCheckListTransactionStatus.DisplayColumn1Caption = "Trans";
            this.rangerCheckListTransactionStatus.DisplayColumn2Caption = "Description";
            this.rangerCheckListTransactionStatus.KVUse = ValviVik.CribMaster.Data.Ranger.enumKVUse.Value;
            this.rangerCheckListTransactionStatus.LabelName = "Transaction";
            this.rangerCheckListTransactionStatus.ListKeyType = ValviVik.CribMaster.Data.Ranger.enumListKeyType.Integer;
            this.rangerCheckListTransactionStatus.Location = new System.Drawing.Point(653, 32);
            this.rangerCheckListTransactionStatus.MainLayoutControl = null;
            this.rangerCheckListTransactionStatus.Margin = new System.Windows.Forms.Padding(4);
            this.rangerCheckListTransactionStatus.Name = "rangerCheckListTransactionStatus";
            this.rangerCheckListTransactionStatus.NameValueListName = "TransTypeList";
            this.rangerCheckListTransactionStatus.Size = new System.Drawing.Size(165, 446);
            this.rangerCheckListTransactionStatus.TabIndex = 13;
            this.rangerCheckListTransactionStatus.VisibilityIndex = 0;
            // 
            // rangerCheckListStatus
            // 
            this.rangerCheckListStatus.CheckSaverName = "SerialStatus";
            this.rangerCheckListStatus.ColumnNames = new string[] {
        "Value"};
            this.rangerCheckListStatus.DbColumnNameFull = "SerialStatus.Status";
            this.rangerCheckListStatus.DisplayColumn1Caption = "Serialized Item Status";
            this.rangerCheckListStatus.DisplayColumn2Caption = null;
            this.rangerCheckListStatus.KVUse = ValviVik.CribMaster.Data.Ranger.enumKVUse.None;
            this.rangerCheckListStatus.LabelName = "Status";
            this.rangerCheckListStatus.ListKeyType = ValviVik.CribMaster.Data.Ranger.enumListKeyType.String;
            this.rangerCheckListStatus.Location = new System.Drawing.Point(500, 109);
            this.rangerCheckListStatus.MainLayoutControl = null;
            this.rangerCheckListStatus.Margin = new System.Windows.Forms.Padding(4);
            this.rangerCheckListStatus.Name = "rangerCheckListStatus";
            this.rangerCheckListStatus.NameValueListName = "SerialStatusList";
            this.rangerCheckListStatus.Size = new System.Drawing.Size(142, 249);
            this.rangerCheckListStatus.TabIndex = 12;
            this.rangerCheckListStatus.VisibilityIndex = 0;
            // 
            // rangerCheckListAssemblyStatus
            // 
            this.rangerCheckListAssemblyStatus.CheckSaverName = "AssemblyStatus";
            this.rangerCheckListAssemblyStatus.ColumnNames = new string[] {
        "Value"};
            this.rangerCheckListAssemblyStatus.DbColumnNameFull = "ItemSerial.AssemblyStatus";
            this.rangerCheckListAssemblyStatus.DisplayColumn1Caption = "Assembly Status";
            this.rangerCheckListAssemblyStatus.DisplayColumn2Caption = null;
            this.rangerCheckListAssemblyStatus.KVUse = ValviVik.CribMaster.Data.Ranger.enumKVUse.None;
            this.rangerCheckListAssemblyStatus.LabelName = "Assembly Status";
            this.rangerCheckListAssemblyStatus.ListKeyType = ValviVik.CribMaster.Data.Ranger.enumListKeyType.String;
            this.rangerCheckListAssemblyStatus.Location = new System.Drawing.Point(500, 394);
            this.rangerCheckListAssemblyStatus.MainLayoutControl = null;
            this.rangerCheckListAssemblyStatus.Margin = new System.Windows.Forms.Padding(4);
            this.rangerCheckListAssemblyStatus.Name = "rangerCheckListAssemblyStatus";
            this.rangerCheckListAssemblyStatus.NameValueListName = "AssemblyStatusList";
            this.rangerCheckListAssemblyStatus.Size = new System.Drawing.Size(142, 84);
            this.rangerCheckListAssemblyStatus.TabIndex = 11;
            this.rangerCheckListAssemblyStatus.VisibilityIndex = 0;
            // 
            // gaugeTypeRadioGroup
            // 
            this.gaugeTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "GaugeType", true));
            this.gaugeTypeRadioGroup.Location = new System.Drawing.Point(317, 423);
            this.gaugeTypeRadioGroup.Name = "gaugeTypeRadioGroup";
            this.gaugeTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All Items"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Gauge"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Inspected Tool")});
            this.gaugeTypeRadioGroup.Size = new System.Drawing.Size(172, 55);
            this.gaugeTypeRadioGroup.StyleController = this.mainLayoutControl;
            this.gaugeTypeRadioGroup.TabIndex = 10;
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // rangerItemTypes
            // 
            this.rangerItemTypes.CheckSaverName = "ItemTypes";
            this.rangerItemTypes.ColumnNames = new string[] {
        "Value"};
            this.rangerItemTypes.DbColumnNameFull = "INVENTRY.ItemType";
            this.rangerItemTypes.DisplayColumn1Caption = "Item Type";
            this.rangerItemTypes.DisplayColumn2Caption = null;
            this.rangerItemTypes.KVUse = ValviVik.CribMaster.Data.Ranger.enumKVUse.None;
            this.rangerItemTypes.LabelName = "Item Type";
            this.rangerItemTypes.ListKeyType = ValviVik.CribMaster.Data.Ranger.enumListKeyType.String;
            this.rangerItemTypes.Location = new System.Drawing.Point(317, 234);
            this.rangerItemTypes.MainLayoutControl = null;
            this.rangerItemTypes.Margin = new System.Windows.Forms.Padding(4);
            this.rangerItemTypes.Name = "rangerItemTypes";
            this.rangerItemTypes.NameValueListName = "SerializableItemTypeList";
            this.rangerItemTypes.Size = new System.Drawing.Size(172, 122);
            this.rangerItemTypes.TabIndex = 9;
            this.rangerItemTypes.VisibilityIndex = 0;
            // 
            // rangerReportListControl1
            // 
            this.rangerReportListControl1.Location = new System.Drawing.Point(7, 234);
            this.rangerReportListControl1.MainLayoutControl = null;
            this.rangerReportListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerReportListControl1.Name = "rangerReportListControl1";
            this.rangerReportListControl1.Size = new System.Drawing.Size(299, 244);
            this.rangerReportListControl1.TabIndex = 8;
            this.rangerReportListControl1.VisibilityIndex = 0;
            // 
            // daysSpinEdit
            // 
            this.daysSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "Days", true) { DataSourceNullValue = null });
            this.daysSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.daysSpinEdit.Location = new System.Drawing.Point(439, 367);
            this.daysSpinEdit.Name = "daysSpinEdit";
            serializableAppearanceObject1.Image = global::ValviVik.CribMaster.UI.Properties.Resources.delete_32;
            serializableAppearanceObject1.Options.UseImage = true;
            this.daysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Clear", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::ValviVik.CribMaster.UI.Properties.Resources.delete_32, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1)});
            this.daysSpinEdit.Size = new System.Drawing.Size(50, 20);
            this.daysSpinEdit.StyleController = this.mainLayoutControl;
            this.daysSpinEdit.TabIndex = 7;
            this.daysSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.daysSpinEdit_ButtonClick);
            // 
            // rangerDateControl1
            // 
            this.rangerDateControl1.Location = new System.Drawing.Point(7, 84);
            this.rangerDateControl1.MainLayoutControl = null;
            this.rangerDateControl1.MaximumSize = new System.Drawing.Size(0, 114);
            this.rangerDateControl1.MinimumSize = new System.Drawing.Size(0, 114);
            this.rangerDateControl1.Name = "rangerDateControl1";
            this.rangerDateControl1.Size = new System.Drawing.Size(482, 114);
            this.rangerDateControl1.TabIndex = 5;
            this.rangerDateControl1.TheSection = 3;
            this.rangerDateControl1.VisibilityIndex = 0;
            // 
            // rangerBaseControl1
            // 
            this.rangerBaseControl1.AutoScroll = true;
            this.rangerBaseControl1.Location = new System.Drawing.Point(7, 7);
            this.rangerBaseControl1.MainLayoutControl = null;
            this.rangerBaseControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerBaseControl1.MaximumSize = new System.Drawing.Size(0, 66);
            this.rangerBaseControl1.MinimumSize = new System.Drawing.Size(0, 66);
            this.rangerBaseControl1.Name = "rangerBaseControl1";
            this.rangerBaseControl1.Size = new System.Drawing.Size(635, 66);
            this.rangerBaseControl1.TabIndex = 4;
            this.rangerBaseControl1.VisibilityIndex = 0;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem1,
            this.layoutControlItem9,
            this.layoutControlItem6,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(824, 484);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.rangerDateControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 77);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(493, 125);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.rangerReportListControl1;
            this.layoutControlItem3.CustomizationFormText = "Available Reports";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 202);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(310, 280);
            this.layoutControlItem3.Text = "Available Reports";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.rangerItemTypes;
            this.layoutControlItem5.CustomizationFormText = "Item Types";
            this.layoutControlItem5.Location = new System.Drawing.Point(310, 202);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(183, 158);
            this.layoutControlItem5.Text = "Item Types";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.gaugeTypeRadioGroup;
            this.layoutControlItem7.CustomizationFormText = "Gauge Type:";
            this.layoutControlItem7.Location = new System.Drawing.Point(310, 391);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(183, 91);
            this.layoutControlItem7.Text = "Gauge Type:";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.rangerCheckListStatus;
            this.layoutControlItem8.CustomizationFormText = "Status";
            this.layoutControlItem8.Location = new System.Drawing.Point(493, 77);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(153, 285);
            this.layoutControlItem8.Text = "Status";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rangerBaseControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(646, 77);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.rangerCheckListTransactionStatus;
            this.layoutControlItem9.CustomizationFormText = "Transaction Report Only";
            this.layoutControlItem9.Location = new System.Drawing.Point(646, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(176, 482);
            this.layoutControlItem9.Text = "Transaction Report Only";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.rangerCheckListAssemblyStatus;
            this.layoutControlItem6.CustomizationFormText = "Assembly Status";
            this.layoutControlItem6.Location = new System.Drawing.Point(493, 362);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(153, 120);
            this.layoutControlItem6.Text = "Assembly Status";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(117, 20);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.daysSpinEdit;
            this.layoutControlItem4.CustomizationFormText = "Days:";
            this.layoutControlItem4.Location = new System.Drawing.Point(310, 360);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(183, 31);
            this.layoutControlItem4.Text = "Days:";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(117, 20);
            // 
            // RptSerialControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "RptSerialControl";
            this.Size = new System.Drawing.Size(824, 484);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
