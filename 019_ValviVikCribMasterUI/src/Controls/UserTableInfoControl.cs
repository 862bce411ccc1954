using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The information tab of a user table record ("<table> Information"), added to the property page
    /// by PropertyPageHelper: the record's ID, name, site, comments and red flag totals, bound to the
    /// record and saved by the page. Opened by the Dispatcher with no record ("User Table
    /// Configuration", "User Defined Fields"), it lists the user tables' settings (section
    /// UserTables) instead, each written as it is edited.
    /// </summary>
    public class UserTableInfoControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource userTableBindingSource;
        private TextEdit idTextEdit;
        private TextEdit nameTextEdit;
        private CheckEdit userInactiveCheckEdit;
        private GridLookUpEdit userSiteIDGridLookUpEdit;
        private TextEdit userLocalIDTextEdit;
        private MemoEdit commentsMemoEdit;
        private SpinEdit weeklyRedFlagSpinEdit;
        private SpinEdit monthlyRedFlagSpinEdit;
        private SpinEdit yearlyRedFlagSpinEdit;
        private TextEdit weekToDateTextEdit;
        private TextEdit monthToDateTextEdit;
        private TextEdit yearToDateTextEdit;
        private TextEdit lastYearTextEdit;
        private DevExpress.XtraGrid.GridControl configurationGrid;
        private int _top;

        public UserTableInfoControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.idTextEdit.Properties;
                ColumnEditHelper.InitTableLookupEditor(this.userSiteIDGridLookUpEdit.Properties, typeof(SiteProfile), "Site ID");
                if (this.BindingSource == null && GetTopLevelBindingSource() == null)
                {
                    ShowConfiguration();
                }
            }
        }

        private void ShowConfiguration()
        {
            var tables = new System.ComponentModel.BindingList<UserTableSettings>();
            for (int n = 1; n <= UserTableInfoList.GlobalList.Count; n++)
            {
                tables.Add(new UserTableSettings(n));
            }
            var view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.configurationGrid = new DevExpress.XtraGrid.GridControl();
            this.configurationGrid.Name = "configurationGrid";
            this.configurationGrid.Dock = DockStyle.Fill;
            this.configurationGrid.MainView = view;
            view.GridControl = this.configurationGrid;
            view.OptionsView.ShowGroupPanel = false;
            this.configurationGrid.DataSource = tables;
            view.PopulateColumns();
            this.mainLayoutControl.Visible = false;
            this.Controls.Add(this.configurationGrid);
        }

        /// <summary>
        /// One user table's settings (section UserTables, keys User{n}Name, User{n}Used, ...), as
        /// UserTableInfo reads them; a change is written at once and the tables are read again.
        /// </summary>
        public class UserTableSettings
        {
            private readonly int _tableNumber;

            public UserTableSettings(int tableNumber)
            {
                _tableNumber = tableNumber;
            }

            public int Table { get { return _tableNumber; } }
            public string Name { get { return Get("Name", "User " + _tableNumber); } set { Write("Name", value); } }
            public int Used { get { return Get("Used", 0); } set { Write("Used", value); } }
            public int Required { get { return Get("Required", 0); } set { Write("Required", value); } }
            public bool TableEntry { get { return Get("TableEntry", false); } set { Write("TableEntry", value); } }
            public int FromIDType { get { return Get("FromIDType", -1); } set { Write("FromIDType", value); } }
            public string DefaultValue { get { return Get("DefaultValue", string.Empty); } set { Write("DefaultValue", value); } }
            public bool RestrictedItem { get { return Get("RestrictedItem", false); } set { Write("RestrictedItem", value); } }
            public string BarCodeCharacter { get { return Get("BarCodeCharacter", string.Empty); } set { Write("BarCodeCharacter", value); } }
            public int IssueTransOption { get { return Get("IssueTransOption", 1); } set { Write("IssueTransOption", value); } }
            public bool ExcludeUnrestricted { get { return Get("ExcludeUnrestricted", false); } set { Write("ExcludeUnrestricted", value); } }
            public bool MenuItem { get { return Get("MenuItem", false); } set { Write("MenuItem", value); } }

            private T Get<T>(string name, T defaultValue)
            {
                return GlobalSettingsCache.Get(UserTableInfo.SettingsSection, "User" + _tableNumber + name, defaultValue);
            }

            private void Write(string name, string value)
            {
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User" + _tableNumber + name, value ?? string.Empty);
                UserTableInfoList.ClearGlobalList();
            }

            private void Write(string name, int value)
            {
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User" + _tableNumber + name, value);
                UserTableInfoList.ClearGlobalList();
            }

            private void Write(string name, bool value)
            {
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User" + _tableNumber + name, value);
                UserTableInfoList.ClearGlobalList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.userTableBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.userTableBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.idTextEdit = AddField("ID:", "Id", new TextEdit());
            this.nameTextEdit = AddField("Name:", "Name", new TextEdit());
            this.userInactiveCheckEdit = AddField("Inactive:", "UserInactive", new CheckEdit());
            this.userInactiveCheckEdit.Properties.Caption = string.Empty;
            this.userInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.userSiteIDGridLookUpEdit = AddField("Site ID:", "UserSiteID", new GridLookUpEdit());
            this.userLocalIDTextEdit = AddField("Local ID:", "UserLocalID", new TextEdit());
            this.commentsMemoEdit = AddField("Comments:", "Comments", new MemoEdit(), 3 * RowHeight);
            this.weeklyRedFlagSpinEdit = AddField("Weekly Red Flag:", "WeeklyRedFlag", new SpinEdit());
            this.monthlyRedFlagSpinEdit = AddField("Monthly Red Flag:", "MonthlyRedFlag", new SpinEdit());
            this.yearlyRedFlagSpinEdit = AddField("Yearly Red Flag:", "YearlyRedFlag", new SpinEdit());
            this.weekToDateTextEdit = AddField("Week To Date:", "WeekToDate", new TextEdit());
            this.weekToDateTextEdit.Properties.ReadOnly = true;
            this.monthToDateTextEdit = AddField("Month To Date:", "MonthToDate", new TextEdit());
            this.monthToDateTextEdit.Properties.ReadOnly = true;
            this.yearToDateTextEdit = AddField("Year To Date:", "YearToDate", new TextEdit());
            this.yearToDateTextEdit.Properties.ReadOnly = true;
            this.lastYearTextEdit = AddField("Last Year:", "LastYear", new TextEdit());
            this.lastYearTextEdit.Properties.ReadOnly = true;
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "UserTableInfoControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.userTableBindingSource, member, true));
            AddLayoutItem(caption, edit, height);
            return edit;
        }

        private LayoutControlItem AddLayoutItem(string caption, Control control, int height)
        {
            this.mainLayoutControl.Controls.Add(control);
            LayoutControlItem item = new LayoutControlItem();
            item.Name = "layoutControlItem" + control.Name;
            item.Control = control;
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.Location = new Point(0, _top);
            item.Size = new Size(FieldWidth, height);
            this.mainLayoutControl.Root.AddItem(item);
            _top += height;
            return item;
        }
    }
}
