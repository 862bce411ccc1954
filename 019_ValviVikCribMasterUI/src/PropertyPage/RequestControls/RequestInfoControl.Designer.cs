using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.RequestControls
{
    partial class RequestInfoControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.reqAllowChangeOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requestBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barItemProperties = new DevExpress.XtraBars.BarButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSearchPrev = new DevExpress.XtraBars.BarButtonItem();
            this.barItemRelease = new DevExpress.XtraBars.BarButtonItem();
            this.barItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.barItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.barItemToggleSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barItemClearAll = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSplit = new DevExpress.XtraBars.BarButtonItem();
            this.barItemStatus = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.reqOriginalReqNoButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.clearRemarkButton = new DevExpress.XtraEditors.SimpleButton();
            this.addRemarkButton = new DevExpress.XtraEditors.SimpleButton();
            this.reqRemPrivateOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requestRemarkHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reqRemDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reqRemEmployeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqRemEmployeeIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqRemarkTextMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.lastApprovalDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.routeWithApprovalCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.reqStatusNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.assignedToNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqAssignedToIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.lazyChildrenGridControl1 = new ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl();
            this.reqCreatedByIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
            this.userFieldsControl1 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
            this.reqRequiredDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reqDeliverToTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqResearcherIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.reqRequestorIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.reqApproverIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.approverNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requestorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqStatusDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reqCreatedDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.createdByNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.researcherNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reqNoTextEdit = new ValviVik.CribMaster.UI.Controls.AutoNumberTextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupRemarks = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupCostCenters = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupCustom = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAllowChanges = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.returnToCribLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reqAllowChangeOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqOriginalReqNoButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemPrivateOptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestRemarkHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemarkTextMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastApprovalDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeWithApprovalCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusNoLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqAssignedToIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqAssignedToIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedByIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequiredDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequiredDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDeliverToTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqResearcherIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqResearcherIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequestorIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequestorIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqApproverIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqApproverIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approverNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.researcherNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCostCenters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAllowChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.returnToCribLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemLookUpEdit3
            // 
            this.repositoryItemLookUpEdit3.AutoHeight = false;
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit3.DisplayMember = "Value";
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            this.repositoryItemLookUpEdit3.ValueMember = "Key";
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.reqAllowChangeOptionCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqOriginalReqNoButtonEdit);
            this.mainLayoutControl.Controls.Add(this.clearRemarkButton);
            this.mainLayoutControl.Controls.Add(this.addRemarkButton);
            this.mainLayoutControl.Controls.Add(this.reqRemPrivateOptionCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemEmployeeNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemEmployeeIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqRemarkTextMemoEdit);
            this.mainLayoutControl.Controls.Add(this.lastApprovalDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.routeWithApprovalCheckEdit);
            this.mainLayoutControl.Controls.Add(this.reqStatusNoLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
            this.mainLayoutControl.Controls.Add(this.assignedToNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqAssignedToIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.lazyChildrenGridControl1);
            this.mainLayoutControl.Controls.Add(this.reqCreatedByIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.customFieldsPanel1);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.reqRequiredDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.reqDeliverToTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqResearcherIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reqRequestorIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reqApproverIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.approverNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.requestorNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqStatusDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.reqCreatedDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.createdByNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.researcherNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reqNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.returnToCribLookUpEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(660, 598);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // reqAllowChangeOptionCheckEdit
            // 
            this.reqAllowChangeOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqAllowChangeOption", true));
            this.reqAllowChangeOptionCheckEdit.Location = new System.Drawing.Point(24, 211);
            this.reqAllowChangeOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqAllowChangeOptionCheckEdit.MenuManager = this.barManager1;
            this.reqAllowChangeOptionCheckEdit.Name = "reqAllowChangeOptionCheckEdit";
            this.reqAllowChangeOptionCheckEdit.Properties.Caption = "Allow changes by requestor";
            this.reqAllowChangeOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.reqAllowChangeOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.reqAllowChangeOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.reqAllowChangeOptionCheckEdit.Size = new System.Drawing.Size(204, 19);
            this.reqAllowChangeOptionCheckEdit.StyleController = this.mainLayoutControl;
            this.reqAllowChangeOptionCheckEdit.TabIndex = 45;
            // 
            // requestBindingSource
            // 
            this.requestBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Request);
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
            this.barItemAdd,
            this.barItemDelete,
            this.barItemMoveUp,
            this.barItemMoveDown,
            this.barItemToggleSelect,
            this.barItemSelectAll,
            this.barItemClearAll,
            this.barItemSplit,
            this.barItemStatus,
            this.barItemRelease,
            this.barItemSearchPrev});
            this.barManager1.MaxItemId = 15;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSearchPrev),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRelease, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemToggleSelect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSplit),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barItemStatus, "", false, true, true, 236)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Custom 2";
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add";
            this.barItemAdd.Glyph = ValviVik.CribMaster.UI.Properties.Resources.folder_add_16;
            this.barItemAdd.Hint = "Add new request item";
            this.barItemAdd.Id = 1;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemProperties
            // 
            this.barItemProperties.Caption = "Properties";
            this.barItemProperties.Glyph = ValviVik.CribMaster.UI.Properties.Resources.edit_info_16;
            this.barItemProperties.Hint = "Edit request item properties";
            this.barItemProperties.Id = 0;
            this.barItemProperties.Name = "barItemProperties";
            this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = ValviVik.CribMaster.UI.Properties.Resources.close_16;
            this.barItemDelete.Hint = "Delete request line item";
            this.barItemDelete.Id = 2;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // barItemSearchPrev
            // 
            this.barItemSearchPrev.Caption = "Search";
            this.barItemSearchPrev.Glyph = ValviVik.CribMaster.UI.Properties.Resources.insert_row_zoom_16;
            this.barItemSearchPrev.Hint = "Search Previous Requests";
            this.barItemSearchPrev.Id = 14;
            this.barItemSearchPrev.Name = "barItemSearchPrev";
            this.barItemSearchPrev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSearchPrev_ItemClick);
            // 
            // barItemRelease
            // 
            this.barItemRelease.Caption = "Release";
            this.barItemRelease.Glyph = ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_ok_16;
            this.barItemRelease.Hint = "Release request to purchasing";
            this.barItemRelease.Id = 13;
            this.barItemRelease.Name = "barItemRelease";
            this.barItemRelease.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRelease_ItemClick);
            // 
            // barItemMoveUp
            // 
            this.barItemMoveUp.Caption = "Move Up";
            this.barItemMoveUp.Glyph = ValviVik.CribMaster.UI.Properties.Resources.list_up_16;
            this.barItemMoveUp.Hint = "Move entry up in sequence";
            this.barItemMoveUp.Id = 3;
            this.barItemMoveUp.Name = "barItemMoveUp";
            this.barItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveUp_ItemClick);
            // 
            // barItemMoveDown
            // 
            this.barItemMoveDown.Caption = "Move Down";
            this.barItemMoveDown.Glyph = ValviVik.CribMaster.UI.Properties.Resources.list_down_16;
            this.barItemMoveDown.Hint = "Move entry down in sequence";
            this.barItemMoveDown.Id = 4;
            this.barItemMoveDown.Name = "barItemMoveDown";
            this.barItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveDown_ItemClick);
            // 
            // barItemToggleSelect
            // 
            this.barItemToggleSelect.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemToggleSelect.Caption = "Toggle";
            this.barItemToggleSelect.Glyph = ValviVik.CribMaster.UI.Properties.Resources.tools_ok_16;
            this.barItemToggleSelect.Hint = "Toggle multi-select mode";
            this.barItemToggleSelect.Id = 5;
            this.barItemToggleSelect.Name = "barItemToggleSelect";
            this.barItemToggleSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemToggleSelect_ItemClick);
            // 
            // barItemSelectAll
            // 
            this.barItemSelectAll.Caption = "Select All";
            this.barItemSelectAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_ok_16;
            this.barItemSelectAll.Hint = "Select all the items";
            this.barItemSelectAll.Id = 6;
            this.barItemSelectAll.Name = "barItemSelectAll";
            this.barItemSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSelectAll_ItemClick);
            // 
            // barItemClearAll
            // 
            this.barItemClearAll.Caption = "Clear All";
            this.barItemClearAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_remove_16;
            this.barItemClearAll.Hint = "Clear the selection from all the items";
            this.barItemClearAll.Id = 7;
            this.barItemClearAll.Name = "barItemClearAll";
            this.barItemClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearAll_ItemClick);
            // 
            // barItemSplit
            // 
            this.barItemSplit.Caption = "Split";
            this.barItemSplit.Glyph = ValviVik.CribMaster.UI.Properties.Resources.split_16;
            this.barItemSplit.Hint = "Split the order, moving the selected items to a copy of the order";
            this.barItemSplit.Id = 8;
            this.barItemSplit.Name = "barItemSplit";
            this.barItemSplit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSplit_ItemClick);
            // 
            // barItemStatus
            // 
            this.barItemStatus.Caption = "Type";
            this.barItemStatus.Edit = this.repositoryItemLookUpEdit1;
            this.barItemStatus.EditWidth = 200;
            this.barItemStatus.Id = 12;
            this.barItemStatus.Name = "barItemStatus";
            this.barItemStatus.EditValueChanged += new System.EventHandler(this.barItemStatus_EditValueChanged);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Value";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "(unchanged)";
            this.repositoryItemLookUpEdit1.ValueMember = "Key";
            this.repositoryItemLookUpEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemLookUpEdit1_ButtonClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(12, 475);
            this.standaloneBarDockControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(609, 30);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // reqOriginalReqNoButtonEdit
            // 
            this.reqOriginalReqNoButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqOriginalReqNo", true));
            this.reqOriginalReqNoButtonEdit.Location = new System.Drawing.Point(600, 12);
            this.reqOriginalReqNoButtonEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqOriginalReqNoButtonEdit.MenuManager = this.barManager1;
            this.reqOriginalReqNoButtonEdit.Name = "reqOriginalReqNoButtonEdit";
            this.reqOriginalReqNoButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.reqOriginalReqNoButtonEdit.Properties.ReadOnly = true;
            this.reqOriginalReqNoButtonEdit.Size = new System.Drawing.Size(50, 20);
            this.reqOriginalReqNoButtonEdit.StyleController = this.mainLayoutControl;
            this.reqOriginalReqNoButtonEdit.TabIndex = 41;
            this.reqOriginalReqNoButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqOriginalReqNoButtonEdit_ButtonClick);
            // 
            // clearRemarkButton
            // 
            this.clearRemarkButton.Image = ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
            this.clearRemarkButton.Location = new System.Drawing.Point(495, 338);
            this.clearRemarkButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.clearRemarkButton.Name = "clearRemarkButton";
            this.clearRemarkButton.Size = new System.Drawing.Size(131, 22);
            this.clearRemarkButton.StyleController = this.mainLayoutControl;
            this.clearRemarkButton.TabIndex = 39;
            this.clearRemarkButton.Text = "Clear";
            this.clearRemarkButton.Click += new System.EventHandler(this.clearRemarkButton_Click);
            // 
            // addRemarkButton
            // 
            this.addRemarkButton.Image = ValviVik.CribMaster.UI.Properties.Resources.add_16;
            this.addRemarkButton.Location = new System.Drawing.Point(495, 312);
            this.addRemarkButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addRemarkButton.Name = "addRemarkButton";
            this.addRemarkButton.Size = new System.Drawing.Size(131, 22);
            this.addRemarkButton.StyleController = this.mainLayoutControl;
            this.addRemarkButton.TabIndex = 38;
            this.addRemarkButton.Text = "Add";
            this.addRemarkButton.Click += new System.EventHandler(this.addRemarkButton_Click);
            // 
            // reqRemPrivateOptionCheckEdit
            // 
            this.reqRemPrivateOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemPrivateOption", true));
            this.reqRemPrivateOptionCheckEdit.Location = new System.Drawing.Point(266, 427);
            this.reqRemPrivateOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemPrivateOptionCheckEdit.MenuManager = this.barManager1;
            this.reqRemPrivateOptionCheckEdit.Name = "reqRemPrivateOptionCheckEdit";
            this.reqRemPrivateOptionCheckEdit.Properties.Caption = "Private";
            this.reqRemPrivateOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.reqRemPrivateOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.reqRemPrivateOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.reqRemPrivateOptionCheckEdit.Size = new System.Drawing.Size(225, 19);
            this.reqRemPrivateOptionCheckEdit.StyleController = this.mainLayoutControl;
            this.reqRemPrivateOptionCheckEdit.TabIndex = 37;
            // 
            // requestRemarkHistoryBindingSource
            // 
            this.requestRemarkHistoryBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.RequestRemarkHistory);
            // 
            // reqRemDateDateEdit
            // 
            this.reqRemDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemDate", true));
            this.reqRemDateDateEdit.EditValue = null;
            this.reqRemDateDateEdit.Location = new System.Drawing.Point(109, 427);
            this.reqRemDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemDateDateEdit.MenuManager = this.barManager1;
            this.reqRemDateDateEdit.Name = "reqRemDateDateEdit";
            this.reqRemDateDateEdit.Properties.ReadOnly = true;
            this.reqRemDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reqRemDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqRemDateDateEdit.Size = new System.Drawing.Size(153, 20);
            this.reqRemDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqRemDateDateEdit.TabIndex = 36;
            // 
            // reqRemEmployeeNameTextEdit
            // 
            this.reqRemEmployeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemEmployeeName", true));
            this.reqRemEmployeeNameTextEdit.Location = new System.Drawing.Point(178, 403);
            this.reqRemEmployeeNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemEmployeeNameTextEdit.MenuManager = this.barManager1;
            this.reqRemEmployeeNameTextEdit.Name = "reqRemEmployeeNameTextEdit";
            this.reqRemEmployeeNameTextEdit.Properties.ReadOnly = true;
            this.reqRemEmployeeNameTextEdit.Size = new System.Drawing.Size(313, 20);
            this.reqRemEmployeeNameTextEdit.StyleController = this.mainLayoutControl;
            this.reqRemEmployeeNameTextEdit.TabIndex = 35;
            // 
            // reqRemEmployeeIDTextEdit
            // 
            this.reqRemEmployeeIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemEmployeeID", true));
            this.reqRemEmployeeIDTextEdit.Location = new System.Drawing.Point(109, 403);
            this.reqRemEmployeeIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemEmployeeIDTextEdit.MenuManager = this.barManager1;
            this.reqRemEmployeeIDTextEdit.Name = "reqRemEmployeeIDTextEdit";
            this.reqRemEmployeeIDTextEdit.Properties.ReadOnly = true;
            this.reqRemEmployeeIDTextEdit.Size = new System.Drawing.Size(65, 20);
            this.reqRemEmployeeIDTextEdit.StyleController = this.mainLayoutControl;
            this.reqRemEmployeeIDTextEdit.TabIndex = 34;
            // 
            // reqRemarkTextMemoEdit
            // 
            this.reqRemarkTextMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestRemarkHistoryBindingSource, "ReqRemarkText", true));
            this.reqRemarkTextMemoEdit.Location = new System.Drawing.Point(36, 312);
            this.reqRemarkTextMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRemarkTextMemoEdit.MenuManager = this.barManager1;
            this.reqRemarkTextMemoEdit.MinimumSize = new System.Drawing.Size(0, 57);
            this.reqRemarkTextMemoEdit.Name = "reqRemarkTextMemoEdit";
            this.reqRemarkTextMemoEdit.Size = new System.Drawing.Size(455, 87);
            this.reqRemarkTextMemoEdit.StyleController = this.mainLayoutControl;
            this.reqRemarkTextMemoEdit.TabIndex = 33;
            // 
            // lastApprovalDescriptionTextEdit
            // 
            this.lastApprovalDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "LastApprovalDescription", true));
            this.lastApprovalDescriptionTextEdit.Location = new System.Drawing.Point(305, 188);
            this.lastApprovalDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lastApprovalDescriptionTextEdit.MenuManager = this.barManager1;
            this.lastApprovalDescriptionTextEdit.Name = "lastApprovalDescriptionTextEdit";
            this.lastApprovalDescriptionTextEdit.Properties.ReadOnly = true;
            this.lastApprovalDescriptionTextEdit.Size = new System.Drawing.Size(333, 20);
            this.lastApprovalDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.lastApprovalDescriptionTextEdit.TabIndex = 31;
            // 
            // routeWithApprovalCheckEdit
            // 
            this.routeWithApprovalCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ApproveRequest", true));
            this.routeWithApprovalCheckEdit.Location = new System.Drawing.Point(24, 188);
            this.routeWithApprovalCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.routeWithApprovalCheckEdit.MenuManager = this.barManager1;
            this.routeWithApprovalCheckEdit.Name = "routeWithApprovalCheckEdit";
            this.routeWithApprovalCheckEdit.Properties.Caption = "Approve Request";
            this.routeWithApprovalCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.routeWithApprovalCheckEdit.Size = new System.Drawing.Size(204, 19);
            this.routeWithApprovalCheckEdit.StyleController = this.mainLayoutControl;
            this.routeWithApprovalCheckEdit.TabIndex = 29;
            // 
            // reqStatusNoLookUpEdit
            // 
            this.reqStatusNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqStatusNo", true));
            this.reqStatusNoLookUpEdit.Location = new System.Drawing.Point(179, 12);
            this.reqStatusNoLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqStatusNoLookUpEdit.MenuManager = this.barManager1;
            this.reqStatusNoLookUpEdit.MinimumSize = new System.Drawing.Size(90, 0);
            this.reqStatusNoLookUpEdit.Name = "reqStatusNoLookUpEdit";
            this.reqStatusNoLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.reqStatusNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reqStatusNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status")});
            this.reqStatusNoLookUpEdit.Properties.DisplayMember = "Value";
            this.reqStatusNoLookUpEdit.Properties.NullText = "";
            this.reqStatusNoLookUpEdit.Properties.ValueMember = "Key";
            this.reqStatusNoLookUpEdit.Size = new System.Drawing.Size(90, 20);
            this.reqStatusNoLookUpEdit.StyleController = this.mainLayoutControl;
            this.reqStatusNoLookUpEdit.TabIndex = 27;
            this.reqStatusNoLookUpEdit.Validated += new System.EventHandler(this.reqStatusNoLookUpEdit_Validated);
            // 
            // assignedToNameTextEdit
            // 
            this.assignedToNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "AssignedToName", true));
            this.assignedToNameTextEdit.Location = new System.Drawing.Point(232, 164);
            this.assignedToNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.assignedToNameTextEdit.Name = "assignedToNameTextEdit";
            this.assignedToNameTextEdit.Properties.ReadOnly = true;
            this.assignedToNameTextEdit.Size = new System.Drawing.Size(406, 20);
            this.assignedToNameTextEdit.StyleController = this.mainLayoutControl;
            this.assignedToNameTextEdit.TabIndex = 26;
            // 
            // reqAssignedToIDPopupGridEdit
            // 
            this.reqAssignedToIDPopupGridEdit.AutoMinPopupSize = true;
            this.reqAssignedToIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqAssignedToIDPopupGridEdit.ColumnNames = null;
            this.reqAssignedToIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.reqAssignedToIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestBindingSource, "ReqAssignedToID", true));
            this.reqAssignedToIDPopupGridEdit.DataSource = null;
            this.reqAssignedToIDPopupGridEdit.DisplayMember = null;
            this.reqAssignedToIDPopupGridEdit.DisplayText = null;
            this.reqAssignedToIDPopupGridEdit.EditValue = null;
            this.reqAssignedToIDPopupGridEdit.Filter = null;
            this.reqAssignedToIDPopupGridEdit.Location = new System.Drawing.Point(97, 164);
            this.reqAssignedToIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqAssignedToIDPopupGridEdit.Name = "reqAssignedToIDPopupGridEdit";
            this.reqAssignedToIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqAssignedToIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqAssignedToIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqAssignedToIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqAssignedToIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqAssignedToIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqAssignedToIDPopupGridEdit.Size = new System.Drawing.Size(131, 20);
            this.reqAssignedToIDPopupGridEdit.StyleController = null;
            this.reqAssignedToIDPopupGridEdit.TabIndex = 25;
            this.reqAssignedToIDPopupGridEdit.TableName = "EMPLOYEE";
            this.reqAssignedToIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // lazyChildrenGridControl1
            // 
            this.lazyChildrenGridControl1.AllowNew = false;
            // 
            // 
            // 
            this.lazyChildrenGridControl1.GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lazyChildrenGridControl1.GridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.Location = new System.Drawing.Point(0, 0);
            this.lazyChildrenGridControl1.GridControl.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.MasterDetailMode = false;
            this.lazyChildrenGridControl1.GridControl.Name = "gridControl";
            this.lazyChildrenGridControl1.GridControl.Size = new System.Drawing.Size(638, 150);
            this.lazyChildrenGridControl1.GridControl.TabIndex = 1;
            this.lazyChildrenGridControl1.GridControl.ViewName = null;
            this.lazyChildrenGridControl1.ListProperty = "RequestDetailList";
            this.lazyChildrenGridControl1.Location = new System.Drawing.Point(12, 509);
            this.lazyChildrenGridControl1.MainLayoutControl = null;
            this.lazyChildrenGridControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lazyChildrenGridControl1.MinimumSize = new System.Drawing.Size(0, 150);
            this.lazyChildrenGridControl1.Name = "lazyChildrenGridControl1";
            this.lazyChildrenGridControl1.ReadOnly = false;
            this.lazyChildrenGridControl1.Size = new System.Drawing.Size(638, 150);
            this.lazyChildrenGridControl1.TabIndex = 24;
            this.lazyChildrenGridControl1.VisibilityIndex = 0;
            // 
            // reqCreatedByIDTextEdit
            // 
            this.reqCreatedByIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqCreatedByID", true));
            this.reqCreatedByIDTextEdit.Location = new System.Drawing.Point(406, 36);
            this.reqCreatedByIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqCreatedByIDTextEdit.Name = "reqCreatedByIDTextEdit";
            this.reqCreatedByIDTextEdit.Properties.ReadOnly = true;
            this.reqCreatedByIDTextEdit.Size = new System.Drawing.Size(54, 20);
            this.reqCreatedByIDTextEdit.StyleController = this.mainLayoutControl;
            this.reqCreatedByIDTextEdit.TabIndex = 23;
            // 
            // customFieldsPanel1
            // 
            this.customFieldsPanel1.AutoUpdateDatasource = true;
            this.customFieldsPanel1.DataSource = null;
            this.customFieldsPanel1.Location = new System.Drawing.Point(36, 312);
            this.customFieldsPanel1.MainLayoutControl = null;
            this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.customFieldsPanel1.Name = "customFieldsPanel1";
            this.customFieldsPanel1.Size = new System.Drawing.Size(590, 135);
            this.customFieldsPanel1.TabIndex = 21;
            this.customFieldsPanel1.TableName = null;
            this.customFieldsPanel1.VisibilityIndex = 0;
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnableDynamicFilter = false;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(36, 312);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 125);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 125);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(590, 125);
            this.userFieldsControl1.TabIndex = 20;
            this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.Request;
            this.userFieldsControl1.UserTableContextIndex = 3;
            this.userFieldsControl1.VisibilityIndex = 0;
            // 
            // reqRequiredDateDateEdit
            // 
            this.reqRequiredDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqRequiredDate", true));
            this.reqRequiredDateDateEdit.EditValue = null;
            this.reqRequiredDateDateEdit.Location = new System.Drawing.Point(85, 108);
            this.reqRequiredDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRequiredDateDateEdit.Name = "reqRequiredDateDateEdit";
            this.reqRequiredDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reqRequiredDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqRequiredDateDateEdit.Size = new System.Drawing.Size(69, 20);
            this.reqRequiredDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqRequiredDateDateEdit.TabIndex = 18;
            // 
            // reqDeliverToTextEdit
            // 
            this.reqDeliverToTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqDeliverTo", true));
            this.reqDeliverToTextEdit.Location = new System.Drawing.Point(85, 84);
            this.reqDeliverToTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqDeliverToTextEdit.Name = "reqDeliverToTextEdit";
            this.reqDeliverToTextEdit.Size = new System.Drawing.Size(565, 20);
            this.reqDeliverToTextEdit.StyleController = this.mainLayoutControl;
            this.reqDeliverToTextEdit.TabIndex = 17;
            // 
            // reqResearcherIDPopupGridEdit
            // 
            this.reqResearcherIDPopupGridEdit.AutoMinPopupSize = true;
            this.reqResearcherIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqResearcherIDPopupGridEdit.ColumnNames = null;
            this.reqResearcherIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.reqResearcherIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestBindingSource, "ReqResearcherID", true));
            this.reqResearcherIDPopupGridEdit.DataSource = null;
            this.reqResearcherIDPopupGridEdit.DisplayMember = null;
            this.reqResearcherIDPopupGridEdit.DisplayText = null;
            this.reqResearcherIDPopupGridEdit.EditValue = null;
            this.reqResearcherIDPopupGridEdit.Filter = null;
            this.reqResearcherIDPopupGridEdit.Location = new System.Drawing.Point(85, 60);
            this.reqResearcherIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqResearcherIDPopupGridEdit.Name = "reqResearcherIDPopupGridEdit";
            this.reqResearcherIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqResearcherIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Route To", null, null, true)});
            this.reqResearcherIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqResearcherIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqResearcherIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqResearcherIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqResearcherIDPopupGridEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqApproverIDPopupGridEdit_Properties_ButtonClick);
            this.reqResearcherIDPopupGridEdit.Size = new System.Drawing.Size(131, 20);
            this.reqResearcherIDPopupGridEdit.StyleController = null;
            this.reqResearcherIDPopupGridEdit.TabIndex = 16;
            this.reqResearcherIDPopupGridEdit.TableName = "EMPLOYEE";
            this.reqResearcherIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqResearcherIDPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.reqResearcherIDPopupGridEdit_GetDataEvent);
            this.reqResearcherIDPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.reqResearcherIDPopupGridEdit_OnGetForceReload);
            // 
            // reqRequestorIDPopupGridEdit
            // 
            this.reqRequestorIDPopupGridEdit.AutoMinPopupSize = true;
            this.reqRequestorIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqRequestorIDPopupGridEdit.ColumnNames = null;
            this.reqRequestorIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.reqRequestorIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestBindingSource, "ReqRequestorID", true));
            this.reqRequestorIDPopupGridEdit.DataSource = null;
            this.reqRequestorIDPopupGridEdit.DisplayMember = null;
            this.reqRequestorIDPopupGridEdit.DisplayText = null;
            this.reqRequestorIDPopupGridEdit.EditValue = null;
            this.reqRequestorIDPopupGridEdit.Filter = null;
            this.reqRequestorIDPopupGridEdit.Location = new System.Drawing.Point(85, 36);
            this.reqRequestorIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqRequestorIDPopupGridEdit.Name = "reqRequestorIDPopupGridEdit";
            this.reqRequestorIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqRequestorIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Route", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Route to", null, null, true)});
            this.reqRequestorIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqRequestorIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqRequestorIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqRequestorIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqRequestorIDPopupGridEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqApproverIDPopupGridEdit_Properties_ButtonClick);
            this.reqRequestorIDPopupGridEdit.Size = new System.Drawing.Size(131, 20);
            this.reqRequestorIDPopupGridEdit.StyleController = null;
            this.reqRequestorIDPopupGridEdit.TabIndex = 15;
            this.reqRequestorIDPopupGridEdit.TableName = "EMPLOYEE";
            this.reqRequestorIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // reqApproverIDPopupGridEdit
            // 
            this.reqApproverIDPopupGridEdit.AutoMinPopupSize = true;
            this.reqApproverIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.reqApproverIDPopupGridEdit.ColumnNames = null;
            this.reqApproverIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.reqApproverIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.requestBindingSource, "ReqApproverID", true));
            this.reqApproverIDPopupGridEdit.DataSource = null;
            this.reqApproverIDPopupGridEdit.DisplayMember = null;
            this.reqApproverIDPopupGridEdit.DisplayText = null;
            this.reqApproverIDPopupGridEdit.EditValue = null;
            this.reqApproverIDPopupGridEdit.Filter = null;
            this.reqApproverIDPopupGridEdit.Location = new System.Drawing.Point(406, 60);
            this.reqApproverIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqApproverIDPopupGridEdit.Name = "reqApproverIDPopupGridEdit";
            this.reqApproverIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reqApproverIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Route To", null, null, true)});
            this.reqApproverIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reqApproverIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reqApproverIDPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(640, 582);
            this.reqApproverIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reqApproverIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqApproverIDPopupGridEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqApproverIDPopupGridEdit_Properties_ButtonClick);
            this.reqApproverIDPopupGridEdit.Size = new System.Drawing.Size(132, 20);
            this.reqApproverIDPopupGridEdit.StyleController = null;
            this.reqApproverIDPopupGridEdit.TabIndex = 14;
            this.reqApproverIDPopupGridEdit.TableName = "EMPLOYEE";
            this.reqApproverIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reqApproverIDPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.reqApproverIDPopupGridEdit_GetDataEvent);
            this.reqApproverIDPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.reqApproverIDPopupGridEdit_OnGetForceReload);
            // 
            // approverNameTextEdit
            // 
            this.approverNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ApproverName", true));
            this.approverNameTextEdit.Location = new System.Drawing.Point(542, 60);
            this.approverNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.approverNameTextEdit.Name = "approverNameTextEdit";
            this.approverNameTextEdit.Properties.ReadOnly = true;
            this.approverNameTextEdit.Size = new System.Drawing.Size(108, 20);
            this.approverNameTextEdit.StyleController = this.mainLayoutControl;
            this.approverNameTextEdit.TabIndex = 11;
            // 
            // requestorNameTextEdit
            // 
            this.requestorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "RequestorName", true));
            this.requestorNameTextEdit.Location = new System.Drawing.Point(220, 36);
            this.requestorNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.requestorNameTextEdit.Name = "requestorNameTextEdit";
            this.requestorNameTextEdit.Properties.ReadOnly = true;
            this.requestorNameTextEdit.Size = new System.Drawing.Size(109, 20);
            this.requestorNameTextEdit.StyleController = this.mainLayoutControl;
            this.requestorNameTextEdit.TabIndex = 9;
            // 
            // reqStatusDateDateEdit
            // 
            this.reqStatusDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqStatusDate", true));
            this.reqStatusDateDateEdit.EditValue = null;
            this.reqStatusDateDateEdit.Location = new System.Drawing.Point(473, 12);
            this.reqStatusDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqStatusDateDateEdit.Name = "reqStatusDateDateEdit";
            this.reqStatusDateDateEdit.Properties.ReadOnly = true;
            this.reqStatusDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reqStatusDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqStatusDateDateEdit.Size = new System.Drawing.Size(50, 20);
            this.reqStatusDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqStatusDateDateEdit.TabIndex = 8;
            // 
            // reqCreatedDateDateEdit
            // 
            this.reqCreatedDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqCreatedDate", true));
            this.reqCreatedDateDateEdit.EditValue = null;
            this.reqCreatedDateDateEdit.Location = new System.Drawing.Point(346, 12);
            this.reqCreatedDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqCreatedDateDateEdit.Name = "reqCreatedDateDateEdit";
            this.reqCreatedDateDateEdit.Properties.ReadOnly = true;
            this.reqCreatedDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.reqCreatedDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reqCreatedDateDateEdit.Size = new System.Drawing.Size(50, 20);
            this.reqCreatedDateDateEdit.StyleController = this.mainLayoutControl;
            this.reqCreatedDateDateEdit.TabIndex = 7;
            // 
            // createdByNameTextEdit
            // 
            this.createdByNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "CreatedByName", true));
            this.createdByNameTextEdit.Location = new System.Drawing.Point(464, 36);
            this.createdByNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.createdByNameTextEdit.Name = "createdByNameTextEdit";
            this.createdByNameTextEdit.Properties.ReadOnly = true;
            this.createdByNameTextEdit.Size = new System.Drawing.Size(186, 20);
            this.createdByNameTextEdit.StyleController = this.mainLayoutControl;
            this.createdByNameTextEdit.TabIndex = 12;
            // 
            // researcherNameTextEdit
            // 
            this.researcherNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ResearcherName", true));
            this.researcherNameTextEdit.Location = new System.Drawing.Point(220, 60);
            this.researcherNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.researcherNameTextEdit.Name = "researcherNameTextEdit";
            this.researcherNameTextEdit.Properties.ReadOnly = true;
            this.researcherNameTextEdit.Size = new System.Drawing.Size(109, 20);
            this.researcherNameTextEdit.StyleController = this.mainLayoutControl;
            this.researcherNameTextEdit.TabIndex = 10;
            // 
            // reqNoTextEdit
            // 
            this.reqNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqNo", true));
            this.reqNoTextEdit.Location = new System.Drawing.Point(85, 12);
            this.reqNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reqNoTextEdit.Name = "reqNoTextEdit";
            this.reqNoTextEdit.Properties.ReadOnly = true;
            this.reqNoTextEdit.Size = new System.Drawing.Size(50, 20);
            this.reqNoTextEdit.StyleController = this.mainLayoutControl;
            this.reqNoTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem10,
            this.layoutControlGroup3,
            this.layoutControlItem11,
            this.layoutControlItem8,
            this.layoutControlItem20,
            this.layoutControlItem9,
            this.layoutControlGroup4,
            this.emptySpaceItem1,
            this.layoutControlItem18,
            this.layoutControlItem23,
            this.layoutControlItem32,
            this.layoutControlItem31});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(662, 671);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.reqNoTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Request#:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(127, 24);
            this.layoutControlItem2.Text = "Request #:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.requestorNameTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Requestor Name:";
            this.layoutControlItem6.Location = new System.Drawing.Point(208, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(113, 24);
            this.layoutControlItem6.Text = "Requestor Name:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.researcherNameTextEdit;
            this.layoutControlItem7.CustomizationFormText = "Researcher Name:";
            this.layoutControlItem7.Location = new System.Drawing.Point(208, 48);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(113, 24);
            this.layoutControlItem7.Text = "Researcher Name:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.reqRequestorIDPopupGridEdit;
            this.layoutControlItem12.CustomizationFormText = "Requestor:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem12.Text = "Requestor:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.reqResearcherIDPopupGridEdit;
            this.layoutControlItem13.CustomizationFormText = "Researcher:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem13.Text = "Researcher:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.reqCreatedDateDateEdit;
            this.layoutControlItem4.CustomizationFormText = "Request Date:";
            this.layoutControlItem4.Location = new System.Drawing.Point(261, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(127, 24);
            this.layoutControlItem4.Text = "Request Date:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.reqStatusDateDateEdit;
            this.layoutControlItem5.CustomizationFormText = "Status Date:";
            this.layoutControlItem5.Location = new System.Drawing.Point(388, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(127, 24);
            this.layoutControlItem5.Text = "Status Date:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.reqDeliverToTextEdit;
            this.layoutControlItem14.CustomizationFormText = "Deliver To:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(642, 24);
            this.layoutControlItem14.Text = "Deliver To:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.reqRequiredDateDateEdit;
            this.layoutControlItem15.CustomizationFormText = "Required Date:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(146, 24);
            this.layoutControlItem15.Text = "Required:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lazyChildrenGridControl1;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 497);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(642, 154);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.ExpandButtonVisible = true;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 234);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(642, 229);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupRemarks;
            this.tabbedControlGroup1.SelectedTabPageIndex = 2;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(618, 185);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupCostCenters,
            this.layoutControlGroupCustom,
            this.layoutControlGroupRemarks});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroupRemarks
            // 
            this.layoutControlGroupRemarks.CustomizationFormText = "Remarks";
            this.layoutControlGroupRemarks.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem29,
            this.layoutControlItem28,
            this.layoutControlItem3,
            this.layoutControlItem30});
            this.layoutControlGroupRemarks.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupRemarks.Name = "layoutControlGroupRemarks";
            this.layoutControlGroupRemarks.Size = new System.Drawing.Size(594, 139);
            this.layoutControlGroupRemarks.Text = "Remarks";
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.reqRemarkTextMemoEdit;
            this.layoutControlItem25.CustomizationFormText = "Req Remark Text:";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(459, 91);
            this.layoutControlItem25.Text = "Req Remark Text:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.reqRemEmployeeIDTextEdit;
            this.layoutControlItem26.CustomizationFormText = "Employee:";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 91);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItem26.Text = "Employee:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.reqRemEmployeeNameTextEdit;
            this.layoutControlItem27.CustomizationFormText = "Req Rem Employee Name:";
            this.layoutControlItem27.Location = new System.Drawing.Point(142, 91);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(317, 24);
            this.layoutControlItem27.Text = "Req Rem Employee Name:";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.reqRemPrivateOptionCheckEdit;
            this.layoutControlItem29.CustomizationFormText = "Req Rem Private Option:";
            this.layoutControlItem29.Location = new System.Drawing.Point(230, 115);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItem29.Text = "Req Rem Private Option:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.reqRemDateDateEdit;
            this.layoutControlItem28.CustomizationFormText = "Date:";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 115);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem28.Text = "Date:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.addRemarkButton;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(459, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(135, 26);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.clearRemarkButton;
            this.layoutControlItem30.CustomizationFormText = "layoutControlItem30";
            this.layoutControlItem30.Location = new System.Drawing.Point(459, 26);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(135, 113);
            this.layoutControlItem30.Text = "layoutControlItem30";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextToControlDistance = 0;
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlGroupCostCenters
            // 
            this.layoutControlGroupCostCenters.CustomizationFormText = "Cost Centers";
            this.layoutControlGroupCostCenters.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem2});
            this.layoutControlGroupCostCenters.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupCostCenters.Name = "layoutControlGroupCostCenters";
            this.layoutControlGroupCostCenters.Size = new System.Drawing.Size(594, 139);
            this.layoutControlGroupCostCenters.Text = "Cost Centers";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.userFieldsControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(594, 129);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 129);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(594, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupCustom
            // 
            this.layoutControlGroupCustom.CustomizationFormText = "Custom Fields";
            this.layoutControlGroupCustom.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17});
            this.layoutControlGroupCustom.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupCustom.Name = "layoutControlGroupCustom";
            this.layoutControlGroupCustom.Size = new System.Drawing.Size(594, 139);
            this.layoutControlGroupCustom.Text = "Custom Fields";
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.customFieldsPanel1;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(594, 139);
            this.layoutControlItem17.Text = "layoutControlItem17";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.reqApproverIDPopupGridEdit;
            this.layoutControlItem11.CustomizationFormText = "Approver:";
            this.layoutControlItem11.Location = new System.Drawing.Point(321, 48);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(209, 24);
            this.layoutControlItem11.Text = "Approver:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.approverNameTextEdit;
            this.layoutControlItem8.CustomizationFormText = "Approver Name:";
            this.layoutControlItem8.Location = new System.Drawing.Point(530, 48);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(112, 24);
            this.layoutControlItem8.Text = "Approver Name:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.reqCreatedByIDTextEdit;
            this.layoutControlItem20.CustomizationFormText = "Created By:";
            this.layoutControlItem20.Location = new System.Drawing.Point(321, 24);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(131, 24);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.Text = "Created By:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.createdByNameTextEdit;
            this.layoutControlItem9.CustomizationFormText = "Created By Name:";
            this.layoutControlItem9.Location = new System.Drawing.Point(452, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(190, 24);
            this.layoutControlItem9.Text = "Created By Name:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "Route";
            this.layoutControlGroup4.ExpandButtonVisible = true;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem24,
            this.layoutControlItemAllowChanges});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 120);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(642, 114);
            this.layoutControlGroup4.Text = "Route";
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.reqAssignedToIDPopupGridEdit;
            this.layoutControlItem19.CustomizationFormText = "Assigned To:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem19.Text = "Assigned To:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.assignedToNameTextEdit;
            this.layoutControlItem21.CustomizationFormText = "Assigned To Name:";
            this.layoutControlItem21.Location = new System.Drawing.Point(208, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(410, 24);
            this.layoutControlItem21.Text = "Assigned To Name:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.routeWithApprovalCheckEdit;
            this.layoutControlItem22.CustomizationFormText = "Route With Approval:";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(208, 23);
            this.layoutControlItem22.Text = "Route With Approval:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.lastApprovalDescriptionTextEdit;
            this.layoutControlItem24.CustomizationFormText = "Last Approval:";
            this.layoutControlItem24.Location = new System.Drawing.Point(208, 24);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(410, 46);
            this.layoutControlItem24.Text = "Last Approval:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutControlItemAllowChanges
            // 
            this.layoutControlItemAllowChanges.Control = this.reqAllowChangeOptionCheckEdit;
            this.layoutControlItemAllowChanges.CustomizationFormText = "Req Allow Change Option:";
            this.layoutControlItemAllowChanges.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemAllowChanges.Name = "layoutControlItemAllowChanges";
            this.layoutControlItemAllowChanges.Size = new System.Drawing.Size(208, 23);
            this.layoutControlItemAllowChanges.Text = "Req Allow Change Option:";
            this.layoutControlItemAllowChanges.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAllowChanges.TextToControlDistance = 0;
            this.layoutControlItemAllowChanges.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(146, 96);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(314, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.standaloneBarDockControl1;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 463);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(642, 34);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.reqStatusNoLookUpEdit;
            this.layoutControlItem23.CustomizationFormText = "Status:";
            this.layoutControlItem23.Location = new System.Drawing.Point(127, 0);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(134, 24);
            this.layoutControlItem23.Text = "Status:";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(35, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.reqOriginalReqNoButtonEdit;
            this.layoutControlItem32.CustomizationFormText = "Orig. Req #";
            this.layoutControlItem32.Location = new System.Drawing.Point(515, 0);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(127, 24);
            this.layoutControlItem32.Text = "Orig. Req #";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(70, 13);
            this.layoutControlItem32.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.returnToCribLookUpEdit;
            this.layoutControlItem31.CustomizationFormText = "Crib";
            this.layoutControlItem31.Location = new System.Drawing.Point(460, 96);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(182, 24);
            this.layoutControlItem31.Text = "Crib";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(70, 13);
            // 
            // returnToCribLookUpEdit
            // 
            this.returnToCribLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.requestBindingSource, "ReqCrib", true));
            this.returnToCribLookUpEdit.Location = new System.Drawing.Point(545, 108);
            this.returnToCribLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.returnToCribLookUpEdit.MenuManager = this.barManager1;
            this.returnToCribLookUpEdit.Name = "returnToCribLookUpEdit";
            this.returnToCribLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.returnToCribLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.returnToCribLookUpEdit.Properties.DisplayMember = "CribMember";
            this.returnToCribLookUpEdit.Properties.NullText = "";
            this.returnToCribLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.returnToCribLookUpEdit.Properties.ValueMember = "CribMember";
            this.returnToCribLookUpEdit.Properties.View = this.gridLookUpEdit1View;
            this.returnToCribLookUpEdit.Size = new System.Drawing.Size(105, 20);
            this.returnToCribLookUpEdit.StyleController = this.mainLayoutControl;
            this.returnToCribLookUpEdit.TabIndex = 43;
            this.returnToCribLookUpEdit.TabStop = false;
            this.returnToCribLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.returnToCribLookUpEdit_ButtonClick);
            this.returnToCribLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.returnToCribLookUpEdit_CustomDisplayText);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // RequestInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RequestInfoControl";
            this.Size = new System.Drawing.Size(660, 598);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reqAllowChangeOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqOriginalReqNoButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemPrivateOptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestRemarkHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemEmployeeIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRemarkTextMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastApprovalDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeWithApprovalCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusNoLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedToNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqAssignedToIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqAssignedToIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedByIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequiredDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequiredDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqDeliverToTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqResearcherIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqResearcherIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequestorIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqRequestorIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqApproverIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqApproverIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approverNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqStatusDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqCreatedDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.researcherNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reqNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCostCenters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAllowChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.returnToCribLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqResearcherIDPopupGridEdit;
        private System.Windows.Forms.BindingSource requestBindingSource;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqRequestorIDPopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqApproverIDPopupGridEdit;
        private DevExpress.XtraEditors.TextEdit createdByNameTextEdit;
        private DevExpress.XtraEditors.TextEdit approverNameTextEdit;
        private DevExpress.XtraEditors.TextEdit researcherNameTextEdit;
        private DevExpress.XtraEditors.TextEdit requestorNameTextEdit;
        private DevExpress.XtraEditors.DateEdit reqStatusDateDateEdit;
        private DevExpress.XtraEditors.DateEdit reqCreatedDateDateEdit;
        private ValviVik.CribMaster.UI.Controls.AutoNumberTextEdit reqNoTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.DateEdit reqRequiredDateDateEdit;
        private DevExpress.XtraEditors.TextEdit reqDeliverToTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private ValviVik.CribMaster.UI.Controls.UserFieldsControl userFieldsControl1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCustom;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCostCenters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private ValviVik.CribMaster.UI.Controls.CustomFieldsPanel customFieldsPanel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.TextEdit reqCreatedByIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl lazyChildrenGridControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reqAssignedToIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraEditors.TextEdit assignedToNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barItemProperties;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemAdd;
        private DevExpress.XtraBars.BarButtonItem barItemDelete;
        private DevExpress.XtraEditors.LookUpEdit reqStatusNoLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraEditors.CheckEdit routeWithApprovalCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.TextEdit lastApprovalDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraBars.BarButtonItem barItemMoveUp;
        private DevExpress.XtraBars.BarButtonItem barItemMoveDown;
        private DevExpress.XtraBars.BarButtonItem barItemToggleSelect;
        private DevExpress.XtraBars.BarButtonItem barItemSelectAll;
        private DevExpress.XtraBars.BarButtonItem barItemClearAll;
        private DevExpress.XtraBars.BarButtonItem barItemSplit;
        private DevExpress.XtraBars.BarEditItem barItemStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRemarks;
        private DevExpress.XtraEditors.MemoEdit reqRemarkTextMemoEdit;
        private System.Windows.Forms.BindingSource requestRemarkHistoryBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraEditors.TextEdit reqRemEmployeeIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraEditors.TextEdit reqRemEmployeeNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraEditors.DateEdit reqRemDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.CheckEdit reqRemPrivateOptionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraEditors.SimpleButton addRemarkButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton clearRemarkButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.ButtonEdit reqOriginalReqNoButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraBars.BarButtonItem barItemRelease;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraBars.BarButtonItem barItemSearchPrev;
        private DevExpress.XtraEditors.CheckEdit reqAllowChangeOptionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAllowChanges;
        private DevExpress.XtraEditors.GridLookUpEdit returnToCribLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
    }
}
