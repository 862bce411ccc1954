namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls 
{
    partial class KitExtendedDataControl 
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
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.data18TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.extendUserDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.data17TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data16TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data15TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data14TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data13TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data12TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data11TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data10TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data9TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data8TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data7TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data6TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data5TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data4TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data3TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.data1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.templateIDLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemData14 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.data18TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendUserDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data17TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data16TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data15TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data14TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data13TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data12TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data11TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data10TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data9TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data8TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data7TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data6TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data5TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data4TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data3TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIDLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData14)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.data18TextEdit);
            this.mainLayoutControl.Controls.Add(this.data17TextEdit);
            this.mainLayoutControl.Controls.Add(this.data16TextEdit);
            this.mainLayoutControl.Controls.Add(this.data15TextEdit);
            this.mainLayoutControl.Controls.Add(this.data14TextEdit);
            this.mainLayoutControl.Controls.Add(this.data13TextEdit);
            this.mainLayoutControl.Controls.Add(this.data12TextEdit);
            this.mainLayoutControl.Controls.Add(this.data11TextEdit);
            this.mainLayoutControl.Controls.Add(this.data10TextEdit);
            this.mainLayoutControl.Controls.Add(this.data9TextEdit);
            this.mainLayoutControl.Controls.Add(this.data8TextEdit);
            this.mainLayoutControl.Controls.Add(this.data7TextEdit);
            this.mainLayoutControl.Controls.Add(this.data6TextEdit);
            this.mainLayoutControl.Controls.Add(this.data5TextEdit);
            this.mainLayoutControl.Controls.Add(this.data4TextEdit);
            this.mainLayoutControl.Controls.Add(this.data3TextEdit);
            this.mainLayoutControl.Controls.Add(this.data2TextEdit);
            this.mainLayoutControl.Controls.Add(this.data1TextEdit);
            this.mainLayoutControl.Controls.Add(this.templateIDLookUpEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(513, 462);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // data18TextEdit
            // 
            this.data18TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data18", true));
            this.data18TextEdit.Location = new System.Drawing.Point(112, 298);
            this.data18TextEdit.Name = "data18TextEdit";
            this.data18TextEdit.Size = new System.Drawing.Size(389, 22);
            this.data18TextEdit.StyleController = this.mainLayoutControl;
            this.data18TextEdit.TabIndex = 24;
            // 
            // extendUserDataBindingSource
            // 
            this.extendUserDataBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ExtendUserData);
            // 
            // data17TextEdit
            // 
            this.data17TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data17", true));
            this.data17TextEdit.Location = new System.Drawing.Point(112, 272);
            this.data17TextEdit.Name = "data17TextEdit";
            this.data17TextEdit.Size = new System.Drawing.Size(389, 22);
            this.data17TextEdit.StyleController = this.mainLayoutControl;
            this.data17TextEdit.TabIndex = 23;
            // 
            // data16TextEdit
            // 
            this.data16TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data16", true));
            this.data16TextEdit.Location = new System.Drawing.Point(112, 246);
            this.data16TextEdit.Name = "data16TextEdit";
            this.data16TextEdit.Size = new System.Drawing.Size(389, 22);
            this.data16TextEdit.StyleController = this.mainLayoutControl;
            this.data16TextEdit.TabIndex = 22;
            // 
            // data15TextEdit
            // 
            this.data15TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data15", true));
            this.data15TextEdit.Location = new System.Drawing.Point(112, 220);
            this.data15TextEdit.Name = "data15TextEdit";
            this.data15TextEdit.Size = new System.Drawing.Size(389, 22);
            this.data15TextEdit.StyleController = this.mainLayoutControl;
            this.data15TextEdit.TabIndex = 21;
            // 
            // data14TextEdit
            // 
            this.data14TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data14", true));
            this.data14TextEdit.Location = new System.Drawing.Point(358, 194);
            this.data14TextEdit.Name = "data14TextEdit";
            this.data14TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data14TextEdit.StyleController = this.mainLayoutControl;
            this.data14TextEdit.TabIndex = 20;
            // 
            // data13TextEdit
            // 
            this.data13TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data13", true));
            this.data13TextEdit.Location = new System.Drawing.Point(112, 194);
            this.data13TextEdit.Name = "data13TextEdit";
            this.data13TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data13TextEdit.StyleController = this.mainLayoutControl;
            this.data13TextEdit.TabIndex = 19;
            // 
            // data12TextEdit
            // 
            this.data12TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data12", true));
            this.data12TextEdit.Location = new System.Drawing.Point(358, 168);
            this.data12TextEdit.Name = "data12TextEdit";
            this.data12TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data12TextEdit.StyleController = this.mainLayoutControl;
            this.data12TextEdit.TabIndex = 18;
            // 
            // data11TextEdit
            // 
            this.data11TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data11", true));
            this.data11TextEdit.Location = new System.Drawing.Point(112, 168);
            this.data11TextEdit.Name = "data11TextEdit";
            this.data11TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data11TextEdit.StyleController = this.mainLayoutControl;
            this.data11TextEdit.TabIndex = 17;
            // 
            // data10TextEdit
            // 
            this.data10TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data10", true));
            this.data10TextEdit.Location = new System.Drawing.Point(358, 142);
            this.data10TextEdit.Name = "data10TextEdit";
            this.data10TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data10TextEdit.StyleController = this.mainLayoutControl;
            this.data10TextEdit.TabIndex = 16;
            // 
            // data9TextEdit
            // 
            this.data9TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data9", true));
            this.data9TextEdit.Location = new System.Drawing.Point(112, 142);
            this.data9TextEdit.Name = "data9TextEdit";
            this.data9TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data9TextEdit.StyleController = this.mainLayoutControl;
            this.data9TextEdit.TabIndex = 15;
            // 
            // data8TextEdit
            // 
            this.data8TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data8", true));
            this.data8TextEdit.Location = new System.Drawing.Point(358, 116);
            this.data8TextEdit.Name = "data8TextEdit";
            this.data8TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data8TextEdit.StyleController = this.mainLayoutControl;
            this.data8TextEdit.TabIndex = 14;
            // 
            // data7TextEdit
            // 
            this.data7TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data7", true));
            this.data7TextEdit.Location = new System.Drawing.Point(112, 116);
            this.data7TextEdit.Name = "data7TextEdit";
            this.data7TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data7TextEdit.StyleController = this.mainLayoutControl;
            this.data7TextEdit.TabIndex = 13;
            // 
            // data6TextEdit
            // 
            this.data6TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data6", true));
            this.data6TextEdit.Location = new System.Drawing.Point(358, 90);
            this.data6TextEdit.Name = "data6TextEdit";
            this.data6TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data6TextEdit.StyleController = this.mainLayoutControl;
            this.data6TextEdit.TabIndex = 12;
            // 
            // data5TextEdit
            // 
            this.data5TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data5", true));
            this.data5TextEdit.Location = new System.Drawing.Point(112, 90);
            this.data5TextEdit.Name = "data5TextEdit";
            this.data5TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data5TextEdit.StyleController = this.mainLayoutControl;
            this.data5TextEdit.TabIndex = 11;
            // 
            // data4TextEdit
            // 
            this.data4TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data4", true));
            this.data4TextEdit.Location = new System.Drawing.Point(358, 64);
            this.data4TextEdit.Name = "data4TextEdit";
            this.data4TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data4TextEdit.StyleController = this.mainLayoutControl;
            this.data4TextEdit.TabIndex = 10;
            // 
            // data3TextEdit
            // 
            this.data3TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data3", true));
            this.data3TextEdit.Location = new System.Drawing.Point(112, 64);
            this.data3TextEdit.Name = "data3TextEdit";
            this.data3TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data3TextEdit.StyleController = this.mainLayoutControl;
            this.data3TextEdit.TabIndex = 9;
            // 
            // data2TextEdit
            // 
            this.data2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data2", true));
            this.data2TextEdit.Location = new System.Drawing.Point(358, 38);
            this.data2TextEdit.Name = "data2TextEdit";
            this.data2TextEdit.Size = new System.Drawing.Size(143, 22);
            this.data2TextEdit.StyleController = this.mainLayoutControl;
            this.data2TextEdit.TabIndex = 8;
            // 
            // data1TextEdit
            // 
            this.data1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "Data1", true));
            this.data1TextEdit.Location = new System.Drawing.Point(112, 38);
            this.data1TextEdit.Name = "data1TextEdit";
            this.data1TextEdit.Size = new System.Drawing.Size(142, 22);
            this.data1TextEdit.StyleController = this.mainLayoutControl;
            this.data1TextEdit.TabIndex = 7;
            // 
            // templateIDLookUpEdit
            // 
            this.templateIDLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.extendUserDataBindingSource, "TemplateID", true));
            this.templateIDLookUpEdit.Location = new System.Drawing.Point(112, 12);
            this.templateIDLookUpEdit.Name = "templateIDLookUpEdit";
            this.templateIDLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.templateIDLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Edit Template", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Add Template", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Clear", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Delete Template", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "Refresh", null, null, true)});
            this.templateIDLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TemplateName", "Template Name")});
            this.templateIDLookUpEdit.Properties.DisplayMember = "TemplateName";
            this.templateIDLookUpEdit.Properties.NullText = "(none)";
            this.templateIDLookUpEdit.Properties.ShowHeader = false;
            this.templateIDLookUpEdit.Properties.ValueMember = "TemplateID";
            this.templateIDLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.templateIDLookUpEdit_Properties_ButtonClick);
            this.templateIDLookUpEdit.Size = new System.Drawing.Size(389, 22);
            this.templateIDLookUpEdit.StyleController = this.mainLayoutControl;
            this.templateIDLookUpEdit.TabIndex = 6;
            this.templateIDLookUpEdit.Validated += new System.EventHandler(this.templateIDLookUpEdit_Validated);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutItemData1,
            this.layoutItemData3,
            this.layoutItemData5,
            this.layoutItemData7,
            this.layoutItemData9,
            this.layoutItemData11,
            this.layoutItemData13,
            this.layoutItemData15,
            this.layoutItemData16,
            this.layoutItemData17,
            this.layoutItemData18,
            this.layoutItemData2,
            this.layoutItemData4,
            this.layoutItemData6,
            this.layoutItemData8,
            this.layoutItemData10,
            this.layoutItemData12,
            this.layoutItemData14});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(513, 462);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.templateIDLookUpEdit;
            this.layoutControlItem3.CustomizationFormText = "Template ID:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(493, 26);
            this.layoutControlItem3.Text = "Template Name:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData1
            // 
            this.layoutItemData1.Control = this.data1TextEdit;
            this.layoutItemData1.CustomizationFormText = "Data1:";
            this.layoutItemData1.Location = new System.Drawing.Point(0, 26);
            this.layoutItemData1.Name = "layoutItemData1";
            this.layoutItemData1.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData1.Text = "Data1:";
            this.layoutItemData1.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData3
            // 
            this.layoutItemData3.Control = this.data3TextEdit;
            this.layoutItemData3.CustomizationFormText = "Data3:";
            this.layoutItemData3.Location = new System.Drawing.Point(0, 52);
            this.layoutItemData3.Name = "layoutControlItemEnablePM";
            this.layoutItemData3.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData3.Text = "Data3:";
            this.layoutItemData3.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData5
            // 
            this.layoutItemData5.Control = this.data5TextEdit;
            this.layoutItemData5.Location = new System.Drawing.Point(0, 78);
            this.layoutItemData5.CustomizationFormText = "Data5:";
            this.layoutItemData5.Name = "layoutControlItem8";
            this.layoutItemData5.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData5.Text = "Data5:";
            this.layoutItemData5.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData7
            // 
            this.layoutItemData7.Control = this.data7TextEdit;
            this.layoutItemData7.Location = new System.Drawing.Point(0, 104);
            this.layoutItemData7.CustomizationFormText = "Data7:";
            this.layoutItemData7.Name = "layoutControlItem10";
            this.layoutItemData7.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData7.Text = "Data7:";
            this.layoutItemData7.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData9
            // 
            this.layoutItemData9.Control = this.data9TextEdit;
            this.layoutItemData9.Location = new System.Drawing.Point(0, 130);
            this.layoutItemData9.CustomizationFormText = "Data9:";
            this.layoutItemData9.Name = "layoutControlItem12";
            this.layoutItemData9.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData9.Text = "Data9:";
            this.layoutItemData9.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData11
            // 
            this.layoutItemData11.Control = this.data11TextEdit;
            this.layoutItemData11.Location = new System.Drawing.Point(0, 156);
            this.layoutItemData11.CustomizationFormText = "Data11:";
            this.layoutItemData11.Name = "layoutControlItem14";
            this.layoutItemData11.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData11.Text = "Data11:";
            this.layoutItemData11.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData13
            // 
            this.layoutItemData13.Control = this.data13TextEdit;
            this.layoutItemData13.Location = new System.Drawing.Point(0, 182);
            this.layoutItemData13.CustomizationFormText = "Data13:";
            this.layoutItemData13.Name = "layoutControlItem16";
            this.layoutItemData13.Size = new System.Drawing.Size(246, 26);
            this.layoutItemData13.Text = "Data13:";
            this.layoutItemData13.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData15
            // 
            this.layoutItemData15.Control = this.data15TextEdit;
            this.layoutItemData15.Location = new System.Drawing.Point(0, 208);
            this.layoutItemData15.CustomizationFormText = "Data15:";
            this.layoutItemData15.Name = "layoutControlItem18";
            this.layoutItemData15.Size = new System.Drawing.Size(493, 26);
            this.layoutItemData15.Text = "Data15:";
            this.layoutItemData15.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData16
            // 
            this.layoutItemData16.Control = this.data16TextEdit;
            this.layoutItemData16.Location = new System.Drawing.Point(0, 234);
            this.layoutItemData16.CustomizationFormText = "Data16:";
            this.layoutItemData16.Name = "layoutControlItem19";
            this.layoutItemData16.Size = new System.Drawing.Size(493, 26);
            this.layoutItemData16.Text = "Data16:";
            this.layoutItemData16.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData17
            // 
            this.layoutItemData17.Control = this.data17TextEdit;
            this.layoutItemData17.Location = new System.Drawing.Point(0, 260);
            this.layoutItemData17.CustomizationFormText = "Data17:";
            this.layoutItemData17.Name = "layoutControlItem20";
            this.layoutItemData17.Size = new System.Drawing.Size(493, 26);
            this.layoutItemData17.Text = "Data17:";
            this.layoutItemData17.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData18
            // 
            this.layoutItemData18.Control = this.data18TextEdit;
            this.layoutItemData18.Location = new System.Drawing.Point(0, 286);
            this.layoutItemData18.CustomizationFormText = "Data18:";
            this.layoutItemData18.Name = "layoutControlItem21";
            this.layoutItemData18.Size = new System.Drawing.Size(493, 156);
            this.layoutItemData18.Text = "Data18:";
            this.layoutItemData18.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData2
            // 
            this.layoutItemData2.Control = this.data2TextEdit;
            this.layoutItemData2.CustomizationFormText = "Data2:";
            this.layoutItemData2.Location = new System.Drawing.Point(246, 26);
            this.layoutItemData2.Name = "layoutItemData2";
            this.layoutItemData2.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData2.Text = "Data2:";
            this.layoutItemData2.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData4
            // 
            this.layoutItemData4.Control = this.data4TextEdit;
            this.layoutItemData4.Location = new System.Drawing.Point(246, 52);
            this.layoutItemData4.CustomizationFormText = "Data4:";
            this.layoutItemData4.Name = "layoutControlItem7";
            this.layoutItemData4.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData4.Text = "Data4:";
            this.layoutItemData4.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData6
            // 
            this.layoutItemData6.Control = this.data6TextEdit;
            this.layoutItemData6.Location = new System.Drawing.Point(246, 78);
            this.layoutItemData6.CustomizationFormText = "Data6:";
            this.layoutItemData6.Name = "layoutControlItem9";
            this.layoutItemData6.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData6.Text = "Data6:";
            this.layoutItemData6.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData8
            // 
            this.layoutItemData8.Control = this.data8TextEdit;
            this.layoutItemData8.Location = new System.Drawing.Point(246, 104);
            this.layoutItemData8.CustomizationFormText = "Data8:";
            this.layoutItemData8.Name = "layoutControlItem11";
            this.layoutItemData8.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData8.Text = "Data8:";
            this.layoutItemData8.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData10
            // 
            this.layoutItemData10.Control = this.data10TextEdit;
            this.layoutItemData10.Location = new System.Drawing.Point(246, 130);
            this.layoutItemData10.CustomizationFormText = "Data10:";
            this.layoutItemData10.Name = "layoutControlItem13";
            this.layoutItemData10.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData10.Text = "Data10:";
            this.layoutItemData10.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData12
            // 
            this.layoutItemData12.Control = this.data12TextEdit;
            this.layoutItemData12.Location = new System.Drawing.Point(246, 156);
            this.layoutItemData12.CustomizationFormText = "Data12:";
            this.layoutItemData12.Name = "layoutControlItem15";
            this.layoutItemData12.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData12.Text = "Data12:";
            this.layoutItemData12.TextSize = new System.Drawing.Size(96, 16);
            // 
            // layoutItemData14
            // 
            this.layoutItemData14.Control = this.data14TextEdit;
            this.layoutItemData14.Location = new System.Drawing.Point(246, 182);
            this.layoutItemData14.CustomizationFormText = "Data14:";
            this.layoutItemData14.Name = "layoutControlItem17";
            this.layoutItemData14.Size = new System.Drawing.Size(247, 26);
            this.layoutItemData14.Text = "Data14:";
            this.layoutItemData14.TextSize = new System.Drawing.Size(96, 16);
            // 
            // KitExtendedDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "KitExtendedDataControl";
            this.Size = new System.Drawing.Size(513, 462);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.data18TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendUserDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data17TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data16TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data15TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data14TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data13TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data12TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data11TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data10TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data9TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data8TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data7TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data6TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data5TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data4TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data3TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIDLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemData14)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource extendUserDataBindingSource;
        private DevExpress.XtraEditors.TextEdit data18TextEdit;
        private DevExpress.XtraEditors.TextEdit data17TextEdit;
        private DevExpress.XtraEditors.TextEdit data16TextEdit;
        private DevExpress.XtraEditors.TextEdit data15TextEdit;
        private DevExpress.XtraEditors.TextEdit data14TextEdit;
        private DevExpress.XtraEditors.TextEdit data13TextEdit;
        private DevExpress.XtraEditors.TextEdit data12TextEdit;
        private DevExpress.XtraEditors.TextEdit data11TextEdit;
        private DevExpress.XtraEditors.TextEdit data10TextEdit;
        private DevExpress.XtraEditors.TextEdit data9TextEdit;
        private DevExpress.XtraEditors.TextEdit data8TextEdit;
        private DevExpress.XtraEditors.TextEdit data7TextEdit;
        private DevExpress.XtraEditors.TextEdit data6TextEdit;
        private DevExpress.XtraEditors.TextEdit data5TextEdit;
        private DevExpress.XtraEditors.TextEdit data4TextEdit;
        private DevExpress.XtraEditors.TextEdit data3TextEdit;
        private DevExpress.XtraEditors.TextEdit data2TextEdit;
        private DevExpress.XtraEditors.TextEdit data1TextEdit;
        private DevExpress.XtraEditors.LookUpEdit templateIDLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData3;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData5;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData7;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData9;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData11;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData13;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData15;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData16;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData17;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData18;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData2;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData4;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData6;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData8;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData10;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData12;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemData14;
    }
}
