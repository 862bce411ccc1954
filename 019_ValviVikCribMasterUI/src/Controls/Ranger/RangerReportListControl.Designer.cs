namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RangerReportListControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.checkGridReportList = new CheckGridControl();
            this.reportsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.languageCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageCodeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.languageCodeLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.checkGridReportList);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(426, 408);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // checkGridReportList
            // 
            this.checkGridReportList.AllowEdit = false;
            this.checkGridReportList.AssociationList = null;
            this.checkGridReportList.ColumnNames = new string[] {
        "ReportName",
        "ReportFilename",
        "ReportDescription"};
            this.checkGridReportList.ColumnViewName = "RANGERREPORTSLIST";
            this.checkGridReportList.DataMember = null;
            this.checkGridReportList.DataSource = this.reportsBindingSource;
            this.checkGridReportList.EnableCheckBoxes = true;
            this.checkGridReportList.Location = new System.Drawing.Point(12, 36);
            this.checkGridReportList.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkGridReportList.Name = "checkGridReportList";
            this.checkGridReportList.Size = new System.Drawing.Size(402, 360);
            this.checkGridReportList.SortOrder = null;
            this.checkGridReportList.TabIndex = 4;
            this.checkGridReportList.Load += new System.EventHandler(this.checkGridReportList_Load);
            this.checkGridReportList.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.checkGridReportList_SelectionChanged);
            // 
            // reportsBindingSource
            // 
            this.reportsBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Reports);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(426, 408);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkGridReportList;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(406, 364);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // languageCodeLookUpEdit
            // 
            this.languageCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "LanguageCode", true));
            this.languageCodeLookUpEdit.Location = new System.Drawing.Point(95, 12);
            this.languageCodeLookUpEdit.Name = "languageCodeLookUpEdit";
            this.languageCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.languageCodeLookUpEdit.Size = new System.Drawing.Size(319, 20);
            this.languageCodeLookUpEdit.StyleController = this.mainLayoutControl;
            this.languageCodeLookUpEdit.TabIndex = 6;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.languageCodeLookUpEdit;
            this.layoutControlItem3.CustomizationFormText = "Language Code:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(406, 24);
            this.layoutControlItem3.Text = "Language Code:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(79, 13);
            // 
            // RangerReportListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RangerReportListControl";
            this.Size = new System.Drawing.Size(426, 408);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reportsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageCodeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource reportsBindingSource;
        private CheckGridControl checkGridReportList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraEditors.LookUpEdit languageCodeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
