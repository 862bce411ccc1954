namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
	partial class ClassControl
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.parentClassNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.classDefBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barButtonAddAttr = new DevExpress.XtraBars.BarButtonItem();
			this.barItemProperties = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonDeleteAttribute = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonListUp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonListDwn = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.attributeGrid = new WxGrid();
			this.attributeDefBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView2 = new WxGridView();
			this.AttributeTypeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.classKeywordGrid = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.newClassKeywordButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.defaultItemClassLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.nextSeqIDButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.minSeqDigitsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.useSeqIDCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.classDesc2CodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.classDesc1CodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.classIDCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.classNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.classNoTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.classCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.classDefinitionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.defaultSerializedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.defaultItemTypeNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.attributeTypeListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parentClassNoLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classDefBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeTypeEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classKeywordGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newClassKeywordButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultItemClassLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nextSeqIDButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minSeqDigitsSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useSeqIDCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classDesc2CodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classDesc1CodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classIDCodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classNoTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classCommentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classDefinitionMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultSerializedCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultItemTypeNoLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeTypeListBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.parentClassNoLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
			this.mainLayoutControl.Controls.Add(this.attributeGrid);
			this.mainLayoutControl.Controls.Add(this.classKeywordGrid);
			this.mainLayoutControl.Controls.Add(this.newClassKeywordButtonEdit);
			this.mainLayoutControl.Controls.Add(this.defaultItemClassLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.nextSeqIDButtonEdit);
			this.mainLayoutControl.Controls.Add(this.minSeqDigitsSpinEdit);
			this.mainLayoutControl.Controls.Add(this.useSeqIDCheckEdit);
			this.mainLayoutControl.Controls.Add(this.classDesc2CodeTextEdit);
			this.mainLayoutControl.Controls.Add(this.classDesc1CodeTextEdit);
			this.mainLayoutControl.Controls.Add(this.classIDCodeTextEdit);
			this.mainLayoutControl.Controls.Add(this.classNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.classNoTextEdit);
			this.mainLayoutControl.Controls.Add(this.classCommentsMemoEdit);
			this.mainLayoutControl.Controls.Add(this.classDefinitionMemoEdit);
			this.mainLayoutControl.Controls.Add(this.defaultSerializedCheckEdit);
			this.mainLayoutControl.Controls.Add(this.defaultItemTypeNoLookUpEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(678, 538);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// parentClassNoLookUpEdit
			// 
			this.parentClassNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ParentClassNo", true));
			this.parentClassNoLookUpEdit.Location = new System.Drawing.Point(115, 12);
			this.parentClassNoLookUpEdit.MenuManager = this.barManager1;
			this.parentClassNoLookUpEdit.Name = "parentClassNoLookUpEdit";
			this.parentClassNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.parentClassNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", 56, "MajorClass")});
			this.parentClassNoLookUpEdit.Properties.DisplayMember = "ClassName";
			this.parentClassNoLookUpEdit.Properties.NullText = "";
			this.parentClassNoLookUpEdit.Properties.ValueMember = "ClassNo";
			this.parentClassNoLookUpEdit.Size = new System.Drawing.Size(180, 20);
			this.parentClassNoLookUpEdit.StyleController = this.mainLayoutControl;
			this.parentClassNoLookUpEdit.TabIndex = 22;
			// 
			// classDefBindingSource
			// 
			this.classDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ClassDef);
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
			this.barItemProperties,
			this.barButtonAddAttr,
			this.barButtonDeleteAttribute,
			this.barButtonListUp,
			this.barButtonListDwn});
			this.barManager1.MaxItemId = 5;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this.bar1.FloatLocation = new System.Drawing.Point(458, 485);
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAddAttr),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDeleteAttribute),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonListUp),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonListDwn)});
			this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
			this.bar1.Text = "Tools";
			// 
			// barButtonAddAttr
			// 
			this.barButtonAddAttr.Caption = "AddAttribute";
			this.barButtonAddAttr.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_16;
			this.barButtonAddAttr.Id = 1;
			this.barButtonAddAttr.Name = "barButtonAddAttr";
			toolTipTitleItem1.Text = "New Attribute";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.barButtonAddAttr.SuperTip = superToolTip1;
			this.barButtonAddAttr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barItemProperties
			// 
			this.barItemProperties.Caption = "Properties";
			this.barItemProperties.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_16;
			this.barItemProperties.Id = 0;
			this.barItemProperties.Name = "barItemProperties";
			toolTipTitleItem2.Text = "Properties";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.barItemProperties.SuperTip = superToolTip2;
			this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
			// 
			// barButtonDeleteAttribute
			// 
			this.barButtonDeleteAttribute.Caption = "DeleteAttribute";
			this.barButtonDeleteAttribute.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_16;
			this.barButtonDeleteAttribute.Id = 2;
			this.barButtonDeleteAttribute.Name = "barButtonDeleteAttribute";
			toolTipTitleItem3.Text = "Delete Attribute";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.barButtonDeleteAttribute.SuperTip = superToolTip3;
			this.barButtonDeleteAttribute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDeleteAttribute_ItemClick);
			// 
			// barButtonListUp
			// 
			this.barButtonListUp.Caption = "barButtonListUp";
			this.barButtonListUp.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_up_16;
			this.barButtonListUp.Id = 3;
			this.barButtonListUp.Name = "barButtonListUp";
			toolTipTitleItem4.Text = "Move Attribute Up";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.barButtonListUp.SuperTip = superToolTip4;
			this.barButtonListUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonListUp_ItemClick);
			// 
			// barButtonListDwn
			// 
			this.barButtonListDwn.Caption = "barButtonListDwn";
			this.barButtonListDwn.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.list_down_16;
			this.barButtonListDwn.Id = 4;
			this.barButtonListDwn.Name = "barButtonListDwn";
			toolTipTitleItem5.Text = "Move Attribute Down";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.barButtonListDwn.SuperTip = superToolTip5;
			this.barButtonListDwn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonListDwn_ItemClick);
			// 
			// standaloneBarDockControl1
			// 
			this.standaloneBarDockControl1.Location = new System.Drawing.Point(12, 399);
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this.standaloneBarDockControl1.Size = new System.Drawing.Size(168, 26);
			this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
			// 
			// attributeGrid
			// 
			this.attributeGrid.DataSource = this.attributeDefBindingSource;
			this.attributeGrid.Location = new System.Drawing.Point(12, 429);
			this.attributeGrid.MainView = this.wxGridView2;
			this.attributeGrid.MasterDetailMode = false;
			this.attributeGrid.MenuManager = this.barManager1;
			this.attributeGrid.Name = "attributeGrid";
			this.attributeGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.AttributeTypeEdit});
			this.attributeGrid.Size = new System.Drawing.Size(654, 97);
			this.attributeGrid.TabIndex = 21;
			this.attributeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView2});
			this.attributeGrid.ViewName = null;
			// 
			// attributeDefBindingSource
			// 
			this.attributeDefBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AttributeDef);
			// 
			// wxGridView2
			// 
			this.wxGridView2.BestFitMaxRowCount = 50;
			this.wxGridView2.ColumnProfileKey = null;
			this.wxGridView2.GridControl = this.attributeGrid;
			this.wxGridView2.Name = "wxGridView2";
			this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView2.OptionsHint.ShowCellHints = false;
			this.wxGridView2.OptionsView.ColumnAutoWidth = false;
			this.wxGridView2.OptionsView.ShowGroupPanel = false;
			this.wxGridView2.TableName = null;
			this.wxGridView2.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(this.wxGridView2_OnSetColumnEdits);
			this.wxGridView2.DoubleClick += new System.EventHandler(this.wxGridView2_DoubleClick);
			// 
			// AttributeTypeEdit
			// 
			this.AttributeTypeEdit.AutoHeight = false;
			this.AttributeTypeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.AttributeTypeEdit.DisplayMember = "Value";
			this.AttributeTypeEdit.Name = "AttributeTypeEdit";
			this.AttributeTypeEdit.ValueMember = "Key";
			// 
			// classKeywordGrid
			// 
			this.classKeywordGrid.Location = new System.Drawing.Point(429, 224);
			this.classKeywordGrid.MainView = this.wxGridView1;
			this.classKeywordGrid.MasterDetailMode = false;
			this.classKeywordGrid.MenuManager = this.barManager1;
			this.classKeywordGrid.Name = "classKeywordGrid";
			this.classKeywordGrid.Size = new System.Drawing.Size(225, 159);
			this.classKeywordGrid.TabIndex = 20;
			this.classKeywordGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView1});
			this.classKeywordGrid.ViewName = null;
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.GridControl = this.classKeywordGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView1.OptionsHint.ShowCellHints = false;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.OptionsView.ShowGroupPanel = false;
			this.wxGridView1.TableName = null;
			this.wxGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView1_FocusedRowChanged);
			this.wxGridView1.GotFocus += new System.EventHandler(this.wxGridView1_GotFocus);
			// 
			// newClassKeywordButtonEdit
			// 
			this.newClassKeywordButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "NewClassKeyword", true));
			this.newClassKeywordButtonEdit.Location = new System.Drawing.Point(532, 200);
			this.newClassKeywordButtonEdit.Name = "newClassKeywordButtonEdit";
			this.newClassKeywordButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.newClassKeywordButtonEdit.Size = new System.Drawing.Size(122, 20);
			this.newClassKeywordButtonEdit.StyleController = this.mainLayoutControl;
			this.newClassKeywordButtonEdit.TabIndex = 19;
			this.newClassKeywordButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.newClassKeywordButtonEdit_ButtonClick);
			// 
			// defaultItemClassLookUpEdit
			// 
			this.defaultItemClassLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "DefaultItemClass", true));
			this.defaultItemClassLookUpEdit.Location = new System.Drawing.Point(115, 84);
			this.defaultItemClassLookUpEdit.Name = "defaultItemClassLookUpEdit";
			this.defaultItemClassLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.defaultItemClassLookUpEdit.Properties.DisplayMember = "Value";
			this.defaultItemClassLookUpEdit.Properties.NullText = "";
			this.defaultItemClassLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.defaultItemClassLookUpEdit.Properties.ThrowExceptionOnInvalidLookUpEditValueType = true;
			this.defaultItemClassLookUpEdit.Properties.ValueMember = "Key";
			this.defaultItemClassLookUpEdit.Size = new System.Drawing.Size(265, 20);
			this.defaultItemClassLookUpEdit.StyleController = this.mainLayoutControl;
			this.defaultItemClassLookUpEdit.TabIndex = 18;
			this.defaultItemClassLookUpEdit.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.defaultItemClassLookUpEdit_ProcessNewValue);
			// 
			// nextSeqIDButtonEdit
			// 
			this.nextSeqIDButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "NextSeqID", true));
			this.nextSeqIDButtonEdit.Location = new System.Drawing.Point(127, 363);
			this.nextSeqIDButtonEdit.Name = "nextSeqIDButtonEdit";
			this.nextSeqIDButtonEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.nextSeqIDButtonEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.nextSeqIDButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK)});
			this.nextSeqIDButtonEdit.Size = new System.Drawing.Size(274, 20);
			this.nextSeqIDButtonEdit.StyleController = this.mainLayoutControl;
			this.nextSeqIDButtonEdit.TabIndex = 17;
			this.nextSeqIDButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.nextSeqIDButtonEdit_ButtonClick);
			// 
			// minSeqDigitsSpinEdit
			// 
			this.minSeqDigitsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "MinSeqDigits", true));
			this.minSeqDigitsSpinEdit.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.minSeqDigitsSpinEdit.Location = new System.Drawing.Point(127, 339);
			this.minSeqDigitsSpinEdit.Name = "minSeqDigitsSpinEdit";
			this.minSeqDigitsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.minSeqDigitsSpinEdit.Properties.MaxValue = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.minSeqDigitsSpinEdit.Size = new System.Drawing.Size(274, 20);
			this.minSeqDigitsSpinEdit.StyleController = this.mainLayoutControl;
			this.minSeqDigitsSpinEdit.TabIndex = 16;
			// 
			// useSeqIDCheckEdit
			// 
			this.useSeqIDCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "UseSeqID", true));
			this.useSeqIDCheckEdit.Location = new System.Drawing.Point(24, 316);
			this.useSeqIDCheckEdit.Name = "useSeqIDCheckEdit";
			this.useSeqIDCheckEdit.Properties.Caption = "Enable Sequential ID generation:";
			this.useSeqIDCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.useSeqIDCheckEdit.Size = new System.Drawing.Size(377, 19);
			this.useSeqIDCheckEdit.StyleController = this.mainLayoutControl;
			this.useSeqIDCheckEdit.TabIndex = 15;
			this.useSeqIDCheckEdit.CheckedChanged += new System.EventHandler(this.useSeqIDCheckEdit_CheckedChanged);
			// 
			// classDesc2CodeTextEdit
			// 
			this.classDesc2CodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassDesc2Code", true));
			this.classDesc2CodeTextEdit.EditValue = "";
			this.classDesc2CodeTextEdit.Location = new System.Drawing.Point(127, 248);
			this.classDesc2CodeTextEdit.Name = "classDesc2CodeTextEdit";
			this.classDesc2CodeTextEdit.Size = new System.Drawing.Size(274, 20);
			this.classDesc2CodeTextEdit.StyleController = this.mainLayoutControl;
			this.classDesc2CodeTextEdit.TabIndex = 14;
			// 
			// classDesc1CodeTextEdit
			// 
			this.classDesc1CodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassDesc1Code", true));
			this.classDesc1CodeTextEdit.Location = new System.Drawing.Point(127, 224);
			this.classDesc1CodeTextEdit.Name = "classDesc1CodeTextEdit";
			this.classDesc1CodeTextEdit.Size = new System.Drawing.Size(274, 20);
			this.classDesc1CodeTextEdit.StyleController = this.mainLayoutControl;
			this.classDesc1CodeTextEdit.TabIndex = 13;
			// 
			// classIDCodeTextEdit
			// 
			this.classIDCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassIDCode", true));
			this.classIDCodeTextEdit.EditValue = "";
			this.classIDCodeTextEdit.Location = new System.Drawing.Point(127, 200);
			this.classIDCodeTextEdit.Name = "classIDCodeTextEdit";
			this.classIDCodeTextEdit.Size = new System.Drawing.Size(274, 20);
			this.classIDCodeTextEdit.StyleController = this.mainLayoutControl;
			this.classIDCodeTextEdit.TabIndex = 12;
			// 
			// classNameTextEdit
			// 
			this.classNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassName", true));
			this.classNameTextEdit.Location = new System.Drawing.Point(115, 36);
			this.classNameTextEdit.Name = "classNameTextEdit";
			this.classNameTextEdit.Size = new System.Drawing.Size(180, 20);
			this.classNameTextEdit.StyleController = this.mainLayoutControl;
			this.classNameTextEdit.TabIndex = 11;
			// 
			// classNoTextEdit
			// 
			this.classNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassNo", true));
			this.classNoTextEdit.Location = new System.Drawing.Point(576, 12);
			this.classNoTextEdit.Name = "classNoTextEdit";
			this.classNoTextEdit.Properties.ReadOnly = true;
			this.classNoTextEdit.Size = new System.Drawing.Size(90, 20);
			this.classNoTextEdit.StyleController = this.mainLayoutControl;
			this.classNoTextEdit.TabIndex = 10;
			// 
			// classCommentsMemoEdit
			// 
			this.classCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassComments", true));
			this.classCommentsMemoEdit.Location = new System.Drawing.Point(115, 137);
			this.classCommentsMemoEdit.Name = "classCommentsMemoEdit";
			this.classCommentsMemoEdit.Size = new System.Drawing.Size(551, 27);
			this.classCommentsMemoEdit.StyleController = this.mainLayoutControl;
			this.classCommentsMemoEdit.TabIndex = 9;
			// 
			// classDefinitionMemoEdit
			// 
			this.classDefinitionMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "ClassDefinition", true));
			this.classDefinitionMemoEdit.Location = new System.Drawing.Point(115, 108);
			this.classDefinitionMemoEdit.Name = "classDefinitionMemoEdit";
			this.classDefinitionMemoEdit.Size = new System.Drawing.Size(551, 25);
			this.classDefinitionMemoEdit.StyleController = this.mainLayoutControl;
			this.classDefinitionMemoEdit.TabIndex = 8;
			// 
			// defaultSerializedCheckEdit
			// 
			this.defaultSerializedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "DefaultSerialized", true));
			this.defaultSerializedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.classDefBindingSource, "CanSetSerialized", true));
			this.defaultSerializedCheckEdit.Location = new System.Drawing.Point(384, 60);
			this.defaultSerializedCheckEdit.Name = "defaultSerializedCheckEdit";
			this.defaultSerializedCheckEdit.Properties.Caption = "Serialized Item";
			this.defaultSerializedCheckEdit.Size = new System.Drawing.Size(282, 19);
			this.defaultSerializedCheckEdit.StyleController = this.mainLayoutControl;
			this.defaultSerializedCheckEdit.TabIndex = 7;
			// 
			// defaultItemTypeNoLookUpEdit
			// 
			this.defaultItemTypeNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.classDefBindingSource, "DefaultItemTypeNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.defaultItemTypeNoLookUpEdit.Location = new System.Drawing.Point(115, 60);
			this.defaultItemTypeNoLookUpEdit.Name = "defaultItemTypeNoLookUpEdit";
			this.defaultItemTypeNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.defaultItemTypeNoLookUpEdit.Properties.DisplayMember = "Value";
			this.defaultItemTypeNoLookUpEdit.Properties.NullText = "";
			this.defaultItemTypeNoLookUpEdit.Properties.ValueMember = "Key";
			this.defaultItemTypeNoLookUpEdit.Size = new System.Drawing.Size(265, 20);
			this.defaultItemTypeNoLookUpEdit.StyleController = this.mainLayoutControl;
			this.defaultItemTypeNoLookUpEdit.TabIndex = 6;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem3,
			this.layoutControlItem4,
			this.layoutControlItem7,
			this.layoutControlItem8,
			this.emptySpaceItem1,
			this.layoutControlItem5,
			this.layoutControlItem6,
			this.layoutControlGroup1,
			this.layoutControlGroup2,
			this.layoutControlItem14,
			this.layoutControlGroup3,
			this.layoutControlItem16,
			this.emptySpaceItem2,
			this.layoutControlItem17,
			this.layoutControlItem19});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(678, 538);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.defaultItemTypeNoLookUpEdit;
			this.layoutControlItem3.CustomizationFormText = "Default Item Type:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(372, 24);
			this.layoutControlItem3.Text = "Default Item Type:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.defaultSerializedCheckEdit;
			this.layoutControlItem4.CustomizationFormText = "Default Serialized:";
			this.layoutControlItem4.Location = new System.Drawing.Point(372, 48);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(286, 24);
			this.layoutControlItem4.Text = "Default Serialized:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.classNoTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Seq.:";
			this.layoutControlItem7.Location = new System.Drawing.Point(461, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(197, 48);
			this.layoutControlItem7.Text = "Seq.:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.classNameTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Class Name:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(287, 24);
			this.layoutControlItem8.Text = "Class Name:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(99, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(287, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(174, 48);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.classDefinitionMemoEdit;
			this.layoutControlItem5.CustomizationFormText = "Definition:";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 96);
			this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 84);
			this.layoutControlItem5.MinSize = new System.Drawing.Size(117, 20);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(658, 29);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.Text = "Definition:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.classCommentsMemoEdit;
			this.layoutControlItem6.CustomizationFormText = "Comments:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 125);
			this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 84);
			this.layoutControlItem6.MinSize = new System.Drawing.Size(117, 20);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(658, 31);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.Text = "Comments:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Name ---> Item Identifier Options:";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem2,
			this.layoutControlItem9,
			this.layoutControlItem10});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 156);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(405, 116);
			this.layoutControlGroup1.Text = "Name ---> Item Identifier Options";
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.classIDCodeTextEdit;
			this.layoutControlItem2.CustomizationFormText = "Item ID Code:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItem2.Text = "Item ID Code:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.classDesc1CodeTextEdit;
			this.layoutControlItem9.CustomizationFormText = "Description1 Code:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItem9.Text = "Description1 Code:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.classDesc2CodeTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Description2 Code:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItem10.Text = "Description2 Code:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem11,
			this.layoutControlItem12,
			this.layoutControlItem13});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 272);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(405, 115);
			this.layoutControlGroup2.Text = "Sequential ID Generation";
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.useSeqIDCheckEdit;
			this.layoutControlItem11.CustomizationFormText = "Use Seq ID:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(381, 23);
			this.layoutControlItem11.Text = "Use Seq ID:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextToControlDistance = 0;
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.minSeqDigitsSpinEdit;
			this.layoutControlItem12.CustomizationFormText = "Digits (minimum):";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 23);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItem12.Text = "Digits (minimum):";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.nextSeqIDButtonEdit;
			this.layoutControlItem13.CustomizationFormText = "Next number to use:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 47);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItem13.Text = "Next number to use:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.defaultItemClassLookUpEdit;
			this.layoutControlItem14.CustomizationFormText = "Default Group:";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 72);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(372, 24);
			this.layoutControlItem14.Text = "Default Group:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "Keywords";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.layoutControlItem15});
			this.layoutControlGroup3.Location = new System.Drawing.Point(405, 156);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(253, 231);
			this.layoutControlGroup3.Text = "Keywords";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.classKeywordGrid;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(229, 163);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.newClassKeywordButtonEdit;
			this.layoutControlItem15.CustomizationFormText = "New Class Keyword:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(229, 24);
			this.layoutControlItem15.Text = "New Class Keyword:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.attributeGrid;
			this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 417);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(658, 101);
			this.layoutControlItem16.Text = "layoutControlItem16";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(372, 72);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(286, 24);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.standaloneBarDockControl1;
			this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 387);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(658, 30);
			this.layoutControlItem17.Text = "layoutControlItem17";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem17.TextToControlDistance = 0;
			this.layoutControlItem17.TextVisible = false;
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.parentClassNoLookUpEdit;
			this.layoutControlItem19.CustomizationFormText = "Major Class:";
			this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(287, 24);
			this.layoutControlItem19.Text = "Major Class:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(99, 13);
			// 
			// attributeTypeListBindingSource
			// 
			this.attributeTypeListBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.NameValueLists.AttributeTypeList);
			// 
			// ClassControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ClassControl";
			this.Size = new System.Drawing.Size(678, 538);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parentClassNoLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classDefBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeDefBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeTypeEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classKeywordGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newClassKeywordButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultItemClassLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nextSeqIDButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minSeqDigitsSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useSeqIDCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classDesc2CodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classDesc1CodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classIDCodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classNoTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classCommentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classDefinitionMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultSerializedCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultItemTypeNoLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attributeTypeListBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraEditors.MemoEdit classCommentsMemoEdit;
		private System.Windows.Forms.BindingSource classDefBindingSource;
		private DevExpress.XtraEditors.MemoEdit classDefinitionMemoEdit;
		private DevExpress.XtraEditors.CheckEdit defaultSerializedCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraEditors.TextEdit classNoTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraEditors.TextEdit classNameTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraEditors.TextEdit classDesc1CodeTextEdit;
		private DevExpress.XtraEditors.TextEdit classIDCodeTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraEditors.CheckEdit useSeqIDCheckEdit;
		private DevExpress.XtraEditors.TextEdit classDesc2CodeTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraEditors.SpinEdit minSeqDigitsSpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraEditors.ButtonEdit nextSeqIDButtonEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraEditors.LookUpEdit defaultItemTypeNoLookUpEdit;
		private DevExpress.XtraEditors.LookUpEdit defaultItemClassLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraEditors.ButtonEdit newClassKeywordButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private WxGrid classKeywordGrid;
		private WxGridView wxGridView1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private WxGrid attributeGrid;
		private WxGridView wxGridView2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barItemProperties;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonAddAttr;
		private DevExpress.XtraBars.BarButtonItem barButtonDeleteAttribute;
		private DevExpress.XtraBars.BarButtonItem barButtonListUp;
		private DevExpress.XtraBars.BarButtonItem barButtonListDwn;
		private System.Windows.Forms.BindingSource attributeDefBindingSource;
		private DevExpress.XtraEditors.LookUpEdit parentClassNoLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit AttributeTypeEdit;
		private System.Windows.Forms.BindingSource attributeTypeListBindingSource;
	}
}
