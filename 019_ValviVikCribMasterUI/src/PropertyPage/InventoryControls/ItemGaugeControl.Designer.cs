namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class ItemGaugeControl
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
            this.inventryGaugeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gaugeTypeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.manufacturerTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.modelTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyIntervalTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.reminderDaysTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.usageBeforeNextCertifyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyCostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyAverageTimeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.maxInactiveDaysTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyStandardsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.certifyNotesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inventryGaugeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // inventryGaugeBindingSource
            // 
            this.inventryGaugeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.InventryGauge);
            // 
            // editors, each bound to its field
            // 
            this.gaugeTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "GaugeType", true));
            this.gaugeTypeTextEdit.Name = "gaugeTypeTextEdit";
            this.manufacturerTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "Manufacturer", true));
            this.manufacturerTextEdit.Name = "manufacturerTextEdit";
            this.modelTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "Model", true));
            this.modelTextEdit.Name = "modelTextEdit";
            this.certifyIntervalTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyInterval", true));
            this.certifyIntervalTextEdit.Name = "certifyIntervalTextEdit";
            this.certifyIntervalTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyIntervalType", true));
            this.certifyIntervalTypeLookUpEdit.Name = "certifyIntervalTypeLookUpEdit";
            this.certifyIntervalTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.certifyIntervalTypeLookUpEdit.Properties.ValueMember = "Key";
            this.certifyIntervalTypeLookUpEdit.Properties.NullText = "";
            this.reminderDaysTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "ReminderDays", true));
            this.reminderDaysTextEdit.Name = "reminderDaysTextEdit";
            this.usageBeforeNextCertifyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "UsageBeforeNextCertify", true));
            this.usageBeforeNextCertifyTextEdit.Name = "usageBeforeNextCertifyTextEdit";
            this.certifyCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyCost", true));
            this.certifyCostTextEdit.Name = "certifyCostTextEdit";
            this.certifyAverageTimeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyAverageTime", true));
            this.certifyAverageTimeTextEdit.Name = "certifyAverageTimeTextEdit";
            this.maxInactiveDaysTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "MaxInactiveDays", true));
            this.maxInactiveDaysTextEdit.Name = "maxInactiveDaysTextEdit";
            this.certifyStandardsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyStandards", true));
            this.certifyStandardsTextEdit.Name = "certifyStandardsTextEdit";
            this.certifyNotesMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.inventryGaugeBindingSource, "CertifyNotes", true));
            this.certifyNotesMemoEdit.Name = "certifyNotesMemoEdit";
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Gauge Type:", this.gaugeTypeTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("Manufacturer:", this.manufacturerTextEdit, 0, 24, 350, 24);
            this.AddLayoutItem("Model:", this.modelTextEdit, 350, 24, 350, 24);
            this.AddLayoutItem("Certify Interval:", this.certifyIntervalTextEdit, 0, 48, 350, 24);
            this.AddLayoutItem("Interval Type:", this.certifyIntervalTypeLookUpEdit, 350, 48, 350, 24);
            this.AddLayoutItem("Reminder Days:", this.reminderDaysTextEdit, 0, 72, 350, 24);
            this.AddLayoutItem("Usage Before Next Certify:", this.usageBeforeNextCertifyTextEdit, 350, 72, 350, 24);
            this.AddLayoutItem("Certify Cost:", this.certifyCostTextEdit, 0, 96, 350, 24);
            this.AddLayoutItem("Certify Average Time:", this.certifyAverageTimeTextEdit, 350, 96, 350, 24);
            this.AddLayoutItem("Max Inactive Days:", this.maxInactiveDaysTextEdit, 0, 120, 350, 24);
            this.AddLayoutItem("Certify Standards:", this.certifyStandardsTextEdit, 0, 144, 700, 24);
            this.AddLayoutItem("Certify Notes:", this.certifyNotesMemoEdit, 0, 168, 700, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 240);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 280);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // ItemGaugeControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "ItemGaugeControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.inventryGaugeBindingSource)).EndInit();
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
        private System.Windows.Forms.BindingSource inventryGaugeBindingSource;
        private DevExpress.XtraEditors.TextEdit gaugeTypeTextEdit;
        private DevExpress.XtraEditors.TextEdit manufacturerTextEdit;
        private DevExpress.XtraEditors.TextEdit modelTextEdit;
        private DevExpress.XtraEditors.TextEdit certifyIntervalTextEdit;
        private DevExpress.XtraEditors.LookUpEdit certifyIntervalTypeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit reminderDaysTextEdit;
        private DevExpress.XtraEditors.TextEdit usageBeforeNextCertifyTextEdit;
        private DevExpress.XtraEditors.TextEdit certifyCostTextEdit;
        private DevExpress.XtraEditors.TextEdit certifyAverageTimeTextEdit;
        private DevExpress.XtraEditors.TextEdit maxInactiveDaysTextEdit;
        private DevExpress.XtraEditors.TextEdit certifyStandardsTextEdit;
        private DevExpress.XtraEditors.MemoEdit certifyNotesMemoEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
