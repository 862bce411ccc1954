namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class XRefPropertiesControl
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
            this.itemRelationshipBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.relatedItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.relationshipTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.relationshipCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.relatedQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.precedenceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.commentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.specialInstructionsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemRelationshipBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // itemRelationshipBindingSource
            // 
            this.itemRelationshipBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ItemRelationship);
            // 
            // editors, each bound to its field
            // 
            this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "ItemNumber", true));
            this.itemNumberTextEdit.Name = "itemNumberTextEdit";
            this.itemNumberTextEdit.Properties.ReadOnly = true;
            this.relatedItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "RelatedItemNumber", true));
            this.relatedItemNumberTextEdit.Name = "relatedItemNumberTextEdit";
            this.relationshipTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "RelationshipTypeId", true));
            this.relationshipTypeLookUpEdit.Name = "relationshipTypeLookUpEdit";
            this.relationshipTypeLookUpEdit.Properties.DisplayMember = "RelationshipTypeDescription";
            this.relationshipTypeLookUpEdit.Properties.ValueMember = "RelationshipTypeNo";
            this.relationshipTypeLookUpEdit.Properties.NullText = "";
            this.relationshipCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "RelationshipCode", true));
            this.relationshipCodeTextEdit.Name = "relationshipCodeTextEdit";
            this.relatedQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "RelatedQuantity", true));
            this.relatedQuantityTextEdit.Name = "relatedQuantityTextEdit";
            this.precedenceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "Precedence", true));
            this.precedenceTextEdit.Name = "precedenceTextEdit";
            this.commentsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "Comments", true));
            this.commentsTextEdit.Name = "commentsTextEdit";
            this.specialInstructionsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemRelationshipBindingSource, "SpecialInstructions", true));
            this.specialInstructionsMemoEdit.Name = "specialInstructionsMemoEdit";
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Item Number:", this.itemNumberTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("Related Item Number:", this.relatedItemNumberTextEdit, 350, 0, 350, 24);
            this.AddLayoutItem("Relationship Type:", this.relationshipTypeLookUpEdit, 0, 24, 350, 24);
            this.AddLayoutItem("Relationship Code:", this.relationshipCodeTextEdit, 350, 24, 350, 24);
            this.AddLayoutItem("Related Quantity:", this.relatedQuantityTextEdit, 0, 48, 350, 24);
            this.AddLayoutItem("Precedence:", this.precedenceTextEdit, 350, 48, 350, 24);
            this.AddLayoutItem("Comments:", this.commentsTextEdit, 0, 72, 700, 24);
            this.AddLayoutItem("Special Instructions:", this.specialInstructionsMemoEdit, 0, 96, 700, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 168);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 352);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // XRefPropertiesControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "XRefPropertiesControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.itemRelationshipBindingSource)).EndInit();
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
        private System.Windows.Forms.BindingSource itemRelationshipBindingSource;
        private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit relatedItemNumberTextEdit;
        private DevExpress.XtraEditors.LookUpEdit relationshipTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit relationshipCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit relatedQuantityTextEdit;
        private DevExpress.XtraEditors.TextEdit precedenceTextEdit;
        private DevExpress.XtraEditors.TextEdit commentsTextEdit;
        private DevExpress.XtraEditors.MemoEdit specialInstructionsMemoEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
