namespace ValviVik.ATR.Controls
{
    partial class MainControl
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.imageItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.qrEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.itemsOutButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allItemsInButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.foreignTagsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.rfidDetailsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.activeEmployeesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.scanToolButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.issueButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.issueItemsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.returnButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.returnItemsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reissueItemsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reviewButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.catalogButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.homeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.backButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.forwardButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.adminModeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.optionsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.transHistoryButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.assignTagsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reassignButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pinPasswordChangeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.findItemsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.notesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.registerFingerprintButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.logoutButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.versionText = new DevExpress.XtraBars.BarStaticItem();
            this.cribText = new DevExpress.XtraBars.BarStaticItem();
            this.employeeStatusTextItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusTextItem = new DevExpress.XtraBars.BarStaticItem();
            this.batteryLevelText = new DevExpress.XtraBars.BarStaticItem();
            this.batteryLevelButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.countIndicatorButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.connectedButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.mainPanel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 537);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(532, 25, 450, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1122, 188);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // mainPanel
            // 
            this.mainPanel.Location = new System.Drawing.Point(12, 39);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1098, 137);
            this.mainPanel.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1122, 188);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Initializing";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup2.Size = new System.Drawing.Size(1118, 184);
            this.layoutControlGroup2.Text = "Initializing";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.mainPanel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1104, 143);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.imageItem,
            this.itemsOutButton,
            this.allItemsInButton,
            this.issueButton,
            this.issueItemsButton,
            this.returnButton,
            this.returnItemsButton,
            this.adminModeButton,
            this.reviewButton,
            this.logoutButton,
            this.reassignButton,
            this.assignTagsButton,
            this.employeeStatusTextItem,
            this.optionsButton,
            this.statusTextItem,
            this.versionText,
            this.connectedButton,
            this.searchButton,
            this.clearSearchButton,
            this.pageUpButton,
            this.pageDownButton,
            this.rfidDetailsButton,
            this.catalogButton,
            this.backButton,
            this.forwardButton,
            this.homeButton,
            this.pinPasswordChangeButton,
            this.transHistoryButton,
            this.activeEmployeesButton,
            this.findItemsButton,
            this.notesButton,
            this.reissueItemsButton,
            this.foreignTagsButton,
            this.countIndicatorButton,
            this.batteryLevelButton,
            this.batteryLevelText,
            this.cribText,
            this.barButtonItem1,
            this.scanToolButton,
            this.qrEditItem,
            this.registerFingerprintButton});
            this.barManager1.MaxItemId = 56;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemImageEdit1,
            this.repositoryItemPictureEdit3,
            this.repositoryItemImageEdit2,
            this.repositoryItemPictureEdit4,
            this.repositoryItemPictureEdit5});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.imageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.qrEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemsOutButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allItemsInButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.foreignTagsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rfidDetailsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.activeEmployeesButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.scanToolButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.issueButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.issueItemsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.returnButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.returnItemsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.reissueItemsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.reviewButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.catalogButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.homeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.backButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.forwardButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.adminModeButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.transHistoryButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignTagsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.reassignButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pinPasswordChangeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.findItemsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.notesButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.registerFingerprintButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.logoutButton, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // imageItem
            // 
            this.imageItem.Caption = "barEditItem1";
            this.imageItem.Edit = this.repositoryItemPictureEdit1;
            this.imageItem.EditHeight = 60;
            this.imageItem.EditWidth = 318;
            this.imageItem.Id = 0;
            this.imageItem.Name = "imageItem";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // qrEditItem
            // 
            this.qrEditItem.Edit = this.repositoryItemPictureEdit5;
            this.qrEditItem.EditHeight = 90;
            this.qrEditItem.EditWidth = 90;
            this.qrEditItem.Id = 54;
            this.qrEditItem.Name = "qrEditItem";
            this.qrEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.qrEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.qrEditItem_ItemClick);
            // 
            // repositoryItemPictureEdit5
            // 
            this.repositoryItemPictureEdit5.Name = "repositoryItemPictureEdit5";
            this.repositoryItemPictureEdit5.ZoomAccelerationFactor = 1D;
            // 
            // itemsOutButton
            // 
            this.itemsOutButton.Caption = "ITEMS OUT";
            this.itemsOutButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.itemsOutButton.Id = 27;
            this.itemsOutButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.items_out;
            this.itemsOutButton.ItemAppearance.Normal.BackColor = System.Drawing.Color.Red;
            this.itemsOutButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemsOutButton.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.itemsOutButton.ItemAppearance.Normal.Options.UseBackColor = true;
            this.itemsOutButton.ItemAppearance.Normal.Options.UseBorderColor = true;
            this.itemsOutButton.ItemAppearance.Normal.Options.UseFont = true;
            this.itemsOutButton.ItemAppearance.Normal.Options.UseForeColor = true;
            this.itemsOutButton.Name = "itemsOutButton";
            this.itemsOutButton.ShowCaptionOnBar = false;
            this.itemsOutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // allItemsInButton
            // 
            this.allItemsInButton.Caption = "All Items In";
            this.allItemsInButton.Id = 29;
            this.allItemsInButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.items_in;
            this.allItemsInButton.ItemAppearance.Normal.BackColor = System.Drawing.Color.Green;
            this.allItemsInButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allItemsInButton.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Green;
            this.allItemsInButton.ItemAppearance.Normal.Options.UseBackColor = true;
            this.allItemsInButton.ItemAppearance.Normal.Options.UseFont = true;
            this.allItemsInButton.ItemAppearance.Normal.Options.UseForeColor = true;
            this.allItemsInButton.Name = "allItemsInButton";
            this.allItemsInButton.ShowCaptionOnBar = false;
            this.allItemsInButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // foreignTagsButton
            // 
            this.foreignTagsButton.Caption = "Foreign Tags";
            this.foreignTagsButton.Id = 43;
            this.foreignTagsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.group_by_item_32;
            this.foreignTagsButton.Name = "foreignTagsButton";
            this.foreignTagsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // rfidDetailsButton
            // 
            this.rfidDetailsButton.Caption = "RFID Details";
            this.rfidDetailsButton.Id = 28;
            this.rfidDetailsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.rfid_details_32;
            this.rfidDetailsButton.Name = "rfidDetailsButton";
            this.rfidDetailsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // activeEmployeesButton
            // 
            this.activeEmployeesButton.Caption = "Active Employees";
            this.activeEmployeesButton.Id = 37;
            this.activeEmployeesButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.rfid_admin_321;
            this.activeEmployeesButton.Name = "activeEmployeesButton";
            this.activeEmployeesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // scanToolButton
            // 
            this.scanToolButton.Caption = "Scan Tool";
            this.scanToolButton.Id = 52;
            this.scanToolButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.rfiddetails32;
            this.scanToolButton.Name = "scanToolButton";
            this.scanToolButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.scanToolButton_ItemClick);
            // 
            // issueButton
            // 
            this.issueButton.Caption = "Issue Mode";
            this.issueButton.Id = 1;
            this.issueButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32;
            this.issueButton.Name = "issueButton";
            this.issueButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // issueItemsButton
            // 
            this.issueItemsButton.Caption = "Issue Items";
            this.issueItemsButton.Id = 2;
            this.issueItemsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32;
            this.issueItemsButton.Name = "issueItemsButton";
            this.issueItemsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.issueItemsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // returnButton
            // 
            this.returnButton.Caption = "Return";
            this.returnButton.Id = 3;
            this.returnButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.return_items_32;
            this.returnButton.Name = "returnButton";
            this.returnButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // returnItemsButton
            // 
            this.returnItemsButton.Caption = "Return Items";
            this.returnItemsButton.Id = 4;
            this.returnItemsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.return_items_32;
            this.returnItemsButton.Name = "returnItemsButton";
            this.returnItemsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // reissueItemsButton
            // 
            this.reissueItemsButton.Caption = "Reissue Items";
            this.reissueItemsButton.Id = 42;
            this.reissueItemsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32;
            this.reissueItemsButton.Name = "reissueItemsButton";
            this.reissueItemsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // reviewButton
            // 
            this.reviewButton.Caption = "Cost Centers";
            this.reviewButton.Id = 6;
            this.reviewButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.review_cost_center_32;
            this.reviewButton.Name = "reviewButton";
            this.reviewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // catalogButton
            // 
            this.catalogButton.Caption = "Web Catalog";
            this.catalogButton.Id = 30;
            this.catalogButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.catalog_32;
            this.catalogButton.Name = "catalogButton";
            this.catalogButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // homeButton
            // 
            this.homeButton.Caption = "Catalog Home";
            this.homeButton.Id = 33;
            this.homeButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.home_32;
            this.homeButton.Name = "homeButton";
            this.homeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.homeButton_ItemClick);
            // 
            // backButton
            // 
            this.backButton.Caption = "Go Back";
            this.backButton.Id = 31;
            this.backButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.back_32;
            this.backButton.Name = "backButton";
            this.backButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.backButton_ItemClick);
            // 
            // forwardButton
            // 
            this.forwardButton.Caption = "Go Forward";
            this.forwardButton.Id = 32;
            this.forwardButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.next_32;
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.forwardButton_ItemClick);
            // 
            // adminModeButton
            // 
            this.adminModeButton.Caption = "Admin";
            this.adminModeButton.Id = 5;
            this.adminModeButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.admin_32;
            this.adminModeButton.Name = "adminModeButton";
            this.adminModeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // optionsButton
            // 
            this.optionsButton.Caption = "Options";
            this.optionsButton.Id = 18;
            this.optionsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.options_32;
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // transHistoryButton
            // 
            this.transHistoryButton.Caption = "Trans History";
            this.transHistoryButton.Id = 36;
            this.transHistoryButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.transHistoryButton.Name = "transHistoryButton";
            this.transHistoryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // assignTagsButton
            // 
            this.assignTagsButton.Caption = "Assign Tags";
            this.assignTagsButton.Id = 13;
            this.assignTagsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.assign_32;
            this.assignTagsButton.Name = "assignTagsButton";
            // 
            // reassignButton
            // 
            this.reassignButton.Caption = "Reassign Item";
            this.reassignButton.Id = 12;
            this.reassignButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.re_assign_32;
            this.reassignButton.Name = "reassignButton";
            this.reassignButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // pinPasswordChangeButton
            // 
            this.pinPasswordChangeButton.Caption = "Pin/Password Change";
            this.pinPasswordChangeButton.Id = 35;
            this.pinPasswordChangeButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.change_pin_password;
            this.pinPasswordChangeButton.Name = "pinPasswordChangeButton";
            this.pinPasswordChangeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // findItemsButton
            // 
            this.findItemsButton.Caption = "Find Item";
            this.findItemsButton.Id = 38;
            this.findItemsButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.findItemsButton.Name = "findItemsButton";
            this.findItemsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // notesButton
            // 
            this.notesButton.Caption = "Notes";
            this.notesButton.Id = 39;
            this.notesButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.adjust_PO;
            this.notesButton.Name = "notesButton";
            this.notesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // registerFingerprintButton
            // 
            this.registerFingerprintButton.Caption = "Register Fingerprint";
            this.registerFingerprintButton.Id = 51;
            this.registerFingerprintButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Fingerprint;
            this.registerFingerprintButton.Name = "registerFingerprintButton";
            this.registerFingerprintButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // logoutButton
            // 
            this.logoutButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.logoutButton.Caption = "Logout";
            this.logoutButton.Id = 7;
            this.logoutButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.machine_operator_Logout;
            this.logoutButton.Name = "logoutButton";
            this.logoutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.versionText),
            new DevExpress.XtraBars.LinkPersistInfo(this.cribText),
            new DevExpress.XtraBars.LinkPersistInfo(this.employeeStatusTextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusTextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.batteryLevelText),
            new DevExpress.XtraBars.LinkPersistInfo(this.batteryLevelButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.countIndicatorButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectedButton)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // versionText
            // 
            this.versionText.Id = 20;
            this.versionText.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionText.ItemAppearance.Normal.Options.UseFont = true;
            this.versionText.Name = "versionText";
            this.versionText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cribText
            // 
            this.cribText.Id = 50;
            this.cribText.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.25F);
            this.cribText.ItemAppearance.Normal.Options.UseFont = true;
            this.cribText.Name = "cribText";
            this.cribText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // employeeStatusTextItem
            // 
            this.employeeStatusTextItem.Id = 15;
            this.employeeStatusTextItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.employeeStatusTextItem.ItemAppearance.Normal.Options.UseFont = true;
            this.employeeStatusTextItem.Name = "employeeStatusTextItem";
            this.employeeStatusTextItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // statusTextItem
            // 
            this.statusTextItem.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.statusTextItem.Id = 19;
            this.statusTextItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusTextItem.ItemAppearance.Normal.Options.UseFont = true;
            this.statusTextItem.Name = "statusTextItem";
            this.statusTextItem.Size = new System.Drawing.Size(32, 0);
            this.statusTextItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.statusTextItem.Width = 32;
            // 
            // batteryLevelText
            // 
            this.batteryLevelText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.batteryLevelText.Id = 53;
            this.batteryLevelText.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 13.25F);
            this.batteryLevelText.ItemAppearance.Normal.Options.UseFont = true;
            this.batteryLevelText.Name = "batteryLevelText";
            this.batteryLevelText.TextAlignment = System.Drawing.StringAlignment.Far;
            this.batteryLevelText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // batteryLevelButton
            // 
            this.batteryLevelButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.batteryLevelButton.Caption = "Battery level";
            this.batteryLevelButton.DropDownEnabled = false;
            this.batteryLevelButton.Id = 52;
            this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_60;
            this.batteryLevelButton.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Transparent;
            this.batteryLevelButton.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batteryLevelButton.Name = "batteryLevelButton";
            this.batteryLevelButton.ShowCaptionOnBar = false;
            this.batteryLevelButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // countIndicatorButton
            // 
            this.countIndicatorButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.countIndicatorButton.Caption = "Count";
            this.countIndicatorButton.DropDownEnabled = false;
            this.countIndicatorButton.Id = 49;
            this.countIndicatorButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.count_32;
            this.countIndicatorButton.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Transparent;
            this.countIndicatorButton.ItemAppearance.Normal.Options.UseForeColor = true;
            this.countIndicatorButton.Name = "countIndicatorButton";
            this.countIndicatorButton.ShowCaptionOnBar = false;
            // 
            // connectedButton
            // 
            this.connectedButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.connectedButton.Caption = "Disconnected";
            this.connectedButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.connectedButton.DropDownEnabled = false;
            this.connectedButton.Enabled = false;
            this.connectedButton.Id = 22;
            this.connectedButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.disconnected_32;
            this.connectedButton.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Transparent;
            this.connectedButton.ItemAppearance.Normal.Options.UseForeColor = true;
            this.connectedButton.Name = "connectedButton";
            this.connectedButton.ShowCaptionOnBar = false;
            this.connectedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectedButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(1122, 537);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 725);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1122, 64);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 537);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 188);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1122, 537);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 188);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 23;
            this.searchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "ClearSearch";
            this.clearSearchButton.Id = 24;
            this.clearSearchButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.Id = 25;
            this.pageUpButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.pageUpButton.Name = "pageUpButton";
            // 
            // pageDownButton
            // 
            this.pageDownButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.Id = 26;
            this.pageDownButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.pageDownButton.Name = "pageDownButton";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 51;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ZoomAccelerationFactor = 1D;
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.Appearance.Image = global::ValviVik.ATR.Controls.Properties.Resources.count_32;
            this.repositoryItemImageEdit1.Appearance.Options.UseImage = true;
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Appearance.Image = global::ValviVik.ATR.Controls.Properties.Resources.count_32;
            this.repositoryItemPictureEdit3.Appearance.Options.UseImage = true;
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            this.repositoryItemPictureEdit3.ZoomAccelerationFactor = 1D;
            // 
            // repositoryItemImageEdit2
            // 
            this.repositoryItemImageEdit2.AutoHeight = false;
            this.repositoryItemImageEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit2.Name = "repositoryItemImageEdit2";
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            this.repositoryItemPictureEdit4.ZoomAccelerationFactor = 1D;
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.SkinName = "Black";
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(1122, 789);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarEditItem imageItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem issueButton;
        private DevExpress.XtraBars.BarLargeButtonItem issueItemsButton;
        private DevExpress.XtraBars.BarLargeButtonItem returnButton;
        private DevExpress.XtraBars.BarLargeButtonItem returnItemsButton;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem reviewButton;
        private DevExpress.XtraBars.BarLargeButtonItem adminModeButton;
        private DevExpress.XtraBars.BarLargeButtonItem logoutButton;
        private DevExpress.XtraBars.BarLargeButtonItem reassignButton;
        private DevExpress.XtraBars.BarLargeButtonItem assignTagsButton;
        private DevExpress.XtraBars.BarStaticItem employeeStatusTextItem;
        private DevExpress.XtraBars.BarLargeButtonItem optionsButton;
        private DevExpress.XtraBars.BarStaticItem statusTextItem;
        private DevExpress.XtraBars.BarStaticItem versionText;
        private DevExpress.XtraBars.BarLargeButtonItem connectedButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem rfidDetailsButton;
        private DevExpress.XtraBars.BarLargeButtonItem catalogButton;
        private DevExpress.XtraBars.BarLargeButtonItem backButton;
        private DevExpress.XtraBars.BarLargeButtonItem forwardButton;
        private DevExpress.XtraBars.BarLargeButtonItem homeButton;
        private DevExpress.XtraBars.BarLargeButtonItem itemsOutButton;
        private DevExpress.XtraBars.BarLargeButtonItem allItemsInButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraBars.BarLargeButtonItem pinPasswordChangeButton;
        private DevExpress.XtraBars.BarLargeButtonItem transHistoryButton;
        private DevExpress.XtraBars.BarLargeButtonItem activeEmployeesButton;
        private DevExpress.XtraBars.BarLargeButtonItem findItemsButton;
        private DevExpress.XtraBars.BarLargeButtonItem notesButton;
        private DevExpress.XtraBars.BarLargeButtonItem reissueItemsButton;
        private DevExpress.XtraBars.BarLargeButtonItem foreignTagsButton;
        private DevExpress.XtraBars.BarLargeButtonItem countIndicatorButton;
        private DevExpress.XtraBars.BarLargeButtonItem batteryLevelButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraBars.BarStaticItem cribText;
        private DevExpress.XtraBars.BarStaticItem batteryLevelText;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem scanToolButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraBars.BarEditItem qrEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit5;
        private DevExpress.XtraBars.BarLargeButtonItem registerFingerprintButton;
    }
}
