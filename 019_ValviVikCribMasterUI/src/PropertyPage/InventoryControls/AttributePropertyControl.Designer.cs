namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class AttributePropertyControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.attributeDefBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.attributeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.attributeIDCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.attributeTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.attributeSequenceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.attributeMinValueTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.attributeMaxValueTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.valueOptionalCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.useValueListCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.nonUniqueCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.attributeDefinitionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.attributeCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // attributeDefBindingSource
            // 
            this.attributeDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AttributeDef);
            // 
            // editors, each bound to its field
            // 
            this.attributeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeName", true));
            this.attributeNameTextEdit.Name = "attributeNameTextEdit";
            this.attributeIDCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeIDCode", true));
            this.attributeIDCodeTextEdit.Name = "attributeIDCodeTextEdit";
            this.attributeTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeTypeNo", true));
            this.attributeTypeLookUpEdit.Name = "attributeTypeLookUpEdit";
            this.attributeTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.attributeTypeLookUpEdit.Properties.ValueMember = "Key";
            this.attributeTypeLookUpEdit.Properties.NullText = "";
            this.attributeSequenceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeSequence", true));
            this.attributeSequenceTextEdit.Name = "attributeSequenceTextEdit";
            this.attributeMinValueTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeMinValue", true));
            this.attributeMinValueTextEdit.Name = "attributeMinValueTextEdit";
            this.attributeMaxValueTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeMaxValue", true));
            this.attributeMaxValueTextEdit.Name = "attributeMaxValueTextEdit";
            this.valueOptionalCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "ValueOptional", true));
            this.valueOptionalCheckEdit.Name = "valueOptionalCheckEdit";
            this.valueOptionalCheckEdit.Properties.Caption = "Value Optional";
            this.useValueListCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "UseValueList", true));
            this.useValueListCheckEdit.Name = "useValueListCheckEdit";
            this.useValueListCheckEdit.Properties.Caption = "Use Value List";
            this.nonUniqueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "NonUnique", true));
            this.nonUniqueCheckEdit.Name = "nonUniqueCheckEdit";
            this.nonUniqueCheckEdit.Properties.Caption = "Non Unique";
            this.attributeDefinitionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeDefinition", true));
            this.attributeDefinitionTextEdit.Name = "attributeDefinitionTextEdit";
            this.attributeCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.attributeDefBindingSource, "AttributeComments", true));
            this.attributeCommentsMemoEdit.Name = "attributeCommentsMemoEdit";
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Attribute Name:", this.attributeNameTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("ID Code:", this.attributeIDCodeTextEdit, 350, 0, 350, 24);
            this.AddLayoutItem("Attribute Type:", this.attributeTypeLookUpEdit, 0, 24, 350, 24);
            this.AddLayoutItem("Sequence:", this.attributeSequenceTextEdit, 350, 24, 350, 24);
            this.AddLayoutItem("Minimum Value:", this.attributeMinValueTextEdit, 0, 48, 350, 24);
            this.AddLayoutItem("Maximum Value:", this.attributeMaxValueTextEdit, 350, 48, 350, 24);
            this.AddLayoutItem("", this.valueOptionalCheckEdit, 0, 72, 233, 24);
            this.AddLayoutItem("", this.useValueListCheckEdit, 233, 72, 233, 24);
            this.AddLayoutItem("", this.nonUniqueCheckEdit, 466, 72, 234, 24);
            this.AddLayoutItem("Definition:", this.attributeDefinitionTextEdit, 0, 96, 700, 24);
            this.AddLayoutItem("Comments:", this.attributeCommentsMemoEdit, 0, 120, 700, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 192);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 328);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // AttributePropertyControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "AttributePropertyControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a labelled editor at the given place of the layout (rows are 24 high).
        /// </summary>
        private void AddLayoutItem(string caption, System.Windows.Forms.Control editor, int x, int y, int width, int height)
        {
            this.layoutControl1.Controls.Add(editor);
            var item = new DevExpress.XtraLayout.LayoutControlItem();
            item.Control = editor;
            item.Name = editor.Name + "Item";
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.TextSize = new System.Drawing.Size(150, 13);
            item.Location = new System.Drawing.Point(x, y);
            item.Size = new System.Drawing.Size(width, height);
            this.layoutControl1.Root.Add(item);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.BindingSource attributeDefBindingSource;
        private DevExpress.XtraEditors.TextEdit attributeNameTextEdit;
        private DevExpress.XtraEditors.TextEdit attributeIDCodeTextEdit;
        private DevExpress.XtraEditors.LookUpEdit attributeTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit attributeSequenceTextEdit;
        private DevExpress.XtraEditors.TextEdit attributeMinValueTextEdit;
        private DevExpress.XtraEditors.TextEdit attributeMaxValueTextEdit;
        private DevExpress.XtraEditors.CheckEdit valueOptionalCheckEdit;
        private DevExpress.XtraEditors.CheckEdit useValueListCheckEdit;
        private DevExpress.XtraEditors.CheckEdit nonUniqueCheckEdit;
        private DevExpress.XtraEditors.TextEdit attributeDefinitionTextEdit;
        private DevExpress.XtraEditors.MemoEdit attributeCommentsMemoEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
