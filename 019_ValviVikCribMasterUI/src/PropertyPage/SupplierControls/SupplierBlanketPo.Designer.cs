namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraLayout;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Views.Grid;

    partial class SupplierBlanketPo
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.siteDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.blanketPOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.blanketPOSiteIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.wxGrid1 = new WxGrid();
            this.altVendorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPopupItemNumber = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.expirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.inactiveBlanketPOCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.blanketPOGridLookupEdit = new ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit();
            this.lookupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridLookUpEdit1View = new WxGridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSiteID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSiteDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.vENDORBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOSiteIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOSiteIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.altVendorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupItemNumber)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inactiveBlanketPOCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOGridLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSiteID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSiteDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vENDORBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.siteDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.blanketPOSiteIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
            this.mainLayoutControl.Controls.Add(this.xtraTabControl1);
            this.mainLayoutControl.Controls.Add(this.textEditDescription);
            this.mainLayoutControl.Controls.Add(this.expirationDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.inactiveBlanketPOCheckEdit);
            this.mainLayoutControl.Controls.Add(this.blanketPOGridLookupEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(555, 583);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // siteDescriptionTextEdit
            // 
            this.siteDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blanketPOBindingSource, "SiteDescription", true));
            this.siteDescriptionTextEdit.Location = new System.Drawing.Point(279, 61);
            this.siteDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.siteDescriptionTextEdit.MenuManager = this.barManager1;
            this.siteDescriptionTextEdit.Name = "siteDescriptionTextEdit";
            this.siteDescriptionTextEdit.Properties.ReadOnly = true;
            this.siteDescriptionTextEdit.Size = new System.Drawing.Size(264, 20);
            this.siteDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.siteDescriptionTextEdit.TabIndex = 15;
            // 
            // blanketPOBindingSource
            // 
            this.blanketPOBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.BlanketPO);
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
            this.barItemAdd,
            this.barItemEdit,
            this.barItemDelete});
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Tools";
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add";
            this.barItemAdd.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_16;
            this.barItemAdd.Hint = "Add item";
            this.barItemAdd.Id = 0;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemEdit
            // 
            this.barItemEdit.Caption = "Edit";
            this.barItemEdit.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_16;
            this.barItemEdit.Hint = "View details";
            this.barItemEdit.Id = 1;
            this.barItemEdit.Name = "barItemEdit";
            this.barItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEdit_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_16;
            this.barItemDelete.Hint = "Remove item";
            this.barItemDelete.Id = 2;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(427, 85);
            this.standaloneBarDockControl1.Margin = new System.Windows.Forms.Padding(2);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(116, 31);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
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
            // blanketPOSiteIDPopupGridEdit
            // 
            this.blanketPOSiteIDPopupGridEdit.AutoMinPopupSize = true;
            this.blanketPOSiteIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.blanketPOSiteIDPopupGridEdit.ColumnNames = null;
            this.blanketPOSiteIDPopupGridEdit.ColumnProfileKey = "SITEPROFILE-POPUPGRIDEDIT";
            this.blanketPOSiteIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.blanketPOBindingSource, "BlanketPOSiteID", true));
            this.blanketPOSiteIDPopupGridEdit.DataSource = null;
            this.blanketPOSiteIDPopupGridEdit.DisplayMember = null;
            this.blanketPOSiteIDPopupGridEdit.DisplayText = null;
            this.blanketPOSiteIDPopupGridEdit.EditValue = null;
            this.blanketPOSiteIDPopupGridEdit.Filter = null;
            this.blanketPOSiteIDPopupGridEdit.Location = new System.Drawing.Point(121, 61);
            this.blanketPOSiteIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.blanketPOSiteIDPopupGridEdit.Name = "blanketPOSiteIDPopupGridEdit";
            this.blanketPOSiteIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.blanketPOSiteIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.blanketPOSiteIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.blanketPOSiteIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.blanketPOSiteIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.blanketPOSiteIDPopupGridEdit.Size = new System.Drawing.Size(154, 20);
            this.blanketPOSiteIDPopupGridEdit.StyleController = null;
            this.blanketPOSiteIDPopupGridEdit.TabIndex = 14;
            this.blanketPOSiteIDPopupGridEdit.TableName = "SITEPROFILE";
            this.blanketPOSiteIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(12, 120);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(531, 451);
            this.xtraTabControl1.TabIndex = 13;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.wxGrid1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(524, 422);
            this.xtraTabPage1.Text = "Blanket Order Items";
            // 
            // wxGrid1
            // 
            this.wxGrid1.DataSource = this.altVendorBindingSource;
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.wxGrid1.Location = new System.Drawing.Point(0, 0);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.Margin = new System.Windows.Forms.Padding(2);
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.MenuManager = this.barManager1;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupItemNumber});
            this.wxGrid1.Size = new System.Drawing.Size(524, 422);
            this.wxGrid1.TabIndex = 7;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = "ALTVENDOR";
            // 
            // altVendorBindingSource
            // 
            this.altVendorBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.AltVendor);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.wxGridView1.TableName = "AltVendor";
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            this.wxGridView1.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetColumnEdits);
            this.wxGridView1.TopRowChanged += new System.EventHandler(this.wxGridView1_TopRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Item Number";
            this.gridColumn1.FieldName = "ItemNumber";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 84;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Supplier Item #";
            this.gridColumn2.FieldName = "VendorItemNumber";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 96;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Expiration Date";
            this.gridColumn3.FieldName = "PriceExpiration";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 96;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Description1";
            this.gridColumn4.FieldName = "Description1";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 81;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Description2";
            this.gridColumn5.FieldName = "Description2";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 81;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Cost";
            this.gridColumn6.DisplayFormat.FormatString = "c4";
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn6.FieldName = "Cost";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 44;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Min Order";
            this.gridColumn7.FieldName = "MinOrder";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.gridColumn7.Width = 69;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Case Size";
            this.gridColumn8.FieldName = "CaseSize";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            this.gridColumn8.Width = 68;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "No.";
            this.gridColumn9.FieldName = "RecNumber";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemPopupItemNumber
            // 
            this.repositoryItemPopupItemNumber.AutoHeight = false;
            this.repositoryItemPopupItemNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupItemNumber.Name = "repositoryItemPopupItemNumber";
            this.repositoryItemPopupItemNumber.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.customFieldsPanel1);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(524, 422);
            this.xtraTabPage2.Text = "Custom Fields";
            // 
            // customFieldsPanel1
            // 
            this.customFieldsPanel1.AutoUpdateDatasource = false;
            this.customFieldsPanel1.DataSource = null;
            this.customFieldsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customFieldsPanel1.Location = new System.Drawing.Point(0, 0);
            this.customFieldsPanel1.MainLayoutControl = null;
            this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.customFieldsPanel1.Name = "customFieldsPanel1";
            this.customFieldsPanel1.Size = new System.Drawing.Size(524, 422);
            this.customFieldsPanel1.TabIndex = 6;
            this.customFieldsPanel1.TableName = "BlanketPO";
            this.customFieldsPanel1.VisibilityIndex = CustomFieldVisibility.Supplier;
            // 
            // textEditDescription
            // 
            this.textEditDescription.Location = new System.Drawing.Point(12, 12);
            this.textEditDescription.Margin = new System.Windows.Forms.Padding(2);
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.ReadOnly = true;
            this.textEditDescription.Size = new System.Drawing.Size(531, 20);
            this.textEditDescription.StyleController = this.mainLayoutControl;
            this.textEditDescription.TabIndex = 12;
            // 
            // expirationDateDateEdit
            // 
            this.expirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blanketPOBindingSource, "ExpirationDate", true));
            this.expirationDateDateEdit.EditValue = null;
            this.expirationDateDateEdit.Location = new System.Drawing.Point(121, 85);
            this.expirationDateDateEdit.Margin = new System.Windows.Forms.Padding(2);
            this.expirationDateDateEdit.Name = "expirationDateDateEdit";
            this.expirationDateDateEdit.Properties.AllowNullInput = DefaultBoolean.True;
            this.expirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.expirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.expirationDateDateEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.expirationDateDateEdit_Properties_ButtonClick);
            this.expirationDateDateEdit.Size = new System.Drawing.Size(103, 20);
            this.expirationDateDateEdit.StyleController = this.mainLayoutControl;
            this.expirationDateDateEdit.TabIndex = 11;
            // 
            // inactiveBlanketPOCheckEdit
            // 
            this.inactiveBlanketPOCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blanketPOBindingSource, "BlanketPOInactive", true));
            this.inactiveBlanketPOCheckEdit.Location = new System.Drawing.Point(228, 85);
            this.inactiveBlanketPOCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.inactiveBlanketPOCheckEdit.Name = "inactiveBlanketPOCheckEdit";
            this.inactiveBlanketPOCheckEdit.Properties.Caption = "Remove from active list";
            this.inactiveBlanketPOCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.inactiveBlanketPOCheckEdit.Size = new System.Drawing.Size(195, 19);
            this.inactiveBlanketPOCheckEdit.StyleController = this.mainLayoutControl;
            this.inactiveBlanketPOCheckEdit.TabIndex = 10;
            // 
            // blanketPOGridLookupEdit
            // 
            this.blanketPOGridLookupEdit.Location = new System.Drawing.Point(121, 36);
            this.blanketPOGridLookupEdit.Margin = new System.Windows.Forms.Padding(2);
            this.blanketPOGridLookupEdit.Name = "blanketPOGridLookupEdit";
            this.blanketPOGridLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Add Blanket PO", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Delete Blanket PO", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Copy Blanket PO", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.blanketPOGridLookupEdit.Properties.DataSource = this.lookupBindingSource;
            this.blanketPOGridLookupEdit.Properties.NullText = "<None>";
            this.blanketPOGridLookupEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.blanketPOGridLookupEdit.Properties.View = this.wxGridLookUpEdit1View;
            this.blanketPOGridLookupEdit.Size = new System.Drawing.Size(422, 21);
            this.blanketPOGridLookupEdit.StyleController = this.mainLayoutControl;
            this.blanketPOGridLookupEdit.TabIndex = 9;
            this.blanketPOGridLookupEdit.TabStop = false;
            this.blanketPOGridLookupEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.blanketPOGridLookupEdit_Closed);
            this.blanketPOGridLookupEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.blanketPOGridLookupEdit_ButtonClick);
            this.blanketPOGridLookupEdit.Validated += new System.EventHandler(this.blanketPOGridLookupEdit_Validated);
            // 
            // wxGridLookUpEdit1View
            // 
            this.wxGridLookUpEdit1View.BestFitMaxRowCount = 50;
            this.wxGridLookUpEdit1View.ColumnProfileKey = null;
            this.wxGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.wxGridLookUpEdit1View.Name = "wxGridLookUpEdit1View";
            this.wxGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.wxGridLookUpEdit1View.OptionsView.ColumnAutoWidth = false;
            this.wxGridLookUpEdit1View.OptionsView.ShowDetailButtons = false;
            this.wxGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.wxGridLookUpEdit1View.TableName = null;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.layoutControlItem1,
            this.layoutItemSiteID,
            this.layoutItemSiteDescription,
            this.layoutControlItem6});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(555, 583);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.blanketPOGridLookupEdit;
            this.layoutControlItem4.CustomizationFormText = "Blanket Order Number";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(535, 25);
            this.layoutControlItem4.Text = "Blanket Order Number";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.inactiveBlanketPOCheckEdit;
            this.layoutControlItem5.CustomizationFormText = "Inactive Blanket PO:";
            this.layoutControlItem5.Location = new System.Drawing.Point(216, 73);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(199, 35);
            this.layoutControlItem5.Text = "Inactive Blanket PO:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textEditDescription;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(535, 24);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.xtraTabControl1;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 108);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(535, 455);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.standaloneBarDockControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(415, 73);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(120, 35);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutItemSiteID
            // 
            this.layoutItemSiteID.Control = this.blanketPOSiteIDPopupGridEdit;
            this.layoutItemSiteID.CustomizationFormText = "Site ID:";
            this.layoutItemSiteID.Location = new System.Drawing.Point(0, 49);
            this.layoutItemSiteID.Name = "layoutItemSiteID";
            this.layoutItemSiteID.Size = new System.Drawing.Size(267, 24);
            this.layoutItemSiteID.Text = "Site ID:";
            this.layoutItemSiteID.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutItemSiteDescription
            // 
            this.layoutItemSiteDescription.Control = this.siteDescriptionTextEdit;
            this.layoutItemSiteDescription.CustomizationFormText = "Site Description:";
            this.layoutItemSiteDescription.Location = new System.Drawing.Point(267, 49);
            this.layoutItemSiteDescription.Name = "layoutItemSiteDescription";
            this.layoutItemSiteDescription.Size = new System.Drawing.Size(268, 24);
            this.layoutItemSiteDescription.Text = "Site Description:";
            this.layoutItemSiteDescription.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSiteDescription.TextToControlDistance = 0;
            this.layoutItemSiteDescription.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.expirationDateDateEdit;
            this.layoutControlItem6.CustomizationFormText = "Expiration Date:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(216, 35);
            this.layoutControlItem6.Text = "Expiration Date:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(106, 13);
            // 
            // vENDORBindingSource
            // 
            this.vENDORBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.VENDOR);
            // 
            // SupplierBlanketPo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SupplierBlanketPo";
            this.Size = new System.Drawing.Size(555, 583);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siteDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOSiteIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOSiteIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.altVendorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupItemNumber)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inactiveBlanketPOCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blanketPOGridLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSiteID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSiteDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vENDORBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Designer variables

        private LayoutControl mainLayoutControl;
        private BindingSource vENDORBindingSource;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private ValviVik.CribMaster.UI.Controls.CustomFieldsPanel customFieldsPanel1;
        private BindingSource blanketPOBindingSource;
        private LayoutControlItem layoutControlItem4;
        private CheckEdit inactiveBlanketPOCheckEdit;
        private LayoutControlItem layoutControlItem5;
        private DateEdit expirationDateDateEdit;
        private LayoutControlItem layoutControlItem6;
        private TextEdit textEditDescription;
        private LayoutControlItem layoutControlItem2;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupItemNumber;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private BindingSource altVendorBindingSource;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarButtonItem barItemAdd;
        private DevExpress.XtraBars.BarButtonItem barItemEdit;
        private DevExpress.XtraBars.BarButtonItem barItemDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit blanketPOSiteIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSiteID;
        private TextEdit siteDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSiteDescription;
        private ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit blanketPOGridLookupEdit;
        private WxGridView wxGridLookUpEdit1View;
        private BindingSource lookupBindingSource;
        private GridColumn gridColumn9;
        #endregion
    }
}
