namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RptBinLabelControl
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

        #region Component initialization.
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.startingLabelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.numberOfLabelsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rangerReportListControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerReportListControl();
            this.rangerBaseControl1 = new ValviVik.CribMaster.UI.Controls.Ranger.RangerBaseNoSequenceControl();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.wxGrid1 = new ValviVik.CribMaster.UI.WxGrid();
            this.STATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startingLabelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfLabelsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.STATIONBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.startingLabelSpinEdit);
            this.mainLayoutControl.Controls.Add(this.numberOfLabelsSpinEdit);
            this.mainLayoutControl.Controls.Add(this.rangerReportListControl1);
            this.mainLayoutControl.Controls.Add(this.rangerBaseControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(610, 626);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // startingLabelSpinEdit
            // 
            this.startingLabelSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "StartingLabel", true));
            this.startingLabelSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.startingLabelSpinEdit.Location = new System.Drawing.Point(433, 289);
            this.startingLabelSpinEdit.Name = "startingLabelSpinEdit";
            this.startingLabelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startingLabelSpinEdit.Properties.IsFloatValue = false;
            this.startingLabelSpinEdit.Properties.Mask.EditMask = "N00";
            this.startingLabelSpinEdit.Size = new System.Drawing.Size(165, 20);
            this.startingLabelSpinEdit.StyleController = this.mainLayoutControl;
            this.startingLabelSpinEdit.TabIndex = 9;
            this.startingLabelSpinEdit.ToolTip = "Used to skip blank spots at the top of a page of laser labels.";
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // numberOfLabelsSpinEdit
            // 
            this.numberOfLabelsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "NumberOfLabels", true));
            this.numberOfLabelsSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numberOfLabelsSpinEdit.Location = new System.Drawing.Point(173, 289);
            this.numberOfLabelsSpinEdit.Name = "numberOfLabelsSpinEdit";
            this.numberOfLabelsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numberOfLabelsSpinEdit.Properties.IsFloatValue = false;
            this.numberOfLabelsSpinEdit.Properties.Mask.EditMask = "N00";
            this.numberOfLabelsSpinEdit.Size = new System.Drawing.Size(95, 20);
            this.numberOfLabelsSpinEdit.StyleController = this.mainLayoutControl;
            this.numberOfLabelsSpinEdit.TabIndex = 8;
            // 
            // rangerReportListControl1
            // 
            this.rangerReportListControl1.Location = new System.Drawing.Point(12, 313);
            this.rangerReportListControl1.MainLayoutControl = null;
            this.rangerReportListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerReportListControl1.Name = "rangerReportListControl1";
            this.rangerReportListControl1.Size = new System.Drawing.Size(586, 301);
            this.rangerReportListControl1.TabIndex = 5;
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
            this.rangerBaseControl1.Size = new System.Drawing.Size(586, 35);
            this.rangerBaseControl1.TabIndex = 4;
            this.rangerBaseControl1.VisibilityIndex = 0;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(610, 626);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rangerBaseControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(590, 39);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.rangerReportListControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 301);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(590, 305);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.numberOfLabelsSpinEdit;
            this.layoutControlItem5.CustomizationFormText = "Number Of Labels (Each Choice):";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 277);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(260, 24);
            this.layoutControlItem5.Text = "Number Of Labels (Each Choice):";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(158, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.startingLabelSpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Starting Label (Left to Right):";
            this.layoutControlItem6.Location = new System.Drawing.Point(260, 277);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(330, 24);
            this.layoutControlItem6.Text = "Starting Label (Left to Right):";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(158, 13);
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.STATIONBindingSource;
            this.wxGrid1.Location = new System.Drawing.Point(12, 51);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(586, 234);
            this.wxGrid1.TabIndex = 10;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // STATIONBindingSource
            // 
            this.STATIONBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Select";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "NB:Select";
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
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wxGrid1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 39);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(590, 238);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // RptBinLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "RptBinLabelControl";
            this.Size = new System.Drawing.Size(610, 626);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.startingLabelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfLabelsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.STATIONBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private RangerBaseNoSequenceControl rangerBaseControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private RangerReportListControl rangerReportListControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SpinEdit numberOfLabelsSpinEdit;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.SpinEdit startingLabelSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.BindingSource STATIONBindingSource;
    }
}
