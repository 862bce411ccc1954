namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    partial class EmployeeSiteAccessCntrl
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
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemExpand = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemCollapse = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemShowCribs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiHideCribs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAccessibleCribs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAllCribs = new DevExpress.XtraBars.BarButtonItem();
            this.barItemToggle = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.treeList1 = new WxTreeList();
            this.colSiteID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSiteName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCribArea = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colParentId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSiteAccessNone = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSiteAccessPrimary = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSiteAccessSecondary = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.employeeSiteExBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeSiteExBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
            this.mainLayoutControl.Controls.Add(this.textEditDescription);
            this.mainLayoutControl.Controls.Add(this.treeList1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(517, 457);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(282, 12);
            this.standaloneBarDockControl1.Manager = this.barManager1;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(223, 39);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemExpand,
            this.barItemCollapse,
            this.barItemShowCribs,
            this.bbiHideCribs,
            this.bbiAccessibleCribs,
            this.bbiAllCribs,
            this.barItemToggle});
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowCribs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemToggle)});
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Custom 2";
            // 
            // barItemExpand
            // 
            this.barItemExpand.Caption = "Expand";
            this.barItemExpand.Hint = "Expand";
            this.barItemExpand.Id = 1;
            this.barItemExpand.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.folder_open_24;
            this.barItemExpand.Name = "barItemExpand";
            this.barItemExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExpand_ItemClick);
            // 
            // barItemCollapse
            // 
            this.barItemCollapse.Caption = "Collapse";
            this.barItemCollapse.Hint = "Collapse";
            this.barItemCollapse.Id = 2;
            this.barItemCollapse.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.folder_up_24;
            this.barItemCollapse.Name = "barItemCollapse";
            this.barItemCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCollapse_ItemClick);
            // 
            // barItemShowCribs
            // 
            this.barItemShowCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barItemShowCribs.Caption = "Show Cribs";
            this.barItemShowCribs.DropDownControl = this.popupMenu1;
            this.barItemShowCribs.Id = 3;
            this.barItemShowCribs.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_write_24;
            this.barItemShowCribs.Name = "barItemShowCribs";
            this.barItemShowCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowCribs_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiHideCribs),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAccessibleCribs),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAllCribs)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // bbiHideCribs
            // 
            this.bbiHideCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiHideCribs.Caption = "(None)";
            this.bbiHideCribs.Id = 4;
            this.bbiHideCribs.Name = "bbiHideCribs";
            this.bbiHideCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CribDisplayOption_ItemClick);
            // 
            // bbiAccessibleCribs
            // 
            this.bbiAccessibleCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiAccessibleCribs.Caption = "Accessible";
            this.bbiAccessibleCribs.Id = 5;
            this.bbiAccessibleCribs.Name = "bbiAccessibleCribs";
            this.bbiAccessibleCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CribDisplayOption_ItemClick);
            // 
            // bbiAllCribs
            // 
            this.bbiAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiAllCribs.Caption = "All";
            this.bbiAllCribs.Id = 6;
            this.bbiAllCribs.Name = "bbiAllCribs";
            this.bbiAllCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CribDisplayOption_ItemClick);
            // 
            // barItemToggle
            // 
            this.barItemToggle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemToggle.Caption = "Toggle";
            this.barItemToggle.Hint = "Show only sites/cribs with access";
            this.barItemToggle.Id = 7;
            this.barItemToggle.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_ok_24;
            this.barItemToggle.Name = "barItemToggle";
            this.barItemToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemToggle_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(517, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 457);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(517, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 457);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(517, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 457);
            // 
            // textEditDescription
            // 
            this.textEditDescription.Location = new System.Drawing.Point(12, 12);
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.ReadOnly = true;
            this.textEditDescription.Size = new System.Drawing.Size(266, 20);
            this.textEditDescription.StyleController = this.mainLayoutControl;
            this.textEditDescription.TabIndex = 5;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colSiteID,
            this.colSiteName,
            this.colCribArea,
            this.colSiteAccessNone,
            this.colSiteAccessPrimary,
            this.colSiteAccessSecondary,
            this.colParentId});
            this.treeList1.DataSource = this.employeeSiteExBindingSource;
            this.treeList1.Location = new System.Drawing.Point(12, 55);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.treeList1.Size = new System.Drawing.Size(493, 390);
            this.treeList1.TabIndex = 4;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList1_ShowingEditor);
            // 
            // colSiteID
            // 
            this.colSiteID.FieldName = "ID";
            this.colSiteID.Name = "colSiteID";
            this.colSiteID.OptionsColumn.ReadOnly = true;
            this.colSiteID.Visible = true;
            this.colSiteID.VisibleIndex = 0;
            this.colSiteID.Width = 58;
            // 
            // colSiteName
            // 
            this.colSiteName.FieldName = "Name";
            this.colSiteName.Name = "colSiteName";
            this.colSiteName.OptionsColumn.ReadOnly = true;
            this.colSiteName.Visible = true;
            this.colSiteName.VisibleIndex = 1;
            this.colSiteName.Width = 58;
            // 
            // colCribArea
            // 
            this.colCribArea.Caption = "Crib Area";
            this.colCribArea.FieldName = "CribArea";
            this.colCribArea.Name = "colCribArea";
            this.colCribArea.Visible = true;
            this.colCribArea.VisibleIndex = 2;
            // 
            // colParentId
            // 
            this.colParentId.Caption = "Parent Id";
            this.colParentId.FieldName = "ParentID";
            this.colParentId.Name = "colParentId";
            // 
            // colSiteAccessNone
            // 
            this.colSiteAccessNone.Caption = "None";
            this.colSiteAccessNone.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSiteAccessNone.FieldName = "SiteAccessNone";
            this.colSiteAccessNone.Name = "colSiteAccessNone";
            this.colSiteAccessNone.Visible = true;
            this.colSiteAccessNone.VisibleIndex = 3;
            this.colSiteAccessNone.Width = 58;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // colSiteAccessPrimary
            // 
            this.colSiteAccessPrimary.Caption = "Primary";
            this.colSiteAccessPrimary.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSiteAccessPrimary.FieldName = "SiteAccessPrimary";
            this.colSiteAccessPrimary.Name = "colSiteAccessPrimary";
            this.colSiteAccessPrimary.Visible = true;
            this.colSiteAccessPrimary.VisibleIndex = 4;
            this.colSiteAccessPrimary.Width = 58;
            // 
            // colSiteAccessSecondary
            // 
            this.colSiteAccessSecondary.Caption = "Secondary";
            this.colSiteAccessSecondary.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSiteAccessSecondary.FieldName = "SiteAccessSecondary";
            this.colSiteAccessSecondary.Name = "colSiteAccessSecondary";
            this.colSiteAccessSecondary.Visible = true;
            this.colSiteAccessSecondary.VisibleIndex = 5;
            this.colSiteAccessSecondary.Width = 59;
            // 
            // employeeSiteExBindingSource
            // 
            this.employeeSiteExBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.EmployeeSiteEx);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(517, 457);
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.treeList1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 43);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(497, 394);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textEditDescription;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(270, 43);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.standaloneBarDockControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(270, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(227, 43);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // EmployeeSiteAccessCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EmployeeSiteAccessCntrl";
            this.Size = new System.Drawing.Size(517, 457);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeSiteExBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private WxTreeList treeList1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource employeeSiteExBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSiteID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSiteName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSiteAccessNone;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSiteAccessPrimary;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSiteAccessSecondary;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemExpand;
        private DevExpress.XtraBars.BarLargeButtonItem barItemCollapse;
        private DevExpress.XtraBars.BarLargeButtonItem barItemShowCribs;
        private DevExpress.XtraBars.BarButtonItem bbiHideCribs;
        private DevExpress.XtraBars.BarButtonItem bbiAccessibleCribs;
        private DevExpress.XtraBars.BarButtonItem bbiAllCribs;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemToggle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCribArea;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colParentId;
    }
}
