namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    partial class CommonItemProperty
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cINoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.commonItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cINumberButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.SaveAndCreateLike = new DevExpress.XtraEditors.SimpleButton();
            this.cIRevisionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cILockedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cIDateLastModifiedTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cIDateCreatedTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.UseCINumber = new DevExpress.XtraEditors.CheckEdit();
            this.UseAsDesc1 = new DevExpress.XtraEditors.CheckEdit();
            this.UseAsDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.cINumberOvrCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cIDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cIDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.minorClass = new DevExpress.XtraEditors.LookUpEdit();
            this.cIDescription2OvrCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.majorClass = new DevExpress.XtraEditors.LookUpEdit();
            this.cIDescription1OvrCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.iNVENTRYBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.attributeDefBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cINoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cINumberButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIRevisionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cILockedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDateLastModifiedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDateCreatedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseCINumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAsDesc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAsDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cINumberOvrCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minorClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription2OvrCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.majorClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription1OvrCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.cINoTextEdit);
            this.mainLayoutControl.Controls.Add(this.cINumberButtonEdit);
            this.mainLayoutControl.Controls.Add(this.SaveAndCreateLike);
            this.mainLayoutControl.Controls.Add(this.cIRevisionTextEdit);
            this.mainLayoutControl.Controls.Add(this.cILockedCheckEdit);
            this.mainLayoutControl.Controls.Add(this.cIDateLastModifiedTextEdit);
            this.mainLayoutControl.Controls.Add(this.cIDateCreatedTextEdit);
            this.mainLayoutControl.Controls.Add(this.labelControl3);
            this.mainLayoutControl.Controls.Add(this.labelControl2);
            this.mainLayoutControl.Controls.Add(this.labelControl1);
            this.mainLayoutControl.Controls.Add(this.UseCINumber);
            this.mainLayoutControl.Controls.Add(this.UseAsDesc1);
            this.mainLayoutControl.Controls.Add(this.UseAsDesc2);
            this.mainLayoutControl.Controls.Add(this.cINumberOvrCheckEdit);
            this.mainLayoutControl.Controls.Add(this.cIDescription2TextEdit);
            this.mainLayoutControl.Controls.Add(this.cIDescription1TextEdit);
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.minorClass);
            this.mainLayoutControl.Controls.Add(this.cIDescription2OvrCheckEdit);
            this.mainLayoutControl.Controls.Add(this.majorClass);
            this.mainLayoutControl.Controls.Add(this.cIDescription1OvrCheckEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(710, 441);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // cINoTextEdit
            // 
            this.cINoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CINo", true));
            this.cINoTextEdit.Location = new System.Drawing.Point(636, 299);
            this.cINoTextEdit.Name = "cINoTextEdit";
            this.cINoTextEdit.Properties.ReadOnly = true;
            this.cINoTextEdit.Size = new System.Drawing.Size(50, 20);
            this.cINoTextEdit.StyleController = this.mainLayoutControl;
            this.cINoTextEdit.TabIndex = 33;
            // 
            // commonItemBindingSource
            // 
            this.commonItemBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CommonItem);
            // 
            // cINumberButtonEdit
            // 
            this.cINumberButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CINumber", true));
            this.cINumberButtonEdit.Location = new System.Drawing.Point(144, 299);
            this.cINumberButtonEdit.Name = "cINumberButtonEdit";
            toolTipItem1.Text = "Common Item Lookup";
            superToolTip1.Items.Add(toolTipItem1);
            toolTipItem2.Text = "Add New Number";
            superToolTip2.Items.Add(toolTipItem2);
            toolTipItem3.Text = "Update Item";
            superToolTip3.Items.Add(toolTipItem3);
            toolTipItem4.Text = "Regenerate";
            superToolTip4.Items.Add(toolTipItem4);
            toolTipItem5.Text = "Unlink";
            superToolTip5.Items.Add(toolTipItem5);
            this.cINumberButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, superToolTip2, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, superToolTip3, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Undo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, superToolTip4, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", null, superToolTip5, true)});
            this.cINumberButtonEdit.Size = new System.Drawing.Size(391, 20);
            this.cINumberButtonEdit.StyleController = this.mainLayoutControl;
            this.cINumberButtonEdit.TabIndex = 32;
            this.cINumberButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cINumberButtonEdit_ButtonClick);
            // 
            // SaveAndCreateLike
            // 
            this.SaveAndCreateLike.Location = new System.Drawing.Point(525, 395);
            this.SaveAndCreateLike.Name = "SaveAndCreateLike";
            this.SaveAndCreateLike.Size = new System.Drawing.Size(161, 22);
            this.SaveAndCreateLike.StyleController = this.mainLayoutControl;
            this.SaveAndCreateLike.TabIndex = 31;
            this.SaveAndCreateLike.Text = "Save And Create Like";
            this.SaveAndCreateLike.Click += new System.EventHandler(this.SaveAndCreateLike_Click);
            // 
            // cIRevisionTextEdit
            // 
            this.cIRevisionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIRevision", true));
            this.cIRevisionTextEdit.Location = new System.Drawing.Point(322, 395);
            this.cIRevisionTextEdit.Name = "cIRevisionTextEdit";
            this.cIRevisionTextEdit.Properties.ReadOnly = true;
            this.cIRevisionTextEdit.Size = new System.Drawing.Size(64, 20);
            this.cIRevisionTextEdit.StyleController = this.mainLayoutControl;
            this.cIRevisionTextEdit.TabIndex = 30;
            // 
            // cILockedCheckEdit
            // 
            this.cILockedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CILocked", true));
            this.cILockedCheckEdit.Location = new System.Drawing.Point(271, 371);
            this.cILockedCheckEdit.Name = "cILockedCheckEdit";
            this.cILockedCheckEdit.Properties.Caption = "Locked (no changes permitted)";
            this.cILockedCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.cILockedCheckEdit.Size = new System.Drawing.Size(415, 19);
            this.cILockedCheckEdit.StyleController = this.mainLayoutControl;
            this.cILockedCheckEdit.TabIndex = 29;
            this.cILockedCheckEdit.CheckedChanged += new System.EventHandler(this.cILockedCheckEdit_CheckedChanged);
            // 
            // cIDateLastModifiedTextEdit
            // 
            this.cIDateLastModifiedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDateLastModified", true));
            this.cIDateLastModifiedTextEdit.Location = new System.Drawing.Point(121, 395);
            this.cIDateLastModifiedTextEdit.Name = "cIDateLastModifiedTextEdit";
            this.cIDateLastModifiedTextEdit.Properties.ReadOnly = true;
            this.cIDateLastModifiedTextEdit.Size = new System.Drawing.Size(100, 20);
            this.cIDateLastModifiedTextEdit.StyleController = this.mainLayoutControl;
            this.cIDateLastModifiedTextEdit.TabIndex = 28;
            // 
            // cIDateCreatedTextEdit
            // 
            this.cIDateCreatedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDateCreated", true));
            this.cIDateCreatedTextEdit.Location = new System.Drawing.Point(121, 371);
            this.cIDateCreatedTextEdit.Name = "cIDateCreatedTextEdit";
            this.cIDateCreatedTextEdit.Properties.ReadOnly = true;
            this.cIDateCreatedTextEdit.Size = new System.Drawing.Size(100, 20);
            this.cIDateCreatedTextEdit.StyleController = this.mainLayoutControl;
            this.cIDateCreatedTextEdit.TabIndex = 27;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 347);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(62, 13);
            this.labelControl3.StyleController = this.mainLayoutControl;
            this.labelControl3.TabIndex = 26;
            this.labelControl3.Text = "Description 2";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 323);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(62, 13);
            this.labelControl2.StyleController = this.mainLayoutControl;
            this.labelControl2.TabIndex = 25;
            this.labelControl2.Text = "Description 1";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 299);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 13);
            this.labelControl1.StyleController = this.mainLayoutControl;
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "Item Number";
            // 
            // UseCINumber
            // 
            this.UseCINumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "LinkCINo", true));
            this.UseCINumber.Location = new System.Drawing.Point(90, 299);
            this.UseCINumber.Name = "UseCINumber";
            this.UseCINumber.Properties.Caption = "";
            this.UseCINumber.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.UseCINumber.Size = new System.Drawing.Size(23, 19);
            this.UseCINumber.StyleController = this.mainLayoutControl;
            toolTipItem6.Text = "Use as Inventory Item Number";
            superToolTip6.Items.Add(toolTipItem6);
            this.UseCINumber.SuperTip = superToolTip6;
            this.UseCINumber.TabIndex = 23;
            // 
            // UseAsDesc1
            // 
            this.UseAsDesc1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "LinkDescription1", true));
            this.UseAsDesc1.Location = new System.Drawing.Point(90, 323);
            this.UseAsDesc1.Name = "UseAsDesc1";
            this.UseAsDesc1.Properties.Caption = "";
            this.UseAsDesc1.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.UseAsDesc1.Size = new System.Drawing.Size(23, 19);
            this.UseAsDesc1.StyleController = this.mainLayoutControl;
            toolTipItem7.Text = "Use as Description1";
            superToolTip7.Items.Add(toolTipItem7);
            this.UseAsDesc1.SuperTip = superToolTip7;
            this.UseAsDesc1.TabIndex = 22;
            // 
            // UseAsDesc2
            // 
            this.UseAsDesc2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "LinkDescription2", true));
            this.UseAsDesc2.Location = new System.Drawing.Point(90, 347);
            this.UseAsDesc2.Name = "UseAsDesc2";
            this.UseAsDesc2.Properties.Caption = "";
            this.UseAsDesc2.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.UseAsDesc2.Size = new System.Drawing.Size(23, 19);
            this.UseAsDesc2.StyleController = this.mainLayoutControl;
            toolTipItem8.Text = "Use as Description2";
            superToolTip8.Items.Add(toolTipItem8);
            this.UseAsDesc2.SuperTip = superToolTip8;
            this.UseAsDesc2.TabIndex = 21;
            // 
            // cINumberOvrCheckEdit
            // 
            this.cINumberOvrCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CINumberOvr", true));
            this.cINumberOvrCheckEdit.Location = new System.Drawing.Point(117, 299);
            this.cINumberOvrCheckEdit.Name = "cINumberOvrCheckEdit";
            this.cINumberOvrCheckEdit.Properties.Caption = "";
            this.cINumberOvrCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.cINumberOvrCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.cINumberOvrCheckEdit.StyleController = this.mainLayoutControl;
            toolTipItem9.Text = "Override Generated NumberUse as Desc1";
            superToolTip9.Items.Add(toolTipItem9);
            this.cINumberOvrCheckEdit.SuperTip = superToolTip9;
            this.cINumberOvrCheckEdit.TabIndex = 20;
            // 
            // cIDescription2TextEdit
            // 
            this.cIDescription2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDescription2", true));
            this.cIDescription2TextEdit.Location = new System.Drawing.Point(144, 347);
            this.cIDescription2TextEdit.Name = "cIDescription2TextEdit";
            this.cIDescription2TextEdit.Size = new System.Drawing.Size(542, 20);
            this.cIDescription2TextEdit.StyleController = this.mainLayoutControl;
            this.cIDescription2TextEdit.TabIndex = 17;
            // 
            // cIDescription1TextEdit
            // 
            this.cIDescription1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDescription1", true));
            this.cIDescription1TextEdit.Location = new System.Drawing.Point(144, 323);
            this.cIDescription1TextEdit.Name = "cIDescription1TextEdit";
            this.cIDescription1TextEdit.Size = new System.Drawing.Size(542, 20);
            this.cIDescription1TextEdit.StyleController = this.mainLayoutControl;
            this.cIDescription1TextEdit.TabIndex = 16;
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new System.Drawing.Point(24, 92);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemSpinEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(662, 159);
            this.wxGrid1.TabIndex = 7;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemLookUpEdit1_ButtonClick);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // minorClass
            // 
            this.minorClass.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "ClassNo", true));
            this.minorClass.Location = new System.Drawing.Point(121, 68);
            this.minorClass.Name = "minorClass";
            this.minorClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minorClass.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", "Minor Class")});
            this.minorClass.Properties.DisplayMember = "ClassName";
            this.minorClass.Properties.NullText = "";
            this.minorClass.Properties.ValueMember = "ClassNo";
            this.minorClass.Size = new System.Drawing.Size(565, 20);
            this.minorClass.StyleController = this.mainLayoutControl;
            this.minorClass.TabIndex = 6;
            this.minorClass.EditValueChanged += new System.EventHandler(this.minorClass_EditValueChanged);
            this.minorClass.Validated += new System.EventHandler(this.minorClass_Validated);
            // 
            // cIDescription2OvrCheckEdit
            // 
            this.cIDescription2OvrCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDescription2Ovr", true));
            this.cIDescription2OvrCheckEdit.Location = new System.Drawing.Point(117, 347);
            this.cIDescription2OvrCheckEdit.Name = "cIDescription2OvrCheckEdit";
            this.cIDescription2OvrCheckEdit.Properties.Caption = "";
            this.cIDescription2OvrCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.cIDescription2OvrCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.cIDescription2OvrCheckEdit.StyleController = this.mainLayoutControl;
            toolTipItem10.Text = "Override Generated Description2 Value";
            superToolTip10.Items.Add(toolTipItem10);
            this.cIDescription2OvrCheckEdit.SuperTip = superToolTip10;
            this.cIDescription2OvrCheckEdit.TabIndex = 19;
            // 
            // majorClass
            // 
            this.majorClass.Location = new System.Drawing.Point(121, 44);
            this.majorClass.Name = "majorClass";
            this.majorClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.majorClass.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", "Major Class")});
            this.majorClass.Properties.DisplayMember = "ClassName";
            this.majorClass.Properties.NullText = "";
            this.majorClass.Properties.ValueMember = "ClassNo";
            this.majorClass.Size = new System.Drawing.Size(565, 20);
            this.majorClass.StyleController = this.mainLayoutControl;
            this.majorClass.TabIndex = 5;
            this.majorClass.EditValueChanged += new System.EventHandler(this.majorClass_EditValueChanged);
            // 
            // cIDescription1OvrCheckEdit
            // 
            this.cIDescription1OvrCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.commonItemBindingSource, "CIDescription1Ovr", true));
            this.cIDescription1OvrCheckEdit.Location = new System.Drawing.Point(117, 323);
            this.cIDescription1OvrCheckEdit.Name = "cIDescription1OvrCheckEdit";
            this.cIDescription1OvrCheckEdit.Properties.Caption = "";
            this.cIDescription1OvrCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.cIDescription1OvrCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.cIDescription1OvrCheckEdit.StyleController = this.mainLayoutControl;
            toolTipItem11.Text = "Override Generated Description1 Value";
            superToolTip11.Items.Add(toolTipItem11);
            this.cIDescription1OvrCheckEdit.SuperTip = superToolTip11;
            this.cIDescription1OvrCheckEdit.TabIndex = 18;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(710, 441);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Item Classification and Attributes";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(690, 255);
            this.layoutControlGroup1.Text = "Item Classification and Attributes";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.majorClass;
            this.layoutControlItem2.CustomizationFormText = "Major Class";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(666, 24);
            this.layoutControlItem2.Text = "Major Class";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.minorClass;
            this.layoutControlItem3.CustomizationFormText = "Minor Class";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(666, 24);
            this.layoutControlItem3.Text = "Minor Class";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wxGrid1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(666, 163);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Common Item Number";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem20,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem24,
            this.layoutControlItem27,
            this.layoutControlItem26,
            this.layoutControlItem23,
            this.layoutControlItem25,
            this.layoutControlItem22,
            this.layoutControlItem21,
            this.layoutControlItem19,
            this.layoutControlItem17,
            this.layoutControlItem15,
            this.layoutControlItem18,
            this.layoutControlItem12,
            this.layoutControlItem16,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 255);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(690, 166);
            this.layoutControlGroup2.Text = "Common Item Number";
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.labelControl1;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(66, 24);
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.cIDescription1TextEdit;
            this.layoutControlItem13.CustomizationFormText = "CIDescription1:";
            this.layoutControlItem13.Location = new System.Drawing.Point(120, 24);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(546, 24);
            this.layoutControlItem13.Text = "CIDescription1:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.cIDescription2TextEdit;
            this.layoutControlItem14.CustomizationFormText = "CIDescription2:";
            this.layoutControlItem14.Location = new System.Drawing.Point(120, 48);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(546, 24);
            this.layoutControlItem14.Text = "CIDescription2:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.cIDateCreatedTextEdit;
            this.layoutControlItem24.CustomizationFormText = "Date Created:";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(201, 24);
            this.layoutControlItem24.Text = "Date Created:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.cIRevisionTextEdit;
            this.layoutControlItem27.CustomizationFormText = "CIRevision:";
            this.layoutControlItem27.Location = new System.Drawing.Point(201, 96);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(165, 26);
            this.layoutControlItem27.Text = "Rev.";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.cILockedCheckEdit;
            this.layoutControlItem26.CustomizationFormText = "CILocked:";
            this.layoutControlItem26.Location = new System.Drawing.Point(247, 72);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(419, 24);
            this.layoutControlItem26.Text = "CILocked:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.SaveAndCreateLike;
            this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
            this.layoutControlItem23.Location = new System.Drawing.Point(501, 96);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(165, 26);
            this.layoutControlItem23.Text = "layoutControlItem23";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.cIDateLastModifiedTextEdit;
            this.layoutControlItem25.CustomizationFormText = "Date Last Modified:";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(201, 26);
            this.layoutControlItem25.Text = "Date Last Modified:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.labelControl3;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(66, 24);
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.labelControl2;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(66, 24);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.UseCINumber;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(66, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.cINumberOvrCheckEdit;
            this.layoutControlItem17.CustomizationFormText = "CINumber Ovr:";
            this.layoutControlItem17.Location = new System.Drawing.Point(93, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem17.Text = "CINumber Ovr:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.cIDescription1OvrCheckEdit;
            this.layoutControlItem15.CustomizationFormText = "CIDescription1Ovr:";
            this.layoutControlItem15.Location = new System.Drawing.Point(93, 24);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem15.Text = "CIDescription1Ovr:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.UseAsDesc1;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(66, 24);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.UseAsDesc2;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(66, 48);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.cIDescription2OvrCheckEdit;
            this.layoutControlItem16.CustomizationFormText = "CIDescription2Ovr:";
            this.layoutControlItem16.Location = new System.Drawing.Point(93, 48);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(27, 24);
            this.layoutControlItem16.Text = "CIDescription2Ovr:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(201, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(46, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(366, 96);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(135, 26);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cINumberButtonEdit;
            this.layoutControlItem6.CustomizationFormText = "CINumber:";
            this.layoutControlItem6.Location = new System.Drawing.Point(120, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(395, 24);
            this.layoutControlItem6.Text = "CINumber:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.cINoTextEdit;
            this.layoutControlItem7.CustomizationFormText = "No.";
            this.layoutControlItem7.Location = new System.Drawing.Point(515, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(151, 24);
            this.layoutControlItem7.Text = "No.";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(93, 13);
            // 
            // iNVENTRYBindingSource
            // 
            this.iNVENTRYBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.INVENTRY);
            // 
            // attributeDefBindingSource
            // 
            this.attributeDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AttributeDef);
            // 
            // CommonItemProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CommonItemProperty";
            this.Size = new System.Drawing.Size(710, 441);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cINoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cINumberButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIRevisionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cILockedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDateLastModifiedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDateCreatedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseCINumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAsDesc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseAsDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cINumberOvrCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minorClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription2OvrCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.majorClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cIDescription1OvrCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraEditors.LookUpEdit minorClass;
        private DevExpress.XtraEditors.LookUpEdit majorClass;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.BindingSource commonItemBindingSource;
        private DevExpress.XtraEditors.TextEdit cIDescription2TextEdit;
        private DevExpress.XtraEditors.TextEdit cIDescription1TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.CheckEdit cIDescription2OvrCheckEdit;
        private DevExpress.XtraEditors.CheckEdit cIDescription1OvrCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.CheckEdit cINumberOvrCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.CheckEdit UseAsDesc2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.CheckEdit UseAsDesc1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit UseCINumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.CheckEdit cILockedCheckEdit;
        private DevExpress.XtraEditors.TextEdit cIDateLastModifiedTextEdit;
        private DevExpress.XtraEditors.TextEdit cIDateCreatedTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraEditors.SimpleButton SaveAndCreateLike;
        private DevExpress.XtraEditors.TextEdit cIRevisionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private System.Windows.Forms.BindingSource attributeDefBindingSource;
        private DevExpress.XtraEditors.ButtonEdit cINumberButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.TextEdit cINoTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private System.Windows.Forms.BindingSource iNVENTRYBindingSource;
    }
}
