namespace ValviVik.ATR.Controls.Screens
{
    public partial class EmployeeDefaults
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textDescription1 = new DevExpress.XtraEditors.TextEdit();
            this.userTableDescriptionProviderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.popupGridEdit6 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.popupGridEdit5 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.popupGridEdit4 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.popupGridEdit3 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.popupGridEdit2 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.textDescription6 = new DevExpress.XtraEditors.TextEdit();
            this.textDescription5 = new DevExpress.XtraEditors.TextEdit();
            this.textDescription4 = new DevExpress.XtraEditors.TextEdit();
            this.textDescription3 = new DevExpress.XtraEditors.TextEdit();
            this.textDescription2 = new DevExpress.XtraEditors.TextEdit();
            this.popupGridEdit1 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutDescription6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutDescription5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutDescription4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutDescription3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutDescription2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutUser1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutGroupGrid = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutDescription1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.iUserFieldDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userTableDescriptionProviderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUserFieldDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // textDescription1
            // 
            this.textDescription1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User1Description", true));
            this.textDescription1.Location = new System.Drawing.Point(12, 64);
            this.textDescription1.Name = "textDescription1";
            this.textDescription1.Properties.ReadOnly = true;
            this.textDescription1.Size = new System.Drawing.Size(211, 20);
            this.textDescription1.StyleController = this.layoutControl1;
            this.textDescription1.TabIndex = 2;
            // 
            // userTableDescriptionProviderBindingSource
            // 
            this.userTableDescriptionProviderBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Util.IUserTableDescription);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.userTableDescriptionProviderBindingSource, false);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.popupGridEdit6);
            this.layoutControl1.Controls.Add(this.popupGridEdit5);
            this.layoutControl1.Controls.Add(this.popupGridEdit4);
            this.layoutControl1.Controls.Add(this.popupGridEdit3);
            this.layoutControl1.Controls.Add(this.popupGridEdit2);
            this.layoutControl1.Controls.Add(this.textDescription6);
            this.layoutControl1.Controls.Add(this.textDescription5);
            this.layoutControl1.Controls.Add(this.textDescription4);
            this.layoutControl1.Controls.Add(this.textDescription3);
            this.layoutControl1.Controls.Add(this.textDescription1);
            this.layoutControl1.Controls.Add(this.textDescription2);
            this.layoutControl1.Controls.Add(this.popupGridEdit1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(697, 492);
            this.layoutControl1.TabIndex = 18;
            this.layoutControl1.PaddingChanged += new System.EventHandler(this.layoutControl1_PaddingChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.gridBindingSource;
            this.gridControl1.Location = new System.Drawing.Point(248, 44);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(408, 463);
            this.gridControl1.TabIndex = 18;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.gridBindingSource, false);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Id,
            this.Description});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            // 
            // Id
            // 
            this.Id.Caption = "Id";
            this.Id.FieldName = "Id";
            this.Id.MinWidth = 80;
            this.Id.Name = "Id";
            this.Id.Visible = true;
            this.Id.VisibleIndex = 0;
            this.Id.Width = 80;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Name";
            this.Description.MinWidth = 250;
            this.Description.Name = "Description";
            this.Description.Visible = true;
            this.Description.VisibleIndex = 1;
            this.Description.Width = 250;
            // 
            // popupGridEdit6
            // 
            this.popupGridEdit6.AutoMinPopupSize = false;
            this.popupGridEdit6.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit6.ColumnNames = null;
            this.popupGridEdit6.ColumnProfileKey = "USER6-POPUPGRIDEDIT";
            this.popupGridEdit6.DataSource = null;
            this.popupGridEdit6.DisplayMember = "";
            this.popupGridEdit6.DisplayText = null;
            this.popupGridEdit6.EditValue = null;
            this.popupGridEdit6.Filter = null;
            this.popupGridEdit6.Location = new System.Drawing.Point(76, 427);
            this.popupGridEdit6.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit6.Name = "popupGridEdit6";
            this.popupGridEdit6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGridEdit6.Properties.CloseOnLostFocus = false;
            this.popupGridEdit6.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit6.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit6.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit6.StyleController = null;
            this.popupGridEdit6.TabIndex = 16;
            this.popupGridEdit6.TableName = null;
            this.popupGridEdit6.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit6.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // popupGridEdit5
            // 
            this.popupGridEdit5.AutoMinPopupSize = false;
            this.popupGridEdit5.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit5.ColumnNames = null;
            this.popupGridEdit5.ColumnProfileKey = "USER5-POPUPGRIDEDIT";
            this.popupGridEdit5.DataSource = null;
            this.popupGridEdit5.DisplayMember = "";
            this.popupGridEdit5.DisplayText = null;
            this.popupGridEdit5.EditValue = null;
            this.popupGridEdit5.Filter = null;
            this.popupGridEdit5.Location = new System.Drawing.Point(76, 341);
            this.popupGridEdit5.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit5.Name = "popupGridEdit5";
            this.popupGridEdit5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGridEdit5.Properties.CloseOnLostFocus = false;
            this.popupGridEdit5.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit5.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit5.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit5.StyleController = null;
            this.popupGridEdit5.TabIndex = 13;
            this.popupGridEdit5.TableName = null;
            this.popupGridEdit5.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit5.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // popupGridEdit4
            // 
            this.popupGridEdit4.AutoMinPopupSize = false;
            this.popupGridEdit4.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit4.ColumnNames = null;
            this.popupGridEdit4.ColumnProfileKey = "USER4-POPUPGRIDEDIT";
            this.popupGridEdit4.DataSource = null;
            this.popupGridEdit4.DisplayMember = null;
            this.popupGridEdit4.DisplayText = null;
            this.popupGridEdit4.EditValue = null;
            this.popupGridEdit4.Filter = null;
            this.popupGridEdit4.Location = new System.Drawing.Point(76, 255);
            this.popupGridEdit4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit4.Name = "popupGridEdit4";
            this.popupGridEdit4.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGridEdit4.Properties.CloseOnLostFocus = false;
            this.popupGridEdit4.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit4.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit4.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit4.StyleController = null;
            this.popupGridEdit4.TabIndex = 10;
            this.popupGridEdit4.TableName = null;
            this.popupGridEdit4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit4.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // popupGridEdit3
            // 
            this.popupGridEdit3.AutoMinPopupSize = false;
            this.popupGridEdit3.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit3.ColumnNames = null;
            this.popupGridEdit3.ColumnProfileKey = "USER3-POPUPGRIDEDIT";
            this.popupGridEdit3.DataSource = null;
            this.popupGridEdit3.DisplayMember = null;
            this.popupGridEdit3.DisplayText = null;
            this.popupGridEdit3.EditValue = null;
            this.popupGridEdit3.Filter = null;
            this.popupGridEdit3.Location = new System.Drawing.Point(76, 169);
            this.popupGridEdit3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit3.Name = "popupGridEdit3";
            this.popupGridEdit3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGridEdit3.Properties.CloseOnLostFocus = false;
            this.popupGridEdit3.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit3.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit3.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit3.StyleController = null;
            this.popupGridEdit3.TabIndex = 7;
            this.popupGridEdit3.TableName = null;
            this.popupGridEdit3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit3.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // popupGridEdit2
            // 
            this.popupGridEdit2.AutoMinPopupSize = false;
            this.popupGridEdit2.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit2.ColumnNames = null;
            this.popupGridEdit2.ColumnProfileKey = "USER2-POPUPGRIDEDIT";
            this.popupGridEdit2.DataSource = null;
            this.popupGridEdit2.DisplayMember = null;
            this.popupGridEdit2.DisplayText = null;
            this.popupGridEdit2.EditValue = null;
            this.popupGridEdit2.Filter = null;
            this.popupGridEdit2.Location = new System.Drawing.Point(76, 88);
            this.popupGridEdit2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit2.Name = "popupGridEdit2";
            this.popupGridEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupGridEdit2.Properties.CloseOnLostFocus = false;
            this.popupGridEdit2.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit2.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit2.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit2.StyleController = null;
            this.popupGridEdit2.TabIndex = 4;
            this.popupGridEdit2.TableName = null;
            this.popupGridEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit2.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // textDescription6
            // 
            this.textDescription6.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User6Description", true));
            this.textDescription6.Location = new System.Drawing.Point(12, 489);
            this.textDescription6.Name = "textDescription6";
            this.textDescription6.Properties.ReadOnly = true;
            this.textDescription6.Size = new System.Drawing.Size(211, 20);
            this.textDescription6.StyleController = this.layoutControl1;
            this.textDescription6.TabIndex = 17;
            // 
            // textDescription5
            // 
            this.textDescription5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User5Description", true));
            this.textDescription5.Location = new System.Drawing.Point(12, 403);
            this.textDescription5.Name = "textDescription5";
            this.textDescription5.Properties.ReadOnly = true;
            this.textDescription5.Size = new System.Drawing.Size(211, 20);
            this.textDescription5.StyleController = this.layoutControl1;
            this.textDescription5.TabIndex = 14;
            // 
            // textDescription4
            // 
            this.textDescription4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User4Description", true));
            this.textDescription4.Location = new System.Drawing.Point(12, 317);
            this.textDescription4.Name = "textDescription4";
            this.textDescription4.Properties.ReadOnly = true;
            this.textDescription4.Size = new System.Drawing.Size(211, 20);
            this.textDescription4.StyleController = this.layoutControl1;
            this.textDescription4.TabIndex = 11;
            // 
            // textDescription3
            // 
            this.textDescription3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User3Description", true));
            this.textDescription3.Location = new System.Drawing.Point(12, 231);
            this.textDescription3.Name = "textDescription3";
            this.textDescription3.Properties.ReadOnly = true;
            this.textDescription3.Size = new System.Drawing.Size(211, 20);
            this.textDescription3.StyleController = this.layoutControl1;
            this.textDescription3.TabIndex = 8;
            // 
            // textDescription2
            // 
            this.textDescription2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userTableDescriptionProviderBindingSource, "User2Description", true));
            this.textDescription2.Location = new System.Drawing.Point(12, 145);
            this.textDescription2.Name = "textDescription2";
            this.textDescription2.Properties.ReadOnly = true;
            this.textDescription2.Size = new System.Drawing.Size(211, 20);
            this.textDescription2.StyleController = this.layoutControl1;
            this.textDescription2.TabIndex = 5;
            // 
            // popupGridEdit1
            // 
            this.popupGridEdit1.AutoMinPopupSize = false;
            this.popupGridEdit1.AutoUpdateOnPopupClosed = true;
            this.popupGridEdit1.ColumnNames = null;
            this.popupGridEdit1.ColumnProfileKey = "USER1-POPUPGRIDEDIT";
            this.popupGridEdit1.DataSource = null;
            this.popupGridEdit1.DisplayMember = null;
            this.popupGridEdit1.DisplayText = null;
            this.popupGridEdit1.EditValue = null;
            this.popupGridEdit1.Filter = null;
            this.popupGridEdit1.Location = new System.Drawing.Point(76, 12);
            this.popupGridEdit1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEdit1.Name = "popupGridEdit1";
            this.popupGridEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popupGridEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.popupGridEdit1.Properties.CloseOnLostFocus = false;
            this.popupGridEdit1.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEdit1.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.popupGridEdit1.Size = new System.Drawing.Size(146, 20);
            this.popupGridEdit1.StyleController = null;
            this.popupGridEdit1.TabIndex = 1;
            this.popupGridEdit1.TableName = null;
            this.popupGridEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupGridEdit1.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.popupGridEdit1_OnGetForceReload);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutDescription6,
            this.layoutUser6,
            this.layoutDescription5,
            this.layoutUser5,
            this.layoutDescription4,
            this.layoutUser4,
            this.layoutDescription3,
            this.layoutUser3,
            this.layoutDescription2,
            this.layoutUser2,
            this.layoutUser1,
            this.emptySpaceItem1,
            this.layoutGroupGrid,
            this.layoutDescription1,
            this.emptySpaceItem2,
            this.emptySpaceItem5,
            this.emptySpaceItem7,
            this.emptySpaceItem6,
            this.emptySpaceItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(680, 531);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutDescription6
            // 
            this.layoutDescription6.Control = this.textDescription6;
            this.layoutDescription6.CustomizationFormText = "layoutDescription6";
            this.layoutDescription6.Location = new System.Drawing.Point(0, 477);
            this.layoutDescription6.Name = "layoutDescription6";
            this.layoutDescription6.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription6.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription6.Text = "layoutDescription6";
            this.layoutDescription6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription6.TextToControlDistance = 0;
            this.layoutDescription6.TextVisible = false;
            // 
            // layoutUser6
            // 
            this.layoutUser6.Control = this.popupGridEdit6;
            this.layoutUser6.CustomizationFormText = "User Table 6";
            this.layoutUser6.Location = new System.Drawing.Point(0, 415);
            this.layoutUser6.Name = "layoutUser6";
            this.layoutUser6.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 30);
            this.layoutUser6.Size = new System.Drawing.Size(214, 52);
            this.layoutUser6.Text = "User Table 6";
            this.layoutUser6.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutDescription5
            // 
            this.layoutDescription5.Control = this.textDescription5;
            this.layoutDescription5.CustomizationFormText = "layoutDescription5";
            this.layoutDescription5.Location = new System.Drawing.Point(0, 391);
            this.layoutDescription5.Name = "layoutDescription5";
            this.layoutDescription5.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription5.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription5.Text = "layoutDescription5";
            this.layoutDescription5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription5.TextToControlDistance = 0;
            this.layoutDescription5.TextVisible = false;
            // 
            // layoutUser5
            // 
            this.layoutUser5.Control = this.popupGridEdit5;
            this.layoutUser5.CustomizationFormText = "User Table 5";
            this.layoutUser5.Location = new System.Drawing.Point(0, 329);
            this.layoutUser5.Name = "layoutUser5";
            this.layoutUser5.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 30);
            this.layoutUser5.Size = new System.Drawing.Size(214, 52);
            this.layoutUser5.Text = "User Table 5";
            this.layoutUser5.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutDescription4
            // 
            this.layoutDescription4.Control = this.textDescription4;
            this.layoutDescription4.CustomizationFormText = "layoutDescription4";
            this.layoutDescription4.Location = new System.Drawing.Point(0, 305);
            this.layoutDescription4.Name = "layoutDescription4";
            this.layoutDescription4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription4.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription4.Text = "layoutDescription4";
            this.layoutDescription4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription4.TextToControlDistance = 0;
            this.layoutDescription4.TextVisible = false;
            // 
            // layoutUser4
            // 
            this.layoutUser4.Control = this.popupGridEdit4;
            this.layoutUser4.CustomizationFormText = "User Table 4";
            this.layoutUser4.Location = new System.Drawing.Point(0, 243);
            this.layoutUser4.Name = "layoutUser4";
            this.layoutUser4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 30);
            this.layoutUser4.Size = new System.Drawing.Size(214, 52);
            this.layoutUser4.Text = "User Table 4";
            this.layoutUser4.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutDescription3
            // 
            this.layoutDescription3.Control = this.textDescription3;
            this.layoutDescription3.CustomizationFormText = "layoutDescription3";
            this.layoutDescription3.Location = new System.Drawing.Point(0, 219);
            this.layoutDescription3.Name = "layoutDescription3";
            this.layoutDescription3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription3.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription3.Text = "layoutDescription3";
            this.layoutDescription3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription3.TextToControlDistance = 0;
            this.layoutDescription3.TextVisible = false;
            // 
            // layoutUser3
            // 
            this.layoutUser3.Control = this.popupGridEdit3;
            this.layoutUser3.CustomizationFormText = "User Table 3";
            this.layoutUser3.Location = new System.Drawing.Point(0, 157);
            this.layoutUser3.Name = "layoutUser3";
            this.layoutUser3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 30);
            this.layoutUser3.Size = new System.Drawing.Size(214, 52);
            this.layoutUser3.Text = "User Table 3";
            this.layoutUser3.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutDescription2
            // 
            this.layoutDescription2.Control = this.textDescription2;
            this.layoutDescription2.CustomizationFormText = "layoutDescription2";
            this.layoutDescription2.Location = new System.Drawing.Point(0, 133);
            this.layoutDescription2.Name = "layoutDescription2";
            this.layoutDescription2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription2.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription2.Text = "layoutDescription2";
            this.layoutDescription2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription2.TextToControlDistance = 0;
            this.layoutDescription2.TextVisible = false;
            // 
            // layoutUser2
            // 
            this.layoutUser2.Control = this.popupGridEdit2;
            this.layoutUser2.CustomizationFormText = "User Table 2";
            this.layoutUser2.FillControlToClientArea = false;
            this.layoutUser2.Location = new System.Drawing.Point(0, 76);
            this.layoutUser2.Name = "layoutUser2";
            this.layoutUser2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 35);
            this.layoutUser2.Size = new System.Drawing.Size(214, 57);
            this.layoutUser2.Text = "User Table 2";
            this.layoutUser2.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser1
            // 
            this.layoutUser1.Control = this.popupGridEdit1;
            this.layoutUser1.CustomizationFormText = "User Table 1";
            this.layoutUser1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutUser1.Location = new System.Drawing.Point(0, 0);
            this.layoutUser1.Name = "layoutUser1";
            this.layoutUser1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 30);
            this.layoutUser1.Size = new System.Drawing.Size(214, 52);
            this.layoutUser1.Text = "User Table 1";
            this.layoutUser1.TextSize = new System.Drawing.Size(60, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 501);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(214, 10);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutGroupGrid
            // 
            this.layoutGroupGrid.CustomizationFormText = "layoutGroudGrid";
            this.layoutGroupGrid.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGrid});
            this.layoutGroupGrid.Location = new System.Drawing.Point(224, 0);
            this.layoutGroupGrid.Name = "layoutGroupGrid";
            this.layoutGroupGrid.Size = new System.Drawing.Size(436, 511);
            this.layoutGroupGrid.Text = "layoutGroupGrid";
            // 
            // layoutGrid
            // 
            this.layoutGrid.Control = this.gridControl1;
            this.layoutGrid.CustomizationFormText = "layoutControlItem1";
            this.layoutGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutGrid.MinSize = new System.Drawing.Size(104, 24);
            this.layoutGrid.Name = "layoutGrid";
            this.layoutGrid.Size = new System.Drawing.Size(412, 467);
            this.layoutGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutGrid.Text = "layoutGrid";
            this.layoutGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutGrid.TextToControlDistance = 0;
            this.layoutGrid.TextVisible = false;
            // 
            // layoutDescription1
            // 
            this.layoutDescription1.Control = this.textDescription1;
            this.layoutDescription1.CustomizationFormText = "layoutDescription1";
            this.layoutDescription1.Location = new System.Drawing.Point(0, 52);
            this.layoutDescription1.Name = "layoutDescription1";
            this.layoutDescription1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 1, 2, 2);
            this.layoutDescription1.Size = new System.Drawing.Size(214, 24);
            this.layoutDescription1.Text = "layoutDescription1";
            this.layoutDescription1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutDescription1.TextToControlDistance = 0;
            this.layoutDescription1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(214, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 511);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 209);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(214, 10);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 381);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(214, 10);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 295);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(214, 10);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 467);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(214, 10);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // iUserFieldDataBindingSource
            // 
            this.iUserFieldDataBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Util.IUserFieldData);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.iUserFieldDataBindingSource, true);
            this.bindingSourceRefresh1.Host = this;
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
            this.pageUpButton,
            this.pageDownButton,
            this.searchButton,
            this.clearSearchButton});
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.Id = 0;
            this.pageUpButton.LargeGlyph = ((System.Drawing.Image)(ValviVik.ATR.Controls.Properties.Resources.up_arrow_32));
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.Id = 1;
            this.pageDownButton.LargeGlyph = ((System.Drawing.Image)(ValviVik.ATR.Controls.Properties.Resources.udown_arrow));
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 2;
            this.searchButton.LargeGlyph = ((System.Drawing.Image)(ValviVik.ATR.Controls.Properties.Resources.Search_32));
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Id = 3;
            this.clearSearchButton.LargeGlyph = ((System.Drawing.Image)(ValviVik.ATR.Controls.Properties.Resources.clear_search_32));
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // EmployeeDefaults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EmployeeDefaults";
            this.Size = new System.Drawing.Size(771, 492);
            ((System.ComponentModel.ISupportInitialize)(this.textDescription1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userTableDescriptionProviderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutUser1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDescription1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUserFieldDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textDescription1;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit1;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit2;
        private DevExpress.XtraEditors.TextEdit textDescription2;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit6;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit5;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit4;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit popupGridEdit3;
        private DevExpress.XtraEditors.TextEdit textDescription6;
        private DevExpress.XtraEditors.TextEdit textDescription5;
        private DevExpress.XtraEditors.TextEdit textDescription4;
        private DevExpress.XtraEditors.TextEdit textDescription3;
        private System.Windows.Forms.BindingSource iUserFieldDataBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private System.Windows.Forms.BindingSource userTableDescriptionProviderBindingSource;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription6;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser6;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription5;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser5;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription4;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser4;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription3;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser3;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription2;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser2;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription1;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutGrid;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private System.Windows.Forms.BindingSource gridBindingSource;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupGrid;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
    }
}
