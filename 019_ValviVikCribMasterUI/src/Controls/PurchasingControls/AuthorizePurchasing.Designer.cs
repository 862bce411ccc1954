namespace ValviVik.CribMaster.UI.Controls.PurchasingControls
{
	partial class AuthorizePurchasing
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
			this.ordersBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.aVendorBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.purchaseBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barItemOrder = new DevExpress.XtraBars.BarButtonItem();
			this.barItemRequest = new DevExpress.XtraBars.BarButtonItem();
			this.barItemQuote = new DevExpress.XtraBars.BarButtonItem();
			this.barItemApproved = new DevExpress.XtraBars.BarButtonItem();
			this.purchaseVisibleItemsBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.checkTransfersBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.addNewItemBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.PropertiesItemBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.deleteBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.printBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.examineBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.refreshBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.chooseAllBarLargeButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
			this.clearAllBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonAllBuyers = new DevExpress.XtraBars.BarLargeButtonItem();
			this.autoPurchasedBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.allSitesBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.searchTableBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.clearSearchBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barItemText = new DevExpress.XtraBars.BarStaticItem();
			this.barProgress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barItemCancel = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.mainSplitterControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.termsTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.shippingTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.dateRequiredTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.siteIDTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.eMailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ediPhoneTextEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.faxPhoneTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
			this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.BillTo4AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.BillTo3AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.BillTo2AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.BillTo1AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ShipTo4AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ShipTo3AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ShipTo2AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ShipTo1AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
			this.Address1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.vendorEditLookup = new PopupGridEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.allItemsOrderGrid = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupVendorInfo = new DevExpress.XtraLayout.LayoutControlGroup();
			this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
			this.AddressLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.eachOrderControl = new PropertyPageControl();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.ordersBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aVendorBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitterControl)).BeginInit();
			this.mainSplitterControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.termsTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shippingTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRequiredTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteIDTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ediPhoneTextEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo4AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo3AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo2AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo1AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo4AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo3AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo2AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo1AddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Address1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorEditLookup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorEditLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allItemsOrderGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVendorInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			this.SuspendLayout();
			// 
			// ordersBindingSource
			// 
			this.ordersBindingSource.AllowNew = true;
			this.ordersBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.EachOrderData);
			// 
			// aVendorBindingSource
			// 
			this.aVendorBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.AVendor);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.purchaseBarButton,
            this.purchaseVisibleItemsBarButton,
            this.addNewItemBarButton,
            this.PropertiesItemBarButton,
            this.checkTransfersBarButton,
            this.deleteBarButton,
            this.printBarButton,
            this.examineBarButton,
            this.chooseAllBarLargeButtonItem,
            this.clearAllBarButton,
            this.autoPurchasedBarButton,
            this.barLargeButtonAllBuyers,
            this.allSitesBarButton,
            this.searchTableBarButton,
            this.clearSearchBarButton,
            this.refreshBarButton,
            this.barStaticItem1,
            this.barItemText,
            this.barProgress,
            this.barItemCancel,
            this.barItemOrder,
            this.barItemRequest,
            this.barItemQuote,
            this.barItemApproved});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 33;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar2});
			this.barManager1.StatusBar = this.bar1;
			// 
			// bar2
			// 
			this.bar2.Appearance.Options.UseTextOptions = true;
			this.bar2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.FloatSize = new System.Drawing.Size(967, 60);
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.purchaseBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.purchaseVisibleItemsBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkTransfersBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addNewItemBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PropertiesItemBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.printBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.examineBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseAllBarLargeButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearAllBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonAllBuyers),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoPurchasedBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allSitesBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchTableBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchBarButton)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// purchaseBarButton
			// 
			this.purchaseBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.purchaseBarButton.Caption = "Purchase";
			this.purchaseBarButton.DropDownControl = this.popupMenu1;
			this.purchaseBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_ok_32;
			this.purchaseBarButton.Id = 0;
			this.purchaseBarButton.Name = "purchaseBarButton";
			this.purchaseBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.purchaseBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.purchaseBarButton_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRequest),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemQuote),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemApproved)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// barItemOrder
			// 
			this.barItemOrder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemOrder.Caption = "Order";
			this.barItemOrder.Id = 29;
			this.barItemOrder.Name = "barItemOrder";
			this.barItemOrder.Tag = "0";
			this.barItemOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStatus_ItemClick);
			// 
			// barItemRequest
			// 
			this.barItemRequest.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemRequest.Caption = "Request";
			this.barItemRequest.Id = 30;
			this.barItemRequest.Name = "barItemRequest";
			this.barItemRequest.Tag = "3";
			this.barItemRequest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStatus_ItemClick);
			// 
			// barItemQuote
			// 
			this.barItemQuote.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemQuote.Caption = "Waiting For Quote";
			this.barItemQuote.Id = 31;
			this.barItemQuote.Name = "barItemQuote";
			this.barItemQuote.Tag = "4";
			this.barItemQuote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStatus_ItemClick);
			// 
			// barItemApproved
			// 
			this.barItemApproved.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemApproved.Caption = "Approved";
			this.barItemApproved.Id = 32;
			this.barItemApproved.Name = "barItemApproved";
			this.barItemApproved.Tag = "5";
			this.barItemApproved.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStatus_ItemClick);
			// 
			// purchaseVisibleItemsBarButton
			// 
			this.purchaseVisibleItemsBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.purchaseVisibleItemsBarButton.Caption = "Purchase Visible";
			this.purchaseVisibleItemsBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_zoom_OK_32;
			this.purchaseVisibleItemsBarButton.Id = 1;
			this.purchaseVisibleItemsBarButton.Name = "purchaseVisibleItemsBarButton";
			this.purchaseVisibleItemsBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.purchaseVisibleItemsBarButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.purchaseVisibleItemsBarButton_DownChanged);
			// 
			// checkTransfersBarButton
			// 
			this.checkTransfersBarButton.Caption = "Check Transfers";
			this.checkTransfersBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.truck_zoom_32;
			this.checkTransfersBarButton.Id = 4;
			this.checkTransfersBarButton.Name = "checkTransfersBarButton";
			this.checkTransfersBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.checkTransfersBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkTransfersBarButton_ItemClick);
			// 
			// addNewItemBarButton
			// 
			this.addNewItemBarButton.Caption = "Add";
			this.addNewItemBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_add_32;
			this.addNewItemBarButton.Id = 2;
			this.addNewItemBarButton.Name = "addNewItemBarButton";
			this.addNewItemBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.addNewItemBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addNewItemBarButton_ItemClick);
			// 
			// PropertiesItemBarButton
			// 
			this.PropertiesItemBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.PropertiesItemBarButton.Caption = "Properties";
			this.PropertiesItemBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_info_32;
			this.PropertiesItemBarButton.Id = 3;
			this.PropertiesItemBarButton.Name = "PropertiesItemBarButton";
			this.PropertiesItemBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.PropertiesItemBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemBarButton_ItemClick);
			// 
			// deleteBarButton
			// 
			this.deleteBarButton.Caption = "Delete";
			this.deleteBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_close_32;
			this.deleteBarButton.Id = 5;
			this.deleteBarButton.Name = "deleteBarButton";
			this.deleteBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.deleteBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBarLargeButton_ItemClick);
			// 
			// printBarButton
			// 
			this.printBarButton.Caption = "Print";
			this.printBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
			this.printBarButton.Id = 6;
			this.printBarButton.Name = "printBarButton";
			this.printBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.printBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printBarLargeButton_ItemClick);
			// 
			// examineBarButton
			// 
			this.examineBarButton.Caption = "Examine";
			this.examineBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
			this.examineBarButton.Id = 7;
			this.examineBarButton.Name = "examineBarButton";
			this.examineBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.examineBarButton.ItemClick += (sender, e) => this.examineBarButton_ItemClick(sender, (System.EventArgs)e); // the handler that offers Set Supplier
			// 
			// refreshBarButton
			// 
			this.refreshBarButton.Caption = "Refresh";
			this.refreshBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
			this.refreshBarButton.Id = 17;
			this.refreshBarButton.Name = "refreshBarButton";
			this.refreshBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.refreshBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshBarButton_ItemClick);
			// 
			// chooseAllBarLargeButtonItem
			// 
			this.chooseAllBarLargeButtonItem.Caption = "Choose All";
			this.chooseAllBarLargeButtonItem.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
			this.chooseAllBarLargeButtonItem.Id = 8;
			this.chooseAllBarLargeButtonItem.Name = "chooseAllBarLargeButtonItem";
			this.chooseAllBarLargeButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.chooseAllBarLargeButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chooseAllBarLargeButtonItem_ItemClick);
			// 
			// clearAllBarButton
			// 
			this.clearAllBarButton.Caption = "Clear All";
			this.clearAllBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_cancel_32;
			this.clearAllBarButton.Id = 9;
			this.clearAllBarButton.Name = "clearAllBarButton";
			this.clearAllBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.clearAllBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearAllBarLargeButton_ItemClick);
			// 
			// barLargeButtonAllBuyers
			// 
			this.barLargeButtonAllBuyers.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barLargeButtonAllBuyers.Caption = "All Buyers";
			this.barLargeButtonAllBuyers.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.our_team_zoom_32;
			this.barLargeButtonAllBuyers.Id = 16;
			this.barLargeButtonAllBuyers.Name = "barLargeButtonAllBuyers";
			this.barLargeButtonAllBuyers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barLargeButtonAllBuyers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonAllBuyers_ItemClick);
			// 
			// autoPurchasedBarButton
			// 
			this.autoPurchasedBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.autoPurchasedBarButton.Caption = "Auto-Purchased";
			this.autoPurchasedBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_config_32;
			this.autoPurchasedBarButton.Id = 10;
			this.autoPurchasedBarButton.Name = "autoPurchasedBarButton";
			this.autoPurchasedBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.autoPurchasedBarButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.autoPurchasedBarButton_DownChanged);
			this.autoPurchasedBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.autoPurchasedBarButton_ItemClick);
			// 
			// allSitesBarButton
			// 
			this.allSitesBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.allSitesBarButton.Caption = "All Sites";
			this.allSitesBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_32_allBins;
			this.allSitesBarButton.Id = 11;
			this.allSitesBarButton.Name = "allSitesBarButton";
			this.allSitesBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.allSitesBarButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.allSitesBarButton_DownChanged);
			this.allSitesBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.allSitesBarButton_ItemClick);
			// 
			// searchTableBarButton
			// 
			this.searchTableBarButton.Caption = "Search";
			this.searchTableBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
			this.searchTableBarButton.Id = 12;
			this.searchTableBarButton.Name = "searchTableBarButton";
			this.searchTableBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.searchTableBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchTableBarButton_ItemClick);
			// 
			// clearSearchBarButton
			// 
			this.clearSearchBarButton.Caption = "Clear Search";
			this.clearSearchBarButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
			this.clearSearchBarButton.Id = 13;
			this.clearSearchBarButton.Name = "clearSearchBarButton";
			this.clearSearchBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.clearSearchBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchBarButton_ItemClick);
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 3";
			this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemText),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barProgress, "", false, true, true, 365),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCancel)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 3";
			// 
			// barItemText
			// 
			this.barItemText.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barItemText.Caption = "Ready";
			this.barItemText.Id = 23;
			this.barItemText.Name = "barItemText";
			this.barItemText.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemText.Width = 32;
			// 
			// barProgress
			// 
			this.barProgress.Caption = "barEditItem2";
			this.barProgress.Edit = this.repositoryItemProgressBar2;
			this.barProgress.EditWidth = 250;
			this.barProgress.Id = 24;
			this.barProgress.Name = "barProgress";
			this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemProgressBar2
			// 
			this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
			// 
			// barItemCancel
			// 
			this.barItemCancel.Caption = "Cancel";
			this.barItemCancel.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
			this.barItemCancel.Id = 26;
			this.barItemCancel.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
			this.barItemCancel.Name = "barItemCancel";
			this.barItemCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barItemCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCancel_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barStaticItem1.Caption = "barStaticItem1";
			this.barStaticItem1.Id = 20;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem1.Width = 300;
			// 
			// mainSplitterControl
			// 
			this.mainSplitterControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitterControl.Location = new System.Drawing.Point(0, 120);
			this.mainSplitterControl.Name = "mainSplitterControl";
			this.mainSplitterControl.Panel1.Controls.Add(this.layoutControl1);
			this.mainSplitterControl.Panel1.Text = "Panel1";
			this.mainSplitterControl.Panel2.Controls.Add(this.eachOrderControl);
			this.mainSplitterControl.Panel2.Text = "Panel2";
			this.mainSplitterControl.Size = new System.Drawing.Size(819, 306);
			this.mainSplitterControl.SplitterPosition = 578;
			this.mainSplitterControl.TabIndex = 5;
			this.mainSplitterControl.Text = "splitContainerControl1";
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.termsTextEdit);
			this.layoutControl1.Controls.Add(this.shippingTextEdit);
			this.layoutControl1.Controls.Add(this.dateRequiredTextEdit);
			this.layoutControl1.Controls.Add(this.siteIDTextEdit);
			this.layoutControl1.Controls.Add(this.eMailAddressTextEdit);
			this.layoutControl1.Controls.Add(this.ediPhoneTextEdit1);
			this.layoutControl1.Controls.Add(this.faxPhoneTextEdit);
			this.layoutControl1.Controls.Add(this.textEdit4);
			this.layoutControl1.Controls.Add(this.spinEdit1);
			this.layoutControl1.Controls.Add(this.memoEdit1);
			this.layoutControl1.Controls.Add(this.BillTo4AddressTextEdit);
			this.layoutControl1.Controls.Add(this.BillTo3AddressTextEdit);
			this.layoutControl1.Controls.Add(this.BillTo2AddressTextEdit);
			this.layoutControl1.Controls.Add(this.BillTo1AddressTextEdit);
			this.layoutControl1.Controls.Add(this.ShipTo4AddressTextEdit);
			this.layoutControl1.Controls.Add(this.ShipTo3AddressTextEdit);
			this.layoutControl1.Controls.Add(this.ShipTo2AddressTextEdit);
			this.layoutControl1.Controls.Add(this.ShipTo1AddressTextEdit);
			this.layoutControl1.Controls.Add(this.textEdit3);
			this.layoutControl1.Controls.Add(this.textEdit2);
			this.layoutControl1.Controls.Add(this.Address1TextEdit);
			this.layoutControl1.Controls.Add(this.vendorEditLookup);
			this.layoutControl1.Controls.Add(this.textEdit1);
			this.layoutControl1.Controls.Add(this.allItemsOrderGrid);
			this.layoutControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.aVendorBindingSource, "VendorNumber", true));
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(578, 306);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// termsTextEdit
			// 
			this.termsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Terms", true));
			this.termsTextEdit.Location = new System.Drawing.Point(350, 103);
			this.termsTextEdit.Name = "termsTextEdit";
			this.termsTextEdit.Size = new System.Drawing.Size(274, 20);
			this.termsTextEdit.StyleController = this.layoutControl1;
			this.termsTextEdit.TabIndex = 41;
			// 
			// shippingTextEdit
			// 
			this.shippingTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Shipping", true));
			this.shippingTextEdit.Location = new System.Drawing.Point(131, 103);
			this.shippingTextEdit.Name = "shippingTextEdit";
			this.shippingTextEdit.Size = new System.Drawing.Size(108, 20);
			this.shippingTextEdit.StyleController = this.layoutControl1;
			this.shippingTextEdit.TabIndex = 40;
			// 
			// dateRequiredTextEdit
			// 
			this.dateRequiredTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "DateRequired", true));
			this.dateRequiredTextEdit.Location = new System.Drawing.Point(434, 70);
			this.dateRequiredTextEdit.Name = "dateRequiredTextEdit";
			this.dateRequiredTextEdit.Properties.MaxLength = 12;
			this.dateRequiredTextEdit.Size = new System.Drawing.Size(79, 20);
			this.dateRequiredTextEdit.StyleController = this.layoutControl1;
			this.dateRequiredTextEdit.TabIndex = 39;
			// 
			// siteIDTextEdit
			// 
			this.siteIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "SiteID", true));
			this.siteIDTextEdit.Location = new System.Drawing.Point(131, 169);
			this.siteIDTextEdit.Name = "siteIDTextEdit";
			this.siteIDTextEdit.Properties.ReadOnly = true;
			this.siteIDTextEdit.Size = new System.Drawing.Size(493, 20);
			this.siteIDTextEdit.StyleController = this.layoutControl1;
			this.siteIDTextEdit.TabIndex = 38;
			// 
			// eMailAddressTextEdit
			// 
			this.eMailAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "EMailAddress", true));
			this.eMailAddressTextEdit.Location = new System.Drawing.Point(131, 103);
			this.eMailAddressTextEdit.Name = "eMailAddressTextEdit";
			this.eMailAddressTextEdit.Size = new System.Drawing.Size(493, 20);
			this.eMailAddressTextEdit.StyleController = this.layoutControl1;
			this.eMailAddressTextEdit.TabIndex = 37;
			// 
			// ediPhoneTextEdit1
			// 
			this.ediPhoneTextEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "EdiPhone", true));
			this.ediPhoneTextEdit1.Location = new System.Drawing.Point(131, 70);
			this.ediPhoneTextEdit1.Name = "ediPhoneTextEdit1";
			this.ediPhoneTextEdit1.Properties.Mask.EditMask = "(\\(\\d\\d\\d\\))?\\d{1,3}-\\d\\d-\\d\\d";
			this.ediPhoneTextEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.ediPhoneTextEdit1.Size = new System.Drawing.Size(493, 20);
			this.ediPhoneTextEdit1.StyleController = this.layoutControl1;
			this.ediPhoneTextEdit1.TabIndex = 36;
			// 
			// faxPhoneTextEdit
			// 
			this.faxPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "FaxPhone", true));
			this.faxPhoneTextEdit.Location = new System.Drawing.Point(131, 136);
			this.faxPhoneTextEdit.Name = "faxPhoneTextEdit";
			this.faxPhoneTextEdit.Properties.Mask.EditMask = "(\\(\\d\\d\\d\\))?\\d{1,3}-\\d\\d-\\d\\d";
			this.faxPhoneTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.faxPhoneTextEdit.Size = new System.Drawing.Size(493, 20);
			this.faxPhoneTextEdit.StyleController = this.layoutControl1;
			this.faxPhoneTextEdit.TabIndex = 34;
			// 
			// textEdit4
			// 
			this.textEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "VendorPO", true));
			this.textEdit4.Location = new System.Drawing.Point(131, 70);
			this.textEdit4.MinimumSize = new System.Drawing.Size(120, 0);
			this.textEdit4.Name = "textEdit4";
			this.textEdit4.Properties.NullText = "Auto";
			this.textEdit4.Size = new System.Drawing.Size(192, 20);
			this.textEdit4.StyleController = this.layoutControl1;
			this.textEdit4.TabIndex = 31;
			// 
			// spinEdit1
			// 
			this.spinEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Freight", true));
			this.spinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEdit1.Location = new System.Drawing.Point(560, 70);
			this.spinEdit1.Margin = new System.Windows.Forms.Padding(2);
			this.spinEdit1.Name = "spinEdit1";
			this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit1.Properties.DisplayFormat.FormatString = "{0:c}";
			this.spinEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEdit1.Size = new System.Drawing.Size(64, 20);
			this.spinEdit1.StyleController = this.layoutControl1;
			this.spinEdit1.TabIndex = 29;
			// 
			// memoEdit1
			// 
			this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Comment", true));
			this.memoEdit1.Location = new System.Drawing.Point(131, 136);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit1.Size = new System.Drawing.Size(493, 88);
			this.memoEdit1.StyleController = this.layoutControl1;
			this.memoEdit1.TabIndex = 28;
			// 
			// BillTo4AddressTextEdit
			// 
			this.BillTo4AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Bill4", true));
			this.BillTo4AddressTextEdit.Location = new System.Drawing.Point(343, 201);
			this.BillTo4AddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.BillTo4AddressTextEdit.Name = "BillTo4AddressTextEdit";
			this.BillTo4AddressTextEdit.Size = new System.Drawing.Size(287, 20);
			this.BillTo4AddressTextEdit.StyleController = this.layoutControl1;
			this.BillTo4AddressTextEdit.TabIndex = 27;
			// 
			// BillTo3AddressTextEdit
			// 
			this.BillTo3AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Bill3", true));
			this.BillTo3AddressTextEdit.Location = new System.Drawing.Point(343, 168);
			this.BillTo3AddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.BillTo3AddressTextEdit.Name = "BillTo3AddressTextEdit";
			this.BillTo3AddressTextEdit.Size = new System.Drawing.Size(287, 20);
			this.BillTo3AddressTextEdit.StyleController = this.layoutControl1;
			this.BillTo3AddressTextEdit.TabIndex = 26;
			// 
			// BillTo2AddressTextEdit
			// 
			this.BillTo2AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Bill2", true));
			this.BillTo2AddressTextEdit.Location = new System.Drawing.Point(343, 135);
			this.BillTo2AddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.BillTo2AddressTextEdit.Name = "BillTo2AddressTextEdit";
			this.BillTo2AddressTextEdit.Size = new System.Drawing.Size(287, 20);
			this.BillTo2AddressTextEdit.StyleController = this.layoutControl1;
			this.BillTo2AddressTextEdit.TabIndex = 25;
			// 
			// BillTo1AddressTextEdit
			// 
			this.BillTo1AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Bill1", true));
			this.BillTo1AddressTextEdit.Location = new System.Drawing.Point(343, 102);
			this.BillTo1AddressTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.BillTo1AddressTextEdit.Name = "BillTo1AddressTextEdit";
			this.BillTo1AddressTextEdit.Size = new System.Drawing.Size(287, 20);
			this.BillTo1AddressTextEdit.StyleController = this.layoutControl1;
			this.BillTo1AddressTextEdit.TabIndex = 24;
			// 
			// ShipTo4AddressTextEdit
			// 
			this.ShipTo4AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "ShipTo4", true));
			this.ShipTo4AddressTextEdit.Location = new System.Drawing.Point(174, 201);
			this.ShipTo4AddressTextEdit.Name = "ShipTo4AddressTextEdit";
			this.ShipTo4AddressTextEdit.Size = new System.Drawing.Size(159, 20);
			this.ShipTo4AddressTextEdit.StyleController = this.layoutControl1;
			this.ShipTo4AddressTextEdit.TabIndex = 23;
			// 
			// ShipTo3AddressTextEdit
			// 
			this.ShipTo3AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "ShipTo3", true));
			this.ShipTo3AddressTextEdit.Location = new System.Drawing.Point(174, 168);
			this.ShipTo3AddressTextEdit.Name = "ShipTo3AddressTextEdit";
			this.ShipTo3AddressTextEdit.Size = new System.Drawing.Size(159, 20);
			this.ShipTo3AddressTextEdit.StyleController = this.layoutControl1;
			this.ShipTo3AddressTextEdit.TabIndex = 22;
			// 
			// ShipTo2AddressTextEdit
			// 
			this.ShipTo2AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "ShipTo2", true));
			this.ShipTo2AddressTextEdit.Location = new System.Drawing.Point(174, 135);
			this.ShipTo2AddressTextEdit.Name = "ShipTo2AddressTextEdit";
			this.ShipTo2AddressTextEdit.Size = new System.Drawing.Size(159, 20);
			this.ShipTo2AddressTextEdit.StyleController = this.layoutControl1;
			this.ShipTo2AddressTextEdit.TabIndex = 21;
			// 
			// ShipTo1AddressTextEdit
			// 
			this.ShipTo1AddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "ShipTo1", true));
			this.ShipTo1AddressTextEdit.Location = new System.Drawing.Point(174, 102);
			this.ShipTo1AddressTextEdit.Name = "ShipTo1AddressTextEdit";
			this.ShipTo1AddressTextEdit.Size = new System.Drawing.Size(159, 20);
			this.ShipTo1AddressTextEdit.StyleController = this.layoutControl1;
			this.ShipTo1AddressTextEdit.TabIndex = 20;
			// 
			// textEdit3
			// 
			this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Address4", true));
			this.textEdit3.Location = new System.Drawing.Point(36, 201);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Size = new System.Drawing.Size(128, 20);
			this.textEdit3.StyleController = this.layoutControl1;
			this.textEdit3.TabIndex = 19;
			// 
			// textEdit2
			// 
			this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Address2", true));
			this.textEdit2.Location = new System.Drawing.Point(36, 135);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Size = new System.Drawing.Size(128, 20);
			this.textEdit2.StyleController = this.layoutControl1;
			this.textEdit2.TabIndex = 18;
			// 
			// Address1TextEdit
			// 
			this.Address1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Address1", true));
			this.Address1TextEdit.Location = new System.Drawing.Point(36, 102);
			this.Address1TextEdit.Name = "Address1TextEdit";
			this.Address1TextEdit.Size = new System.Drawing.Size(128, 20);
			this.Address1TextEdit.StyleController = this.layoutControl1;
			this.Address1TextEdit.TabIndex = 16;
			// 
			// vendorEditLookup
			// 
			this.vendorEditLookup.AutoMinPopupSize = true;
			this.vendorEditLookup.AutoUpdateOnPopupClosed = false;
			this.vendorEditLookup.ColumnNames = null;
			this.vendorEditLookup.ColumnProfileKey = "";
			this.vendorEditLookup.DataSource = null;
			this.vendorEditLookup.DisplayMember = null;
			this.vendorEditLookup.DisplayText = null;
			this.vendorEditLookup.EditValue = null;
			this.vendorEditLookup.Filter = null;
			this.vendorEditLookup.Location = new System.Drawing.Point(85, 12);
			this.vendorEditLookup.Margin = new System.Windows.Forms.Padding(2);
			this.vendorEditLookup.Name = "vendorEditLookup";
			this.vendorEditLookup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.vendorEditLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.vendorEditLookup.Properties.CloseOnLostFocus = false;
			this.vendorEditLookup.Properties.CloseOnOuterMouseClick = false;
			this.vendorEditLookup.Properties.PopupFormMinSize = new System.Drawing.Size(560, 510);
			this.vendorEditLookup.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.vendorEditLookup.Size = new System.Drawing.Size(481, 20);
			this.vendorEditLookup.StyleController = this.layoutControl1;
			this.vendorEditLookup.TabIndex = 15;
			this.vendorEditLookup.TableName = "";
			this.vendorEditLookup.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.vendorEditLookup.GetDataEvent += new GetDataEventHandler(this.vendorEditLookup_GetDataEvent);
			this.vendorEditLookup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.vendorEditLookup_ButtonClick);
			this.vendorEditLookup.EditValueChanged += new System.EventHandler(this.vendorEditLookup_EditValueChanged);
			// 
			// textEdit1
			// 
			this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aVendorBindingSource, "Address3", true));
			this.textEdit1.Location = new System.Drawing.Point(36, 168);
			this.textEdit1.Margin = new System.Windows.Forms.Padding(2);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Size = new System.Drawing.Size(128, 20);
			this.textEdit1.StyleController = this.layoutControl1;
			this.textEdit1.TabIndex = 17;
			// 
			// allItemsOrderGrid
			// 
			this.allItemsOrderGrid.DataSource = this.ordersBindingSource;
			this.allItemsOrderGrid.Location = new System.Drawing.Point(12, 65);
			this.allItemsOrderGrid.MainView = this.wxGridView1;
			this.allItemsOrderGrid.MasterDetailMode = false;
			this.allItemsOrderGrid.MenuManager = this.barManager1;
			this.allItemsOrderGrid.Name = "allItemsOrderGrid";
			this.allItemsOrderGrid.Size = new System.Drawing.Size(554, 229);
			this.allItemsOrderGrid.TabIndex = 13;
			this.allItemsOrderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
			this.allItemsOrderGrid.ViewName = "PENDINGORDER";
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.GridControl = this.allItemsOrderGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
			this.wxGridView1.OptionsHint.ShowCellHints = false;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.wxGridView1.OptionsView.ShowFooter = true;
			this.wxGridView1.TableName = "EachOrderData";
			this.wxGridView1.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetColumnEdits);
			this.wxGridView1.OnSetReadOnlyColumns += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetReadOnlyColumns);
			this.wxGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.wxGridView1_CellValueChanged);
			this.wxGridView1.CustomFilterDisplayText += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.wxGridView1_CustomFilterDisplayText);
			this.wxGridView1.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.wxGridView1_CustomRowFilter);
			this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
			this.wxGridView1.RowCountChanged += new System.EventHandler(this.wxGridView1_RowCountChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem1,
            this.layoutControlGroupVendorInfo});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(578, 306);
			this.layoutControlGroup1.Text = "Root";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.AllowHide = false;
			this.layoutControlItem4.Control = this.vendorEditLookup;
			this.layoutControlItem4.CustomizationFormText = "Vendor:";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(558, 24);
			this.layoutControlItem4.Text = "Supplier/PO#:";
			this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem4.TextSize = new System.Drawing.Size(68, 13);
			this.layoutControlItem4.TextToControlDistance = 5;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.allItemsOrderGrid;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 53);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(558, 233);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlGroupVendorInfo
			// 
			this.layoutControlGroupVendorInfo.CustomizationFormText = "Order Details";
			this.layoutControlGroupVendorInfo.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
			this.layoutControlGroupVendorInfo.ExpandButtonVisible = true;
			this.layoutControlGroupVendorInfo.Expanded = false;
			this.layoutControlGroupVendorInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
			this.layoutControlGroupVendorInfo.Location = new System.Drawing.Point(0, 24);
			this.layoutControlGroupVendorInfo.Name = "layoutControlGroup9";
			this.layoutControlGroupVendorInfo.Size = new System.Drawing.Size(558, 29);
			this.layoutControlGroupVendorInfo.Text = "Order Details";
			// 
			// tabbedControlGroup1
			// 
			this.tabbedControlGroup1.CustomizationFormText = "Comments:";
			this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.tabbedControlGroup1.Name = "tabbedControlGroup1";
			this.tabbedControlGroup1.SelectedTabPage = this.AddressLayoutControlGroup;
			this.tabbedControlGroup1.SelectedTabPageIndex = 0;
			this.tabbedControlGroup1.Size = new System.Drawing.Size(625, 204);
			this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.AddressLayoutControlGroup,
            this.layoutControlGroup8,
            this.layoutControlGroup4});
			this.tabbedControlGroup1.Text = "Comments:";
			// 
			// AddressLayoutControlGroup
			// 
			this.AddressLayoutControlGroup.CustomizationFormText = "layoutControlGroup4";
			this.AddressLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup7,
            this.layoutControlGroup5,
            this.layoutControlGroup6});
			this.AddressLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.AddressLayoutControlGroup.Name = "AddressLayoutControlGroup";
			this.AddressLayoutControlGroup.Size = new System.Drawing.Size(604, 158);
			this.AddressLayoutControlGroup.Text = "Address";
			// 
			// layoutControlGroup7
			// 
			this.layoutControlGroup7.CustomizationFormText = "Mail To:";
			this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem3});
			this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup7.Name = "layoutControlGroup7";
			this.layoutControlGroup7.Size = new System.Drawing.Size(138, 158);
			this.layoutControlGroup7.Text = "Mail To:";
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.Address1TextEdit;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(132, 33);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.textEdit2;
			this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 33);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(132, 33);
			this.layoutControlItem5.Text = "layoutControlItem5";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.textEdit3;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItemEnablePM";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 99);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(132, 33);
			this.layoutControlItem6.Text = "layoutControlItemEnablePM";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.textEdit1;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(132, 33);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlGroup5
			// 
			this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
			this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem8});
			this.layoutControlGroup5.Location = new System.Drawing.Point(138, 0);
			this.layoutControlGroup5.Name = "layoutControlGroup5";
			this.layoutControlGroup5.Size = new System.Drawing.Size(169, 158);
			this.layoutControlGroup5.Text = "Ship To Address";
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.ShipTo1AddressTextEdit;
			this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(163, 33);
			this.layoutControlItem7.Text = "layoutControlItem7";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.ShipTo3AddressTextEdit;
			this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(163, 33);
			this.layoutControlItem9.Text = "layoutControlItem9";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.ShipTo4AddressTextEdit;
			this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 99);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(163, 33);
			this.layoutControlItem10.Text = "layoutControlItem10";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextToControlDistance = 0;
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.ShipTo2AddressTextEdit;
			this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 33);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(163, 33);
			this.layoutControlItem8.Text = "layoutControlItem8";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlGroup6
			// 
			this.layoutControlGroup6.CustomizationFormText = "Bill To Address:";
			this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem11});
			this.layoutControlGroup6.Location = new System.Drawing.Point(307, 0);
			this.layoutControlGroup6.Name = "layoutControlGroup6";
			this.layoutControlGroup6.Size = new System.Drawing.Size(297, 158);
			this.layoutControlGroup6.Text = "Bill To Address:";
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.BillTo2AddressTextEdit;
			this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 33);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(291, 33);
			this.layoutControlItem12.Text = "layoutControlItem12";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.BillTo3AddressTextEdit;
			this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(291, 33);
			this.layoutControlItem13.Text = "layoutControlItem13";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.BillTo4AddressTextEdit;
			this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 99);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(291, 33);
			this.layoutControlItem14.Text = "layoutControlItem14";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem14.TextToControlDistance = 0;
			this.layoutControlItem14.TextVisible = false;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.BillTo1AddressTextEdit;
			this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(291, 33);
			this.layoutControlItem11.Text = "layoutControlItem11";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextToControlDistance = 0;
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlGroup8
			// 
			this.layoutControlGroup8.CustomizationFormText = "Comments";
			this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15,
            this.layoutControlItem26,
            this.layoutControlItem18,
            this.layoutControlItem16,
            this.layoutControlItem21,
            this.layoutControlItem19});
			this.layoutControlGroup8.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup8.Name = "layoutControlGroup8";
			this.layoutControlGroup8.Size = new System.Drawing.Size(604, 158);
			this.layoutControlGroup8.Text = "Order Instructions";
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.memoEdit1;
			this.layoutControlItem15.CustomizationFormText = "Comments:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(604, 92);
			this.layoutControlItem15.Text = "Comments:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.dateRequiredTextEdit;
			this.layoutControlItem26.CustomizationFormText = "Date Required:";
			this.layoutControlItem26.Location = new System.Drawing.Point(303, 0);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(190, 33);
			this.layoutControlItem26.Text = "Date Required:";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.textEdit4;
			this.layoutControlItem18.CustomizationFormText = "PO #:";
			this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(303, 33);
			this.layoutControlItem18.Text = "PO #:";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.spinEdit1;
			this.layoutControlItem16.CustomizationFormText = "Freight:";
			this.layoutControlItem16.Location = new System.Drawing.Point(493, 0);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(111, 33);
			this.layoutControlItem16.Text = "Freight:";
			this.layoutControlItem16.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem16.TextSize = new System.Drawing.Size(38, 13);
			this.layoutControlItem16.TextToControlDistance = 5;
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.shippingTextEdit;
			this.layoutControlItem21.CustomizationFormText = "Shipping Instructions:";
			this.layoutControlItem21.Location = new System.Drawing.Point(0, 33);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(219, 33);
			this.layoutControlItem21.Text = "Shipping Instructions:";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.termsTextEdit;
			this.layoutControlItem19.CustomizationFormText = "Terms:";
			this.layoutControlItem19.Location = new System.Drawing.Point(219, 33);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(385, 33);
			this.layoutControlItem19.Text = "Terms:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlGroup4
			// 
			this.layoutControlGroup4.CustomizationFormText = "Order Contact";
			this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.layoutControlItem24,
            this.layoutControlItem23,
            this.layoutControlItem25});
			this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup4.Name = "layoutControlGroup4";
			this.layoutControlGroup4.Size = new System.Drawing.Size(604, 158);
			this.layoutControlGroup4.Text = "Order Contact";
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.faxPhoneTextEdit;
			this.layoutControlItem22.CustomizationFormText = "Fax Phone:";
			this.layoutControlItem22.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(604, 33);
			this.layoutControlItem22.Text = "Fax Phone:";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.ediPhoneTextEdit1;
			this.layoutControlItem24.CustomizationFormText = "Edi Phone:";
			this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(604, 33);
			this.layoutControlItem24.Text = "Edi Phone:";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.eMailAddressTextEdit;
			this.layoutControlItem23.CustomizationFormText = "EMail Address:";
			this.layoutControlItem23.Location = new System.Drawing.Point(0, 33);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(604, 33);
			this.layoutControlItem23.Text = "EMail Address:";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(104, 13);
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.siteIDTextEdit;
			this.layoutControlItem25.CustomizationFormText = "Site ID:";
			this.layoutControlItem25.Location = new System.Drawing.Point(0, 99);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(604, 59);
			this.layoutControlItem25.Text = "Site ID:";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(104, 13);
			// 
			// eachOrderControl
			// 
			this.eachOrderControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eachOrderControl.Location = new System.Drawing.Point(0, 0);
			this.eachOrderControl.MainLayoutControl = null;
			this.eachOrderControl.Margin = new System.Windows.Forms.Padding(2);
			this.eachOrderControl.Name = "eachOrderControl";
			this.eachOrderControl.SingleRecordReportName = null;
			this.eachOrderControl.Size = new System.Drawing.Size(235, 306);
			this.eachOrderControl.TabIndex = 12;
			this.eachOrderControl.VisibilityIndex = 0;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "Bill To Address:";
			this.layoutControlGroup3.Location = new System.Drawing.Point(485, 175);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup3.Size = new System.Drawing.Size(235, 148);
			this.layoutControlGroup3.Text = "Bill To Address:";
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Mail PO To:";
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 175);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup2.Size = new System.Drawing.Size(246, 148);
			this.layoutControlGroup2.Text = "Mail PO To:";
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// AuthorizePurchasing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainSplitterControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "AuthorizePurchasing";
			this.Size = new System.Drawing.Size(819, 454);
			((System.ComponentModel.ISupportInitialize)(this.ordersBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aVendorBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitterControl)).EndInit();
			this.mainSplitterControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.termsTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shippingTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRequiredTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteIDTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ediPhoneTextEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo4AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo3AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo2AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BillTo1AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo4AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo3AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo2AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShipTo1AddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Address1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorEditLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorEditLookup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allItemsOrderGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVendorInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarLargeButtonItem purchaseBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem purchaseVisibleItemsBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem addNewItemBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem PropertiesItemBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem checkTransfersBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem deleteBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem printBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem examineBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem chooseAllBarLargeButtonItem;
		private DevExpress.XtraBars.BarLargeButtonItem clearAllBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem autoPurchasedBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem allSitesBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem searchTableBarButton;
		private DevExpress.XtraBars.BarLargeButtonItem clearSearchBarButton;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.BindingSource ordersBindingSource;
		private System.Windows.Forms.BindingSource aVendorBindingSource;
		private DevExpress.XtraEditors.SplitContainerControl mainSplitterControl;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private WxGrid allItemsOrderGrid;
		private WxGridView wxGridView1;
		private PopupGridEdit vendorEditLookup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private PropertyPageControl eachOrderControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraEditors.TextEdit textEdit3;
		private DevExpress.XtraEditors.TextEdit textEdit2;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraEditors.TextEdit Address1TextEdit;
		private DevExpress.XtraEditors.TextEdit ShipTo4AddressTextEdit;
		private DevExpress.XtraEditors.TextEdit ShipTo3AddressTextEdit;
		private DevExpress.XtraEditors.TextEdit ShipTo2AddressTextEdit;
		private DevExpress.XtraEditors.TextEdit ShipTo1AddressTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
		private DevExpress.XtraEditors.TextEdit BillTo1AddressTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraEditors.TextEdit BillTo2AddressTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraEditors.TextEdit BillTo4AddressTextEdit;
		private DevExpress.XtraEditors.TextEdit BillTo3AddressTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup AddressLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonAllBuyers;
		private DevExpress.XtraEditors.SpinEdit spinEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraEditors.TextEdit textEdit4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraEditors.TextEdit faxPhoneTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraEditors.TextEdit siteIDTextEdit;
		private DevExpress.XtraEditors.TextEdit eMailAddressTextEdit;
		private DevExpress.XtraEditors.TextEdit ediPhoneTextEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraEditors.TextEdit dateRequiredTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraEditors.TextEdit termsTextEdit;
		private DevExpress.XtraEditors.TextEdit shippingTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupVendorInfo;
		private DevExpress.XtraBars.BarLargeButtonItem refreshBarButton;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarStaticItem barItemText;
		private DevExpress.XtraBars.BarEditItem barProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
		private DevExpress.XtraBars.BarButtonItem barItemCancel;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem barItemOrder;
		private DevExpress.XtraBars.BarButtonItem barItemRequest;
		private DevExpress.XtraBars.BarButtonItem barItemQuote;
		private DevExpress.XtraBars.BarButtonItem barItemApproved;
	}
}
