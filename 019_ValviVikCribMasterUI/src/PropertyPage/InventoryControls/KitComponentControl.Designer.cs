namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class KitComponentControl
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
            this.kITBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.kitNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.kITSEQUENCETextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.quantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kITBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // kITBindingSource
            // 
            this.kITBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.KIT);
            // 
            // editors, each bound to its field
            // 
            this.kitNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kITBindingSource, "KitNumber", true));
            this.kitNumberTextEdit.Name = "kitNumberTextEdit";
            this.kitNumberTextEdit.Properties.ReadOnly = true;
            this.kITSEQUENCETextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kITBindingSource, "KITSEQUENCE", true));
            this.kITSEQUENCETextEdit.Name = "kITSEQUENCETextEdit";
            this.kITSEQUENCETextEdit.Properties.ReadOnly = true;
            this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kITBindingSource, "ItemNumber", true));
            this.itemNumberTextEdit.Name = "itemNumberTextEdit";
            this.quantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kITBindingSource, "Quantity", true));
            this.quantityTextEdit.Name = "quantityTextEdit";
            this.description1TextEdit.Name = "description1TextEdit";
            this.description1TextEdit.Properties.ReadOnly = true;
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Kit Number:", this.kitNumberTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("Sequence:", this.kITSEQUENCETextEdit, 350, 0, 350, 24);
            this.AddLayoutItem("Item Number:", this.itemNumberTextEdit, 0, 24, 350, 24);
            this.AddLayoutItem("Quantity:", this.quantityTextEdit, 350, 24, 350, 24);
            this.AddLayoutItem("Description:", this.description1TextEdit, 0, 48, 700, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 72);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 448);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // KitComponentControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "KitComponentControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.kITBindingSource)).EndInit();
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
        private System.Windows.Forms.BindingSource kITBindingSource;
        private DevExpress.XtraEditors.TextEdit kitNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit kITSEQUENCETextEdit;
        private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit quantityTextEdit;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
