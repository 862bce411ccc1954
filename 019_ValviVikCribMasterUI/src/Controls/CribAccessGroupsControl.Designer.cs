namespace ValviVik.CribMaster.UI.Controls
{
    partial class CribAccessGroupsControl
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
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.newGroupButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.selectCribsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.selectEmployeesButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.addGroupsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.removeGroupsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemEditGrid = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupsCheckGridControl = new WxGrid();
            this.groupGridView = new WxGridView();
            this.cribCheckGridControl = new WxGrid();
            this.cribGridView = new WxGridView();
            this.employeeCheckGridControl = new WxGrid();
            this.employeeGridView = new WxGridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsCheckGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribCheckGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeCheckGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.newGroupButton,
            this.selectCribsButton,
            this.selectEmployeesButton,
            this.addGroupsButton,
            this.removeGroupsButton,
            this.deleteButton,
            this.barItemEditGrid});
            this.barManager1.MaxItemId = 23;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 4";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newGroupButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectCribsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectEmployeesButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addGroupsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeGroupsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditGrid, true)});
            this.bar1.Text = "Custom 4";
            // 
            // newGroupButton
            // 
            this.newGroupButton.Caption = "New Group\r\n";
            this.newGroupButton.Id = 0;
            this.newGroupButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newGroupButton.Name = "newGroupButton";
            toolTipTitleItem1.Text = "New Group";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Add a new group";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.newGroupButton.SuperTip = superToolTip1;
            this.newGroupButton.Tag = "NewObject:T";
            this.newGroupButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewGroupButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete Group";
            this.deleteButton.Id = 4;
            this.deleteButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteButton.Name = "deleteButton";
            toolTipTitleItem2.Text = "Delete";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Delete the selected group";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.deleteButton.SuperTip = superToolTip2;
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteButton_ItemClick);
            // 
            // selectCribsButton
            // 
            this.selectCribsButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.selectCribsButton.Caption = "Select Cribs";
            this.selectCribsButton.Id = 1;
            this.selectCribsButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
            this.selectCribsButton.Name = "selectCribsButton";
            toolTipTitleItem3.Text = "Select Cribs";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Select cribs to add / remove groups from.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.selectCribsButton.SuperTip = superToolTip3;
            this.selectCribsButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectCribsButton_DownChanged);
            // 
            // selectEmployeesButton
            // 
            this.selectEmployeesButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.selectEmployeesButton.Caption = "Select Employees";
            this.selectEmployeesButton.Id = 1;
            this.selectEmployeesButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
            this.selectEmployeesButton.Name = "selectEmployeesButton";
            toolTipTitleItem4.Text = "Remove Groups";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Select employees to add / remove groups from.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.selectEmployeesButton.SuperTip = superToolTip4;
            this.selectEmployeesButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectEmployeesButton_DownChanged);
            // 
            // addGroupsButton
            // 
            this.addGroupsButton.Caption = "Add Groups";
            this.addGroupsButton.Id = 1;
            this.addGroupsButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.add_32;
            this.addGroupsButton.Name = "addGroupsButton";
            toolTipTitleItem5.Text = "Add groups";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Add the selected groups to the select cibs / employees.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.addGroupsButton.SuperTip = superToolTip5;
            this.addGroupsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddGroupsButton_ItemClick);
            // 
            // removeGroupsButton
            // 
            this.removeGroupsButton.Caption = "Remove Groups";
            this.removeGroupsButton.Id = 1;
            this.removeGroupsButton.ImageOptions.LargeImage = global::ValviVik.CribMaster.UI.Properties.Resources.delete_32;
            this.removeGroupsButton.Name = "removeGroupsButton";
            toolTipTitleItem6.Text = "Remove Groups";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Remove the selected groups from the selected cribs / employees.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.removeGroupsButton.SuperTip = superToolTip6;
            this.removeGroupsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveGroupsButton_ItemClick);
            // 
            // barItemEditGrid
            // 
            this.barItemEditGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemEditGrid.Caption = "Edit Grid";
            this.barItemEditGrid.Hint = "Edit data directly in grid";
            this.barItemEditGrid.Id = 14;
            this.barItemEditGrid.ImageOptions.Image = global::ValviVik.CribMaster.UI.Properties.Resources.table_write_32;
            this.barItemEditGrid.Name = "barItemEditGrid";
            this.barItemEditGrid.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemEditGrid.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemEditGrid_DownChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1000, 65);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 654);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1000, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 65);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 589);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1000, 65);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 589);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 65);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.groupsCheckGridControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.cribCheckGridControl);
            this.splitContainerControl1.Panel2.Controls.Add(this.employeeCheckGridControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1000, 589);
            this.splitContainerControl1.SplitterPosition = 314;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupsCheckGridControl
            // 
            this.groupsCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupsCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.groupsCheckGridControl.MainView = this.groupGridView;
            this.groupsCheckGridControl.Margin = new System.Windows.Forms.Padding(2);
            this.groupsCheckGridControl.MasterDetailMode = false;
            this.groupsCheckGridControl.MenuManager = this.barManager1;
            this.groupsCheckGridControl.Name = "groupsCheckGridControl";
            this.groupsCheckGridControl.Size = new System.Drawing.Size(314, 589);
            this.groupsCheckGridControl.TabIndex = 0;
            this.groupsCheckGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupGridView});
            this.groupsCheckGridControl.ViewName = null;
            // 
            // groupGridView
            // 
            this.groupGridView.ColumnProfileKey = null;
            this.groupGridView.GridControl = this.groupsCheckGridControl;
            this.groupGridView.LastRowIndex = 0;
            this.groupGridView.Name = "groupGridView";
            this.groupGridView.OptionsDetail.EnableMasterViewMode = false;
            this.groupGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.Default;
            this.groupGridView.OptionsHint.ShowCellHints = false;
            this.groupGridView.OptionsSelection.MultiSelect = true;
            this.groupGridView.OptionsView.BestFitMaxRowCount = 50;
            this.groupGridView.OptionsView.ColumnAutoWidth = false;
            this.groupGridView.RememberRowSelection = false;
            this.groupGridView.TableName = null;
            // 
            // cribCheckGridControl
            // 
            this.cribCheckGridControl.DataMember = null;
            this.cribCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cribCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.cribCheckGridControl.MainView = this.cribGridView;
            this.cribCheckGridControl.Margin = new System.Windows.Forms.Padding(2);
            this.cribCheckGridControl.MasterDetailMode = false;
            this.cribCheckGridControl.MenuManager = this.barManager1;
            this.cribCheckGridControl.Name = "cribCheckGridControl";
            this.cribCheckGridControl.Size = new System.Drawing.Size(681, 589);
            this.cribCheckGridControl.TabIndex = 1;
            this.cribCheckGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cribGridView});
            this.cribCheckGridControl.ViewName = null;
            this.cribCheckGridControl.Visible = false;
            // 
            // cribGridView
            // 
            this.cribGridView.ColumnProfileKey = null;
            this.cribGridView.GridControl = this.cribCheckGridControl;
            this.cribGridView.LastRowIndex = 0;
            this.cribGridView.Name = "cribGridView";
            this.cribGridView.OptionsDetail.EnableMasterViewMode = false;
            this.cribGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.Default;
            this.cribGridView.OptionsHint.ShowCellHints = false;
            this.cribGridView.OptionsSelection.MultiSelect = true;
            this.cribGridView.OptionsView.BestFitMaxRowCount = 50;
            this.cribGridView.OptionsView.ColumnAutoWidth = false;
            this.cribGridView.RememberRowSelection = false;
            this.cribGridView.TableName = null;
            // 
            // employeeCheckGridControl
            // 
            this.employeeCheckGridControl.DataMember = null;
            this.employeeCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.employeeCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.employeeCheckGridControl.MainView = this.employeeGridView;
            this.employeeCheckGridControl.Margin = new System.Windows.Forms.Padding(2);
            this.employeeCheckGridControl.MasterDetailMode = false;
            this.employeeCheckGridControl.MenuManager = this.barManager1;
            this.employeeCheckGridControl.Name = "employeeCheckGridControl";
            this.employeeCheckGridControl.Size = new System.Drawing.Size(681, 589);
            this.employeeCheckGridControl.TabIndex = 0;
            this.employeeCheckGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.employeeGridView});
            this.employeeCheckGridControl.ViewName = null;
            this.employeeCheckGridControl.Visible = false;
            // 
            // employeeGridView
            // 
            this.employeeGridView.ColumnProfileKey = null;
            this.employeeGridView.GridControl = this.employeeCheckGridControl;
            this.employeeGridView.LastRowIndex = 0;
            this.employeeGridView.Name = "employeeGridView";
            this.employeeGridView.OptionsDetail.EnableMasterViewMode = false;
            this.employeeGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.Default;
            this.employeeGridView.OptionsHint.ShowCellHints = false;
            this.employeeGridView.OptionsSelection.MultiSelect = true;
            this.employeeGridView.OptionsView.BestFitMaxRowCount = 50;
            this.employeeGridView.OptionsView.ColumnAutoWidth = false;
            this.employeeGridView.RememberRowSelection = false;
            this.employeeGridView.TableName = null;
            // 
            // CribAccessGroupsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CribAccessGroupsControl";
            this.Size = new System.Drawing.Size(1000, 654);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupsCheckGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribCheckGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeCheckGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource groupBindingSource;
        private System.Windows.Forms.BindingSource employeeBindingSource;
        private System.Windows.Forms.BindingSource cribBindingSource;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem newGroupButton;
        private DevExpress.XtraBars.BarLargeButtonItem selectCribsButton;
        private DevExpress.XtraBars.BarLargeButtonItem selectEmployeesButton;
        private DevExpress.XtraBars.BarLargeButtonItem addGroupsButton;
        private DevExpress.XtraBars.BarLargeButtonItem removeGroupsButton;
        private DevExpress.XtraBars.BarLargeButtonItem deleteButton;
        private WxGrid groupsCheckGridControl;
        private WxGridView groupGridView;
        private WxGrid employeeCheckGridControl;
        private WxGridView employeeGridView;
        private WxGrid cribCheckGridControl;
        private WxGridView cribGridView;
        private DevExpress.XtraBars.BarLargeButtonItem barItemEditGrid;
    }
}
