using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls {
    partial class KitTemplateControl {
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
            this.label17TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label14TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label13TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label11TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label9TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label18TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label16TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label15TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label12TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label10TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label8TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label6TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label7TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label5TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label4TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label3TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.templateIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.templateNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.templateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label18TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label17TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.label17TextEdit);
            this.mainLayoutControl.Controls.Add(this.label14TextEdit);
            this.mainLayoutControl.Controls.Add(this.label13TextEdit);
            this.mainLayoutControl.Controls.Add(this.label11TextEdit);
            this.mainLayoutControl.Controls.Add(this.label9TextEdit);
            this.mainLayoutControl.Controls.Add(this.label2TextEdit);
            this.mainLayoutControl.Controls.Add(this.label18TextEdit);
            this.mainLayoutControl.Controls.Add(this.label16TextEdit);
            this.mainLayoutControl.Controls.Add(this.label15TextEdit);
            this.mainLayoutControl.Controls.Add(this.label12TextEdit);
            this.mainLayoutControl.Controls.Add(this.label10TextEdit);
            this.mainLayoutControl.Controls.Add(this.label8TextEdit);
            this.mainLayoutControl.Controls.Add(this.label6TextEdit);
            this.mainLayoutControl.Controls.Add(this.label7TextEdit);
            this.mainLayoutControl.Controls.Add(this.label5TextEdit);
            this.mainLayoutControl.Controls.Add(this.label4TextEdit);
            this.mainLayoutControl.Controls.Add(this.label3TextEdit);
            this.mainLayoutControl.Controls.Add(this.label1TextEdit);
            this.mainLayoutControl.Controls.Add(this.templateIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.templateNameTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(770, 405);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // label17TextEdit
            // 
            this.label17TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label17", true));
            this.label17TextEdit.Location = new System.Drawing.Point(108, 304);
            this.label17TextEdit.Name = "label17TextEdit";
            this.label17TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label17TextEdit.StyleController = this.mainLayoutControl;
            this.label17TextEdit.TabIndex = 24;
            // 
            // label14TextEdit
            // 
            this.label14TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label14", true));
            this.label14TextEdit.Location = new System.Drawing.Point(488, 238);
            this.label14TextEdit.Name = "label14TextEdit";
            this.label14TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label14TextEdit.StyleController = this.mainLayoutControl;
            this.label14TextEdit.TabIndex = 23;
            // 
            // label13TextEdit
            // 
            this.label13TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label13", true));
            this.label13TextEdit.Location = new System.Drawing.Point(108, 238);
            this.label13TextEdit.Name = "label13TextEdit";
            this.label13TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label13TextEdit.StyleController = this.mainLayoutControl;
            this.label13TextEdit.TabIndex = 22;
            // 
            // label11TextEdit
            // 
            this.label11TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label11", true));
            this.label11TextEdit.Location = new System.Drawing.Point(108, 205);
            this.label11TextEdit.Name = "label11TextEdit";
            this.label11TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label11TextEdit.StyleController = this.mainLayoutControl;
            this.label11TextEdit.TabIndex = 21;
            // 
            // label9TextEdit
            // 
            this.label9TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label9", true));
            this.label9TextEdit.Location = new System.Drawing.Point(108, 172);
            this.label9TextEdit.Name = "label9TextEdit";
            this.label9TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label9TextEdit.StyleController = this.mainLayoutControl;
            this.label9TextEdit.TabIndex = 20;
            // 
            // label2TextEdit
            // 
            this.label2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label2", true));
            this.label2TextEdit.Location = new System.Drawing.Point(488, 40);
            this.label2TextEdit.Name = "label2TextEdit";
            this.label2TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label2TextEdit.StyleController = this.mainLayoutControl;
            this.label2TextEdit.TabIndex = 19;
            // 
            // label18TextEdit
            // 
            this.label18TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label18", true));
            this.label18TextEdit.Location = new System.Drawing.Point(488, 304);
            this.label18TextEdit.Name = "label18TextEdit";
            this.label18TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label18TextEdit.StyleController = this.mainLayoutControl;
            this.label18TextEdit.TabIndex = 18;
            // 
            // label16TextEdit
            // 
            this.label16TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label16", true));
            this.label16TextEdit.Location = new System.Drawing.Point(488, 271);
            this.label16TextEdit.Name = "label16TextEdit";
            this.label16TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label16TextEdit.StyleController = this.mainLayoutControl;
            this.label16TextEdit.TabIndex = 17;
            // 
            // label15TextEdit
            // 
            this.label15TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label15", true));
            this.label15TextEdit.Location = new System.Drawing.Point(108, 271);
            this.label15TextEdit.Name = "label15TextEdit";
            this.label15TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label15TextEdit.StyleController = this.mainLayoutControl;
            this.label15TextEdit.TabIndex = 16;
            // 
            // label12TextEdit
            // 
            this.label12TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label12", true));
            this.label12TextEdit.Location = new System.Drawing.Point(488, 205);
            this.label12TextEdit.Name = "label12TextEdit";
            this.label12TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label12TextEdit.StyleController = this.mainLayoutControl;
            this.label12TextEdit.TabIndex = 15;
            // 
            // label10TextEdit
            // 
            this.label10TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label10", true));
            this.label10TextEdit.Location = new System.Drawing.Point(488, 172);
            this.label10TextEdit.Name = "label10TextEdit";
            this.label10TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label10TextEdit.StyleController = this.mainLayoutControl;
            this.label10TextEdit.TabIndex = 14;
            // 
            // label8TextEdit
            // 
            this.label8TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label8", true));
            this.label8TextEdit.Location = new System.Drawing.Point(488, 139);
            this.label8TextEdit.Name = "label8TextEdit";
            this.label8TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label8TextEdit.StyleController = this.mainLayoutControl;
            this.label8TextEdit.TabIndex = 13;
            // 
            // label6TextEdit
            // 
            this.label6TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label6", true));
            this.label6TextEdit.Location = new System.Drawing.Point(488, 106);
            this.label6TextEdit.Name = "label6TextEdit";
            this.label6TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label6TextEdit.StyleController = this.mainLayoutControl;
            this.label6TextEdit.TabIndex = 12;
            // 
            // label7TextEdit
            // 
            this.label7TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label7", true));
            this.label7TextEdit.Location = new System.Drawing.Point(108, 139);
            this.label7TextEdit.Name = "label7TextEdit";
            this.label7TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label7TextEdit.StyleController = this.mainLayoutControl;
            this.label7TextEdit.TabIndex = 11;
            // 
            // label5TextEdit
            // 
            this.label5TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label5", true));
            this.label5TextEdit.Location = new System.Drawing.Point(108, 106);
            this.label5TextEdit.Name = "label5TextEdit";
            this.label5TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label5TextEdit.StyleController = this.mainLayoutControl;
            this.label5TextEdit.TabIndex = 10;
            // 
            // label4TextEdit
            // 
            this.label4TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label4", true));
            this.label4TextEdit.Location = new System.Drawing.Point(488, 73);
            this.label4TextEdit.Name = "label4TextEdit";
            this.label4TextEdit.Size = new System.Drawing.Size(276, 22);
            this.label4TextEdit.StyleController = this.mainLayoutControl;
            this.label4TextEdit.TabIndex = 9;
            // 
            // label3TextEdit
            // 
            this.label3TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label3", true));
            this.label3TextEdit.Location = new System.Drawing.Point(108, 73);
            this.label3TextEdit.Name = "label3TextEdit";
            this.label3TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label3TextEdit.StyleController = this.mainLayoutControl;
            this.label3TextEdit.TabIndex = 8;
            // 
            // label1TextEdit
            // 
            this.label1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "Label1", true));
            this.label1TextEdit.Location = new System.Drawing.Point(108, 40);
            this.label1TextEdit.Name = "label1TextEdit";
            this.label1TextEdit.Size = new System.Drawing.Size(268, 22);
            this.label1TextEdit.StyleController = this.mainLayoutControl;
            this.label1TextEdit.TabIndex = 7;
            // 
            // templateIDTextEdit
            // 
            this.templateIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "TemplateID", true));
            this.templateIDTextEdit.Location = new System.Drawing.Point(691, 7);
            this.templateIDTextEdit.Name = "templateIDTextEdit";
            this.templateIDTextEdit.Properties.ReadOnly = true;
            this.templateIDTextEdit.Size = new System.Drawing.Size(73, 22);
            this.templateIDTextEdit.StyleController = this.mainLayoutControl;
            this.templateIDTextEdit.TabIndex = 6;
            // 
            // templateNameTextEdit
            // 
            this.templateNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.templateBindingSource, "TemplateName", true));
            this.templateNameTextEdit.Location = new System.Drawing.Point(108, 7);
            this.templateNameTextEdit.Name = "templateNameTextEdit";
            this.templateNameTextEdit.Size = new System.Drawing.Size(471, 22);
            this.templateNameTextEdit.StyleController = this.mainLayoutControl;
            this.templateNameTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem1,
            this.layoutControlItem13,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem16,
            this.layoutControlItem6,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem20,
            this.layoutControlItem3,
            this.layoutControlItem2});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(770, 405);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // templateBindingSource
            // 
            this.templateBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Template);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.templateNameTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Template Name:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(583, 33);
            this.layoutControlItem2.Text = "Template Name:";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.templateIDTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Template ID:";
            this.layoutControlItem3.Location = new System.Drawing.Point(583, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(185, 33);
            this.layoutControlItem3.Text = "No:";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.label1TextEdit;
            this.layoutControlItem4.CustomizationFormText = "Label1:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem4.Text = "Label1:";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.label3TextEdit;
            this.layoutControlItem5.CustomizationFormText = "Label3:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem5.Text = "Label3:";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.label5TextEdit;
            this.layoutControlItem7.CustomizationFormText = "Label5:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 99);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem7.Text = "Label5:";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.label7TextEdit;
            this.layoutControlItem8.CustomizationFormText = "Label7:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 132);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem8.Text = "Label7:";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.label9TextEdit;
            this.layoutControlItem1.CustomizationFormText = "Label9:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 165);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem1.Text = "Label9:";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.label11TextEdit;
            this.layoutControlItem13.CustomizationFormText = "Label11:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 198);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem13.Text = "Label11:";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.label13TextEdit;
            this.layoutControlItem17.CustomizationFormText = "Label13:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 231);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem17.Text = "Label13:";
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.label15TextEdit;
            this.layoutControlItem18.CustomizationFormText = "Label15:";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 264);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItem18.Text = "Label15:";
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.label17TextEdit;
            this.layoutControlItem19.CustomizationFormText = "Label17:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 297);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(380, 106);
            this.layoutControlItem19.Text = "Label17:";
            this.layoutControlItem19.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.label2TextEdit;
            this.layoutControlItem16.CustomizationFormText = "Label2:";
            this.layoutControlItem16.Location = new System.Drawing.Point(380, 33);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem16.Text = "Label2:";
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.label4TextEdit;
            this.layoutControlItem6.CustomizationFormText = "Label4:";
            this.layoutControlItem6.Location = new System.Drawing.Point(380, 66);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem6.Text = "Label4:";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.label6TextEdit;
            this.layoutControlItem9.CustomizationFormText = "Label6:";
            this.layoutControlItem9.Location = new System.Drawing.Point(380, 99);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem9.Text = "Label6:";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.label8TextEdit;
            this.layoutControlItem10.CustomizationFormText = "Label8:";
            this.layoutControlItem10.Location = new System.Drawing.Point(380, 132);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem10.Text = "Label8:";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.label10TextEdit;
            this.layoutControlItem11.CustomizationFormText = "Label10:";
            this.layoutControlItem11.Location = new System.Drawing.Point(380, 165);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem11.Text = "Label10:";
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.label12TextEdit;
            this.layoutControlItem12.CustomizationFormText = "Label12:";
            this.layoutControlItem12.Location = new System.Drawing.Point(380, 198);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem12.Text = "Label12:";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.label14TextEdit;
            this.layoutControlItem14.CustomizationFormText = "Label14:";
            this.layoutControlItem14.Location = new System.Drawing.Point(380, 231);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem14.Text = "Label14:";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.label16TextEdit;
            this.layoutControlItem15.CustomizationFormText = "Label16:";
            this.layoutControlItem15.Location = new System.Drawing.Point(380, 264);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(388, 33);
            this.layoutControlItem15.Text = "Label16:";
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(96, 20);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.label18TextEdit;
            this.layoutControlItem20.CustomizationFormText = "Label18:";
            this.layoutControlItem20.Location = new System.Drawing.Point(380, 297);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(388, 106);
            this.layoutControlItem20.Text = "Label18:";
            this.layoutControlItem20.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(96, 20);
            // 
            // KitTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "KitTemplateControl";
            this.Size = new System.Drawing.Size(770, 405);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label18TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label17TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit label1TextEdit;
        private System.Windows.Forms.BindingSource templateBindingSource;
        private DevExpress.XtraEditors.TextEdit templateIDTextEdit;
        private DevExpress.XtraEditors.TextEdit templateNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit label9TextEdit;
        private DevExpress.XtraEditors.TextEdit label2TextEdit;
        private DevExpress.XtraEditors.TextEdit label18TextEdit;
        private DevExpress.XtraEditors.TextEdit label16TextEdit;
        private DevExpress.XtraEditors.TextEdit label15TextEdit;
        private DevExpress.XtraEditors.TextEdit label12TextEdit;
        private DevExpress.XtraEditors.TextEdit label10TextEdit;
        private DevExpress.XtraEditors.TextEdit label8TextEdit;
        private DevExpress.XtraEditors.TextEdit label6TextEdit;
        private DevExpress.XtraEditors.TextEdit label7TextEdit;
        private DevExpress.XtraEditors.TextEdit label5TextEdit;
        private DevExpress.XtraEditors.TextEdit label4TextEdit;
        private DevExpress.XtraEditors.TextEdit label3TextEdit;
        private DevExpress.XtraEditors.TextEdit label11TextEdit;
        private DevExpress.XtraEditors.TextEdit label17TextEdit;
        private DevExpress.XtraEditors.TextEdit label14TextEdit;
        private DevExpress.XtraEditors.TextEdit label13TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
    }
}
