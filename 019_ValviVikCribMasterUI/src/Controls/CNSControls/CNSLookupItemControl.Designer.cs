namespace ValviVik.CribMaster.UI.Controls.CNSControls
{
    partial class CNSLookupItemControl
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.bCreateLike = new DevExpress.XtraEditors.SimpleButton();
            this.CNSGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView2 = new ValviVik.CribMaster.UI.WxGridView();
            this.cCNSNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cDesc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cCINo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bClose = new DevExpress.XtraEditors.SimpleButton();
            this.bSearch = new DevExpress.XtraEditors.SimpleButton();
            this.bOk = new DevExpress.XtraEditors.SimpleButton();
            this.wxGrid1 = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.col_AttributeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_FromValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_ToValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_AttributeType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.minorClass_lookup = new DevExpress.XtraEditors.LookUpEdit();
            this.majorClass_lookup = new DevExpress.XtraEditors.LookUpEdit();
            this.beKeywords = new DevExpress.XtraEditors.ButtonEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlCNSGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CNSGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minorClass_lookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.majorClass_lookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beKeywords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCNSGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.bCreateLike);
            this.mainLayoutControl.Controls.Add(this.CNSGrid);
            this.mainLayoutControl.Controls.Add(this.bClose);
            this.mainLayoutControl.Controls.Add(this.bSearch);
            this.mainLayoutControl.Controls.Add(this.bOk);
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.minorClass_lookup);
            this.mainLayoutControl.Controls.Add(this.majorClass_lookup);
            this.mainLayoutControl.Controls.Add(this.beKeywords);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(430, 526);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // bCreateLike
            // 
            this.bCreateLike.Location = new System.Drawing.Point(161, 492);
            this.bCreateLike.Name = "bCreateLike";
            this.bCreateLike.Size = new System.Drawing.Size(85, 22);
            this.bCreateLike.StyleController = this.mainLayoutControl;
            this.bCreateLike.TabIndex = 12;
            this.bCreateLike.Text = "Create Like...";
            this.bCreateLike.Click += new System.EventHandler(this.bCreateLike_Click);
            // 
            // CNSGrid
            // 
            this.CNSGrid.Location = new System.Drawing.Point(24, 286);
            this.CNSGrid.MainView = this.wxGridView2;
            this.CNSGrid.MasterDetailMode = false;
            this.CNSGrid.Name = "CNSGrid";
            this.CNSGrid.Size = new System.Drawing.Size(382, 190);
            this.CNSGrid.TabIndex = 11;
            this.CNSGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.CNSGrid.ViewName = null;
            // 
            // wxGridView2
            // 
            this.wxGridView2.AllowResetColumns = false;
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.cCNSNo,
            this.cDesc1,
            this.cDesc2,
            this.cCINo});
            this.wxGridView2.GridControl = this.CNSGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.wxGridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.OptionsView.ShowGroupPanel = false;
            this.wxGridView2.TableName = null;
            // 
            // cCNSNo
            // 
            this.cCNSNo.Caption = "CNS#";
            this.cCNSNo.FieldName = "CINumber";
            this.cCNSNo.Name = "cCNSNo";
            this.cCNSNo.OptionsColumn.AllowEdit = false;
            this.cCNSNo.OptionsColumn.ReadOnly = true;
            this.cCNSNo.Visible = true;
            this.cCNSNo.VisibleIndex = 0;
            // 
            // cDesc1
            // 
            this.cDesc1.Caption = "Description1";
            this.cDesc1.FieldName = "CIDescription1";
            this.cDesc1.Name = "cDesc1";
            this.cDesc1.OptionsColumn.AllowEdit = false;
            this.cDesc1.OptionsColumn.ReadOnly = true;
            this.cDesc1.Visible = true;
            this.cDesc1.VisibleIndex = 1;
            // 
            // cDesc2
            // 
            this.cDesc2.Caption = "Description2";
            this.cDesc2.FieldName = "CIDescription2";
            this.cDesc2.Name = "cDesc2";
            this.cDesc2.OptionsColumn.AllowEdit = false;
            this.cDesc2.OptionsColumn.ReadOnly = true;
            this.cDesc2.Visible = true;
            this.cDesc2.VisibleIndex = 2;
            // 
            // cCINo
            // 
            this.cCINo.Caption = "No.";
            this.cCINo.FieldName = "CINo";
            this.cCINo.Name = "cCINo";
            this.cCINo.OptionsColumn.AllowEdit = false;
            this.cCINo.OptionsColumn.ReadOnly = true;
            this.cCINo.Visible = true;
            this.cCINo.VisibleIndex = 3;
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(250, 492);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(79, 22);
            this.bClose.StyleController = this.mainLayoutControl;
            this.bClose.TabIndex = 10;
            this.bClose.Text = "Close";
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bSearch
            // 
            this.bSearch.Location = new System.Drawing.Point(86, 492);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(71, 22);
            this.bSearch.StyleController = this.mainLayoutControl;
            this.bSearch.TabIndex = 9;
            this.bSearch.Text = "Search";
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(12, 492);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(70, 22);
            this.bOk.StyleController = this.mainLayoutControl;
            this.bOk.TabIndex = 8;
            this.bOk.Text = "OK";
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new System.Drawing.Point(24, 116);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemSpinEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(382, 142);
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
            this.col_AttributeName,
            this.col_FromValue,
            this.col_ToValue,
            this.col_AttributeType});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.ResettingColumns += new ValviVik.CribMaster.UI.WxGridView.WxGridViewEventHandler(this.wxGridView1_ResettingColumns);
            // 
            // col_AttributeName
            // 
            this.col_AttributeName.Caption = "Name";
            this.col_AttributeName.CustomizationCaption = "Name";
            this.col_AttributeName.FieldName = "AttributeName";
            this.col_AttributeName.Name = "col_AttributeName";
            this.col_AttributeName.OptionsColumn.AllowEdit = false;
            this.col_AttributeName.OptionsColumn.ReadOnly = true;
            this.col_AttributeName.Visible = true;
            this.col_AttributeName.VisibleIndex = 0;
            // 
            // col_FromValue
            // 
            this.col_FromValue.Caption = "From Value";
            this.col_FromValue.FieldName = "FromValue";
            this.col_FromValue.Name = "col_FromValue";
            this.col_FromValue.Visible = true;
            this.col_FromValue.VisibleIndex = 1;
            // 
            // col_ToValue
            // 
            this.col_ToValue.Caption = "To Value";
            this.col_ToValue.FieldName = "ToValue";
            this.col_ToValue.Name = "col_ToValue";
            this.col_ToValue.Visible = true;
            this.col_ToValue.VisibleIndex = 2;
            // 
            // col_AttributeType
            // 
            this.col_AttributeType.Caption = "Type";
            this.col_AttributeType.FieldName = "AttributeTypeNo";
            this.col_AttributeType.Name = "col_AttributeType";
            this.col_AttributeType.OptionsColumn.AllowEdit = false;
            this.col_AttributeType.OptionsColumn.ReadOnly = true;
            this.col_AttributeType.Visible = true;
            this.col_AttributeType.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // minorClass_lookup
            // 
            this.minorClass_lookup.Location = new System.Drawing.Point(83, 92);
            this.minorClass_lookup.Name = "minorClass_lookup";
            this.minorClass_lookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minorClass_lookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", "Minor Class")});
            this.minorClass_lookup.Properties.DisplayMember = "ClassName";
            this.minorClass_lookup.Properties.NullText = "";
            this.minorClass_lookup.Properties.ValueMember = "ClassNo";
            this.minorClass_lookup.Size = new System.Drawing.Size(323, 20);
            this.minorClass_lookup.StyleController = this.mainLayoutControl;
            this.minorClass_lookup.TabIndex = 6;
            this.minorClass_lookup.EditValueChanged += new System.EventHandler(this.minorClass_lookup_EditValueChanged);
            // 
            // majorClass_lookup
            // 
            this.majorClass_lookup.Location = new System.Drawing.Point(83, 68);
            this.majorClass_lookup.Name = "majorClass_lookup";
            this.majorClass_lookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.majorClass_lookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", "Major Class")});
            this.majorClass_lookup.Properties.DisplayMember = "ClassName";
            this.majorClass_lookup.Properties.NullText = "";
            this.majorClass_lookup.Properties.ValueMember = "ClassNo";
            this.majorClass_lookup.Size = new System.Drawing.Size(323, 20);
            this.majorClass_lookup.StyleController = this.mainLayoutControl;
            this.majorClass_lookup.TabIndex = 5;
            this.majorClass_lookup.EditValueChanged += new System.EventHandler(this.majorClass_lookup_EditValueChanged);
            // 
            // beKeywords
            // 
            this.beKeywords.Location = new System.Drawing.Point(83, 44);
            this.beKeywords.Name = "beKeywords";
            this.beKeywords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.beKeywords.Size = new System.Drawing.Size(323, 20);
            this.beKeywords.StyleController = this.mainLayoutControl;
            this.beKeywords.TabIndex = 4;
            this.beKeywords.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beKeywords_ButtonClick);
            this.beKeywords.EditValueChanged += new System.EventHandler(this.beKeywords_EditValueChanged);
            this.beKeywords.Validated += new System.EventHandler(this.beKeywords_Validated);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlGroup2,
            this.emptySpaceItem1,
            this.layoutControlItem8});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(430, 526);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Item Classification and Attributes";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(410, 262);
            this.layoutControlGroup1.Text = "Item Classification and Attributes";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wxGrid1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(386, 146);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.minorClass_lookup;
            this.layoutControlItem3.CustomizationFormText = "Minor Class";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(386, 24);
            this.layoutControlItem3.Text = "Minor Class";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.majorClass_lookup;
            this.layoutControlItem2.CustomizationFormText = "Major Class";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(386, 24);
            this.layoutControlItem2.Text = "Major Class";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.beKeywords;
            this.layoutControlItem1.CustomizationFormText = "Keywords";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(386, 24);
            this.layoutControlItem1.Text = "Keywords";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.bOk;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 480);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(74, 26);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.bSearch;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(74, 480);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(75, 26);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.bClose;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(238, 480);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(83, 26);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlCNSGrid});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 262);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(410, 218);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlCNSGrid
            // 
            this.layoutControlCNSGrid.Control = this.CNSGrid;
            this.layoutControlCNSGrid.CustomizationFormText = "layoutControlCNSGrid";
            this.layoutControlCNSGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlCNSGrid.Name = "layoutControlCNSGrid";
            this.layoutControlCNSGrid.Size = new System.Drawing.Size(386, 194);
            this.layoutControlCNSGrid.Text = "layoutControlCNSGrid";
            this.layoutControlCNSGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlCNSGrid.TextToControlDistance = 0;
            this.layoutControlCNSGrid.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(321, 480);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(89, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.bCreateLike;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(149, 480);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(89, 26);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // CNSLookupItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 526);
            this.Controls.Add(this.mainLayoutControl);
            this.MinimizeBox = false;
            this.Name = "CNSLookupItemControl";
            this.Text = "Update Common Item Numbers";
            this.Load += new System.EventHandler(this.CNSUpdateItemControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CNSGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minorClass_lookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.majorClass_lookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beKeywords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCNSGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.LookUpEdit majorClass_lookup;
        private DevExpress.XtraEditors.ButtonEdit beKeywords;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraEditors.LookUpEdit minorClass_lookup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton bClose;
        private DevExpress.XtraEditors.SimpleButton bSearch;
        private DevExpress.XtraEditors.SimpleButton bOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraGrid.Columns.GridColumn col_AttributeName;
        private DevExpress.XtraGrid.Columns.GridColumn col_FromValue;
        private DevExpress.XtraGrid.Columns.GridColumn col_ToValue;
        private DevExpress.XtraGrid.Columns.GridColumn col_AttributeType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private WxGrid CNSGrid;
        private WxGridView wxGridView2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlCNSGrid;
        private DevExpress.XtraGrid.Columns.GridColumn cCNSNo;
        private DevExpress.XtraGrid.Columns.GridColumn cDesc1;
        private DevExpress.XtraGrid.Columns.GridColumn cDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn cCINo;
        private DevExpress.XtraEditors.SimpleButton bCreateLike;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    }
}
