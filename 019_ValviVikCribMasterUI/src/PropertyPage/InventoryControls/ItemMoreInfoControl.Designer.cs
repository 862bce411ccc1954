namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class ItemMoreInfoControl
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
            this.shortDescTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.uPCCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.checkOutTimeLimitTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.delayedIssueIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.weeklyRedFlagTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.weekToDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.monthlyRedFlagTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.monthToDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.yearlyRedFlagTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.yearToDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.lastYearTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.trackUsageCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.trackLotNumberCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.useCheckListCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noInterSiteTransfersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.inactiveItemCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.inventryAdddateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.inventryAdduidTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.inventryUpdatedateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.inventryUpdateuidTextEdit = new DevExpress.XtraEditors.TextEdit();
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
            this.shortDescTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "ShortDesc", true));
            this.shortDescTextEdit.Name = "shortDescTextEdit";
            this.uPCCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "UPCCode", true));
            this.uPCCodeTextEdit.Name = "uPCCodeTextEdit";
            this.checkOutTimeLimitTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "CheckOutTimeLimit", true));
            this.checkOutTimeLimitTextEdit.Name = "checkOutTimeLimitTextEdit";
            this.delayedIssueIntervalTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "DelayedIssueInterval", true));
            this.delayedIssueIntervalTextEdit.Name = "delayedIssueIntervalTextEdit";
            this.weeklyRedFlagTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "WeeklyRedFlag", true));
            this.weeklyRedFlagTextEdit.Name = "weeklyRedFlagTextEdit";
            this.weekToDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "WeekToDate", true));
            this.weekToDateTextEdit.Name = "weekToDateTextEdit";
            this.weekToDateTextEdit.Properties.ReadOnly = true;
            this.monthlyRedFlagTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "MonthlyRedFlag", true));
            this.monthlyRedFlagTextEdit.Name = "monthlyRedFlagTextEdit";
            this.monthToDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "MonthToDate", true));
            this.monthToDateTextEdit.Name = "monthToDateTextEdit";
            this.monthToDateTextEdit.Properties.ReadOnly = true;
            this.yearlyRedFlagTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "YearlyRedFlag", true));
            this.yearlyRedFlagTextEdit.Name = "yearlyRedFlagTextEdit";
            this.yearToDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "YearToDate", true));
            this.yearToDateTextEdit.Name = "yearToDateTextEdit";
            this.yearToDateTextEdit.Properties.ReadOnly = true;
            this.lastYearTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "LastYear", true));
            this.lastYearTextEdit.Name = "lastYearTextEdit";
            this.lastYearTextEdit.Properties.ReadOnly = true;
            this.trackUsageCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "TrackUsage", true));
            this.trackUsageCheckEdit.Name = "trackUsageCheckEdit";
            this.trackUsageCheckEdit.Properties.Caption = "Track Usage";
            this.trackLotNumberCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "TrackLotNumber", true));
            this.trackLotNumberCheckEdit.Name = "trackLotNumberCheckEdit";
            this.trackLotNumberCheckEdit.Properties.Caption = "Track Lot Numbers";
            this.useCheckListCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "UseCheckList", true));
            this.useCheckListCheckEdit.Name = "useCheckListCheckEdit";
            this.useCheckListCheckEdit.Properties.Caption = "Use Check List";
            this.noInterSiteTransfersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "NoInterSiteTransfers", true));
            this.noInterSiteTransfersCheckEdit.Name = "noInterSiteTransfersCheckEdit";
            this.noInterSiteTransfersCheckEdit.Properties.Caption = "No Inter-Site Transfers";
            this.inactiveItemCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "InactiveItem", true));
            this.inactiveItemCheckEdit.Name = "inactiveItemCheckEdit";
            this.inactiveItemCheckEdit.Properties.Caption = "Inactive Item";
            this.inventryAdddateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "InventryAdddate", true));
            this.inventryAdddateTextEdit.Name = "inventryAdddateTextEdit";
            this.inventryAdddateTextEdit.Properties.ReadOnly = true;
            this.inventryAdduidTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "InventryAdduid", true));
            this.inventryAdduidTextEdit.Name = "inventryAdduidTextEdit";
            this.inventryAdduidTextEdit.Properties.ReadOnly = true;
            this.inventryUpdatedateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "InventryUpdatedate", true));
            this.inventryUpdatedateTextEdit.Name = "inventryUpdatedateTextEdit";
            this.inventryUpdatedateTextEdit.Properties.ReadOnly = true;
            this.inventryUpdateuidTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.iNVENTRYBindingSource, "InventryUpdateuid", true));
            this.inventryUpdateuidTextEdit.Name = "inventryUpdateuidTextEdit";
            this.inventryUpdateuidTextEdit.Properties.ReadOnly = true;
            // 
            // layoutControl1: labelled editors in two columns
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root.Size = new System.Drawing.Size(700, 520);
            this.AddLayoutItem("Short Description:", this.shortDescTextEdit, 0, 0, 350, 24);
            this.AddLayoutItem("UPC Code:", this.uPCCodeTextEdit, 350, 0, 350, 24);
            this.AddLayoutItem("Check Out Time Limit:", this.checkOutTimeLimitTextEdit, 0, 24, 350, 24);
            this.AddLayoutItem("Delayed Issue Interval:", this.delayedIssueIntervalTextEdit, 350, 24, 350, 24);
            this.AddLayoutItem("Weekly Red Flag:", this.weeklyRedFlagTextEdit, 0, 48, 350, 24);
            this.AddLayoutItem("Week To Date:", this.weekToDateTextEdit, 350, 48, 350, 24);
            this.AddLayoutItem("Monthly Red Flag:", this.monthlyRedFlagTextEdit, 0, 72, 350, 24);
            this.AddLayoutItem("Month To Date:", this.monthToDateTextEdit, 350, 72, 350, 24);
            this.AddLayoutItem("Yearly Red Flag:", this.yearlyRedFlagTextEdit, 0, 96, 350, 24);
            this.AddLayoutItem("Year To Date:", this.yearToDateTextEdit, 350, 96, 350, 24);
            this.AddLayoutItem("Last Year:", this.lastYearTextEdit, 350, 120, 350, 24);
            this.AddLayoutItem("", this.trackUsageCheckEdit, 0, 144, 350, 24);
            this.AddLayoutItem("", this.trackLotNumberCheckEdit, 350, 144, 350, 24);
            this.AddLayoutItem("", this.useCheckListCheckEdit, 0, 168, 350, 24);
            this.AddLayoutItem("", this.noInterSiteTransfersCheckEdit, 350, 168, 350, 24);
            this.AddLayoutItem("", this.inactiveItemCheckEdit, 0, 192, 350, 24);
            this.AddLayoutItem("Added:", this.inventryAdddateTextEdit, 0, 216, 350, 24);
            this.AddLayoutItem("Added By:", this.inventryAdduidTextEdit, 350, 216, 350, 24);
            this.AddLayoutItem("Updated:", this.inventryUpdatedateTextEdit, 0, 240, 350, 24);
            this.AddLayoutItem("Updated By:", this.inventryUpdateuidTextEdit, 350, 240, 350, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 264);
            this.emptySpaceItem1.Size = new System.Drawing.Size(700, 256);
            this.layoutControl1.Root.Add(this.emptySpaceItem1);
            // 
            // ItemMoreInfoControl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "ItemMoreInfoControl";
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
        private DevExpress.XtraEditors.TextEdit shortDescTextEdit;
        private DevExpress.XtraEditors.TextEdit uPCCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit checkOutTimeLimitTextEdit;
        private DevExpress.XtraEditors.TextEdit delayedIssueIntervalTextEdit;
        private DevExpress.XtraEditors.TextEdit weeklyRedFlagTextEdit;
        private DevExpress.XtraEditors.TextEdit weekToDateTextEdit;
        private DevExpress.XtraEditors.TextEdit monthlyRedFlagTextEdit;
        private DevExpress.XtraEditors.TextEdit monthToDateTextEdit;
        private DevExpress.XtraEditors.TextEdit yearlyRedFlagTextEdit;
        private DevExpress.XtraEditors.TextEdit yearToDateTextEdit;
        private DevExpress.XtraEditors.TextEdit lastYearTextEdit;
        private DevExpress.XtraEditors.CheckEdit trackUsageCheckEdit;
        private DevExpress.XtraEditors.CheckEdit trackLotNumberCheckEdit;
        private DevExpress.XtraEditors.CheckEdit useCheckListCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noInterSiteTransfersCheckEdit;
        private DevExpress.XtraEditors.CheckEdit inactiveItemCheckEdit;
        private DevExpress.XtraEditors.TextEdit inventryAdddateTextEdit;
        private DevExpress.XtraEditors.TextEdit inventryAdduidTextEdit;
        private DevExpress.XtraEditors.TextEdit inventryUpdatedateTextEdit;
        private DevExpress.XtraEditors.TextEdit inventryUpdateuidTextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
