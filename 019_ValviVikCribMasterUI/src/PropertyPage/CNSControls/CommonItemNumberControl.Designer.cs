namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    partial class CommonItemNumberControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code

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
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.wxGrid2 = new WxGrid();
            this.commonItemBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.wxGridView2 = new WxGridView();
            this.HasCINumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemAddMajor = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAddMinor = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barNewItemNumber = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barNewCommonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barFilterByClass = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barGridViewMode = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu( this.components );
            this.barButtonAllItems = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAssignedItems = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUnassigned = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCommonItemOnly = new DevExpress.XtraBars.BarButtonItem();
            this.barFindCommonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barMoveAttributeUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barMoveAttributeDown = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barUpdateMultipleItems = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bDoSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bClearSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bGridEditMode = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barExpandAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barCollapseAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.classDefBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.wxGrid1 = new WxGrid();
            this.attributeDefBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.wxGridView1 = new WxGridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.iNVENTRYBindingSource = new System.Windows.Forms.BindingSource( this.components );
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDefBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid2);
            this.mainLayoutControl.Controls.Add(this.splitContainerControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 87);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(1011, 591);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid2
            // 
            this.wxGrid2.DataSource = this.commonItemBindingSource;
            this.wxGrid2.Location = new System.Drawing.Point(12, 271);
            this.wxGrid2.MainView = this.wxGridView2;
            this.wxGrid2.MasterDetailMode = false;
            this.wxGrid2.MenuManager = this.barManager1;
            this.wxGrid2.Name = "wxGrid2";
            this.wxGrid2.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGrid2.Size = new System.Drawing.Size(987, 308);
            this.wxGrid2.TabIndex = 6;
            this.wxGrid2.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.wxGrid2.ViewName = null;
            this.wxGrid2.DoubleClick += new System.EventHandler(this.wxGrid2_DoubleClick);
            this.wxGrid2.Enter += new System.EventHandler(this.wxGrid2_Enter);
            // 
            // commonItemBindingSource
            // 
            this.commonItemBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CommonItem);
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.HasCINumber});
            this.wxGridView2.GridControl = this.wxGrid2;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.ResetColumns += new WxGridView.GridViewEventHandler( this.wxGridView2_ResetColumns );
            // 
            // HasCINumber
            // 
            this.HasCINumber.ColumnEdit = this.repositoryItemCheckEdit1;
            this.HasCINumber.FieldName = "HasLinkedCINumber";
            this.HasCINumber.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.HasCINumber.MinWidth = 10;
            this.HasCINumber.Name = "HasCINumber";
            this.HasCINumber.OptionsColumn.AllowEdit = false;
            this.HasCINumber.OptionsColumn.AllowFocus = false;
            this.HasCINumber.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.HasCINumber.OptionsColumn.AllowIncrementalSearch = false;
            this.HasCINumber.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.HasCINumber.OptionsColumn.AllowMove = false;
            this.HasCINumber.OptionsColumn.AllowShowHide = false;
            this.HasCINumber.OptionsColumn.AllowSize = false;
            this.HasCINumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.HasCINumber.OptionsColumn.FixedWidth = true;
            this.HasCINumber.OptionsColumn.ReadOnly = true;
            this.HasCINumber.OptionsFilter.AllowAutoFilter = false;
            this.HasCINumber.OptionsFilter.AllowFilter = false;
            this.HasCINumber.Visible = true;
            this.HasCINumber.VisibleIndex = 0;
            this.HasCINumber.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ReadOnly = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.barItemAddMajor,
            this.barItemAddMinor,
            this.barItemProperties,
            this.barItemDelete,
            this.barCollapseAll,
            this.barExpandAll,
            this.barNewItemNumber,
            this.barNewCommonItem,
            this.barGridViewMode,
            this.barFilterByClass,
            this.barButtonAllItems,
            this.barButtonAssignedItems,
            this.barButtonUnassigned,
            this.barButtonCommonItemOnly,
            this.barLargeButtonItem1,
            this.barFindCommonItem,
            this.barUpdateMultipleItems,
            this.barEditItem1,
            this.bHelp,
            this.bDoSearch,
            this.bClearSearch,
            this.bGridEditMode,
            this.barEditItem2,
            this.barMoveAttributeUp,
            this.barMoveAttributeDown});
            this.barManager1.MaxItemId = 33;
            this.barManager1.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemButtonEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(457, 126);
            this.bar1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddMajor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddMinor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewItemNumber, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewCommonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilterByClass, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barGridViewMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFindCommonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMoveAttributeUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMoveAttributeDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpdateMultipleItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.bHelp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bDoSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.bClearSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.bGridEditMode, true)});
            this.bar1.Text = "Tools";
            // 
            // barItemAddMajor
            // 
            this.barItemAddMajor.Appearance.Options.UseTextOptions = true;
            this.barItemAddMajor.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.barItemAddMajor.Caption = "Add Major Class";
            this.barItemAddMajor.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.barItemAddMajor.Id = 0;
            this.barItemAddMajor.Name = "barItemAddMajor";
            this.barItemAddMajor.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = "Create Major Class";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Create a new Major Class record...";
            superToolTip1.Items.Add( toolTipTitleItem1 );
            superToolTip1.Items.Add( toolTipItem1 );
            this.barItemAddMajor.SuperTip = superToolTip1;
            this.barItemAddMajor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAddMajor_ItemClick);
            // 
            // barItemAddMinor
            // 
            this.barItemAddMinor.Caption = "Add Minor Class";
            this.barItemAddMinor.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
            this.barItemAddMinor.Id = 1;
            this.barItemAddMinor.Name = "barItemAddMinor";
            this.barItemAddMinor.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem2.Text = "New Minor Class";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Create a new minor class record...";
            superToolTip2.Items.Add( toolTipTitleItem2 );
            superToolTip2.Items.Add( toolTipItem2 );
            this.barItemAddMinor.SuperTip = superToolTip2;
            this.barItemAddMinor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAddMinor_ItemClick);
            // 
            // barItemProperties
            // 
            this.barItemProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemProperties.Caption = "Properties";
            this.barItemProperties.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barItemProperties.Id = 2;
            this.barItemProperties.Name = "barItemProperties";
            this.barItemProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem3.Text = "Show Properties";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Displays the property screen for the selected record...";
            superToolTip3.Items.Add( toolTipTitleItem3 );
            superToolTip3.Items.Add( toolTipItem3 );
            this.barItemProperties.SuperTip = superToolTip3;
            this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.barItemDelete.Id = 3;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem4.Text = "Delete";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Deletes the selected record...";
            superToolTip4.Items.Add( toolTipTitleItem4 );
            superToolTip4.Items.Add( toolTipItem4 );
            this.barItemDelete.SuperTip = superToolTip4;
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // barNewItemNumber
            // 
            this.barNewItemNumber.Caption = "New Item";
            this.barNewItemNumber.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_add_32;
            this.barNewItemNumber.Id = 8;
            this.barNewItemNumber.Name = "barNewItemNumber";
            this.barNewItemNumber.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem5.Text = "Create a new Inventory Item Number";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Creates a new Inventory Item...";
            superToolTip5.Items.Add( toolTipTitleItem5 );
            superToolTip5.Items.Add( toolTipItem5 );
            this.barNewItemNumber.SuperTip = superToolTip5;
            this.barNewItemNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            // 
            // barNewCommonItem
            // 
            this.barNewCommonItem.Caption = "New Number";
            this.barNewCommonItem.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_favorites_32;
            this.barNewCommonItem.Id = 9;
            this.barNewCommonItem.Name = "barNewCommonItem";
            this.barNewCommonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem6.Text = "Create New Common Item #";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Create a new CNS number...";
            superToolTip6.Items.Add( toolTipTitleItem6 );
            superToolTip6.Items.Add( toolTipItem6 );
            this.barNewCommonItem.SuperTip = superToolTip6;
            this.barNewCommonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem4_ItemClick);
            // 
            // barFilterByClass
            // 
            this.barFilterByClass.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barFilterByClass.Caption = "Filter";
            this.barFilterByClass.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.barFilterByClass.Id = 12;
            this.barFilterByClass.Name = "barFilterByClass";
            this.barFilterByClass.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem7.Text = "Filter by Class";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "When enabled, this will filter the contents below to only show Items belonging to" +
                " the currently selected Major/Minor class.";
            superToolTip7.Items.Add( toolTipTitleItem7 );
            superToolTip7.Items.Add( toolTipItem7 );
            this.barFilterByClass.SuperTip = superToolTip7;
            this.barFilterByClass.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem6_ItemClick);
            // 
            // barGridViewMode
            // 
            this.barGridViewMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barGridViewMode.Caption = "View";
            this.barGridViewMode.DropDownControl = this.popupMenu1;
            this.barGridViewMode.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.preview_32;
            this.barGridViewMode.Id = 10;
            this.barGridViewMode.Name = "barGridViewMode";
            this.barGridViewMode.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem8.Text = "Change Item View";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Show All Items\r\nShow only Assigned Items\r\nShow only Unassigned Items\r\nShow only " +
                "Common Item Numbers\r\n";
            superToolTip8.Items.Add( toolTipTitleItem8 );
            superToolTip8.Items.Add( toolTipItem8 );
            this.barGridViewMode.SuperTip = superToolTip8;
            this.barGridViewMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem5_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAllItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAssignedItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonUnassigned),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCommonItemOnly)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonAllItems
            // 
            this.barButtonAllItems.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonAllItems.Caption = "All Items";
            this.barButtonAllItems.Id = 13;
            this.barButtonAllItems.Name = "barButtonAllItems";
            this.barButtonAllItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAllItems_ItemClick);
            // 
            // barButtonAssignedItems
            // 
            this.barButtonAssignedItems.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonAssignedItems.Caption = "Assigned Items";
            this.barButtonAssignedItems.Id = 14;
            this.barButtonAssignedItems.Name = "barButtonAssignedItems";
            this.barButtonAssignedItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAssignedItems_ItemClick);
            // 
            // barButtonUnassigned
            // 
            this.barButtonUnassigned.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonUnassigned.Caption = "Unassigned Items";
            this.barButtonUnassigned.Id = 15;
            this.barButtonUnassigned.Name = "barButtonUnassigned";
            this.barButtonUnassigned.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUnassigned_ItemClick);
            // 
            // barButtonCommonItemOnly
            // 
            this.barButtonCommonItemOnly.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.barButtonCommonItemOnly.Appearance.Options.UseBackColor = true;
            this.barButtonCommonItemOnly.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonCommonItemOnly.Caption = "Common Item Numbers Only";
            this.barButtonCommonItemOnly.Id = 16;
            this.barButtonCommonItemOnly.Name = "barButtonCommonItemOnly";
            this.barButtonCommonItemOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCommonItemOnly_ItemClick);
            // 
            // barFindCommonItem
            // 
            this.barFindCommonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barFindCommonItem.Caption = "Find";
            this.barFindCommonItem.CloseSubMenuOnClick = false;
            this.barFindCommonItem.DropDownEnabled = false;
            this.barFindCommonItem.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.binoculars_32;
            this.barFindCommonItem.Id = 19;
            this.barFindCommonItem.Name = "barFindCommonItem";
            this.barFindCommonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barFindCommonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFindCommonItem_ItemClick);
            // 
            // barMoveAttributeUp
            // 
            this.barMoveAttributeUp.Caption = "Move Attribute Up";
            this.barMoveAttributeUp.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_up_32;
            this.barMoveAttributeUp.Id = 31;
            this.barMoveAttributeUp.Name = "barMoveAttributeUp";
            this.barMoveAttributeUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMoveAttributeUp_ItemClick);
            // 
            // barMoveAttributeDown
            // 
            this.barMoveAttributeDown.Caption = "Move Attribute Down";
            this.barMoveAttributeDown.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_down_32;
            this.barMoveAttributeDown.Id = 32;
            this.barMoveAttributeDown.Name = "barMoveAttributeDown";
            this.barMoveAttributeDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMoveAttributeDown_ItemClick);
            // 
            // barUpdateMultipleItems
            // 
            this.barUpdateMultipleItems.Caption = "Update";
            this.barUpdateMultipleItems.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.reload_32;
            this.barUpdateMultipleItems.Id = 21;
            this.barUpdateMultipleItems.Name = "barUpdateMultipleItems";
            this.barUpdateMultipleItems.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barUpdateMultipleItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUpdateMultipleItems_ItemClick);
            // 
            // bHelp
            // 
            this.bHelp.Caption = "bHelp";
            this.bHelp.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.help_32;
            this.bHelp.Id = 23;
            this.bHelp.Name = "bHelp";
            this.bHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick_1);
            // 
            // bDoSearch
            // 
            this.bDoSearch.Caption = "bDoSearch";
            this.bDoSearch.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.bDoSearch.Id = 25;
            this.bDoSearch.Name = "bDoSearch";
            this.bDoSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick_1);
            // 
            // bClearSearch
            // 
            this.bClearSearch.Caption = "bClearSearch";
            this.bClearSearch.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.bClearSearch.Id = 28;
            this.bClearSearch.Name = "bClearSearch";
            this.bClearSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem4_ItemClick_1);
            // 
            // bGridEditMode
            // 
            this.bGridEditMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bGridEditMode.Caption = "bEnableEditor";
            this.bGridEditMode.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_write_32;
            this.bGridEditMode.Id = 29;
            this.bGridEditMode.Name = "bGridEditMode";
            this.bGridEditMode.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bGridEditMode_DownChanged);
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem1, "", false, true, true, 282)});
            this.bar2.Text = "Custom 3";
            // 
            // barExpandAll
            // 
            this.barExpandAll.Caption = "Expand All";
            this.barExpandAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.aiff_add_16;
            this.barExpandAll.Id = 7;
            this.barExpandAll.Name = "barExpandAll";
            toolTipTitleItem9.Text = "Expand All";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Expand all nodes in the Class View pane...";
            superToolTip9.Items.Add( toolTipTitleItem9 );
            superToolTip9.Items.Add( toolTipItem9 );
            this.barExpandAll.SuperTip = superToolTip9;
            this.barExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
            // 
            // barCollapseAll
            // 
            this.barCollapseAll.Caption = "Collapse All";
            this.barCollapseAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.aiff_back_16;
            this.barCollapseAll.Id = 6;
            this.barCollapseAll.Name = "barCollapseAll";
            toolTipTitleItem10.Text = "Collapse All";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Collapse all nodes in the Class View pane...";
            superToolTip10.Items.Add( toolTipTitleItem10 );
            superToolTip10.Items.Add( toolTipItem10 );
            this.barCollapseAll.SuperTip = superToolTip10;
            this.barCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barSearch";
            this.barEditItem1.Edit = this.repositoryItemButtonEdit1;
            this.barEditItem1.EditWidth = 300;
            this.barEditItem1.Id = 22;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)} );
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.NullValuePrompt = "Enter ClassName to Search...";
            this.repositoryItemButtonEdit1.NullValuePromptShowForEmptyValue = true;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "searchCOmmonItem";
            this.barLargeButtonItem1.Id = 17;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "barsch";
            this.barEditItem2.Edit = this.repositoryItemButtonEdit2;
            this.barEditItem2.Id = 30;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Location = new System.Drawing.Point(12, 12);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.wxGrid1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(987, 249);
            this.splitContainerControl1.SplitterPosition = 384;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4});
            this.treeList1.DataSource = this.classDefBindingSource;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.KeyFieldName = "ClassNo";
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.EnableFiltering = true;
            this.treeList1.OptionsView.AutoWidth = false;
            this.treeList1.ParentFieldName = "ParentClassNo";
            this.treeList1.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.treeList1.Size = new System.Drawing.Size(384, 249);
            this.treeList1.TabIndex = 0;
            this.treeList1.DoubleClick += new System.EventHandler(this.treeList1_DoubleClick);
            this.treeList1.Enter += new System.EventHandler(this.treeList1_Enter);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Class Name";
            this.treeListColumn1.FieldName = "ClassName";
            this.treeListColumn1.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Definition";
            this.treeListColumn2.FieldName = "ClassDefinition";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Item Type";
            this.treeListColumn3.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.treeListColumn3.FieldName = "BindableItemType";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.repositoryItemLookUpEdit1.Columns.AddRange( new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Item Type")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Value";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.ValueMember = "Key";
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "Serialized";
            this.treeListColumn4.FieldName = "DefaultSerialized";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowSort = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            // 
            // classDefBindingSource
            // 
            this.classDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ClassDef);
            this.classDefBindingSource.CurrentChanged += new System.EventHandler(this.classDefBindingSource_CurrentChanged);
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.attributeDefBindingSource;
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid1.Location = new System.Drawing.Point(0, 0);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.MenuManager = this.barManager1;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.Size = new System.Drawing.Size(597, 249);
            this.wxGrid1.TabIndex = 0;
            this.wxGrid1.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            this.wxGrid1.DoubleClick += new System.EventHandler(this.wxGrid1_DoubleClick);
            this.wxGrid1.Enter += new System.EventHandler(this.wxGrid1_Enter);
            this.wxGrid1.Leave += new System.EventHandler(this.wxGrid1_Leave);
            // 
            // attributeDefBindingSource
            // 
            this.attributeDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AttributeDef);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.splitterItem1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(1011, 591);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.splitContainerControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(991, 253);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGrid2;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 259);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(991, 312);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 253);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(991, 6);
            // 
            // iNVENTRYBindingSource
            // 
            this.iNVENTRYBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.INVENTRY);
            // 
            // CommonItemNumberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add( this.barDockControlLeft );
            this.Controls.Add( this.barDockControlRight );
            this.Controls.Add( this.barDockControlBottom );
            this.Controls.Add( this.barDockControlTop );
            this.Name = "CommonItemNumberControl";
            this.Size = new System.Drawing.Size(1011, 678);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDefBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iNVENTRYBindingSource)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion


        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAddMinor;
        private DevExpress.XtraBars.BarLargeButtonItem barItemProperties;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAddMajor;
        private System.Windows.Forms.BindingSource classDefBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private System.Windows.Forms.BindingSource attributeDefBindingSource;
        private WxGrid wxGrid2;
        private WxGridView wxGridView2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource commonItemBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barCollapseAll;
        private DevExpress.XtraBars.BarLargeButtonItem barExpandAll;
        private DevExpress.XtraBars.BarLargeButtonItem barNewItemNumber;
        private DevExpress.XtraBars.BarLargeButtonItem barNewCommonItem;
        private DevExpress.XtraBars.BarLargeButtonItem barGridViewMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarLargeButtonItem barFilterByClass;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonAllItems;
        private DevExpress.XtraBars.BarButtonItem barButtonUnassigned;
        private DevExpress.XtraBars.BarButtonItem barButtonAssignedItems;
        private DevExpress.XtraBars.BarButtonItem barButtonCommonItemOnly;
        private System.Windows.Forms.BindingSource iNVENTRYBindingSource;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barFindCommonItem;
        private DevExpress.XtraBars.BarLargeButtonItem barUpdateMultipleItems;
        private DevExpress.XtraGrid.Columns.GridColumn HasCINumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarLargeButtonItem bHelp;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem bDoSearch;
        private DevExpress.XtraBars.BarLargeButtonItem bClearSearch;
        private DevExpress.XtraBars.BarLargeButtonItem bGridEditMode;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraBars.BarLargeButtonItem barMoveAttributeUp;
        private DevExpress.XtraBars.BarLargeButtonItem barMoveAttributeDown;
    }
}
