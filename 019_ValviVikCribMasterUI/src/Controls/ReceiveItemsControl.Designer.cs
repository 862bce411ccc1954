namespace ValviVik.CribMaster.UI.Controls
{
    partial class ReceiveItemsControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.uPCorBarCodeButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.receiveSelectorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemReceive = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMarkComplete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemScrap = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemInspect = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemFail = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemUnToInspection = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemChooseAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemClearAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStatusMessage = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barItemComplete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.cribComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.vendorNumberComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.poNumberComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.scanTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.expirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.serialNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.firstSerialIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.confirmNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.receiveListWxGrid = new WxGrid();
            this.receiveListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.repositoryItemCribBinLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uPCorBarCodeButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveSelectorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poNumberComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSerialIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveListWxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCribBinLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.uPCorBarCodeButtonEdit);
            this.mainLayoutControl.Controls.Add(this.cribComboBoxEdit);
            this.mainLayoutControl.Controls.Add(this.vendorNumberComboBoxEdit);
            this.mainLayoutControl.Controls.Add(this.poNumberComboBoxEdit);
            this.mainLayoutControl.Controls.Add(this.scanTypeRadioGroup);
            this.mainLayoutControl.Controls.Add(this.expirationDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.serialNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.firstSerialIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.confirmNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.receiveListWxGrid);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(783, 405);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // uPCorBarCodeButtonEdit
            // 
            this.uPCorBarCodeButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "UPCorBarCode", true));
            this.uPCorBarCodeButtonEdit.Location = new System.Drawing.Point(427, 317);
            this.uPCorBarCodeButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.uPCorBarCodeButtonEdit.MenuManager = this.barManager1;
            this.uPCorBarCodeButtonEdit.Name = "uPCorBarCodeButtonEdit";
            this.uPCorBarCodeButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK, "Process", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.uPCorBarCodeButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.uPCorBarCodeButtonEdit.StyleController = this.mainLayoutControl;
            this.uPCorBarCodeButtonEdit.TabIndex = 19;
            this.uPCorBarCodeButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.uPCorBarCodeButtonEdit_ButtonClick);
            // 
            // receiveSelectorBindingSource
            // 
            this.receiveSelectorBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveSelector);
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
            this.barItemReceive,
            this.barItemComplete,
            this.barItemMarkComplete,
            this.barItemScrap,
            this.barItemInspect,
            this.barItemChooseAll,
            this.barLargeButtonItem2,
            this.barItemClearAll,
            this.barItemRefresh,
            this.barStatusMessage,
            this.barEditItem1,
            this.barItemFail,
            this.barItemUnToInspection,
            this.barItemAllCribs});
            this.barManager1.MaxItemId = 14;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemReceive),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMarkComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemScrap, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemInspect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFail, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemUnToInspection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllCribs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemChooseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh, true)});
            this.bar1.Text = "Tools";
            // 
            // barItemReceive
            // 
            this.barItemReceive.Caption = "Receive";
            this.barItemReceive.Id = 0;
            this.barItemReceive.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_next_32;
            this.barItemReceive.Name = "barItemReceive";
            this.barItemReceive.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemReceive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReceive_ItemClick);
            // 
            // barItemMarkComplete
            // 
            this.barItemMarkComplete.Caption = "Mark Complete";
            this.barItemMarkComplete.Id = 2;
            this.barItemMarkComplete.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_ok_32;
            this.barItemMarkComplete.Name = "barItemMarkComplete";
            this.barItemMarkComplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMarkComplete_ItemClick);
            // 
            // barItemScrap
            // 
            this.barItemScrap.Caption = "Scrap";
            this.barItemScrap.Id = 3;
            this.barItemScrap.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.trash_close_32;
            this.barItemScrap.Name = "barItemScrap";
            this.barItemScrap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemScrap_ItemClick);
            // 
            // barItemInspect
            // 
            this.barItemInspect.Caption = "To Inspection";
            this.barItemInspect.Id = 4;
            this.barItemInspect.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_zoom_32;
            this.barItemInspect.Name = "barItemInspect";
            this.barItemInspect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemInspect_ItemClick);
            // 
            // barItemFail
            // 
            this.barItemFail.Caption = "Fail Inspection";
            this.barItemFail.Id = 11;
            this.barItemFail.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_cancel_32;
            this.barItemFail.Name = "barItemFail";
            this.barItemFail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFail_ItemClick);
            // 
            // barItemUnToInspection
            // 
            this.barItemUnToInspection.Caption = " Cancel Inspection";
            this.barItemUnToInspection.Id = 12;
            this.barItemUnToInspection.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_back_32;
            this.barItemUnToInspection.Name = "barItemUnToInspection";
            this.barItemUnToInspection.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemUnToInspection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemUnToInspection_ItemClick);
            // 
            // barItemAllCribs
            // 
            this.barItemAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAllCribs.Caption = "All Cribs";
            this.barItemAllCribs.Id = 13;
            this.barItemAllCribs.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.barItemAllCribs.Name = "barItemAllCribs";
            this.barItemAllCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAllCribs_ItemClick);
            // 
            // barItemChooseAll
            // 
            this.barItemChooseAll.Caption = "Choose All";
            this.barItemChooseAll.Id = 5;
            this.barItemChooseAll.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
            this.barItemChooseAll.Name = "barItemChooseAll";
            this.barItemChooseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemChooseAll_ItemClick);
            // 
            // barItemClearAll
            // 
            this.barItemClearAll.Caption = "Clear All";
            this.barItemClearAll.Id = 7;
            this.barItemClearAll.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_cancel_32;
            this.barItemClearAll.Name = "barItemClearAll";
            this.barItemClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearAll_ItemClick);
            // 
            // barItemRefresh
            // 
            this.barItemRefresh.Caption = "Refresh";
            this.barItemRefresh.Id = 8;
            this.barItemRefresh.LargeGlyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_fav_32;
            this.barItemRefresh.Name = "barItemRefresh";
            this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusMessage),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem1, "", false, true, true, 305)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStatusMessage
            // 
            this.barStatusMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStatusMessage.Id = 9;
            this.barStatusMessage.Name = "barStatusMessage";
            this.barStatusMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStatusMessage.Width = 32;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemProgressBar1;
            this.barEditItem1.EditWidth = 250;
            this.barEditItem1.Id = 10;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // barItemComplete
            // 
            this.barItemComplete.Caption = "Mark Complete";
            this.barItemComplete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_ok_32;
            this.barItemComplete.Id = 1;
            this.barItemComplete.Name = "barItemComplete";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "barLargeButtonItem2";
            this.barLargeButtonItem2.Id = 6;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // cribComboBoxEdit
            // 
            this.cribComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "Crib", true));
            this.cribComboBoxEdit.Location = new System.Drawing.Point(344, 293);
            this.cribComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cribComboBoxEdit.Name = "cribComboBoxEdit";
            this.cribComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cribComboBoxEdit.Size = new System.Drawing.Size(67, 20);
            this.cribComboBoxEdit.StyleController = this.mainLayoutControl;
            this.cribComboBoxEdit.TabIndex = 18;
            this.cribComboBoxEdit.EditValueChanged += new System.EventHandler(this.cribComboBoxEdit_EditValueChanged);
            // 
            // vendorNumberComboBoxEdit
            // 
            this.vendorNumberComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "VendorNumber", true));
            this.vendorNumberComboBoxEdit.Location = new System.Drawing.Point(215, 293);
            this.vendorNumberComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vendorNumberComboBoxEdit.Name = "vendorNumberComboBoxEdit";
            this.vendorNumberComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.vendorNumberComboBoxEdit.Size = new System.Drawing.Size(97, 20);
            this.vendorNumberComboBoxEdit.StyleController = this.mainLayoutControl;
            this.vendorNumberComboBoxEdit.TabIndex = 17;
            this.vendorNumberComboBoxEdit.EditValueChanged += new System.EventHandler(this.vendorNumberComboBoxEdit_EditValueChanged);
            // 
            // poNumberComboBoxEdit
            // 
            this.poNumberComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "PONumber", true));
            this.poNumberComboBoxEdit.Location = new System.Drawing.Point(87, 293);
            this.poNumberComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.poNumberComboBoxEdit.Name = "poNumberComboBoxEdit";
            this.poNumberComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.poNumberComboBoxEdit.Size = new System.Drawing.Size(77, 20);
            this.poNumberComboBoxEdit.StyleController = this.mainLayoutControl;
            this.poNumberComboBoxEdit.TabIndex = 16;
            this.poNumberComboBoxEdit.EditValueChanged += new System.EventHandler(this.poNumberComboBoxEdit_EditValueChanged);
            // 
            // scanTypeRadioGroup
            // 
            this.scanTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "ScanType", true));
            this.scanTypeRadioGroup.Location = new System.Drawing.Point(36, 349);
            this.scanTypeRadioGroup.MaximumSize = new System.Drawing.Size(0, 40);
            this.scanTypeRadioGroup.Name = "scanTypeRadioGroup";
            this.scanTypeRadioGroup.Properties.Columns = 3;
            this.scanTypeRadioGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.scanTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "One Item"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "One Case"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "All Ordered of this item")});
            this.scanTypeRadioGroup.Size = new System.Drawing.Size(363, 20);
            this.scanTypeRadioGroup.StyleController = this.mainLayoutControl;
            this.scanTypeRadioGroup.TabIndex = 14;
            // 
            // expirationDateDateEdit
            // 
            this.expirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "ExpirationDate", true));
            this.expirationDateDateEdit.EditValue = null;
            this.expirationDateDateEdit.Location = new System.Drawing.Point(670, 341);
            this.expirationDateDateEdit.Name = "expirationDateDateEdit";
            this.expirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.expirationDateDateEdit.Size = new System.Drawing.Size(89, 20);
            this.expirationDateDateEdit.StyleController = this.mainLayoutControl;
            this.expirationDateDateEdit.TabIndex = 13;
            // 
            // serialNumberTextEdit
            // 
            this.serialNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "SerialNumber", true));
            this.serialNumberTextEdit.Location = new System.Drawing.Point(670, 317);
            this.serialNumberTextEdit.Name = "serialNumberTextEdit";
            this.serialNumberTextEdit.Size = new System.Drawing.Size(89, 20);
            this.serialNumberTextEdit.StyleController = this.mainLayoutControl;
            this.serialNumberTextEdit.TabIndex = 12;
            // 
            // firstSerialIDTextEdit
            // 
            this.firstSerialIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "FirstSerialID", true));
            this.firstSerialIDTextEdit.Location = new System.Drawing.Point(670, 293);
            this.firstSerialIDTextEdit.Name = "firstSerialIDTextEdit";
            this.firstSerialIDTextEdit.Size = new System.Drawing.Size(89, 20);
            this.firstSerialIDTextEdit.StyleController = this.mainLayoutControl;
            this.firstSerialIDTextEdit.TabIndex = 10;
            // 
            // confirmNumberTextEdit
            // 
            this.confirmNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.receiveSelectorBindingSource, "ConfirmNumber", true));
            this.confirmNumberTextEdit.Location = new System.Drawing.Point(427, 277);
            this.confirmNumberTextEdit.Name = "confirmNumberTextEdit";
            this.confirmNumberTextEdit.Size = new System.Drawing.Size(145, 20);
            this.confirmNumberTextEdit.StyleController = this.mainLayoutControl;
            this.confirmNumberTextEdit.TabIndex = 9;
            // 
            // receiveListWxGrid
            // 
            this.receiveListWxGrid.DataSource = this.receiveListBindingSource;
            gridLevelNode1.RelationName = "Level1";
            this.receiveListWxGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.receiveListWxGrid.Location = new System.Drawing.Point(12, 12);
            this.receiveListWxGrid.MainView = this.wxGridView1;
            this.receiveListWxGrid.MasterDetailMode = false;
            this.receiveListWxGrid.MenuManager = this.barManager1;
            this.receiveListWxGrid.Name = "receiveListWxGrid";
            this.receiveListWxGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCribBinLookupEdit,
            this.repositoryItemTextEdit1});
            this.receiveListWxGrid.Size = new System.Drawing.Size(759, 245);
            this.receiveListWxGrid.TabIndex = 4;
            this.receiveListWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.receiveListWxGrid.ViewName = "RECEIVEONEITEM";
            // 
            // receiveListBindingSource
            // 
            this.receiveListBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem);
            this.receiveListBindingSource.DataSourceChanged += new System.EventHandler(this.receiveListBindingSource_DataSourceChanged);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.receiveListWxGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = "ReceiveOneItem";
            this.wxGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.wxGridView1_FocusedRowChanged);
            this.wxGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.wxGridView1_CustomColumnDisplayText);
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.ShownEditor += new System.EventHandler(this.wxGridView1_ShownEditor);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            // 
            // repositoryItemCribBinLookupEdit
            // 
            this.repositoryItemCribBinLookupEdit.AutoHeight = false;
            this.repositoryItemCribBinLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.repositoryItemCribBinLookupEdit.CaseSensitiveSearch = true;
            this.repositoryItemCribBinLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribBin", "Crib-Bin", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BinQuantity", 10, "Bin Qty")});
            this.repositoryItemCribBinLookupEdit.DisplayMember = "CribBin";
            this.repositoryItemCribBinLookupEdit.Name = "repositoryItemCribBinLookupEdit";
            this.repositoryItemCribBinLookupEdit.ValueMember = "CribBin";
            this.repositoryItemCribBinLookupEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemCribBinLookupEdit_ButtonClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "n0";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.EditFormat.FormatString = "n0";
            this.repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_ParseEditValue);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlItem6,
            this.layoutControlItem5});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(783, 405);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.receiveListWxGrid;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(763, 249);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Limit Display To";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlItem2,
            this.layoutControlItem12,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 249);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(415, 136);
            this.layoutControlGroup1.Text = "Limit Display To";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Each scan represents";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(391, 68);
            this.layoutControlGroup3.Text = "Each scan represents";
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.scanTypeRadioGroup;
            this.layoutControlItem10.CustomizationFormText = "Scan Type:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(367, 24);
            this.layoutControlItem10.Text = "Scan Type:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.poNumberComboBoxEdit;
            this.layoutControlItem2.CustomizationFormText = "PONumber";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(144, 24);
            this.layoutControlItem2.Text = "PO Number:";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(58, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.vendorNumberComboBoxEdit;
            this.layoutControlItem12.CustomizationFormText = "Supplier:";
            this.layoutControlItem12.Location = new System.Drawing.Point(144, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(148, 24);
            this.layoutControlItem12.Text = "Supplier:";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(42, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cribComboBoxEdit;
            this.layoutControlItem4.CustomizationFormText = "Crib:";
            this.layoutControlItem4.Location = new System.Drawing.Point(292, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(99, 24);
            this.layoutControlItem4.Text = "Crib:";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(23, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Serial Item Initialization";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem9});
            this.layoutControlGroup2.Location = new System.Drawing.Point(564, 249);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup2.Size = new System.Drawing.Size(199, 136);
            this.layoutControlGroup2.Text = "Serial Item Initialization";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.expirationDateDateEdit;
            this.layoutControlItem8.CustomizationFormText = "Expiration Date:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(175, 44);
            this.layoutControlItem8.Text = "Expiration Date:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.firstSerialIDTextEdit;
            this.layoutControlItem7.CustomizationFormText = "First Serial ID:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(175, 24);
            this.layoutControlItem7.Text = "First Serial ID:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.serialNumberTextEdit;
            this.layoutControlItem9.CustomizationFormText = "Serial Number:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(175, 24);
            this.layoutControlItem9.Text = "Serial Number:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.confirmNumberTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Confirm Number:";
            this.layoutControlItem6.Location = new System.Drawing.Point(415, 249);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(149, 40);
            this.layoutControlItem6.Text = "Confirm Number:";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.uPCorBarCodeButtonEdit;
            this.layoutControlItem5.CustomizationFormText = "UPC/Bar Code --->";
            this.layoutControlItem5.Location = new System.Drawing.Point(415, 289);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(149, 96);
            this.layoutControlItem5.Text = "UPC/Bar Code --->";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(91, 13);
            // 
            // ReceiveItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ReceiveItemsControl";
            this.Size = new System.Drawing.Size(783, 493);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uPCorBarCodeButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveSelectorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNumberComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poNumberComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSerialIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveListWxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCribBinLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private WxGrid receiveListWxGrid;
        private System.Windows.Forms.BindingSource receiveListBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private WxGridView wxGridView1;
        private System.Windows.Forms.BindingSource receiveSelectorBindingSource;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DateEdit expirationDateDateEdit;
        private DevExpress.XtraEditors.TextEdit serialNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit firstSerialIDTextEdit;
        private DevExpress.XtraEditors.TextEdit confirmNumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.RadioGroup scanTypeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemReceive;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMarkComplete;
        private DevExpress.XtraBars.BarLargeButtonItem barItemScrap;
        private DevExpress.XtraBars.BarLargeButtonItem barItemInspect;
        private DevExpress.XtraBars.BarLargeButtonItem barItemComplete;
        private DevExpress.XtraBars.BarLargeButtonItem barItemChooseAll;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarLargeButtonItem barItemClearAll;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
        private DevExpress.XtraBars.BarStaticItem barStatusMessage;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemFail;
        private DevExpress.XtraBars.BarLargeButtonItem barItemUnToInspection;
        private DevExpress.XtraEditors.ComboBoxEdit poNumberComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.ComboBoxEdit vendorNumberComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.ComboBoxEdit cribComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAllCribs;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemCribBinLookupEdit;
        private DevExpress.XtraEditors.ButtonEdit uPCorBarCodeButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}
