namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    partial class ReservationPropertiesControl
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
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.reservationDetailWxGrid = new WxGrid();
            this.reservationDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView1 = new WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barItemKitLookup = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSubstitute = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.expirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reservationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dateRequiredDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.approvedByEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.createdByEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.reservedForEmployeePopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.userFieldsControl2 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.approvedByNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createdByNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservedForNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.dateCreatedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.reservationNoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailWxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForEmployeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForEmployeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
            this.mainLayoutControl.Controls.Add(this.reservationDetailWxGrid);
            this.mainLayoutControl.Controls.Add(this.expirationDateDateEdit);
            this.mainLayoutControl.Controls.Add(this.dateRequiredDateEdit);
            this.mainLayoutControl.Controls.Add(this.approvedByEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.createdByEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.reservedForEmployeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl2);
            this.mainLayoutControl.Controls.Add(this.lookUpEdit1);
            this.mainLayoutControl.Controls.Add(this.approvedByNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.createdByNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.reservedForNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.dateCreatedDateEdit);
            this.mainLayoutControl.Controls.Add(this.reservationNoTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(662, 505);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = true;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(12, 280);
            this.standaloneBarDockControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(174, 26);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // reservationDetailWxGrid
            // 
            this.reservationDetailWxGrid.DataSource = this.reservationDetailBindingSource;
            // 
            // 
            // 
            this.reservationDetailWxGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reservationDetailWxGrid.Location = new System.Drawing.Point(12, 310);
            this.reservationDetailWxGrid.MainView = this.wxGridView1;
            this.reservationDetailWxGrid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reservationDetailWxGrid.MasterDetailMode = false;
            this.reservationDetailWxGrid.MinimumSize = new System.Drawing.Size(100, 200);
            this.reservationDetailWxGrid.MenuManager = this.barManager1;
            this.reservationDetailWxGrid.Name = "reservationDetailWxGrid";
            this.reservationDetailWxGrid.Size = new System.Drawing.Size(638, 183);
            this.reservationDetailWxGrid.TabIndex = 23;
            this.reservationDetailWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.reservationDetailWxGrid.ViewName = null;
            // 
            // reservationDetailBindingSource
            // 
            this.reservationDetailBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ReservationDetail);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.reservationDetailWxGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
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
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemAdd,
            this.barItemEdit,
            this.barItemDelete,
            this.barItemKitLookup,
            this.barItemSubstitute});
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(510, 472);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemKitLookup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSubstitute)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Tools";
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add";
            this.barItemAdd.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_16;
            this.barItemAdd.Hint = "Add item to reservation";
            this.barItemAdd.Id = 0;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemEdit
            // 
            this.barItemEdit.Caption = "Edit";
            this.barItemEdit.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_16;
            this.barItemEdit.Hint = "Edit reservation item";
            this.barItemEdit.Id = 1;
            this.barItemEdit.Name = "barItemEdit";
            this.barItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEdit_ItemClick);
            // 
            // barItemDelete
            // 
            this.barItemDelete.Caption = "Delete";
            this.barItemDelete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_16;
            this.barItemDelete.Hint = "Delete reservation item";
            this.barItemDelete.Id = 2;
            this.barItemDelete.Name = "barItemDelete";
            this.barItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDelete_ItemClick);
            // 
            // barItemKitLookup
            // 
            this.barItemKitLookup.Caption = "Kit Lookup";
            this.barItemKitLookup.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.brcase_zoom_16;
            this.barItemKitLookup.Hint = "Add kit to reservation";
            this.barItemKitLookup.Id = 3;
            this.barItemKitLookup.Name = "barItemKitLookup";
            this.barItemKitLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemKitLookup_ItemClick);
            // 
            // barItemSubstitute
            // 
            this.barItemSubstitute.Caption = "Substitute";
            this.barItemSubstitute.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_down_16;
            this.barItemSubstitute.Hint = "Substitute a different item";
            this.barItemSubstitute.Id = 4;
            this.barItemSubstitute.Name = "barItemSubstitute";
            this.barItemSubstitute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSubstitute_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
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
            // expirationDateDateEdit
            // 
            this.expirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "ExpirationDate", true));
            this.expirationDateDateEdit.EditValue = null;
            this.expirationDateDateEdit.Location = new System.Drawing.Point(341, 108);
            this.expirationDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.expirationDateDateEdit.Name = "expirationDateDateEdit";
            this.expirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.expirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.expirationDateDateEdit.Size = new System.Drawing.Size(213, 20);
            this.expirationDateDateEdit.StyleController = this.mainLayoutControl;
            this.expirationDateDateEdit.TabIndex = 23;
            // 
            // reservationBindingSource
            // 
            this.reservationBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Reservation);
            // 
            // dateRequiredDateEdit
            // 
            this.dateRequiredDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "DateRequired", true));
            this.dateRequiredDateEdit.EditValue = null;
            this.dateRequiredDateEdit.Location = new System.Drawing.Point(523, 12);
            this.dateRequiredDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateRequiredDateEdit.Name = "dateRequiredDateEdit";
            this.dateRequiredDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateRequiredDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateRequiredDateEdit.Size = new System.Drawing.Size(127, 20);
            this.dateRequiredDateEdit.StyleController = this.mainLayoutControl;
            this.dateRequiredDateEdit.TabIndex = 22;
            // 
            // approvedByEmployeePopupGridEdit
            // 
            this.approvedByEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.approvedByEmployeePopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.approvedByEmployeePopupGridEdit.ColumnNames = null;
            this.approvedByEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.approvedByEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationBindingSource, "ApprovedByEmployee", true));
            this.approvedByEmployeePopupGridEdit.DataSource = null;
            this.approvedByEmployeePopupGridEdit.DisplayMember = null;
            this.approvedByEmployeePopupGridEdit.DisplayText = null;
            this.approvedByEmployeePopupGridEdit.EditValue = null;
            this.approvedByEmployeePopupGridEdit.Filter = null;
            this.approvedByEmployeePopupGridEdit.Location = new System.Drawing.Point(93, 84);
            this.approvedByEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.approvedByEmployeePopupGridEdit.Name = "approvedByEmployeePopupGridEdit";
            this.approvedByEmployeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.approvedByEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.approvedByEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.approvedByEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.approvedByEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.approvedByEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.approvedByEmployeePopupGridEdit.Size = new System.Drawing.Size(163, 20);
            this.approvedByEmployeePopupGridEdit.StyleController = null;
            this.approvedByEmployeePopupGridEdit.TabIndex = 21;
            this.approvedByEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.approvedByEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // createdByEmployeePopupGridEdit
            // 
            this.createdByEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.createdByEmployeePopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.createdByEmployeePopupGridEdit.ColumnNames = null;
            this.createdByEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.createdByEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationBindingSource, "CreatedByEmployee", true));
            this.createdByEmployeePopupGridEdit.DataSource = null;
            this.createdByEmployeePopupGridEdit.DisplayMember = null;
            this.createdByEmployeePopupGridEdit.DisplayText = null;
            this.createdByEmployeePopupGridEdit.EditValue = null;
            this.createdByEmployeePopupGridEdit.Filter = null;
            this.createdByEmployeePopupGridEdit.Location = new System.Drawing.Point(93, 60);
            this.createdByEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.createdByEmployeePopupGridEdit.Name = "createdByEmployeePopupGridEdit";
            this.createdByEmployeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.createdByEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.createdByEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.createdByEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.createdByEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.createdByEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.createdByEmployeePopupGridEdit.Size = new System.Drawing.Size(163, 20);
            this.createdByEmployeePopupGridEdit.StyleController = null;
            this.createdByEmployeePopupGridEdit.TabIndex = 20;
            this.createdByEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.createdByEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // reservedForEmployeePopupGridEdit
            // 
            this.reservedForEmployeePopupGridEdit.AutoMinPopupSize = true;
            this.reservedForEmployeePopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.reservedForEmployeePopupGridEdit.ColumnNames = null;
            this.reservedForEmployeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.reservedForEmployeePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.reservationBindingSource, "ReservedForEmployee", true));
            this.reservedForEmployeePopupGridEdit.DataSource = null;
            this.reservedForEmployeePopupGridEdit.DisplayMember = null;
            this.reservedForEmployeePopupGridEdit.DisplayText = null;
            this.reservedForEmployeePopupGridEdit.EditValue = null;
            this.reservedForEmployeePopupGridEdit.Filter = null;
            this.reservedForEmployeePopupGridEdit.Location = new System.Drawing.Point(93, 36);
            this.reservedForEmployeePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reservedForEmployeePopupGridEdit.Name = "reservedForEmployeePopupGridEdit";
            this.reservedForEmployeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.reservedForEmployeePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reservedForEmployeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.reservedForEmployeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.reservedForEmployeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.reservedForEmployeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.reservedForEmployeePopupGridEdit.Size = new System.Drawing.Size(163, 20);
            this.reservedForEmployeePopupGridEdit.StyleController = null;
            this.reservedForEmployeePopupGridEdit.TabIndex = 19;
            this.reservedForEmployeePopupGridEdit.TableName = "EMPLOYEE";
            this.reservedForEmployeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // userFieldsControl2
            // 
            this.userFieldsControl2.AutoScroll = true;
            this.userFieldsControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl2.DataSource = null;
            this.userFieldsControl2.EnableDynamicFilter = false;
            this.userFieldsControl2.EnablePropertyEdit = false;
            this.userFieldsControl2.Location = new System.Drawing.Point(12, 132);
            this.userFieldsControl2.MainLayoutControl = null;
            this.userFieldsControl2.Margin = new System.Windows.Forms.Padding(4);
            this.userFieldsControl2.MaximumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl2.MinimumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl2.Name = "userFieldsControl2";
            this.userFieldsControl2.ShowInactiveEntries = false;
            this.userFieldsControl2.Size = new System.Drawing.Size(638, 144);
            this.userFieldsControl2.TabIndex = 17;
            this.userFieldsControl2.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.RESERVATION;
            this.userFieldsControl2.UserTableContextIndex = 3;
            this.userFieldsControl2.VisibilityIndex = 0;
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "ReservationStatus", true));
            this.lookUpEdit1.Location = new System.Drawing.Point(93, 108);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status")});
            this.lookUpEdit1.Properties.DisplayMember = "Value";
            this.lookUpEdit1.Properties.NullText = "";
            this.lookUpEdit1.Properties.ValueMember = "Key";
            this.lookUpEdit1.Size = new System.Drawing.Size(163, 20);
            this.lookUpEdit1.StyleController = this.mainLayoutControl;
            this.lookUpEdit1.TabIndex = 16;
            // 
            // approvedByNameTextEdit
            // 
            this.approvedByNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "ApprovedByName", true));
            this.approvedByNameTextEdit.Location = new System.Drawing.Point(260, 84);
            this.approvedByNameTextEdit.Name = "approvedByNameTextEdit";
            this.approvedByNameTextEdit.Properties.ReadOnly = true;
            this.approvedByNameTextEdit.Size = new System.Drawing.Size(390, 20);
            this.approvedByNameTextEdit.StyleController = this.mainLayoutControl;
            this.approvedByNameTextEdit.TabIndex = 13;
            // 
            // createdByNameTextEdit
            // 
            this.createdByNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "CreatedByName", true));
            this.createdByNameTextEdit.Location = new System.Drawing.Point(260, 60);
            this.createdByNameTextEdit.Name = "createdByNameTextEdit";
            this.createdByNameTextEdit.Properties.ReadOnly = true;
            this.createdByNameTextEdit.Size = new System.Drawing.Size(390, 20);
            this.createdByNameTextEdit.StyleController = this.mainLayoutControl;
            this.createdByNameTextEdit.TabIndex = 11;
            // 
            // reservedForNameTextEdit
            // 
            this.reservedForNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "ReservedForEmployeeName", true));
            this.reservedForNameTextEdit.Location = new System.Drawing.Point(260, 36);
            this.reservedForNameTextEdit.Name = "reservedForNameTextEdit";
            this.reservedForNameTextEdit.Properties.ReadOnly = true;
            this.reservedForNameTextEdit.Size = new System.Drawing.Size(390, 20);
            this.reservedForNameTextEdit.StyleController = this.mainLayoutControl;
            this.reservedForNameTextEdit.TabIndex = 9;
            // 
            // dateCreatedDateEdit
            // 
            this.dateCreatedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "DateCreated", true));
            this.dateCreatedDateEdit.EditValue = null;
            this.dateCreatedDateEdit.Location = new System.Drawing.Point(341, 12);
            this.dateCreatedDateEdit.Name = "dateCreatedDateEdit";
            this.dateCreatedDateEdit.Properties.ReadOnly = true;
            this.dateCreatedDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateCreatedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateCreatedDateEdit.Size = new System.Drawing.Size(97, 20);
            this.dateCreatedDateEdit.StyleController = this.mainLayoutControl;
            this.dateCreatedDateEdit.TabIndex = 6;
            // 
            // reservationNoTextEdit
            // 
            this.reservationNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationBindingSource, "ReservationNo", true));
            this.reservationNoTextEdit.Location = new System.Drawing.Point(93, 12);
            this.reservationNoTextEdit.Name = "reservationNoTextEdit";
            this.reservationNoTextEdit.Properties.ReadOnly = true;
            this.reservationNoTextEdit.Size = new System.Drawing.Size(163, 20);
            this.reservationNoTextEdit.StyleController = this.mainLayoutControl;
            this.reservationNoTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem10,
            this.layoutControlItem1,
            this.layoutControlItem11,
            this.emptySpaceItem2,
            this.layoutControlItem15,
            this.layoutControlItem14,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem9,
            this.layoutControlItem4,
            this.layoutControlItem13});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(662, 505);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.reservationNoTextEdit;
            this.layoutControlItem2.CustomizationFormText = "No.";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem2.Text = "No.";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.dateCreatedDateEdit;
            this.layoutControlItem3.CustomizationFormText = "Created";
            this.layoutControlItem3.Location = new System.Drawing.Point(248, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(182, 24);
            this.layoutControlItem3.Text = "Created";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.reservedForNameTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Reserved For Name:";
            this.layoutControlItem6.Location = new System.Drawing.Point(248, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(394, 24);
            this.layoutControlItem6.Text = "Reserved For Name:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.createdByNameTextEdit;
            this.layoutControlItem8.CustomizationFormText = "Created By Name:";
            this.layoutControlItem8.Location = new System.Drawing.Point(248, 48);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(394, 24);
            this.layoutControlItem8.Text = "Created By Name:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.approvedByNameTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Approved By Name:";
            this.layoutControlItem10.Location = new System.Drawing.Point(248, 72);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(394, 24);
            this.layoutControlItem10.Text = "Approved By Name:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lookUpEdit1;
            this.layoutControlItem1.CustomizationFormText = "Status";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem1.Text = "Status:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.userFieldsControl2;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(642, 148);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(546, 96);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(96, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.reservedForEmployeePopupGridEdit;
            this.layoutControlItem15.CustomizationFormText = "Reserved For Employee:";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem15.Text = "Reserved:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.createdByEmployeePopupGridEdit;
            this.layoutControlItem14.CustomizationFormText = "Created By Employee:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem14.Text = "Created By:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.approvedByEmployeePopupGridEdit;
            this.layoutControlItem7.CustomizationFormText = "Approved By Employee:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(248, 24);
            this.layoutControlItem7.Text = "Approved By:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.dateRequiredDateEdit;
            this.layoutControlItem5.CustomizationFormText = "Date Required:";
            this.layoutControlItem5.Location = new System.Drawing.Point(430, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(212, 24);
            this.layoutControlItem5.Text = "Date Required:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.expirationDateDateEdit;
            this.layoutControlItem9.CustomizationFormText = "Expiration Date:";
            this.layoutControlItem9.Location = new System.Drawing.Point(248, 96);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(298, 24);
            this.layoutControlItem9.Text = "Expiration Date:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(78, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.reservationDetailWxGrid;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 298);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(642, 187);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.standaloneBarDockControl1;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 268);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(178, 30);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(642, 30);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // ReservationPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ReservationPropertiesControl";
            this.Size = new System.Drawing.Size(662, 527);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            this.mainLayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailWxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationDetailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForEmployeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForEmployeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvedByNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedForNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private ValviVik.CribMaster.UI.Controls.UserFieldsControl userFieldsControl1;
        private ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl lazyChildrenGridControl1;
        private System.Windows.Forms.BindingSource reservationBindingSource;
        private DevExpress.XtraEditors.TextEdit approvedByNameTextEdit;
        private DevExpress.XtraEditors.TextEdit createdByNameTextEdit;
        private DevExpress.XtraEditors.TextEdit reservedForNameTextEdit;
        private DevExpress.XtraEditors.DateEdit dateCreatedDateEdit;
        private DevExpress.XtraEditors.TextEdit reservationNoTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private ValviVik.CribMaster.UI.Controls.UserFieldsControl userFieldsControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit createdByEmployeePopupGridEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit reservedForEmployeePopupGridEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit approvedByEmployeePopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.DateEdit dateRequiredDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.DateEdit expirationDateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private WxGrid reservationDetailWxGrid;
        private System.Windows.Forms.BindingSource reservationDetailBindingSource;
        private ValviVik.CribMaster.UI.WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barItemAdd;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemEdit;
        private DevExpress.XtraBars.BarButtonItem barItemDelete;
        private DevExpress.XtraBars.BarButtonItem barItemKitLookup;
        private DevExpress.XtraBars.BarButtonItem barItemSubstitute;
    }
}
