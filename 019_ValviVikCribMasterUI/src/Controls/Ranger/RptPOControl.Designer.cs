namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RptPOControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.rangerReportListControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerReportListControl();
            this.rangerBaseControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerBaseNoSequenceControl();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.POBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.rangerReportListControl1);
            this.mainLayoutControl.Controls.Add(this.rangerBaseControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(785, 478);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.POBindingSource;
            this.wxGrid1.Location = new System.Drawing.Point(12, 51);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(761, 335);
            this.wxGrid1.TabIndex = 7;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // rangerReportListControl1
            // 
            this.rangerReportListControl1.Location = new System.Drawing.Point(12, 390);
            this.rangerReportListControl1.MainLayoutControl = null;
            this.rangerReportListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerReportListControl1.Name = "rangerReportListControl1";
            this.rangerReportListControl1.Size = new System.Drawing.Size(761, 76);
            this.rangerReportListControl1.TabIndex = 6;
            this.rangerReportListControl1.VisibilityIndex = 0;
            // 
            // rangerBaseControl1
            // 
            this.rangerBaseControl1.AllowDrop = true;
            this.rangerBaseControl1.AutoScroll = true;
            this.rangerBaseControl1.Location = new System.Drawing.Point(12, 12);
            this.rangerBaseControl1.MainLayoutControl = null;
            this.rangerBaseControl1.Margin = new System.Windows.Forms.Padding(5);
            this.rangerBaseControl1.MaximumSize = new System.Drawing.Size(0, 35);
            this.rangerBaseControl1.MinimumSize = new System.Drawing.Size(0, 35);
            this.rangerBaseControl1.Name = "rangerBaseControl1";
            this.rangerBaseControl1.Size = new System.Drawing.Size(761, 35);
            this.rangerBaseControl1.TabIndex = 4;
            this.rangerBaseControl1.VisibilityIndex = 0;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(785, 478);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rangerBaseControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(765, 39);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.rangerReportListControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 378);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(765, 80);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wxGrid1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 39);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(765, 339);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Select";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "gridColumn1";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 51;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // POBindingSource
            // 
            this.POBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.PO);
            // 
            // RptPOControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "RptPOControl";
            this.Size = new System.Drawing.Size(785, 478);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private RangerBaseNoSequenceControl rangerBaseControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private RangerReportListControl rangerReportListControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.BindingSource POBindingSource;
    }
}
