namespace ValviVik.CribMaster.UI.Controls
{
    partial class CycleCountingControl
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            this.itemInventoryGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView2 = new ValviVik.CribMaster.UI.WxGridView();
            this.cribGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.markVerifiedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.scheduleOptionsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.schedAddtlBinsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.autoScheduleAllCribsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.removeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.removeAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.adjustButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSerializedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allCribsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.printButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.serializedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem11 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.itemInventoryGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemInventoryGrid
            // 
            this.itemInventoryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemInventoryGrid.Location = new System.Drawing.Point(0, 0);
            this.itemInventoryGrid.MainView = this.wxGridView2;
            this.itemInventoryGrid.MasterDetailMode = false;
            this.itemInventoryGrid.Name = "itemInventoryGrid";
            this.itemInventoryGrid.Size = new System.Drawing.Size(783, 505);
            this.itemInventoryGrid.TabIndex = 7;
            this.itemInventoryGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.itemInventoryGrid.ViewName = null;
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.itemInventoryGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsSelection.MultiSelect = true;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.MainGridView_CustomRowCellEdit);
            this.wxGridView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.wxGridView2_SelectionChanged);
            // 
            // cribGrid
            // 
            this.cribGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cribGrid.Location = new System.Drawing.Point(0, 0);
            this.cribGrid.MainView = this.wxGridView1;
            this.cribGrid.MasterDetailMode = false;
            this.cribGrid.Name = "cribGrid";
            this.cribGrid.Size = new System.Drawing.Size(276, 505);
            this.cribGrid.TabIndex = 6;
            this.cribGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.cribGrid.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.cribGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.Editable = false;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.ShowDetailButtons = false;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.wxGridView1.TableName = null;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.markVerifiedButton,
            this.scheduleOptionsButton,
            this.barLargeButtonItem3,
            this.autoScheduleAllCribsButton,
            this.removeButton,
            this.adjustButton,
            this.serializedButton,
            this.allCribsButton,
            this.printButton,
            this.searchButton,
            this.barLargeButtonItem11,
            this.clearSearchButton,
            this.schedAddtlBinsButton,
            this.barEditItem1,
            this.barStaticItem1,
            this.barSerializedButton,
            this.removeAllButton});
            this.barManager1.MaxItemId = 17;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.markVerifiedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.scheduleOptionsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.schedAddtlBinsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoScheduleAllCribsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSerializedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allCribsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton)});
            this.bar1.Text = "Tools";
            // 
            // markVerifiedButton
            // 
            this.markVerifiedButton.Caption = "Mark Verified";
            this.markVerifiedButton.Id = 0;
            this.markVerifiedButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_ok_32;
            this.markVerifiedButton.Name = "markVerifiedButton";
            toolTipTitleItem1.Text = "Mark Verified";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Mark bins with verified counts as counted";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.markVerifiedButton.SuperTip = superToolTip1;
            this.markVerifiedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.markVerifiedButton_ItemClick);
            // 
            // scheduleOptionsButton
            // 
            this.scheduleOptionsButton.Caption = "Options";
            this.scheduleOptionsButton.Enabled = false;
            this.scheduleOptionsButton.Id = 1;
            this.scheduleOptionsButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.date_time_32;
            this.scheduleOptionsButton.Name = "scheduleOptionsButton";
            toolTipTitleItem2.Text = "Schedule Options";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Display bin scheduling options";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.scheduleOptionsButton.SuperTip = superToolTip2;
            this.scheduleOptionsButton.Tag = "\"CycleCountingOptions\"";
            this.scheduleOptionsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.scheduleOptionsButton_ItemClick);
            // 
            // schedAddtlBinsButton
            // 
            this.schedAddtlBinsButton.Caption = "Schedule Bins";
            this.schedAddtlBinsButton.Id = 12;
            this.schedAddtlBinsButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_clock_32;
            this.schedAddtlBinsButton.Name = "schedAddtlBinsButton";
            toolTipTitleItem3.Text = "Schedule Additional Bins";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Schedule additional bins to be counted";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.schedAddtlBinsButton.SuperTip = superToolTip3;
            this.schedAddtlBinsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.schedAddtlBinsButton_ItemClick);
            // 
            // autoScheduleAllCribsButton
            // 
            this.autoScheduleAllCribsButton.Caption = "Auto-schedule";
            this.autoScheduleAllCribsButton.Id = 3;
            this.autoScheduleAllCribsButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_clock_32_refresh;
            this.autoScheduleAllCribsButton.Name = "autoScheduleAllCribsButton";
            toolTipTitleItem4.Text = "Auto-schedule All Cribs";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Run automatic scheduling for all cribs";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.autoScheduleAllCribsButton.SuperTip = superToolTip4;
            this.autoScheduleAllCribsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.autoScheduleAllCribsButton_ItemClick);
            // 
            // removeButton
            // 
            this.removeButton.Caption = "Remove";
            this.removeButton.Id = 4;
            this.removeButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.removeButton.Name = "removeButton";
            toolTipTitleItem5.Text = "Remove";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Remove selected records from count schedule";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.removeButton.SuperTip = superToolTip5;
            this.removeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeButton_ItemClick);
            // 
            // removeAllButton
            // 
            this.removeAllButton.Caption = "Remove All";
            this.removeAllButton.Id = 16;
            this.removeAllButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_close_32;
            this.removeAllButton.Name = "removeAllButton";
            this.removeAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeAllButton_ItemClick);
            // 
            // adjustButton
            // 
            this.adjustButton.Caption = "Adjust/Record";
            this.adjustButton.Id = 5;
            this.adjustButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_32_adjust;
            this.adjustButton.Name = "adjustButton";
            toolTipTitleItem6.Text = "Adjust/Record";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Adjust or record bin count";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.adjustButton.SuperTip = superToolTip6;
            this.adjustButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustButton_ItemClick);
            // 
            // barSerializedButton
            // 
            this.barSerializedButton.Caption = "Serialized";
            this.barSerializedButton.Id = 15;
            this.barSerializedButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_conf_32;
            this.barSerializedButton.Name = "barSerializedButton";
            toolTipTitleItem7.Text = "Serialized";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Verify serialized items in bin";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barSerializedButton.SuperTip = superToolTip7;
            this.barSerializedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // allCribsButton
            // 
            this.allCribsButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.allCribsButton.Caption = "All Cribs";
            this.allCribsButton.Id = 7;
            this.allCribsButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.allCribsButton.Name = "allCribsButton";
            toolTipTitleItem8.Text = "All Cribs";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Toggle list display to show this crib or all cribs";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.allCribsButton.SuperTip = superToolTip8;
            this.allCribsButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.allCribsButton_DownChanged);
            // 
            // printButton
            // 
            this.printButton.Caption = "Print";
            this.printButton.Id = 8;
            this.printButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
            this.printButton.Name = "printButton";
            toolTipTitleItem9.Text = "Print";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Send to printer";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.printButton.SuperTip = superToolTip9;
            this.printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Filter";
            this.searchButton.Id = 9;
            this.searchButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.searchButton.Name = "searchButton";
            toolTipTitleItem10.Text = "Search";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Create a filtered list";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.searchButton.SuperTip = superToolTip10;
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Filter";
            this.clearSearchButton.Id = 11;
            this.clearSearchButton.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.clearSearchButton.Name = "clearSearchButton";
            toolTipTitleItem11.Text = "Clear Filter";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Clear filter criteria";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.clearSearchButton.SuperTip = superToolTip11;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem1, "", true, true, true, 673)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Caption = "Ready";
            this.barStaticItem1.Id = 14;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Far;
            this.barStaticItem1.Width = 32;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemProgressBar1;
            this.barEditItem1.EditWidth = 300;
            this.barEditItem1.Id = 13;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // barLargeButtonItem3
            // 
            this.barLargeButtonItem3.Caption = "Schedule Additional Bins";
            this.barLargeButtonItem3.Id = 2;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            toolTipTitleItem12.Text = "Schedule Additional Bins";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Schedule additional bins to be counted";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.barLargeButtonItem3.SuperTip = superToolTip12;
            // 
            // serializedButton
            // 
            this.serializedButton.Caption = "Serialized";
            this.serializedButton.Id = 6;
            this.serializedButton.Name = "serializedButton";
            toolTipTitleItem13.Text = "Serialized";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Verify serialized items in bin";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.serializedButton.SuperTip = superToolTip13;
            // 
            // barLargeButtonItem11
            // 
            this.barLargeButtonItem11.Caption = "Clear Filter";
            this.barLargeButtonItem11.Id = 10;
            this.barLargeButtonItem11.Name = "barLargeButtonItem11";
            toolTipTitleItem14.Text = "Clear Filter";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Clear filter criteria";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.barLargeButtonItem11.SuperTip = superToolTip14;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 60);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.cribGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.itemInventoryGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1065, 505);
            this.splitContainerControl1.SplitterPosition = 276;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // CycleCountingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CycleCountingControl";
            this.Size = new System.Drawing.Size(1065, 593);
            ((System.ComponentModel.ISupportInitialize)(this.itemInventoryGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private WxGrid cribGrid;
        private WxGridView wxGridView1;
        private WxGrid itemInventoryGrid;
        private WxGridView wxGridView2;
        private DevExpress.XtraBars.BarLargeButtonItem markVerifiedButton;
        private DevExpress.XtraBars.BarLargeButtonItem scheduleOptionsButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
        private DevExpress.XtraBars.BarLargeButtonItem autoScheduleAllCribsButton;
        private DevExpress.XtraBars.BarLargeButtonItem removeButton;
        private DevExpress.XtraBars.BarLargeButtonItem adjustButton;
        private DevExpress.XtraBars.BarLargeButtonItem serializedButton;
        private DevExpress.XtraBars.BarLargeButtonItem allCribsButton;
        private DevExpress.XtraBars.BarLargeButtonItem printButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem11;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarLargeButtonItem schedAddtlBinsButton;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarLargeButtonItem barSerializedButton;
        private DevExpress.XtraBars.BarLargeButtonItem removeAllButton;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    }
}
