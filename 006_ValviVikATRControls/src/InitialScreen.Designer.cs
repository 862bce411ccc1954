namespace ValviVik.ATR.Controls
{
    partial class InitialScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitialScreen));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.textIdEntryBox = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barLoginButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.textDisplay = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.timeSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.textEntryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.LastLoginItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.employeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._theTimer = new System.Windows.Forms.Timer(this.components);
            this.theLightBar = new LightBarControl();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textIdEntryBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEntryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastLoginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Appearance.Control.Font = ((System.Drawing.Font)(resources.GetObject("layoutControl1.Appearance.Control.Font")));
            this.layoutControl1.Appearance.Control.Options.UseFont = true;
            this.layoutControl1.Appearance.ControlDisabled.Font = ((System.Drawing.Font)(resources.GetObject("layoutControl1.Appearance.ControlDisabled.Font")));
            this.layoutControl1.Appearance.ControlDisabled.Options.UseFont = true;
            this.layoutControl1.Appearance.ControlDropDown.Font = ((System.Drawing.Font)(resources.GetObject("layoutControl1.Appearance.ControlDropDown.Font")));
            this.layoutControl1.Appearance.ControlDropDown.Options.UseFont = true;
            this.layoutControl1.Appearance.ControlDropDownHeader.Font = ((System.Drawing.Font)(resources.GetObject("layoutControl1.Appearance.ControlDropDownHeader.Font")));
            this.layoutControl1.Appearance.ControlDropDownHeader.Options.UseFont = true;
            this.layoutControl1.Appearance.ControlFocused.Font = ((System.Drawing.Font)(resources.GetObject("layoutControl1.Appearance.ControlFocused.Font")));
            this.layoutControl1.Appearance.ControlFocused.Options.UseFont = true;
            this.layoutControl1.Controls.Add(this.theLightBar);
            this.layoutControl1.Controls.Add(this.textIdEntryBox);
            this.layoutControl1.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(616, 385, 675, 600);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // textIdEntryBox
            // 
            resources.ApplyResources(this.textIdEntryBox, "textIdEntryBox");
            this.textIdEntryBox.MenuManager = this.barManager1;
            this.textIdEntryBox.Name = "textIdEntryBox";
            this.textIdEntryBox.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textIdEntryBox.Properties.Appearance.Font")));
            this.textIdEntryBox.Properties.Appearance.Options.UseFont = true;
            this.textIdEntryBox.Properties.Appearance.Options.UseTextOptions = true;
            this.textIdEntryBox.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("textIdEntryBox.Properties.AppearanceFocused.Font")));
            this.textIdEntryBox.Properties.AppearanceFocused.Options.UseFont = true;
            this.textIdEntryBox.StyleController = this.layoutControl1;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLoginButton,
            this.textDisplay,
            this.pageUpButton,
            this.pageDownButton,
            this.searchButton,
            this.clearSearchButton});
            this.barManager1.MaxItemId = 10;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLoginButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barLoginButton
            // 
            resources.ApplyResources(this.barLoginButton, "barLoginButton");
            this.barLoginButton.Enabled = false;
            this.barLoginButton.Id = 0;
            this.barLoginButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Log_in_32;
            this.barLoginButton.Name = "barLoginButton";
            this.barLoginButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLoginButton_ItemClick);
            // 
            // pageUpButton
            // 
            resources.ApplyResources(this.pageUpButton, "pageUpButton");
            this.pageUpButton.Id = 6;
            this.pageUpButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            resources.ApplyResources(this.pageDownButton, "pageDownButton");
            this.pageDownButton.Id = 7;
            this.pageDownButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Id = 8;
            this.searchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            resources.ApplyResources(this.clearSearchButton, "clearSearchButton");
            this.clearSearchButton.Id = 9;
            this.clearSearchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.textDisplay)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // textDisplay
            // 
            this.textDisplay.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            resources.ApplyResources(this.textDisplay, "textDisplay");
            this.textDisplay.Id = 1;
            this.textDisplay.Name = "textDisplay";
            this.textDisplay.TextAlignment = System.Drawing.StringAlignment.Near;
            this.textDisplay.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.textDisplay.Width = 32;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Row.Font")));
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "EmployeeLocalID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "EmployeeSiteID";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "EmployeeAccessLevel";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlGroup1.AppearanceGroup.Font")));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlGroup1.AppearanceItemCaption.Font")));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLayout,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1021, 800);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // gridLayout
            // 
            this.gridLayout.Control = this.gridControl1;
            resources.ApplyResources(this.gridLayout, "gridLayout");
            this.gridLayout.Location = new System.Drawing.Point(0, 0);
            this.gridLayout.Name = "gridLayout";
            this.gridLayout.Size = new System.Drawing.Size(1019, 458);
            this.gridLayout.TextSize = new System.Drawing.Size(0, 0);
            this.gridLayout.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.timeSpaceItem,
            this.textEntryLayoutItem,
            this.emptySpaceItem1,
            this.LastLoginItem,
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 458);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(1019, 340);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("emptySpaceItem3.AppearanceItemCaption.Font")));
            this.emptySpaceItem3.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("emptySpaceItem3.AppearanceItemCaption.ForeColor")));
            this.emptySpaceItem3.AppearanceItemCaption.Options.UseFont = true;
            this.emptySpaceItem3.AppearanceItemCaption.Options.UseForeColor = true;
            this.emptySpaceItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emptySpaceItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.emptySpaceItem3.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem3.Size = new System.Drawing.Size(889, 62);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(176, 0);
            this.emptySpaceItem3.TextVisible = true;
            // 
            // timeSpaceItem
            // 
            this.timeSpaceItem.AllowHotTrack = false;
            resources.ApplyResources(this.timeSpaceItem, "timeSpaceItem");
            this.timeSpaceItem.Location = new System.Drawing.Point(0, 145);
            this.timeSpaceItem.MinSize = new System.Drawing.Size(200, 20);
            this.timeSpaceItem.Name = "timeSpaceItem";
            this.timeSpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.timeSpaceItem.Size = new System.Drawing.Size(889, 31);
            this.timeSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.timeSpaceItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.timeSpaceItem.TextSize = new System.Drawing.Size(100, 20);
            this.timeSpaceItem.TextVisible = true;
            // 
            // textEntryLayoutItem
            // 
            this.textEntryLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.textEntryLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEntryLayoutItem.Control = this.textIdEntryBox;
            this.textEntryLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.textEntryLayoutItem, "textEntryLayoutItem");
            this.textEntryLayoutItem.FillControlToClientArea = false;
            this.textEntryLayoutItem.Location = new System.Drawing.Point(0, 62);
            this.textEntryLayoutItem.MinSize = new System.Drawing.Size(180, 52);
            this.textEntryLayoutItem.Name = "textEntryLayoutItem";
            this.textEntryLayoutItem.Size = new System.Drawing.Size(889, 83);
            this.textEntryLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.textEntryLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.textEntryLayoutItem.TextSize = new System.Drawing.Size(176, 25);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 176);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(889, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LastLoginItem
            // 
            this.LastLoginItem.AllowHotTrack = false;
            this.LastLoginItem.AppearanceItemCaption.BorderColor = ((System.Drawing.Color)(resources.GetObject("LastLoginItem.AppearanceItemCaption.BorderColor")));
            this.LastLoginItem.AppearanceItemCaption.Options.UseBorderColor = true;
            this.LastLoginItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.LastLoginItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.LastLoginItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.LastLoginItem, "LastLoginItem");
            this.LastLoginItem.Location = new System.Drawing.Point(0, 202);
            this.LastLoginItem.MinSize = new System.Drawing.Size(175, 20);
            this.LastLoginItem.Name = "LastLoginItem";
            this.LastLoginItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LastLoginItem.Size = new System.Drawing.Size(889, 132);
            this.LastLoginItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.LastLoginItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.LastLoginItem.TextSize = new System.Drawing.Size(75, 20);
            this.LastLoginItem.TextVisible = true;
            // 
            // employeeBindingSource
            // 
            this.employeeBindingSource.AllowNew = false;
            // 
            // theLightBar
            // 
            resources.ApplyResources(this.theLightBar, "theLightBar");
            this.theLightBar.Name = "theLightBar";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.theLightBar;
            this.layoutControlItem1.Location = new System.Drawing.Point(889, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(124, 334);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // InitialScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "InitialScreen";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textIdEntryBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEntryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastLoginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraLayout.LayoutControlItem gridLayout;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barLoginButton;
        private DevExpress.XtraBars.BarStaticItem textDisplay;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraLayout.EmptySpaceItem timeSpaceItem;
        private System.Windows.Forms.BindingSource employeeBindingSource;
        private DevExpress.XtraEditors.TextEdit textIdEntryBox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem textEntryLayoutItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem LastLoginItem;
        private System.Windows.Forms.Timer _theTimer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        internal LightBarControl theLightBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
