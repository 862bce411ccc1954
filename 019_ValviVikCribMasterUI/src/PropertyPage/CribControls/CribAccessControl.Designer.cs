namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    partial class CribAccessControl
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cribGroupCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            this.cribGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barItemToggle = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiNoneAccess = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAccessibleOnly = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAllAccess = new DevExpress.XtraBars.BarButtonItem();
            this.barInactiveEmployee = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barAccessToggle = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.wxGrid2 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.repositoryItemCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckOverride = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.layoutCribAccess = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cribGroupLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cribAccessBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cribGroupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCribAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGroupLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribAccessBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.cribGroupCheckGridControl);
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl1.Controls.Add(this.wxGrid2);
            this.layoutControl1.Controls.Add(this.textEditDescription);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.MenuManager = this.barManager1;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutCribAccess;
            this.layoutControl1.Size = new System.Drawing.Size(867, 560);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cribGroupCheckGridControl
            // 
            this.cribGroupCheckGridControl.AllowEdit = false;
            this.cribGroupCheckGridControl.AssociationList = null;
            this.cribGroupCheckGridControl.AutoCorrectCheckMarkColumn = false;
            this.cribGroupCheckGridControl.ColumnNames = null;
            this.cribGroupCheckGridControl.ColumnViewName = "CRIBGROUP";
            this.cribGroupCheckGridControl.DataMember = "";
            this.cribGroupCheckGridControl.DataSource = this.cribGroupBindingSource;
            this.cribGroupCheckGridControl.EnableCheckBoxes = true;
            this.cribGroupCheckGridControl.Location = new System.Drawing.Point(24, 85);
            this.cribGroupCheckGridControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cribGroupCheckGridControl.Name = "cribGroupCheckGridControl";
            this.cribGroupCheckGridControl.Size = new System.Drawing.Size(819, 127);
            this.cribGroupCheckGridControl.SortOrder = "";
            this.cribGroupCheckGridControl.TabIndex = 8;
            this.cribGroupCheckGridControl.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.CribGroupCheckGridControl_SelectionChanged);
            // 
            // cribGroupBindingSource
            // 
            this.cribGroupBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CribGroup);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(740, 12);
            this.standaloneBarDockControl1.Manager = this.barManager1;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(115, 39);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemToggle,
            this.barAccessToggle,
            this.barSubItem1,
            this.barInactiveEmployee,
            this.barSubItem2,
            this.bbiNoneAccess,
            this.bbiAccessibleOnly,
            this.bbiAllAccess});
            this.barManager1.MaxItemId = 12;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barInactiveEmployee)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar2.Text = "Custom 3";
            // 
            // barItemToggle
            // 
            this.barItemToggle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barItemToggle.Caption = "Toggle";
            this.barItemToggle.DropDownControl = this.popupMenu1;
            this.barItemToggle.Hint = "Show only employees with access";
            this.barItemToggle.Id = 1;
            this.barItemToggle.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_ok_24;
            this.barItemToggle.Name = "barItemToggle";
            this.barItemToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemToggle_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNoneAccess),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAccessibleOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAllAccess)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // bbiNoneAccess
            // 
            this.bbiNoneAccess.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiNoneAccess.Caption = "(None)";
            this.bbiNoneAccess.Id = 9;
            this.bbiNoneAccess.Name = "bbiNoneAccess";
            this.bbiNoneAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AccessDisplayOption_ItemClick);
            // 
            // bbiAccessibleOnly
            // 
            this.bbiAccessibleOnly.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiAccessibleOnly.Caption = "Accessible";
            this.bbiAccessibleOnly.Down = true;
            this.bbiAccessibleOnly.Id = 10;
            this.bbiAccessibleOnly.Name = "bbiAccessibleOnly";
            this.bbiAccessibleOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AccessDisplayOption_ItemClick);
            // 
            // bbiAllAccess
            // 
            this.bbiAllAccess.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiAllAccess.Caption = "All";
            this.bbiAllAccess.Id = 11;
            this.bbiAllAccess.Name = "bbiAllAccess";
            this.bbiAllAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AccessDisplayOption_ItemClick);
            // 
            // barInactiveEmployee
            // 
            this.barInactiveEmployee.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barInactiveEmployee.Hint = "Show/Hide Inactive employees";
            this.barInactiveEmployee.Id = 4;
            this.barInactiveEmployee.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.time_zoom_inactive_24;
            this.barInactiveEmployee.Name = "barInactiveEmployee";
            this.barInactiveEmployee.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barInactiveEmployee_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(867, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 560);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(867, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 560);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(867, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 560);
            // 
            // barAccessToggle
            // 
            this.barAccessToggle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barAccessToggle.Hint = "Show only employee with access";
            this.barAccessToggle.Id = 2;
            this.barAccessToggle.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.zoom_ok_24;
            this.barAccessToggle.Name = "barAccessToggle";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 3;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem2";
            this.barSubItem2.Id = 7;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // wxGrid2
            // 
            this.wxGrid2.Location = new System.Drawing.Point(24, 258);
            this.wxGrid2.MainView = this.wxGridView1;
            this.wxGrid2.MasterDetailMode = false;
            this.wxGrid2.MenuManager = this.barManager1;
            this.wxGrid2.Name = "wxGrid2";
            this.wxGrid2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheck,
            this.repositoryItemCheckOverride});
            this.wxGrid2.Size = new System.Drawing.Size(819, 278);
            this.wxGrid2.TabIndex = 7;
            this.wxGrid2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid2.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.AutoBestFitColumns = false;
            this.wxGridView1.ColumnProfileKey = "CribEmployeeAccessGrid";
            this.wxGridView1.GridControl = this.wxGrid2;
            this.wxGridView1.LastRowIndex = 0;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.wxGridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.wxGridView1.OptionsBehavior.Editable = false;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.BestFitMaxRowCount = 50;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.RememberRowSelection = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.wxGridView1_RowCellClick);
            this.wxGridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.wxGridView1_RowStyle);
            this.wxGridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEdit);
            this.wxGridView1.TopRowChanged += new System.EventHandler(this.wxGridView1_TopRowChanged);
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // repositoryItemCheck
            // 
            this.repositoryItemCheck.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Strikeout);
            this.repositoryItemCheck.AppearanceReadOnly.Options.UseFont = true;
            this.repositoryItemCheck.AutoHeight = false;
            this.repositoryItemCheck.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.repositoryItemCheck.Name = "repositoryItemCheck";
            this.repositoryItemCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemCheckOverride
            // 
            this.repositoryItemCheckOverride.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Strikeout);
            this.repositoryItemCheckOverride.AppearanceReadOnly.Options.UseFont = true;
            this.repositoryItemCheckOverride.AutoHeight = false;
            this.repositoryItemCheckOverride.Name = "repositoryItemCheckOverride";
            this.repositoryItemCheckOverride.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckOverride.NullText = "Unchecked";
            // 
            // textEditDescription
            // 
            this.textEditDescription.Location = new System.Drawing.Point(12, 12);
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.ReadOnly = true;
            this.textEditDescription.Size = new System.Drawing.Size(724, 20);
            this.textEditDescription.StyleController = this.layoutControl1;
            this.textEditDescription.TabIndex = 6;
            // 
            // layoutCribAccess
            // 
            this.layoutCribAccess.CustomizationFormText = "layoutCribAccess";
            this.layoutCribAccess.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCribAccess.ExpandOnDoubleClick = true;
            this.layoutCribAccess.GroupBordersVisible = false;
            this.layoutCribAccess.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlGroup1,
            this.cribGroupLayoutControlGroup});
            this.layoutCribAccess.Location = new System.Drawing.Point(0, 0);
            this.layoutCribAccess.Name = "layoutCribAccess";
            this.layoutCribAccess.Size = new System.Drawing.Size(867, 560);
            this.layoutCribAccess.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textEditDescription;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(728, 43);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.standaloneBarDockControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(728, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(119, 43);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 216);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(847, 324);
            this.layoutControlGroup1.Text = "Employee Access";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGrid2;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(823, 282);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // cribGroupLayoutControlGroup
            // 
            this.cribGroupLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.cribGroupLayoutControlGroup.Location = new System.Drawing.Point(0, 43);
            this.cribGroupLayoutControlGroup.Name = "cribGroupLayoutControlGroup";
            this.cribGroupLayoutControlGroup.Size = new System.Drawing.Size(847, 173);
            this.cribGroupLayoutControlGroup.Text = "Crib Groups";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cribGroupCheckGridControl;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(823, 131);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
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
            // CribAccessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CribAccessControl";
            this.Size = new System.Drawing.Size(867, 560);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cribGroupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCribAccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGroupLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribAccessBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn colCribPermission;
        private DevExpress.XtraGrid.Columns.GridColumn colCribOverride;
        private DevExpress.XtraGrid.Columns.GridColumn colAccessNone;
        private DevExpress.XtraGrid.Columns.GridColumn colAccessPrimary;
        private DevExpress.XtraGrid.Columns.GridColumn colAccessSecondary;
        private DevExpress.XtraGrid.Columns.GridColumn colSiteAcessOption;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCribAccess;
        private System.Windows.Forms.BindingSource cribAccessBindingSource;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnGranted;
        private DevExpress.XtraBars.BarLargeButtonItem barItemToggle;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraBars.BarLargeButtonItem barAccessToggle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.Bar bar3;
        private WxGrid wxGrid2;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private GridViewColumnHeaderExtender gridViewColumnHeaderExtender1 = new GridViewColumnHeaderExtender();
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckOverride;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarLargeButtonItem barInactiveEmployee;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem bbiNoneAccess;
        private DevExpress.XtraBars.BarButtonItem bbiAccessibleOnly;
        private DevExpress.XtraBars.BarButtonItem bbiAllAccess;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit simpleTextRitem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

        private Controls.CheckGridControl cribGroupCheckGridControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup cribGroupLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.BindingSource cribGroupBindingSource;
    }
}
