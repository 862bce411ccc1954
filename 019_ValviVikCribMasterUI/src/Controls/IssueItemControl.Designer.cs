namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>The issue item control</summary>
    public partial class IssueItemControl : DelayedBindingControl
    {
        /// <summary>Initializes the component</summary>
        private void InitializeComponent()
        {
            #region Component Designer generated code
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();

            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.wODescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.issueManagerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wONoTextEdit = new NullableTextEdit();
            this.woPopupGridEdit = new PopupGridEdit();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.employeePopupGridEdit = new PopupGridEdit();
            this.userFieldsControl1 = new UserFieldsControl();
            this.issueBinWxGrid = new WxGrid();
            this.issueBinBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.issueBinGridView = new WxGridView();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSerialID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectedCalibrationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsageCribBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsageItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemIssue = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemReserve = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDataEntry = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMRUEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.barItemAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemReset = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRemove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemKitLookup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSubstitute = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemExamine = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAdjust = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemLoadReservation = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemReturn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemToolbag = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAllItems = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRestricted = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRecentlyIssued = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemClearSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barLargeButtonItem6 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemWOID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemWONo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemWODescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSerialBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sTATIONWxGrid = new WxGrid();
            this.sTATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stationGridView = new WxGridView();
            this.userFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueManagerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.woPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.woPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinWxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWOID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWONo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWODescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONWxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFieldsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wODescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.wONoTextEdit);
            this.mainLayoutControl.Controls.Add(this.woPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.nameTextEdit);
            this.mainLayoutControl.Controls.Add(this.employeePopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
            this.mainLayoutControl.Controls.Add(this.issueBinWxGrid);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point( 0, 0 );
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size( 388, 448 );
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wODescriptionTextEdit
            // 
            this.wODescriptionTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.issueManagerBindingSource, "WODescription", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation ) );
            this.wODescriptionTextEdit.Location = new System.Drawing.Point( 281, 36 );
            this.wODescriptionTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.wODescriptionTextEdit.Name = "wODescriptionTextEdit";
            this.wODescriptionTextEdit.Properties.ReadOnly = true;
            this.wODescriptionTextEdit.Size = new System.Drawing.Size( 95, 20 );
            this.wODescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.wODescriptionTextEdit.TabIndex = 12;
            // 
            // issueManagerBindingSource
            // 
            this.issueManagerBindingSource.DataSource = typeof( ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager );
            this.bindingSourceRefresh1.SetReadValuesOnChange( this.issueManagerBindingSource, true );
            // 
            // wONoTextEdit
            // 
            this.wONoTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.issueManagerBindingSource, "WONo", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation ) );
            this.wONoTextEdit.Location = new System.Drawing.Point( 227, 36 );
            this.wONoTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.wONoTextEdit.Name = "wONoTextEdit";
            this.wONoTextEdit.Size = new System.Drawing.Size( 50, 20 );
            this.wONoTextEdit.StyleController = this.mainLayoutControl;
            this.wONoTextEdit.TabIndex = 11;
            // 
            // woPopupGridEdit
            // 
            this.woPopupGridEdit.AutoMinPopupSize = true;
            this.woPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.woPopupGridEdit.ColumnNames = null;
            this.woPopupGridEdit.ColumnProfileKey = "WO-POPUPGRIDEDIT";
            this.woPopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.issueManagerBindingSource, "WOID", true ) );
            this.woPopupGridEdit.DataSource = this.issueManagerBindingSource;
            this.woPopupGridEdit.DisplayMember = "WOID";
            this.woPopupGridEdit.DisplayText = "";
            this.woPopupGridEdit.EditValue = null;
            this.woPopupGridEdit.Filter = null;
            this.woPopupGridEdit.Location = new System.Drawing.Point( 71, 36 );
            this.woPopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
            this.woPopupGridEdit.Name = "woPopupGridEdit";
            this.woPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.woPopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Delete )} );
            this.woPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.woPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.woPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.woPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.woPopupGridEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.issueManagerPopupGridEdit_Properties_ButtonClick );
            this.woPopupGridEdit.Size = new System.Drawing.Size( 152, 20 );
            this.woPopupGridEdit.StyleController = null;
            this.woPopupGridEdit.TabIndex = 9;
            this.woPopupGridEdit.TableName = "WO";
            this.woPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.woPopupGridEdit.GetDataEvent += new GetDataEventHandler( this.woPopupGridEdit_GetDataEvent );
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.issueManagerBindingSource, "EmployeeName", true ) );
            this.nameTextEdit.Location = new System.Drawing.Point( 227, 12 );
            this.nameTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.ReadOnly = true;
            this.nameTextEdit.Size = new System.Drawing.Size( 149, 20 );
            this.nameTextEdit.StyleController = this.mainLayoutControl;
            this.nameTextEdit.TabIndex = 9;
            // 
            // employeePopupGridEdit
            // 
            this.employeePopupGridEdit.AutoMinPopupSize = true;
            this.employeePopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.employeePopupGridEdit.ColumnNames = null;
            this.employeePopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.employeePopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.issueManagerBindingSource, "EmployeeID", true ) );
            this.employeePopupGridEdit.DataSource = null;
            this.employeePopupGridEdit.DisplayMember = "ID";
            this.employeePopupGridEdit.DisplayText = null;
            this.employeePopupGridEdit.EditValue = null;
            this.employeePopupGridEdit.Filter = "EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL";
            this.employeePopupGridEdit.Location = new System.Drawing.Point( 71, 12 );
            this.employeePopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
            this.employeePopupGridEdit.Name = "employeePopupGridEdit";
            this.employeePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.employeePopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.employeePopupGridEdit.Properties.CloseOnLostFocus = false;
            this.employeePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.employeePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.employeePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.employeePopupGridEdit.Size = new System.Drawing.Size( 152, 20 );
            this.employeePopupGridEdit.StyleController = null;
            this.employeePopupGridEdit.TabIndex = 6;
            this.employeePopupGridEdit.TableName = "EMPLOYEE";
            this.employeePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.employeePopupGridEdit.EditValueChanged += new System.EventHandler(this.popupGridEdit1_EditValueChanged);
            // 
            // userFieldsControl1
            // 
            this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userFieldsControl1.DataBindings.Add(new System.Windows.Forms.Binding("UserTableContext", this.issueManagerBindingSource, "UserTableContext", true));
            this.userFieldsControl1.DataSource = null;
            this.userFieldsControl1.EnableDynamicFilter = true;
            this.userFieldsControl1.EnablePropertyEdit = false;
            this.userFieldsControl1.Location = new System.Drawing.Point(12, 60);
            this.userFieldsControl1.MainLayoutControl = null;
            this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 144);
            this.userFieldsControl1.Name = "userFieldsControl1";
            this.userFieldsControl1.ShowInactiveEntries = false;
            this.userFieldsControl1.Size = new System.Drawing.Size(364, 144);
            this.userFieldsControl1.TabIndex = 4;
            this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.wo;
            this.userFieldsControl1.UserTableContextIndex = 3;
            this.userFieldsControl1.VisibilityIndex = 0;
            this.userFieldsControl1.OnGetDependentEmployee += new UserFieldsControl.GetDependentEmployeeEventHandler(this.userFieldsControl1_OnGetDependentEmployee);
            // 
            // issueBinWxGrid
            // 
            this.issueBinWxGrid.DataSource = this.issueBinBindingSource;
            this.issueBinWxGrid.Location = new System.Drawing.Point( 12, 208 );
            this.issueBinWxGrid.MainView = this.issueBinGridView;
            this.issueBinWxGrid.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.issueBinWxGrid.MasterDetailMode = false;
            this.issueBinWxGrid.MenuManager = this.barManager1;
            this.issueBinWxGrid.Name = "issueBinWxGrid";
            this.issueBinWxGrid.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemTextEdit1} );
            this.issueBinWxGrid.Size = new System.Drawing.Size( 364, 228 );
            this.issueBinWxGrid.TabIndex = 8;
            this.issueBinWxGrid.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.issueBinGridView} );
            this.issueBinWxGrid.ViewName = "ISSUEBIN";
            // 
            // issueBinBindingSource
            // 
            this.issueBinBindingSource.DataSource = typeof( ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBin );
            this.bindingSourceRefresh1.SetReadValuesOnChange( this.issueBinBindingSource, false );
            this.issueBinBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler( this.issueBinBindingSource_ListChanged );
            // 
            // issueBinGridView
            // 
            this.issueBinGridView.ColumnProfileKey = "IssueItemsPickList";
            this.issueBinGridView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colQuantity,
            this.colCribBin,
            this.colItemNumber,
            this.colSerialID,
            this.colDescription1,
            this.colDescription2,
            this.colProjectedCalibrationDate,
            this.colUsageCribBin,
            this.colUsageItemNumber,
            this.colUsage} );
            this.issueBinGridView.CustomizationFormBounds = new System.Drawing.Rectangle( 808, 538, 216, 199 );
            this.issueBinGridView.GridControl = this.issueBinWxGrid;
            this.issueBinGridView.Name = "issueBinGridView";
            this.issueBinGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.issueBinGridView.OptionsDetail.EnableMasterViewMode = false;
            this.issueBinGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.issueBinGridView.OptionsHint.ShowCellHints = false;
            this.issueBinGridView.OptionsView.BestFitMaxRowCount = 50;
            this.issueBinGridView.OptionsView.ColumnAutoWidth = false;
            this.issueBinGridView.OptionsView.ShowFooter = true;
            this.issueBinGridView.OptionsView.ShowGroupPanel = false;
            this.issueBinGridView.TableName = "IssueBin";
            this.issueBinGridView.ResettingColumns += new WxGridView.WxGridViewEventHandler(this.issueBinGridView_ResettingColumns);
            this.issueBinGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.issueBinGridView_CustomRowCellEditForEditing);
            this.issueBinGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.issueBinGridView_FocusedRowChanged);
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.OptionsColumn.AllowMove = false;
            this.colQuantity.OptionsColumn.AllowShowHide = false;
            this.colQuantity.Summary.AddRange( new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem( DevExpress.Data.SummaryItemType.Sum, "Quantity", "{0:n0}" )} );
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 0;
            this.colQuantity.Width = 64;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.repositoryItemSpinEdit1.MaxValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.repositoryItemSpinEdit1.MinValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // colCribBin
            // 
            this.colCribBin.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colCribBin.AppearanceCell.Options.UseBackColor = true;
            this.colCribBin.Caption = "Crib-Bin";
            this.colCribBin.FieldName = "CribBin";
            this.colCribBin.Name = "colCribBin";
            this.colCribBin.OptionsColumn.AllowShowHide = false;
            this.colCribBin.OptionsColumn.ReadOnly = true;
            this.colCribBin.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colCribBin.Visible = true;
            this.colCribBin.VisibleIndex = 1;
            this.colCribBin.Width = 59;
            // 
            // colItemNumber
            // 
            this.colItemNumber.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colItemNumber.AppearanceCell.Options.UseBackColor = true;
            this.colItemNumber.Caption = "Item Number";
            this.colItemNumber.ColumnEdit = this.repositoryItemTextEdit1;
            this.colItemNumber.FieldName = "ItemNumber";
            this.colItemNumber.Name = "colItemNumber";
            this.colItemNumber.OptionsColumn.AllowShowHide = false;
            this.colItemNumber.OptionsColumn.ReadOnly = true;
            this.colItemNumber.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colItemNumber.Visible = true;
            this.colItemNumber.VisibleIndex = 2;
            this.colItemNumber.Width = 84;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Click += new System.EventHandler( this.repositoryItemTextEdit1_Click );
            // 
            // colSerialID
            // 
            this.colSerialID.Caption = "SerialID";
            this.colSerialID.FieldName = "SerialID";
            this.colSerialID.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colSerialID.Name = "colSerialID";
            this.colSerialID.Visible = true;
            this.colSerialID.VisibleIndex = 3;
            this.colSerialID.Width = 59;
            // 
            // colDescription1
            // 
            this.colDescription1.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colDescription1.AppearanceCell.Options.UseBackColor = true;
            this.colDescription1.Caption = "Description1";
            this.colDescription1.FieldName = "Description1";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.AllowEdit = false;
            this.colDescription1.OptionsColumn.AllowShowHide = false;
            this.colDescription1.OptionsColumn.ReadOnly = true;
            this.colDescription1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 4;
            this.colDescription1.Width = 81;
            // 
            // colDescription2
            // 
            this.colDescription2.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colDescription2.AppearanceCell.Options.UseBackColor = true;
            this.colDescription2.Caption = "Description2";
            this.colDescription2.FieldName = "Description2";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.AllowEdit = false;
            this.colDescription2.OptionsColumn.ReadOnly = true;
            this.colDescription2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colDescription2.Visible = true;
            this.colDescription2.VisibleIndex = 5;
            this.colDescription2.Width = 81;
            // 
            // colProjectedCalibrationDate
            // 
            this.colProjectedCalibrationDate.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colProjectedCalibrationDate.AppearanceCell.Options.UseBackColor = true;
            this.colProjectedCalibrationDate.Caption = "Next Calib (Projected)";
            this.colProjectedCalibrationDate.FieldName = "ProjectedCalibrationDate";
            this.colProjectedCalibrationDate.Name = "colProjectedCalibrationDate";
            this.colProjectedCalibrationDate.OptionsColumn.AllowEdit = false;
            this.colProjectedCalibrationDate.OptionsColumn.ReadOnly = true;
            this.colProjectedCalibrationDate.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colProjectedCalibrationDate.Visible = true;
            this.colProjectedCalibrationDate.VisibleIndex = 6;
            this.colProjectedCalibrationDate.Width = 128;
            // 
            // colUsageCribBin
            // 
            this.colUsageCribBin.Caption = "Usage CribBin";
            this.colUsageCribBin.FieldName = "UsageCribBin";
            this.colUsageCribBin.Name = "colUsageCribBin";
            this.colUsageCribBin.OptionsColumn.ReadOnly = true;
            this.colUsageCribBin.Visible = true;
            this.colUsageCribBin.VisibleIndex = 7;
            this.colUsageCribBin.Width = 88;
            // 
            // colUsageItemNumber
            // 
            this.colUsageItemNumber.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colUsageItemNumber.AppearanceCell.Options.UseBackColor = true;
            this.colUsageItemNumber.Caption = "Usage Item Number";
            this.colUsageItemNumber.FieldName = "UsageItemNumber";
            this.colUsageItemNumber.Name = "colUsageItemNumber";
            this.colUsageItemNumber.OptionsColumn.AllowEdit = false;
            this.colUsageItemNumber.OptionsColumn.ReadOnly = true;
            this.colUsageItemNumber.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colUsageItemNumber.Visible = true;
            this.colUsageItemNumber.VisibleIndex = 8;
            this.colUsageItemNumber.Width = 117;
            // 
            // colUsage
            // 
            this.colUsage.AppearanceCell.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.colUsage.AppearanceCell.Options.UseBackColor = true;
            this.colUsage.Caption = "Usage";
            this.colUsage.FieldName = "Usage";
            this.colUsage.Name = "colUsage";
            this.colUsage.OptionsColumn.AllowEdit = false;
            this.colUsage.OptionsColumn.ReadOnly = true;
            this.colUsage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colUsage.Visible = true;
            this.colUsage.VisibleIndex = 9;
            this.colUsage.Width = 52;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3} );
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.barItemIssue,
            this.barItemReserve,
            this.barItemDataEntry,
            this.barItemPrint,
            this.barItemAdd,
            this.barItemReset,
            this.barLargeButtonItem6,
            this.barItemRemove,
            this.barItemProperties,
            this.barItemKitLookup,
            this.barItemSubstitute,
            this.barItemExamine,
            this.barItemAdjust,
            this.barItemLoadReservation,
            this.barItemAllCribs,
            this.barItemAllItems,
            this.barItemRestricted,
            this.barItemRecentlyIssued,
            this.barStaticItem1,
            this.barProgress,
            this.barItemSearch,
            this.barItemClearSearch,
            this.barItemReturn,
            this.barItemToolbag} );
            this.barManager1.MaxItemId = 34;
            this.barManager1.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemMRUEdit1,
            this.repositoryItemProgressBar1} );
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point( 206, 120 );
            this.bar1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemIssue),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemReserve),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barItemDataEntry, "", false, true, true, 123),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemKitLookup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSubstitute),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExamine),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdjust),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLoadReservation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemReturn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemToolbag),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllCribs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRestricted),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRecentlyIssued),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSearch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearSearch)} );
            this.bar1.Text = "Tools";
            // 
            // barItemIssue
            // 
            this.barItemIssue.Caption = "Issue";
            this.barItemIssue.Description = "Issue the indicated items";
            this.barItemIssue.Hint = "Issue the selected items";
            this.barItemIssue.Id = 0;
            this.barItemIssue.ImageIndex = 0;
            this.barItemIssue.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.Issue_Items_32;
            this.barItemIssue.Name = "barItemIssue";
            this.barItemIssue.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemIssue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemIssue_ItemClick);
            // 
            // barItemReserve
            // 
            this.barItemReserve.Caption = "Reserve";
            this.barItemReserve.Hint = "Create reservation for the selected items";
            this.barItemReserve.Id = 1;
            this.barItemReserve.ImageIndex = 1;
            this.barItemReserve.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_time_32;
            this.barItemReserve.Name = "barItemReserve";
            this.barItemReserve.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemReserve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReserve_ItemClick);
            // 
            // barItemPrint
            // 
            this.barItemPrint.Caption = "Print";
            this.barItemPrint.Hint = "Print list of selected items";
            this.barItemPrint.Id = 4;
            this.barItemPrint.ImageIndex = 2;
            this.barItemPrint.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
            this.barItemPrint.Name = "barItemPrint";
            this.barItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
            // 
            // barItemDataEntry
            // 
            this.barItemDataEntry.Caption = "Direct Item Entry";
            this.barItemDataEntry.Edit = this.repositoryItemMRUEdit1;
            this.barItemDataEntry.EditWidth = 120;
            this.barItemDataEntry.Hint = "Enter item, bin, or Serial ID";
            this.barItemDataEntry.Id = 2;
            this.barItemDataEntry.Name = "barItemDataEntry";
            // 
            // repositoryItemMRUEdit1
            // 
            this.repositoryItemMRUEdit1.AutoHeight = false;
            this.repositoryItemMRUEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.repositoryItemMRUEdit1.ImmediatePopup = false;
            this.repositoryItemMRUEdit1.MaxItemCount = 10;
            this.repositoryItemMRUEdit1.Name = "repositoryItemMRUEdit1";
            this.repositoryItemMRUEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler( this.repositoryItemMRUEdit1_KeyDown );
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add";
            this.barItemAdd.Hint = "Add selected item to pick list";
            this.barItemAdd.Id = 5;
            this.barItemAdd.ImageIndex = 3;
            this.barItemAdd.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_add_32;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemReset
            // 
            this.barItemReset.Caption = "Reset";
            this.barItemReset.Hint = "Reset employee and parts list";
            this.barItemReset.Id = 6;
            this.barItemReset.ImageIndex = 4;
            this.barItemReset.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_favorites_32;
            this.barItemReset.Name = "barItemReset";
            this.barItemReset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReset_ItemClick);
            // 
            // barItemRemove
            // 
            this.barItemRemove.Caption = "Remove";
            this.barItemRemove.Hint = "Remove selected item from pick list";
            this.barItemRemove.Id = 9;
            this.barItemRemove.ImageIndex = 5;
            this.barItemRemove.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_close_32;
            this.barItemRemove.Name = "barItemRemove";
            this.barItemRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemove_ItemClick);
            // 
            // barItemProperties
            // 
            this.barItemProperties.Caption = "Properties";
            this.barItemProperties.Hint = "Show properties of selected bin";
            this.barItemProperties.Id = 10;
            this.barItemProperties.ImageIndex = 6;
            this.barItemProperties.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barItemProperties.Name = "barItemProperties";
            this.barItemProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
            // 
            // barItemKitLookup
            // 
            this.barItemKitLookup.Caption = "Kit Lookup";
            this.barItemKitLookup.Hint = "Browse for a kit item to add to the pick list";
            this.barItemKitLookup.Id = 11;
            this.barItemKitLookup.ImageIndex = 7;
            this.barItemKitLookup.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.brcase_zoom_32;
            this.barItemKitLookup.Name = "barItemKitLookup";
            this.barItemKitLookup.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemKitLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemKitLookup_ItemClick);
            // 
            // barItemSubstitute
            // 
            this.barItemSubstitute.Caption = "Substitute";
            this.barItemSubstitute.Hint = "Select a substitute for the selected item";
            this.barItemSubstitute.Id = 12;
            this.barItemSubstitute.ImageIndex = 8;
            this.barItemSubstitute.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_down_32;
            this.barItemSubstitute.Name = "barItemSubstitute";
            this.barItemSubstitute.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemSubstitute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSubstitute_ItemClick);
            // 
            // barItemExamine
            // 
            this.barItemExamine.Caption = "Examine";
            this.barItemExamine.Hint = "Examine details for item in selected bin";
            this.barItemExamine.Id = 13;
            this.barItemExamine.ImageIndex = 9;
            this.barItemExamine.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.barItemExamine.Name = "barItemExamine";
            this.barItemExamine.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExamine.Tag = "ExamineItem";
            this.barItemExamine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemTagCommandHandler_CurrentStation);
            // 
            // barItemAdjust
            // 
            this.barItemAdjust.Caption = "Adjust";
            this.barItemAdjust.Hint = "Adjust quantity of items in selected bin location";
            this.barItemAdjust.Id = 14;
            this.barItemAdjust.ImageIndex = 10;
            this.barItemAdjust.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_32_adjust;
            this.barItemAdjust.Name = "barItemAdjust";
            this.barItemAdjust.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAdjust.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdjust_ItemClick);
            // 
            // barItemLoadReservation
            // 
            this.barItemLoadReservation.Caption = "Reservation";
            this.barItemLoadReservation.Hint = "Load items from previously saved reservation";
            this.barItemLoadReservation.Id = 16;
            this.barItemLoadReservation.ImageIndex = 12;
            this.barItemLoadReservation.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.time_back_32;
            this.barItemLoadReservation.Name = "barItemLoadReservation";
            this.barItemLoadReservation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemLoadReservation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLoadReservation_ItemClick);
            // 
            // barItemReturn
            // 
            this.barItemReturn.Caption = "Return";
            this.barItemReturn.Hint = "Show Return Items screen for currently selected employee";
            this.barItemReturn.Id = 32;
            this.barItemReturn.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.return_items_32;
            this.barItemReturn.Name = "barItemReturn";
            this.barItemReturn.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReturn_ItemClick);
            // 
            // barItemToolbag
            // 
            this.barItemToolbag.Caption = "Toolbag";
            this.barItemToolbag.Hint = "Show Toolbag for currently selected employee";
            this.barItemToolbag.Id = 33;
            this.barItemToolbag.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.bag_32;
            this.barItemToolbag.Name = "barItemToolbag";
            this.barItemToolbag.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemToolbag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemToolbag_ItemClick);
            // 
            // barItemAllCribs
            // 
            this.barItemAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAllCribs.Caption = "All Cribs";
            this.barItemAllCribs.Hint = "Show bins from all cribs";
            this.barItemAllCribs.Id = 23;
            this.barItemAllCribs.ImageIndex = 13;
            this.barItemAllCribs.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.barItemAllCribs.Name = "barItemAllCribs";
            this.barItemAllCribs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAllCribs.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAllCribs_DownChanged);
            // 
            // barItemAllItems
            // 
            this.barItemAllItems.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAllItems.Caption = "All Items";
            this.barItemAllItems.Hint = "Show bins for all item access codes";
            this.barItemAllItems.Id = 24;
            this.barItemAllItems.ImageIndex = 14;
            this.barItemAllItems.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.user_down_32;
            this.barItemAllItems.Name = "barItemAllItems";
            this.barItemAllItems.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem17.Text = "All Items";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Show all items in designated cribs, even if employee does not have a matching acc" +
    "ess code and cannot be issued the item.";
            superToolTip3.Items.Add( toolTipTitleItem17 );
            superToolTip3.Items.Add( toolTipItem17 );
            this.barItemAllItems.SuperTip = superToolTip3;
            this.barItemAllItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAllItems_ItemClick);
            // 
            // barItemRestricted
            // 
            this.barItemRestricted.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemRestricted.Caption = "Restricted";
            this.barItemRestricted.Id = 25;
            this.barItemRestricted.ImageIndex = 15;
            this.barItemRestricted.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.lock_32;
            this.barItemRestricted.Name = "barItemRestricted";
            this.barItemRestricted.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem18.Text = "Restricted Items";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Show filtered list of restricted items available to this employee. \r\n\r\nDependin" +
    "g on other selections, this filter may be automatically activated";
            superToolTip4.Items.Add( toolTipTitleItem18 );
            superToolTip4.Items.Add( toolTipItem18 );
            this.barItemRestricted.SuperTip = superToolTip4;
            this.barItemRestricted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRestricted_ItemClick);
            // 
            // barItemRecentlyIssued
            // 
            this.barItemRecentlyIssued.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemRecentlyIssued.Caption = "Recent";
            this.barItemRecentlyIssued.Hint = "Show list of items that have recently issued to this user";
            this.barItemRecentlyIssued.Id = 26;
            this.barItemRecentlyIssued.ImageIndex = 16;
            this.barItemRecentlyIssued.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.boolean_field_zoom_32;
            this.barItemRecentlyIssued.Name = "barItemRecentlyIssued";
            this.barItemRecentlyIssued.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRecentlyIssued.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRecentlyIssued_ItemClick);
            // 
            // barItemSearch
            // 
            this.barItemSearch.Caption = "Filter";
            this.barItemSearch.Id = 30;
            this.barItemSearch.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.barItemSearch.Name = "barItemSearch";
            this.barItemSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSearch_ItemClick);
            // 
            // barItemClearSearch
            // 
            this.barItemClearSearch.Caption = "Clear Filter";
            this.barItemClearSearch.Id = 31;
            this.barItemClearSearch.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.barItemClearSearch.Name = "barItemClearSearch";
            this.barItemClearSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemClearSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearSearch_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barProgress)} );
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Id = 28;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.Size = new System.Drawing.Size( 400, 0 );
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem1.Width = 400;
            // 
            // barProgress
            // 
            this.barProgress.AutoFillWidth = true;
            this.barProgress.Caption = "Transaction Progress";
            this.barProgress.Edit = this.repositoryItemProgressBar1;
            this.barProgress.EditWidth = 250;
            this.barProgress.Id = 29;
            this.barProgress.Name = "barProgress";
            this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point( 0, 0 );
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size( 1251, 65 );
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point( 0, 513 );
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size( 1251, 25 );
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point( 0, 65 );
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size( 0, 448 );
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point( 1251, 65 );
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size( 0, 448 );
            // 
            // barLargeButtonItem6
            // 
            this.barLargeButtonItem6.Caption = "Remove";
            this.barLargeButtonItem6.Id = 7;
            this.barLargeButtonItem6.Name = "barLargeButtonItem6";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutItemWOID,
            this.layoutItemWONo,
            this.layoutItemWODescription} );
            this.mainLayoutControlGroup.Location = new System.Drawing.Point( 0, 0 );
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size( 388, 448 );
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.userFieldsControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point( 0, 48 );
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size( 368, 148 );
            this.layoutControlItem1.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.employeePopupGridEdit;
            this.layoutControlItem3.CustomizationFormText = "Employee";
            this.layoutControlItem3.Location = new System.Drawing.Point( 0, 0 );
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size( 215, 24 );
            this.layoutControlItem3.Text = "Employee";
            this.layoutControlItem3.TextSize = new System.Drawing.Size( 56, 13 );
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.issueBinWxGrid;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point( 0, 196 );
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size( 368, 232 );
            this.layoutControlItem5.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.nameTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Name:";
            this.layoutControlItem6.Location = new System.Drawing.Point( 215, 0 );
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size( 153, 24 );
            this.layoutControlItem6.Text = "Name:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutItemWOID
            // 
            this.layoutItemWOID.Control = this.woPopupGridEdit;
            this.layoutItemWOID.CustomizationFormText = "Work Order";
            this.layoutItemWOID.Location = new System.Drawing.Point( 0, 24 );
            this.layoutItemWOID.Name = "layoutItemWOID";
            this.layoutItemWOID.Size = new System.Drawing.Size( 215, 24 );
            this.layoutItemWOID.Text = "Work Order";
            this.layoutItemWOID.TextSize = new System.Drawing.Size( 56, 13 );
            // 
            // layoutItemWONo
            // 
            this.layoutItemWONo.Control = this.wONoTextEdit;
            this.layoutItemWONo.CustomizationFormText = "WONo:";
            this.layoutItemWONo.Location = new System.Drawing.Point( 215, 24 );
            this.layoutItemWONo.Name = "layoutItemWONo";
            this.layoutItemWONo.Size = new System.Drawing.Size( 54, 24 );
            this.layoutItemWONo.Text = "WONo:";
            this.layoutItemWONo.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutItemWONo.TextVisible = false;
            // 
            // layoutItemWODescription
            // 
            this.layoutItemWODescription.Control = this.wODescriptionTextEdit;
            this.layoutItemWODescription.CustomizationFormText = "WODescription:";
            this.layoutItemWODescription.Location = new System.Drawing.Point( 269, 24 );
            this.layoutItemWODescription.Name = "layoutItemWODescription";
            this.layoutItemWODescription.Size = new System.Drawing.Size( 99, 24 );
            this.layoutItemWODescription.Text = "WODescription:";
            this.layoutItemWODescription.TextSize = new System.Drawing.Size( 0, 0 );
            this.layoutItemWODescription.TextVisible = false;
            // 
            // itemSerialBindingSource
            // 
            this.itemSerialBindingSource.DataSource = typeof( ValviVik.CribMaster.Data.ItemSerial );
            this.bindingSourceRefresh1.SetReadValuesOnChange( this.itemSerialBindingSource, false );
            // 
            // sTATIONWxGrid
            // 
            this.sTATIONWxGrid.DataSource = this.sTATIONBindingSource;
            this.sTATIONWxGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sTATIONWxGrid.Location = new System.Drawing.Point( 0, 0 );
            this.sTATIONWxGrid.MainView = this.stationGridView;
            this.sTATIONWxGrid.MasterDetailMode = false;
            this.sTATIONWxGrid.MenuManager = this.barManager1;
            this.sTATIONWxGrid.Name = "sTATIONWxGrid";
            this.sTATIONWxGrid.Size = new System.Drawing.Size( 858, 448 );
            this.sTATIONWxGrid.TabIndex = 8;
            this.sTATIONWxGrid.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.stationGridView} );
            this.sTATIONWxGrid.ViewName = "STATION";
            // 
            // sTATIONBindingSource
            // 
            this.sTATIONBindingSource.DataSource = typeof( ValviVik.CribMaster.Data.STATION );
            this.bindingSourceRefresh1.SetReadValuesOnChange( this.sTATIONBindingSource, false );
            this.sTATIONBindingSource.CurrentChanged += new System.EventHandler(this.sTATIONBindingSource_CurrentChanged);
            // 
            // stationGridView
            // 
            this.stationGridView.ColumnProfileKey = null;
            this.stationGridView.GridControl = this.sTATIONWxGrid;
            this.stationGridView.Name = "stationGridView";
            this.stationGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.stationGridView.OptionsBehavior.Editable = false;
            this.stationGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.stationGridView.OptionsDetail.EnableMasterViewMode = false;
            this.stationGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.stationGridView.OptionsHint.ShowCellHints = false;
            this.stationGridView.OptionsView.BestFitMaxRowCount = 50;
            this.stationGridView.OptionsView.ColumnAutoWidth = false;
            this.stationGridView.TableName = "STATION";
            this.stationGridView.ViewCaption = "Bin List";
            this.stationGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.stationGridView_RowStyle);
            this.stationGridView.DoubleClick += new System.EventHandler(this.stationGridView_DoubleClick);
            // 
            // userFieldsBindingSource
            // 
            this.bindingSourceRefresh1.SetReadValuesOnChange( this.userFieldsBindingSource, false );
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 65);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.mainLayoutControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.sTATIONWxGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1251, 448);
            this.splitContainerControl1.SplitterPosition = 388;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // bindingSourceRefresh1
            // 
            this.bindingSourceRefresh1.Host = this;
            // 
            // IssueItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "IssueItemControl";
            this.Size = new System.Drawing.Size(1251, 538);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wODescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueManagerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wONoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.woPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.woPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinWxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueBinGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWOID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWONo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemWODescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONWxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();


            #endregion
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAdd;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAdjust;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAllCribs;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAllItems;
        private DevExpress.XtraBars.BarLargeButtonItem barItemClearSearch;
        private DevExpress.XtraBars.BarEditItem barItemDataEntry;
        private DevExpress.XtraBars.BarLargeButtonItem barItemExamine;
        private DevExpress.XtraBars.BarLargeButtonItem barItemIssue;
        private DevExpress.XtraBars.BarLargeButtonItem barItemKitLookup;
        private DevExpress.XtraBars.BarLargeButtonItem barItemLoadReservation;
        private DevExpress.XtraBars.BarLargeButtonItem barItemPrint;
        private DevExpress.XtraBars.BarLargeButtonItem barItemProperties;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRecentlyIssued;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRemove;
        private DevExpress.XtraBars.BarLargeButtonItem barItemReserve;
        private DevExpress.XtraBars.BarLargeButtonItem barItemReset;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRestricted;
        private DevExpress.XtraBars.BarLargeButtonItem barItemReturn;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSearch;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSubstitute;
        private DevExpress.XtraBars.BarLargeButtonItem barItemToolbag;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem6;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarEditItem barProgress;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
        private DevExpress.XtraGrid.Columns.GridColumn colCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectedCalibrationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialID;
        private DevExpress.XtraGrid.Columns.GridColumn colUsage;
        private DevExpress.XtraGrid.Columns.GridColumn colUsageCribBin;
        private DevExpress.XtraGrid.Columns.GridColumn colUsageItemNumber;
        private PopupGridEdit employeePopupGridEdit;
        private System.Windows.Forms.BindingSource issueBinBindingSource;
        private WxGridView issueBinGridView;
        private WxGrid issueBinWxGrid;
        private System.Windows.Forms.BindingSource issueManagerBindingSource;
        private System.Windows.Forms.BindingSource itemSerialBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemWODescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemWOID;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemWONo;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.BindingSource sTATIONBindingSource;
        private WxGrid sTATIONWxGrid;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private WxGridView stationGridView;
        private System.Windows.Forms.BindingSource userFieldsBindingSource;
        private UserFieldsControl userFieldsControl1;
        private DevExpress.XtraEditors.TextEdit wODescriptionTextEdit;
        private NullableTextEdit wONoTextEdit;
        private PopupGridEdit woPopupGridEdit;
    }
}
