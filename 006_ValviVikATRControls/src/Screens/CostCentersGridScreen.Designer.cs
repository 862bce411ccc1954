namespace ValviVik.ATR.Controls.Screens
{
    partial class CostCentersGridScreen
    {
        private System.ComponentModel.IContainer components = null;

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
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userXEntryControl1 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.userXEntryControl2 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.userXEntryControl3 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.userXEntryControl4 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.userXEntryControl5 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.userXEntryControl6 = new ValviVik.ATR.Controls.UserXEntryControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.user1Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.user2Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.user3Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.user4Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.user5Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.user6Layout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user3Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user4Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user5Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user6Layout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.searchButton,
            this.clearSearchButton,
            this.pageUpButton,
            this.pageDownButton,
            this.openButton});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.RotateWhenVertical = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // openButton
            // 
            this.openButton.Caption = "Open";
            this.openButton.Enabled = false;
            this.openButton.Id = 4;
            this.openButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.door_32;
            this.openButton.Name = "openButton";
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 0;
            this.searchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Id = 1;
            this.clearSearchButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.Id = 2;
            this.pageUpButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.Id = 3;
            this.pageDownButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(236, 25);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(350, 488);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Id";
            this.gridColumn1.FieldName = "UserLocalID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 105;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Desc";
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 214;
            // 
            // userXEntryControl1
            // 
            this.userXEntryControl1.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User1Desc", true));
            this.userXEntryControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal1", true));
            this.userXEntryControl1.DescriptionText = "layoutControlItem2";
            this.userXEntryControl1.IsCurrent = false;
            this.userXEntryControl1.Location = new System.Drawing.Point(2, 2);
            this.userXEntryControl1.Name = "userXEntryControl1";
            this.userXEntryControl1.Size = new System.Drawing.Size(221, 67);
            this.userXEntryControl1.TabIndex = 5;
            this.userXEntryControl1.UserTableInfo = null;
            this.userXEntryControl1.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl1.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(ValviVik.ATR.BOL.ATRLiteManager);
            // 
            // userXEntryControl2
            // 
            this.userXEntryControl2.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User2Desc", true));
            this.userXEntryControl2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal2", true));
            this.userXEntryControl2.DescriptionText = "layoutControlItem2";
            this.userXEntryControl2.IsCurrent = false;
            this.userXEntryControl2.Location = new System.Drawing.Point(2, 73);
            this.userXEntryControl2.Name = "userXEntryControl2";
            this.userXEntryControl2.Size = new System.Drawing.Size(221, 83);
            this.userXEntryControl2.TabIndex = 6;
            this.userXEntryControl2.UserTableInfo = null;
            this.userXEntryControl2.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl2.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // userXEntryControl3
            // 
            this.userXEntryControl3.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User3Desc", true));
            this.userXEntryControl3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal3", true));
            this.userXEntryControl3.DescriptionText = "layoutControlItem2";
            this.userXEntryControl3.IsCurrent = false;
            this.userXEntryControl3.Location = new System.Drawing.Point(2, 160);
            this.userXEntryControl3.Name = "userXEntryControl3";
            this.userXEntryControl3.Size = new System.Drawing.Size(221, 77);
            this.userXEntryControl3.TabIndex = 7;
            this.userXEntryControl3.UserTableInfo = null;
            this.userXEntryControl3.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl3.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // userXEntryControl4
            // 
            this.userXEntryControl4.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User4Desc", true));
            this.userXEntryControl4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal4", true));
            this.userXEntryControl4.DescriptionText = "layoutControlItem2";
            this.userXEntryControl4.IsCurrent = false;
            this.userXEntryControl4.Location = new System.Drawing.Point(2, 241);
            this.userXEntryControl4.Name = "userXEntryControl4";
            this.userXEntryControl4.Size = new System.Drawing.Size(221, 72);
            this.userXEntryControl4.TabIndex = 8;
            this.userXEntryControl4.UserTableInfo = null;
            this.userXEntryControl4.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl4.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // userXEntryControl5
            // 
            this.userXEntryControl5.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User5Desc", true));
            this.userXEntryControl5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal5", true));
            this.userXEntryControl5.DescriptionText = "layoutControlItem2";
            this.userXEntryControl5.IsCurrent = false;
            this.userXEntryControl5.Location = new System.Drawing.Point(2, 317);
            this.userXEntryControl5.Name = "userXEntryControl5";
            this.userXEntryControl5.Size = new System.Drawing.Size(221, 78);
            this.userXEntryControl5.TabIndex = 9;
            this.userXEntryControl5.UserTableInfo = null;
            this.userXEntryControl5.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl5.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // userXEntryControl6
            // 
            this.userXEntryControl6.DataBindings.Add(new System.Windows.Forms.Binding("DescriptionText", this.bindingSource1, "User6Desc", true));
            this.userXEntryControl6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "CurrentUserLocal6", true));
            this.userXEntryControl6.DescriptionText = "layoutControlItem2";
            this.userXEntryControl6.IsCurrent = false;
            this.userXEntryControl6.Location = new System.Drawing.Point(2, 399);
            this.userXEntryControl6.Name = "userXEntryControl6";
            this.userXEntryControl6.Size = new System.Drawing.Size(221, 117);
            this.userXEntryControl6.TabIndex = 10;
            this.userXEntryControl6.UserTableInfo = null;
            this.userXEntryControl6.ButtonPressed += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.userXEntryControl_ButtonPressed);
            this.userXEntryControl6.TextEntered += new System.Action<ValviVik.ATR.Controls.UserXEntryControl>(this.UserXTextEntered);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem1,
            this.user1Layout,
            this.user2Layout,
            this.user3Layout,
            this.user4Layout,
            this.user5Layout,
            this.gridLayoutGroup,
            this.user6Layout});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(591, 518);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(225, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 518);
            this.splitterItem1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitterItem1_MouseUp);
            // 
            // user1Layout
            // 
            this.user1Layout.Control = this.userXEntryControl1;
            this.user1Layout.CustomizationFormText = "layoutControlItem2";
            this.user1Layout.Location = new System.Drawing.Point(0, 0);
            this.user1Layout.Name = "user1Layout";
            this.user1Layout.Size = new System.Drawing.Size(225, 71);
            this.user1Layout.Text = "user1Layout";
            this.user1Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user1Layout.TextToControlDistance = 0;
            this.user1Layout.TextVisible = false;
            // 
            // user2Layout
            // 
            this.user2Layout.Control = this.userXEntryControl2;
            this.user2Layout.CustomizationFormText = "layoutControlItem3";
            this.user2Layout.Location = new System.Drawing.Point(0, 71);
            this.user2Layout.Name = "user2Layout";
            this.user2Layout.Size = new System.Drawing.Size(225, 87);
            this.user2Layout.Text = "user2Layout";
            this.user2Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user2Layout.TextToControlDistance = 0;
            this.user2Layout.TextVisible = false;
            // 
            // user3Layout
            // 
            this.user3Layout.Control = this.userXEntryControl3;
            this.user3Layout.CustomizationFormText = "layoutControlItem4";
            this.user3Layout.Location = new System.Drawing.Point(0, 158);
            this.user3Layout.Name = "user3Layout";
            this.user3Layout.Size = new System.Drawing.Size(225, 81);
            this.user3Layout.Text = "user3Layout";
            this.user3Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user3Layout.TextToControlDistance = 0;
            this.user3Layout.TextVisible = false;
            // 
            // user4Layout
            // 
            this.user4Layout.Control = this.userXEntryControl4;
            this.user4Layout.CustomizationFormText = "layoutControlItem5";
            this.user4Layout.Location = new System.Drawing.Point(0, 239);
            this.user4Layout.Name = "user4Layout";
            this.user4Layout.Size = new System.Drawing.Size(225, 76);
            this.user4Layout.Text = "user4Layout";
            this.user4Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user4Layout.TextToControlDistance = 0;
            this.user4Layout.TextVisible = false;
            // 
            // user5Layout
            // 
            this.user5Layout.Control = this.userXEntryControl5;
            this.user5Layout.CustomizationFormText = "layoutControlItem6";
            this.user5Layout.Location = new System.Drawing.Point(0, 315);
            this.user5Layout.Name = "user5Layout";
            this.user5Layout.Size = new System.Drawing.Size(225, 82);
            this.user5Layout.Text = "user5Layout";
            this.user5Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user5Layout.TextToControlDistance = 0;
            this.user5Layout.TextVisible = false;
            // 
            // gridLayoutGroup
            // 
            this.gridLayoutGroup.CustomizationFormText = "Grid";
            this.gridLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.gridLayoutGroup.Location = new System.Drawing.Point(231, 0);
            this.gridLayoutGroup.Name = "gridLayoutGroup";
            this.gridLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridLayoutGroup.Size = new System.Drawing.Size(360, 518);
            this.gridLayoutGroup.Text = "Grid";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(354, 492);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // user6Layout
            // 
            this.user6Layout.Control = this.userXEntryControl6;
            this.user6Layout.CustomizationFormText = "layoutControlItem7";
            this.user6Layout.Location = new System.Drawing.Point(0, 397);
            this.user6Layout.Name = "user6Layout";
            this.user6Layout.Size = new System.Drawing.Size(225, 121);
            this.user6Layout.Text = "user6Layout";
            this.user6Layout.TextSize = new System.Drawing.Size(0, 0);
            this.user6Layout.TextToControlDistance = 0;
            this.user6Layout.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.userXEntryControl5);
            this.layoutControl1.Controls.Add(this.userXEntryControl4);
            this.layoutControl1.Controls.Add(this.userXEntryControl3);
            this.layoutControl1.Controls.Add(this.userXEntryControl2);
            this.layoutControl1.Controls.Add(this.userXEntryControl6);
            this.layoutControl1.Controls.Add(this.userXEntryControl1);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(591, 518);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // CostCentersGridScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CostCentersGridScreen";
            this.Size = new System.Drawing.Size(665, 518);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user3Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user4Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user5Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user6Layout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl6;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl5;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl4;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl3;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl2;
        private ValviVik.ATR.Controls.UserXEntryControl userXEntryControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlItem user1Layout;
        private DevExpress.XtraLayout.LayoutControlItem user2Layout;
        private DevExpress.XtraLayout.LayoutControlItem user3Layout;
        private DevExpress.XtraLayout.LayoutControlItem user4Layout;
        private DevExpress.XtraLayout.LayoutControlItem user5Layout;
        private DevExpress.XtraLayout.LayoutControlItem user6Layout;
        private DevExpress.XtraLayout.LayoutControlGroup gridLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarLargeButtonItem openButton;
        private System.Windows.Forms.BindingSource bindingSource1;
    }
}
