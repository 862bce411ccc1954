namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class ItemReworkControl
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
            this.iNVENTRYBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reworkedItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reworkItemDescription1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.includeReworkedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.receiveNewAsReworkCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.autoScrapOptionLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // iNVENTRYBindingSource
            // 
            this.iNVENTRYBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.INVENTRY);
            // 
            // editors, each bound to its field
            // 
            this.reworkedItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ReworkedItemNumber", true));
            this.reworkedItemNumberTextEdit.Name = "reworkedItemNumberTextEdit";
            this.reworkItemDescription1TextEdit.Name = "reworkItemDescription1TextEdit";
            this.reworkItemDescription1TextEdit.Properties.ReadOnly = true;
            this.includeReworkedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "IncludeReworked", true));
            this.includeReworkedCheckEdit.Name = "includeReworkedCheckEdit";
            this.includeReworkedCheckEdit.Properties.Caption = "Include Reworked Quantity";
            this.includeReworkedCheckEdit.Properties.ValueChecked = 1;
            this.includeReworkedCheckEdit.Properties.ValueUnchecked = 0;
            this.receiveNewAsReworkCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ReceiveNewAsRework", true));
            this.receiveNewAsReworkCheckEdit.Name = "receiveNewAsReworkCheckEdit";
            this.receiveNewAsReworkCheckEdit.Properties.Caption = "Receive New As Rework";
            this.receiveNewAsReworkCheckEdit.Properties.ValueChecked = 1;
            this.receiveNewAsReworkCheckEdit.Properties.ValueUnchecked = 0;
            this.autoScrapOptionLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "AutoScrapOption", true));
            this.autoScrapOptionLookUpEdit.Name = "autoScrapOptionLookUpEdit";
            this.autoScrapOptionLookUpEdit.Properties.DisplayMember = "Value";
            this.autoScrapOptionLookUpEdit.Properties.ValueMember = "Key";
            this.autoScrapOptionLookUpEdit.Properties.NullText = "";
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Reworked Item Number:", this.reworkedItemNumberTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("Reworked Item Description:", this.reworkItemDescription1TextEdit, 0, 24, 700, 24);
            this.AddLayoutItem("", this.includeReworkedCheckEdit, 0, 48, 350, 24);
            this.AddLayoutItem("", this.receiveNewAsReworkCheckEdit, 350, 48, 350, 24);
            this.AddLayoutItem("Auto Scrap Option:", this.autoScrapOptionLookUpEdit, 0, 72, 350, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 96);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 424);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // ItemReworkControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "ItemReworkControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).EndInit();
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
        private System.Windows.Forms.BindingSource iNVENTRYBindingSource;
        private DevExpress.XtraEditors.TextEdit reworkedItemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit reworkItemDescription1TextEdit;
        private DevExpress.XtraEditors.CheckEdit includeReworkedCheckEdit;
        private DevExpress.XtraEditors.CheckEdit receiveNewAsReworkCheckEdit;
        private DevExpress.XtraEditors.LookUpEdit autoScrapOptionLookUpEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
