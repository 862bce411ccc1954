namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RptRFIDLabelControl
    {
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private RangerReportListControl rangerReportListControl1;
        private DevExpress.XtraEditors.RadioGroup radioGrpDataType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private RangerBaseNoSequenceControl rangerBaseControl1;
        private DevExpress.XtraEditors.TextEdit txtRFIDTagID;
        private DevExpress.XtraEditors.TextEdit txtRFIDPrefix;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraGrid.Columns.GridColumn colNoLabelsToPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.CheckEdit checkAssignTagToItem;
        private DevExpress.XtraEditors.SpinEdit rfidLabelOffsetY;
        private DevExpress.XtraEditors.SpinEdit rfidLabelOffsetX;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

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
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkAssignTagToItem = new DevExpress.XtraEditors.CheckEdit();
            this.rfidLabelOffsetY = new DevExpress.XtraEditors.SpinEdit();
            this.rfidLabelOffsetX = new DevExpress.XtraEditors.SpinEdit();
            this.txtRFIDPrefix = new DevExpress.XtraEditors.TextEdit();
            this.txtRFIDTagID = new DevExpress.XtraEditors.TextEdit();
            this.radioGrpDataType = new DevExpress.XtraEditors.RadioGroup();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNoLabelsToPrint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.rangerBaseControl1 = new RangerBaseNoSequenceControl();
            this.rangerReportListControl1 = new RangerReportListControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkAssignTagToItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidLabelOffsetY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidLabelOffsetX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFIDPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFIDTagID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpDataType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.SuspendLayout();
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkAssignTagToItem);
            this.layoutControl1.Controls.Add(this.rfidLabelOffsetY);
            this.layoutControl1.Controls.Add(this.rfidLabelOffsetX);
            this.layoutControl1.Controls.Add(this.txtRFIDPrefix);
            this.layoutControl1.Controls.Add(this.txtRFIDTagID);
            this.layoutControl1.Controls.Add(this.radioGrpDataType);
            this.layoutControl1.Controls.Add(this.wxGrid1);
            this.layoutControl1.Controls.Add(this.rangerBaseControl1);
            this.layoutControl1.Controls.Add(this.rangerReportListControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(641, 522);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkAssignTagToItem
            // 
            this.checkAssignTagToItem.Location = new System.Drawing.Point(12, 356);
            this.checkAssignTagToItem.Name = "checkAssignTagToItem";
            this.checkAssignTagToItem.Properties.Caption = "Assign tag(s) to Item Number";
            this.checkAssignTagToItem.Size = new System.Drawing.Size(617, 19);
            this.checkAssignTagToItem.StyleController = this.layoutControl1;
            this.checkAssignTagToItem.TabIndex = 19;
            // 
            // rfidLabelOffsetY
            // 
            this.rfidLabelOffsetY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rfidLabelOffsetY.Location = new System.Drawing.Point(426, 332);
            this.rfidLabelOffsetY.Name = "rfidLabelOffsetY";
            this.rfidLabelOffsetY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rfidLabelOffsetY.Size = new System.Drawing.Size(203, 20);
            this.rfidLabelOffsetY.StyleController = this.layoutControl1;
            this.rfidLabelOffsetY.TabIndex = 18;
            this.rfidLabelOffsetY.Validated += new System.EventHandler(this.rfidLabelOffsetY_Validated);
            // 
            // rfidLabelOffsetX
            // 
            this.rfidLabelOffsetX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rfidLabelOffsetX.Location = new System.Drawing.Point(426, 308);
            this.rfidLabelOffsetX.Name = "rfidLabelOffsetX";
            this.rfidLabelOffsetX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rfidLabelOffsetX.Size = new System.Drawing.Size(203, 20);
            this.rfidLabelOffsetX.StyleController = this.layoutControl1;
            this.rfidLabelOffsetX.TabIndex = 17;
            this.rfidLabelOffsetX.Validated += new System.EventHandler(this.rfidLabelOffsetX_Validated);
            // 
            // txtRFIDPrefix
            // 
            this.txtRFIDPrefix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "RFIDEPCPrefix", true));
            this.txtRFIDPrefix.Location = new System.Drawing.Point(116, 332);
            this.txtRFIDPrefix.Name = "txtRFIDPrefix";
            this.txtRFIDPrefix.Size = new System.Drawing.Size(202, 20);
            this.txtRFIDPrefix.StyleController = this.layoutControl1;
            this.txtRFIDPrefix.TabIndex = 16;
            // 
            // txtRFIDTagID
            // 
            this.txtRFIDTagID.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "RFIDEPCValue", true));
            this.txtRFIDTagID.Location = new System.Drawing.Point(116, 308);
            this.txtRFIDTagID.Name = "txtRFIDTagID";
            this.txtRFIDTagID.Size = new System.Drawing.Size(202, 20);
            this.txtRFIDTagID.StyleController = this.layoutControl1;
            this.txtRFIDTagID.TabIndex = 14;
            // 
            // radioGrpDataType
            // 
            this.radioGrpDataType.Location = new System.Drawing.Point(12, 46);
            this.radioGrpDataType.Name = "radioGrpDataType";
            this.radioGrpDataType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Bins"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Employees"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Serial IDs"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Items")});
            this.radioGrpDataType.Size = new System.Drawing.Size(617, 53);
            this.radioGrpDataType.StyleController = this.layoutControl1;
            this.radioGrpDataType.TabIndex = 12;
            this.radioGrpDataType.SelectedIndexChanged += new System.EventHandler(this.radioGrpDataType_SelectedIndexChanged);
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new System.Drawing.Point(12, 103);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(617, 201);
            this.wxGrid1.TabIndex = 11;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colNoLabelsToPrint});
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
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 51;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colNoLabelsToPrint
            // 
            this.colNoLabelsToPrint.Caption = "No. Labels To Print";
            this.colNoLabelsToPrint.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colNoLabelsToPrint.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNoLabelsToPrint.FieldName = "NB:colNoLabelsToPrint";
            this.colNoLabelsToPrint.Name = "colNoLabelsToPrint";
            this.colNoLabelsToPrint.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colNoLabelsToPrint.Visible = true;
            this.colNoLabelsToPrint.VisibleIndex = 0;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // rangerBaseControl1
            // 
            this.rangerBaseControl1.AllowDrop = true;
            this.rangerBaseControl1.AutoScroll = true;
            this.rangerBaseControl1.Location = new System.Drawing.Point(12, 12);
            this.rangerBaseControl1.MainLayoutControl = null;
            this.rangerBaseControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerBaseControl1.MaximumSize = new System.Drawing.Size(0, 34);
            this.rangerBaseControl1.MinimumSize = new System.Drawing.Size(0, 32);
            this.rangerBaseControl1.Name = "rangerBaseControl1";
            this.rangerBaseControl1.Size = new System.Drawing.Size(617, 32);
            this.rangerBaseControl1.TabIndex = 6;
            this.rangerBaseControl1.VisibilityIndex = 0;
            // 
            // rangerReportListControl1
            // 
            this.rangerReportListControl1.Location = new System.Drawing.Point(12, 379);
            this.rangerReportListControl1.MainLayoutControl = null;
            this.rangerReportListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerReportListControl1.Name = "rangerReportListControl1";
            this.rangerReportListControl1.Size = new System.Drawing.Size(617, 131);
            this.rangerReportListControl1.TabIndex = 4;
            this.rangerReportListControl1.VisibilityIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(641, 522);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rangerReportListControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 367);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(621, 135);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.rangerBaseControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 34);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(24, 32);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(621, 34);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.wxGrid1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 91);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(621, 205);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.radioGrpDataType;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(621, 57);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtRFIDTagID;
            this.layoutControlItem6.CustomizationFormText = "Starting EPC (0-9/A-F)";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 296);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(310, 24);
            this.layoutControlItem6.Text = "Tag ID (0-9/A-F)";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtRFIDPrefix;
            this.layoutControlItem8.CustomizationFormText = "Tag Prefix (0-9,A-F))";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 320);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(310, 24);
            this.layoutControlItem8.Text = "Tag Prefix (0-9,A-F))";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.rfidLabelOffsetX;
            this.layoutControlItem5.CustomizationFormText = "RFID Label X Offset";
            this.layoutControlItem5.Location = new System.Drawing.Point(310, 296);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(311, 24);
            this.layoutControlItem5.Text = "RFID Label X Offset";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.rfidLabelOffsetY;
            this.layoutControlItem7.CustomizationFormText = "RFID Label Y Offset";
            this.layoutControlItem7.Location = new System.Drawing.Point(310, 320);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(311, 24);
            this.layoutControlItem7.Text = "RFID Label Y Offset";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(101, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkAssignTagToItem;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 344);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(621, 23);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // RptRFIDLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "RptRFIDLabelControl";
            this.Size = new System.Drawing.Size(641, 522);
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkAssignTagToItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidLabelOffsetY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidLabelOffsetX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFIDPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRFIDTagID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpDataType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
