namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class ItemInfoControl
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
            this.primaryVendorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.description2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemClassTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemStatusCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.priceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.priceTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.defaultQtyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.issueUnitOfMeasureTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.buyerGroupIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.accessCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.manufacturerTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mfrNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.specialTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.primarySupplierLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.vendorItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.costTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.commentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroupSupplier = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // iNVENTRYBindingSource, primaryVendorBindingSource
            // 
            this.iNVENTRYBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.INVENTRY);
            this.primaryVendorBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AltVendor);
            // 
            // editors, each bound to its field
            // 
            this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ItemNumber", true));
            this.itemNumberTextEdit.Name = "itemNumberTextEdit";
            this.itemTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ItemType", true));
            this.itemTypeLookUpEdit.Name = "itemTypeLookUpEdit";
            this.itemTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.itemTypeLookUpEdit.Properties.ValueMember = "Key";
            this.itemTypeLookUpEdit.Properties.NullText = "";
            this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Description1", true));
            this.description1TextEdit.Name = "description1TextEdit";
            this.description2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Description2", true));
            this.description2TextEdit.Name = "description2TextEdit";
            this.itemClassTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ItemClass", true));
            this.itemClassTextEdit.Name = "itemClassTextEdit";
            this.itemStatusCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ItemStatusCode", true));
            this.itemStatusCodeTextEdit.Name = "itemStatusCodeTextEdit";
            this.priceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Price", true));
            this.priceTextEdit.Name = "priceTextEdit";
            this.priceTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "PriceType", true));
            this.priceTypeLookUpEdit.Name = "priceTypeLookUpEdit";
            this.priceTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.priceTypeLookUpEdit.Properties.ValueMember = "Key";
            this.priceTypeLookUpEdit.Properties.NullText = "";
            this.defaultQtyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "DefaultQty", true));
            this.defaultQtyTextEdit.Name = "defaultQtyTextEdit";
            this.issueUnitOfMeasureTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "IssueUnitOfMeasure", true));
            this.issueUnitOfMeasureTextEdit.Name = "issueUnitOfMeasureTextEdit";
            this.buyerGroupIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "BuyerGroupID", true));
            this.buyerGroupIDTextEdit.Name = "buyerGroupIDTextEdit";
            this.accessCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "AccessCode", true));
            this.accessCodeTextEdit.Name = "accessCodeTextEdit";
            this.manufacturerTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Manufacturer", true));
            this.manufacturerTextEdit.Name = "manufacturerTextEdit";
            this.mfrNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "MfrNumber", true));
            this.mfrNumberTextEdit.Name = "mfrNumberTextEdit";
            this.specialTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Special", true));
            this.specialTextEdit.Name = "specialTextEdit";
            this.primarySupplierLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "AltVendorNo", true));
            this.primarySupplierLookUpEdit.Name = "primarySupplierLookUpEdit";
            this.primarySupplierLookUpEdit.Properties.DisplayMember = "VendorNumberWithBlanketPO";
            this.primarySupplierLookUpEdit.Properties.ValueMember = "RecNumber";
            this.primarySupplierLookUpEdit.Properties.NullText = "";
            this.primarySupplierLookUpEdit.EditValueChanged += new System.EventHandler(this.primarySupplierLookUpEdit_EditValueChanged);
            this.vendorItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.primaryVendorBindingSource, "VendorItemNumber", true));
            this.vendorItemNumberTextEdit.Name = "vendorItemNumberTextEdit";
            this.costTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.primaryVendorBindingSource, "Cost", true));
            this.costTextEdit.Name = "costTextEdit";
            this.commentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "Comments", true));
            this.commentsMemoEdit.Name = "commentsMemoEdit";
            // 
            // layoutControl1: two columns of labelled editors, the primary supplier group and the
            // comments. Each item's CustomizationFormText is its caption.
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem(this.layoutControl1.Root, "Item Number:", this.itemNumberTextEdit, 0, 0, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Item Type:", this.itemTypeLookUpEdit, 350, 0, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Description 1:", this.description1TextEdit, 0, 24, 700);
            this.AddLayoutItem(this.layoutControl1.Root, "Description 2:", this.description2TextEdit, 0, 48, 700);
            this.AddLayoutItem(this.layoutControl1.Root, "Item Group:", this.itemClassTextEdit, 0, 72, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Item Status Code:", this.itemStatusCodeTextEdit, 350, 72, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Price:", this.priceTextEdit, 0, 96, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Price Type:", this.priceTypeLookUpEdit, 350, 96, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Default Qty:", this.defaultQtyTextEdit, 0, 120, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Unit Of Measure (Issue):", this.issueUnitOfMeasureTextEdit, 350, 120, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Buyer Group:", this.buyerGroupIDTextEdit, 0, 144, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Access Code:", this.accessCodeTextEdit, 350, 144, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Manufacturer:", this.manufacturerTextEdit, 0, 168, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Mfr Number:", this.mfrNumberTextEdit, 350, 168, 350);
            this.AddLayoutItem(this.layoutControl1.Root, "Special:", this.specialTextEdit, 0, 192, 350);
            // 
            // layoutControlGroupSupplier
            // 
            this.layoutControlGroupSupplier.Name = "layoutControlGroupSupplier";
            this.layoutControlGroupSupplier.Text = "Primary Supplier [Blanket #]";
            this.layoutControlGroupSupplier.CustomizationFormText = "Primary Supplier [Blanket #]";
            this.layoutControlGroupSupplier.Location = new System.Drawing.Point(0, 216);
            this.layoutControlGroupSupplier.Size = new System.Drawing.Size(700, 96);
            this.layoutControl1.Root.Add(this.layoutControlGroupSupplier);
            this.AddLayoutItem(this.layoutControlGroupSupplier, "Primary Supplier:", this.primarySupplierLookUpEdit, 0, 0, 696);
            this.AddLayoutItem(this.layoutControlGroupSupplier, "Supplier Item Number:", this.vendorItemNumberTextEdit, 0, 24, 348);
            this.AddLayoutItem(this.layoutControlGroupSupplier, "Cost:", this.costTextEdit, 348, 24, 348);
            // 
            // comments and the space below
            // 
            this.AddLayoutItem(this.layoutControl1.Root, "Comments:", this.commentsMemoEdit, 0, 312, 700).Size = new System.Drawing.Size(700, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 384);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 136);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // ItemInfoControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "ItemInfoControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a labelled editor in the group at the given place (rows are 24 high).
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem AddLayoutItem(DevExpress.XtraLayout.LayoutControlGroup group, string caption, System.Windows.Forms.Control editor, int x, int y, int width)
        {
            this.layoutControl1.Controls.Add(editor);
            var item = new DevExpress.XtraLayout.LayoutControlItem();
            item.Control = editor;
            item.Name = editor.Name + "Item";
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.TextSize = new System.Drawing.Size(150, 13);
            item.Location = new System.Drawing.Point(x, y);
            item.Size = new System.Drawing.Size(width, 24);
            group.Add(item);
            return item;
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.BindingSource iNVENTRYBindingSource;
        private System.Windows.Forms.BindingSource primaryVendorBindingSource;
        private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
        private DevExpress.XtraEditors.LookUpEdit itemTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private DevExpress.XtraEditors.TextEdit description2TextEdit;
        private DevExpress.XtraEditors.TextEdit itemClassTextEdit;
        private DevExpress.XtraEditors.TextEdit itemStatusCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit priceTextEdit;
        private DevExpress.XtraEditors.LookUpEdit priceTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit defaultQtyTextEdit;
        private DevExpress.XtraEditors.TextEdit issueUnitOfMeasureTextEdit;
        private DevExpress.XtraEditors.TextEdit buyerGroupIDTextEdit;
        private DevExpress.XtraEditors.TextEdit accessCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit manufacturerTextEdit;
        private DevExpress.XtraEditors.TextEdit mfrNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit specialTextEdit;
        private DevExpress.XtraEditors.LookUpEdit primarySupplierLookUpEdit;
        private DevExpress.XtraEditors.TextEdit vendorItemNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit costTextEdit;
        private DevExpress.XtraEditors.MemoEdit commentsMemoEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSupplier;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
