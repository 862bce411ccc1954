/*
 * Shows the employees of a crib, with their access, in a grid, lets the user change that access,
 * and lets the user link the crib to crib groups. When a different crib becomes current,
 * UpdateBindingSource resets the per-crib state, picks the save mode and reloads the grid through
 * RefreshDataSource and FetchList, which builds the SQL filter from the toolbar state. Unbound
 * cell values, row styles and clicks all read from or write to EmployeeLookup, a per-crib cache
 * that CacheVisibleRowEmployees fills in batches as rows scroll into view. Edits go through
 * UpdateRow, which either changes the crib's in-memory EmployeeCribList or saves each record at
 * once, depending on _commitDatabase. Which access columns exist depends on
 * GlobalSettingsCache.CribSecurity: with it on, None/Primary/Secondary/Override columns are shown;
 * with it off, a single permission column with a header check box is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using CribAccess = ValviVik.CribMaster.Data.EmployeeCrib;
using ValviVik.CribMaster.Data.Security;
using static ValviVik.CribMaster.UI.Util.GridCheckMarksSelection;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Controls;
using DevExpress.Utils;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// This control shows an employee access list
    /// </summary>
    public partial class CribAccessControl : UI.Controls.DelayedBindingControl
    {
        #region Members

        /// <summary>
        /// Crib whose employees are shown; set only in UpdateBindingSource and read by nearly every
        /// other method, so they must not run before a crib is bound.
        /// </summary>
        private Crib _currentCrib;

        /// <summary>
        /// When true, UpdateRow saves each change to the database at once and reads go to
        /// ReadOnlyEmployeeCribList; when false, changes stay in _currentCrib.EmployeeCribList
        /// until the property page saves the crib.
        /// </summary>
        private bool _commitDatabase = false; // do not commit when updating the bindingsource when rows < 5,000
                                              // this is choosen because max number of rows displayed is 5,000

        /// <summary>
        /// Display option buttons: none, accessible only and all
        /// </summary>
        BarButtonItem[] _buttons;
        /// <summary>
        /// The value also indexes _buttons, so 0, 1 and 2 must stay in the same order as that
        /// array.
        /// </summary>
        private int _accessLevel = 0; // 0: show none, 1: show accessible, 2: show all
        /// <summary>
        /// Built from the grid row font in PrebindControls and used by wxGridView1_RowStyle for
        /// employees whose site access option is 0.
        /// </summary>
        private Font _strikeoutFont;
        /// <summary>
        /// Built in PrebindControls and used by wxGridView1_RowStyle for employees whose access
        /// level is 3.
        /// </summary>
        private Font _boldFont;
        /// <summary>
        /// Per-crib cache of employee access rows; created lazily by EmployeeLookup and cleared
        /// whenever a different crib is bound.
        /// </summary>
        private EmployeeCribCache _employeeLookup;

        /// <summary>
        /// Cache valued for checking site rights
        /// </summary>
        private string _prevSiteID;
        /// <summary>
        /// Null until the first site query runs under site filtering; after that it holds the
        /// answer for _prevSiteID.
        /// </summary>
        private bool? _prevCribAccess;
        /// <summary>
        /// Result of the last VisibilityRule call; RefreshDataSource does nothing while it is
        /// false.
        /// </summary>
        private bool _visibilityRule;
        #endregion

        /// <summary>
        /// Special gird control
        /// </summary>
        public CribAccessControl()
        {
            // Creates the designer controls only; columns, fonts and the data generator are set up
            // later in PrebindControls.
            InitializeComponent();
        }

        /// <summary>
        /// Get EmployeeLookup collection
        /// </summary>
        public EmployeeCribCache EmployeeLookup
        {
            // Lazy creation means callers never see null, while UpdateBindingSource reads the
            // field directly so it does not create a cache just to clear it.
            get
            {
                if (_employeeLookup == null)
                {
                    _employeeLookup = new EmployeeCribCache();
                }

                return _employeeLookup;
            }
        }

        #region Grid Events

        /// <summary>
        /// Call back for binding gridcontrol
        /// </summary>
        protected override void PrebindControls()
        {
            // The order of this array defines the _accessLevel values: index 0 none, 1 accessible,
            // 2 all.
            _buttons = new BarButtonItem[]
            {
                bbiNoneAccess, bbiAccessibleOnly, bbiAllAccess
            };
            // Both fonts copy the grid's current row font so that only the style differs from
            // normal rows.
            _strikeoutFont = new Font(wxGridView1.Appearance.Row.Font, FontStyle.Strikeout);
            _boldFont = new Font(wxGridView1.Appearance.Row.Font, FontStyle.Bold);
            // Matches the designer, which starts bbiAccessibleOnly in the Down state.
            _accessLevel = 1; /* SHOW ACCESSIBLE */
            // Builds the columns before SetColumnEdits so that the edits are applied to the final
            // column set.
            InitializeColumns();

            // A column reset drops the unbound columns, so they are rebuilt each time.
            this.wxGridView1.ResetColumns += MainGridView_ResetColumns;
            WxGridView.SetColumnEdits(typeof(EMPLOYEE), wxGridView1.Columns,
                wxGrid2.RepositoryItems);

            // Lets the grid fetch its list with the same filter that RefreshDataSource uses.
            wxGrid2.DataGenerator = () => FetchList();
            // Crib groups are an optional feature; when the option is off the group panel is
            // hidden and UpdateBindingSource never loads it.
            if (!GlobalSettingsCache.Get("Options", "EnableCribGroups", false))
            {
                // Never keeps the layout item hidden even if the layout is customized.
                cribGroupLayoutControlGroup.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Rebuilds the unbound access columns after the view resets its columns.
        /// </summary>
        private void MainGridView_ResetColumns(object sender, EventArgs e)
        {
            // InitializeColumns looks each column up by name before adding it, so calling it again
            // reuses the existing columns.
            InitializeColumns();
        }

        /// <summary>
        /// Sets up the standard EMPLOYEE columns, then adds or reuses six unbound Boolean columns
        /// whose values come from wxGridView1_CustomUnboundColumnData.
        /// </summary>
        private void InitializeColumns()
        {
            // Row multi-select is needed because HandleCellClick applies one click to every
            // selected row.
            GridViewManager.SetColumns(wxGridView1, typeof(EMPLOYEE));
            wxGridView1.OptionsSelection.MultiSelect = true;
            wxGridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;

            // Columns User1 to User6 take their captions from entries 0 to 5 of the global user
            // table list; a missing column is skipped.
            for (int i = 1; i <= 6; i++)
            {
                GridColumn userColumn = wxGridView1.Columns["User" + i.ToString()];
                if (userColumn != null)
                {
                    userColumn.Caption = Data.Util.UserTableInfoList.GlobalList[i - 1].MenuItemText;
                }
            }
            // With crib security off, only the single permission column is shown; with it on, the
            // per-level columns and the override column are shown instead.
            bool external = !GlobalSettingsCache.CribSecurity;

            // Add the new columns
            colSiteAcessOption = wxGridView1.Columns["colSiteAcessOption"];
            // Each block below follows the same pattern: look the column up by name, add it if
            // absent, then set all of its options so the result is the same whether it was new or
            // reused.
            if (colSiteAcessOption == null)
            {
                // A visible index of -1 adds the column without placing it among the visible
                // columns.
                colSiteAcessOption = wxGridView1.AddColumn("colSiteAcessOption", "colSiteAcessOption", -1);
            }
            colSiteAcessOption.FieldName = "colSiteAcessOption";
            colSiteAcessOption.Name = "colSiteAcessOption";
            colSiteAcessOption.OptionsColumn.AllowEdit = false;
            colSiteAcessOption.OptionsColumn.AllowMove = false;
            colSiteAcessOption.OptionsColumn.AllowFocus = false;
            colSiteAcessOption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colSiteAcessOption.OptionsFilter.AllowAutoFilter = false;
            colSiteAcessOption.OptionsFilter.AllowFilter = false;
            colSiteAcessOption.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // Shown only when crib security is on.
            colSiteAcessOption.Visible = !external;

            colAccessSecondary = wxGridView1.Columns["colAccessSecondary"];
            if (colAccessSecondary == null)
            {
                // Added at index 0, so each later column added at index 0 lands to its left; the
                // final order is permission, override, none, primary, secondary.
                colAccessSecondary = wxGridView1.AddColumn("colAccessSecondary", "colAccessSecondary", 0);
            }
            // Sorting, grouping and hiding are turned off because the values are computed per row
            // and cannot be reused by the grid for those operations.
            colAccessSecondary.Caption = "Secondary";
            colAccessSecondary.ColumnEdit = repositoryItemCheck;
            colAccessSecondary.FieldName = "colAccessSecondary";
            colAccessSecondary.Name = "colAccessSecondary";
            colAccessSecondary.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colAccessSecondary.OptionsColumn.AllowMove = false;
            colAccessSecondary.OptionsColumn.AllowShowHide = false;
            colAccessSecondary.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colAccessSecondary.OptionsColumn.ShowInCustomizationForm = false;

            // Unbound Boolean, so the value is supplied by the CustomUnboundColumnData handler
            // rather than by a field of EMPLOYEE.
            colAccessSecondary.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            colAccessSecondary.Visible = !external;

            // Same setup as the secondary column, for access option 1.
            colAccessPrimary = wxGridView1.Columns["colAccessPrimary"];
            if (colAccessPrimary == null)
            {
                colAccessPrimary = wxGridView1.AddColumn("colAccessPrimary", "colAccessPrimary", 0);
            }
            colAccessPrimary.Caption = "Primary";
            colAccessPrimary.ColumnEdit = repositoryItemCheck;
            colAccessPrimary.FieldName = "colAccessPrimary";
            colAccessPrimary.Name = "colAccessPrimary";
            colAccessPrimary.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colAccessPrimary.OptionsColumn.AllowMove = false;
            colAccessPrimary.OptionsColumn.AllowShowHide = false;
            colAccessPrimary.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colAccessPrimary.OptionsColumn.ShowInCustomizationForm = false;

            colAccessPrimary.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            colAccessPrimary.Visible = !external;

            // Same setup as the other access columns, for access option 0; filtering is also
            // turned off for this one.
            colAccessNone = wxGridView1.Columns["colAccessNone"];
            if (colAccessNone == null)
            {
                colAccessNone = wxGridView1.AddColumn("colAccessNone", "colAccessNone", 0);
            }
            colAccessNone.Caption = "None";
            colAccessNone.ColumnEdit = repositoryItemCheck;
            colAccessNone.FieldName = "colAccessNone";
            colAccessNone.Name = "colAccessNone";
            colAccessNone.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colAccessNone.OptionsColumn.AllowMove = false;
            colAccessNone.OptionsColumn.AllowShowHide = false;
            colAccessNone.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colAccessNone.OptionsColumn.ShowInCustomizationForm = false;
            colAccessNone.OptionsFilter.AllowAutoFilter = false;
            colAccessNone.OptionsFilter.AllowFilter = false;
            colAccessNone.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            colAccessNone.Visible = !external;

            // Override is read-only in the editor; changes come through the click handler, which
            // sets the crib option back to the employee's site option.
            colCribOverride = wxGridView1.Columns["colCribOverride"];
            if (colCribOverride == null)
            {
                colCribOverride = wxGridView1.AddColumn("colCribOverride", "colCribOverride", 0);
            }
            colCribOverride.Caption = "Override";
            // Uses the override check editor, whose null text is shown as unchecked.
            colCribOverride.ColumnEdit = repositoryItemCheckOverride;
            colCribOverride.FieldName = "colCribOverride";
            colCribOverride.Name = "colCribOverride";
            colCribOverride.OptionsColumn.AllowEdit = false;
            colCribOverride.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colCribOverride.OptionsColumn.AllowMove = true;
            colCribOverride.OptionsColumn.AllowShowHide = false;
            colCribOverride.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colCribOverride.OptionsColumn.ReadOnly = true;
            colCribOverride.OptionsColumn.ShowInCustomizationForm = false;
            colCribOverride.OptionsFilter.AllowAutoFilter = false;
            colCribOverride.OptionsFilter.AllowFilter = false;
            colCribOverride.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            colCribOverride.Visible = !external;

            // Permission column for installations without crib security; its caption is a single
            // space so the header shows only its check box.
            colCribPermission = wxGridView1.Columns["colCribPermission"];
            if (colCribPermission == null)
            {
                // The caption passed here is also a single space.
                colCribPermission = wxGridView1.AddColumn("colCribPermission", " ", 0);
            }
            colCribPermission.Caption = " ";
            colCribPermission.ColumnEdit = repositoryItemCheckOverride;
            colCribPermission.FieldName = "colCribPermission";
            colCribPermission.Name = "colCribPermission";
            colCribPermission.OptionsColumn.AllowEdit = false;
            colCribPermission.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colCribPermission.OptionsColumn.AllowMove = true;
            colCribPermission.OptionsColumn.AllowShowHide = false;
            colCribPermission.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colCribPermission.OptionsColumn.ReadOnly = false;
            colCribPermission.OptionsColumn.ShowInCustomizationForm = false;
            colCribPermission.OptionsFilter.AllowAutoFilter = false;
            colCribPermission.OptionsFilter.AllowFilter = false;
            // Filters on display text, and wxGridView1_CustomRowCellEdit swaps in a plain text
            // editor for this column's filter-row cell.
            colCribPermission.FilterMode = ColumnFilterMode.DisplayText;
            colCribPermission.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // Visible only when crib security is off, the opposite of the other access columns.
            colCribPermission.Visible = external;
            // only allow extender for header checker
            if (external)
            {
                // The header check box is used only for the permission column and only when that
                // column is shown.
                gridViewColumnHeaderExtender1.View = wxGridView1;
                gridViewColumnHeaderExtender1.ColumnCheckedChanged += GridViewColumnHeaderExtender1_ColumnCheckedChanged;
                gridViewColumnHeaderExtender1.CheckboxColumns.Add(colCribPermission);
            }
        }

        /// <summary>
        /// Applies the header check box state of the permission column to every row in the grid.
        /// </summary>
        private void GridViewColumnHeaderExtender1_ColumnCheckedChanged(object sender, ColumnCheckedChangedEventArgs e)
        {
            // all this.reminder is to change the permission, not others
            if (e.Column.Equals(colCribPermission))
            {
                // disable the grid events so it does not slow down the main thread
                wxGridView1.BeginUpdate();

                // disable UI
                this.Cursor = Cursors.WaitCursor;

                // RowCount covers the rows the view currently shows, so a filtered grid changes
                // only the rows that pass the filter.
                for (int i = 0; i < wxGridView1.RowCount; i++)
                {
                    // Each row goes through UpdateRow, so employees with site access 0 or access
                    // level 3 are skipped with a beep, and in direct-commit mode each row is saved
                    // separately.
                    var emp = wxGridView1.GetRow(i) as EMPLOYEE;

                    //changing the checkbox value won't update the cribpermission, need to perform reverse logic upon update into db
                    UpdateRow(emp, e.Column, !e.Checked);
                }
                // enable UI
                this.Cursor = Cursors.Default;
                // enable grid events                
                wxGridView1.EndUpdate();
            }
        }

        /// <summary>
        /// Tells whether the crib's site has the site crib access option set, querying SITEPROFILE
        /// in different ways depending on site filtering.
        /// </summary>
        private bool CheckSiteCribAccess(Crib c)
        {
            // Stays false when site filtering is off, the site is not in the cache, and the count
            // query finds no match.
            bool siteCribAccessOpt = false;
            if (GlobalSettingsCache.EnableSiteFiltering)
            {
                /* Performance enhancement. cache last value */
                if (_prevCribAccess.HasValue && String.Equals(_prevSiteID, c.SiteID))
                {
                    // Repeated calls for the same site reuse the stored answer; for example site A
                    // queries once, a second A call is a cache hit, and a call for site B queries
                    // again and replaces the stored values.
                    siteCribAccessOpt = _prevCribAccess.Value;
                }
                else
                {
                    // Under site filtering the site also needs at least one employee assigned to
                    // it before it counts as having crib access.
                    siteCribAccessOpt = SiteProfile.Count(
                        "SITEID={0} AND SITECRIBACCESSOPTION=1 AND EXISTS (SELECT * FROM EMPLOYEE WHERE EMPLOYEE.EmployeeSITEID=SITEPROFILE.SITEID)",
                        c.SiteID) > 0;
                    // Only this branch stores a value; the non-filtering branch relies on the site
                    // profile cache instead.
                    _prevCribAccess = siteCribAccessOpt;
                    _prevSiteID = c.SiteID;
                }
            }
            else
            {
                // The cache read avoids a query; the count below is used only when the site is not
                // in that cache.
                SiteProfile selectedSite = SiteProfile.SiteProfileCache.ReadCache(c.SiteID) as SiteProfile;
                if (selectedSite != null)
                {
                    siteCribAccessOpt = selectedSite.SiteCribAccessOption == 1;
                }
                else
                {
                    // Same test as the cache path but made in the database.
                    siteCribAccessOpt = SiteProfile.Count("SITEID={0} AND SITECRIBACCESSOPTION=1", c.SiteID) > 0;
                }
            }
            return siteCribAccessOpt;
        }

        /// <summary>
        /// Visibility rule for GridControl binding
        /// </summary>
        /// <param name="currentDataObject"></param>
        /// <returns></returns>
        public override bool VisibilityRule(object currentDataObject)
        {
            // The control is shown only if the base rule passes, the user has the Employee Access
            // right, and either crib security is on or the crib's site allows crib access; a null
            // data object fails the last test only when crib security is off.
            _visibilityRule = base.VisibilityRule(currentDataObject) &&
                SecurityManager.Global.CurrentUserHasAccessTo("Employee:Employee Access") &&
                (GlobalSettingsCache.CribSecurity ||
                 (currentDataObject != null && CheckSiteCribAccess((Crib)currentDataObject)));
            // The stored result is checked again by RefreshDataSource before any list is loaded.
            return _visibilityRule;
        }

        /// <summary>
        /// This is an override version of Bindingsource updating operation
        /// </summary>
        /// <param name="src"></param>
        protected override void UpdateBindingSource(BindingSource src)
        {
            // Runs only when the current item is a Crib and differs from the one already shown, so
            // re-binding the same crib does not reload the grid.
            if ((src.Current is Crib) && src.Current != _currentCrib)
            {
                _currentCrib = src.Current as Crib;
                if (_employeeLookup != null)
                {
                    // The employee cache holds rows for one crib only, so it must be cleared
                    // before the new crib is used.
                    _employeeLookup.ClearCache();
                }
                this.textEditDescription.Text = ((Data.Util.IPrimaryDescription)_currentCrib).PrimaryDescription;
                // More than 5000 access rows for this crib switches to saving each edit at once;
                // for example 5001 rows turns it on and 5000 leaves it off.
                _commitDatabase = CribAccess.Count("Crib = {0}", _currentCrib.CribMember) > 5000;
                // The caption carrying the warning is shown only in direct-commit mode, although
                // its text is set every time.
                wxGridView1.OptionsView.ShowViewCaption = _commitDatabase;
                wxGridView1.ViewCaption = Resources.IDS_WARNDUTOLARGENUMOFRECORDSNOUNDO;
                // Loads the employee rows with the current toolbar settings for the new crib.
                RefreshDataSource();
                if (GlobalSettingsCache.Get("Options", "EnableCribGroups", false))
                {
                    // Crib group selection is loaded only when the feature is enabled, matching
                    // the layout hidden in PrebindControls.
                    UpdateCribGroupList();
                }
            }
        }

        /// <summary>
        /// Reloads the employee grid for the current crib using FetchList.
        /// </summary>
        private void RefreshDataSource()
        {
            // Skipped while the control is hidden so that no query runs for a page the user cannot
            // see.
            if (_visibilityRule == false)
                return;
            // The header box starts checked; the unbound data handler unchecks it as soon as any
            // loaded row is not permitted.
            if (colCribPermission.Visible)
            {
                gridViewColumnHeaderExtender1.SetChecked(colCribPermission, true, false);
            }
            // The list goes through cribAccessBindingSource so the grid is bound through that
            // binding source.
            var list = FetchList();
            wxGrid2.AssignListSource(list, this.cribAccessBindingSource);
        }

        /// <summary>
        /// Builds an SQL filter from the inactive-employee toggle, _accessLevel, crib security and
        /// site filtering, and returns the matching EMPLOYEE list.
        /// </summary>
        private IList FetchList()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();

            // Hiding inactive employees adds a filter; in direct-commit mode the crib's read-only
            // list is also dropped when the inactive setting changes, so that it is rebuilt for
            // the new setting.
            if (barInactiveEmployee.Down == false) // do not show inactive employees
            {
                // commit unsaved bits if need to change
                filter.Append("(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL)");
                // The flag on the crib records which setting the read-only list was last loaded
                // for.
                if (_currentCrib.IsInactiveEmployeesON && _commitDatabase)
                {
                    _currentCrib.ReadOnlyEmployeeCribList = null;
                    _currentCrib.IsInactiveEmployeesON = false;
                }
            }
            else
            {
                // Same as above for the case where inactive employees are shown.
                if (!_currentCrib.IsInactiveEmployeesON && _commitDatabase)
                {
                    _currentCrib.ReadOnlyEmployeeCribList = null;
                    _currentCrib.IsInactiveEmployeesON = true;
                }
            }
            // Filter by site
            if (_accessLevel < 2)
            {
                // This is an optimization for speeding up the db query
                // Do not show employees with access
                if (_accessLevel == 0)
                {
                    // Level 0 shows employees without access, so access level 3 employees, which
                    // always show as permitted, are left out.
                    filter.AppendWhereSQL("AND", "(employeeaccesslevel <> 3 OR employeeaccesslevel is NULL)");
                    // Without crib security, access means an EmployeeCrib row with option 1 for
                    // this crib.
                    if (!GlobalSettingsCache.CribSecurity)
                    {
                        // The crib member fills the {0} placeholder as a parameter.
                        filter.AppendWhereSQL("AND", "NOT EXISTS (SELECT * FROM EmployeeCrib WHERE EMPLOYEE.ID = EmployeeCrib.EMPLOYEEID AND EmployeeCrib.CRIB = {0} AND CribAccessOption = 1)", _currentCrib.CribMember);
                        if (GlobalSettingsCache.EnableSiteFiltering)
                        {
                            // With site filtering the employee's site must be the crib's site or
                            // one of its children and must allow crib access.
                            filter.AppendWhereSQL("AND", "EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND SITECRIBACCESSOPTION = 1 AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                        }
                    }
                    else
                    {
                        // With crib security, options 1 and 2 both count as access, and the view
                        // VEmployeeSiteCrib is checked instead of the table.
                        filter.AppendWhereSQL("AND", "NOT EXISTS (SELECT * FROM VEmployeeSiteCrib WHERE EMPLOYEE.ID=VEmployeeSiteCrib.EMPLOYEEID AND VEmployeeSiteCrib.crib={0} AND CribAccessOption IN ( 1, 2))", _currentCrib.CribMember);
                        if (GlobalSettingsCache.EnableSiteFiltering)
                        {
                            // Here the site only has to match the crib's site or be its child; its
                            // crib access option is not checked.
                            filter.AppendWhereSQL("AND", "EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                        }
                    }

                }
                // Show only employees that have access
                else if (_accessLevel == 1)
                {
                    // The opening parenthesis in the first clause of each branch is closed by the
                    // OR clause below, so the access tests and the level 3 test form one group
                    // joined to the earlier filters.
                    if (!GlobalSettingsCache.CribSecurity)
                    {
                        // Same access test as level 0 but with EXISTS instead of NOT EXISTS.
                        filter.AppendWhereSQL("AND", "( EXISTS (SELECT * FROM EmployeeCrib WHERE EMPLOYEE.ID = EmployeeCrib.EMPLOYEEID AND EmployeeCrib.CRIB = {0} AND CribAccessOption = 1)", _currentCrib.CribMember);
                        if (GlobalSettingsCache.EnableSiteFiltering)
                        {
                            filter.AppendWhereSQL("AND", "EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND SITECRIBACCESSOPTION = 1 AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                        }
                    }
                    else
                    {
                        filter.AppendWhereSQL("AND", "( EXISTS (SELECT * FROM VEmployeeSiteCrib WHERE EMPLOYEE.ID = VEmployeeSiteCrib.EMPLOYEEID AND VEmployeeSiteCrib.crib = {0} AND CribAccessOption IN (1, 2))", _currentCrib.CribMember);
                        if (GlobalSettingsCache.EnableSiteFiltering)
                        {
                            filter.AppendWhereSQL("AND", "EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                        }
                    }

                    // Employees with access level 3 are listed even without a crib access row.
                    filter.AppendWhereSQL("OR", "employeeaccesslevel = 3 )");
                }
            }
            else if (GlobalSettingsCache.EnableSiteFiltering)
            {
                // Level 2 shows all employees; only site filtering narrows the list, and level 3
                // employees are again kept through the OR inside the parenthesized group.
                if (!GlobalSettingsCache.CribSecurity)
                {
                    filter.AppendWhereSQL("AND", " (EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND SITECRIBACCESSOPTION = 1 AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                    filter.AppendWhereSQL("OR", "employeeaccesslevel = 3 )");
                }
                else
                {
                    filter.AppendWhereSQL("AND", " (EXISTS (SELECT * FROM SITEPROFILE WHERE employee.EmployeeSITEID = SITEPROFILE.SITEID AND (SITEPROFILE.SITEID = {0} OR SITEPROFILE.PARENTSITEID = {0}))", _currentCrib.SiteID);
                    filter.AppendWhereSQL("OR", "employeeaccesslevel = 3 )");
                }
            }

            // An empty sort string leaves the order to the lookup list.
            return ObjectListFactory.GetLookupList(typeof(EMPLOYEE), filter, string.Empty);
        }

        /// <summary>
        /// Loads the crib access rows of the visible employees that are not yet cached, so that
        /// cell, style and click handlers can read from the cache instead of querying per row.
        /// </summary>
        private void CacheVisibleRowEmployees()
        {
            // Only IDs missing from the cache are queried; for example 40 visible rows with 30
            // cached gives a list of 10.
            var cacheMiss = new List<string>();
            VEmployeeSiteCrib cacheEmpCrib = null;
            // The 50 passed here bounds how many visible rows are enumerated.
            foreach (int rowIndex in wxGridView1.EnumerateVisibleRows(50))
            {
                var emp = wxGridView1.GetRow(rowIndex) as EMPLOYEE;
                if (emp != null && !EmployeeLookup.PeekCache(emp.Id, out cacheEmpCrib))
                {
                    cacheMiss.Add(emp.Id);
                }
            }
            if (cacheMiss.Count > 0)
            {
                // Missing IDs are split into filters of at most 50 keys each, for example 120 IDs
                // give three queries.
                foreach (var sqlFilter in Utility.EnumerateKeyFilters(cacheMiss, "EMPLOYEEID", 50))
                {
                    // The parentheses keep the ORed key list together before the crib condition is
                    // ANDed on.
                    sqlFilter.Insert(0, '(');
                    sqlFilter.AppendFormat(") AND CRIB={0}", this._currentCrib.CribMember);
                    var list = FieldSet<VEmployeeSiteCrib>.GetList(sqlFilter.GetFilterString(), string.Empty, sqlFilter.Parameters);
                    foreach (var t in list)
                    {
                        // A new cache object is built with the current crib number instead of
                        // storing the fetched row itself.
                        var cribcache = new VEmployeeSiteCrib();
                        cribcache.EmployeeID = t.EmployeeID;
                        cribcache.SiteID = t.SiteID;
                        cribcache.Crib = (int)this._currentCrib.CribMember;
                        cribcache.CribAccessOption = t.CribAccessOption;
                        cribcache.SiteAccessOption = t.SiteAccessOption;
                        this.EmployeeLookup.CacheObject(cribcache);
                    }
                    // Employees with no row in the view still get a cache entry, so later lookups
                    // hit the cache instead of querying again.
                    var uncachedIds = cacheMiss.Where(p => !this.EmployeeLookup.PeekCache(p, out cacheEmpCrib));
                    foreach (var p2 in uncachedIds)
                    {
                        var cribcache2 = new VEmployeeSiteCrib();
                        cribcache2.EmployeeID = p2;
                        cribcache2.Crib = (int)this._currentCrib.CribMember;
                        // Site access is left null so GetSiteAccessOption computes it on first
                        // use; crib access 0 means none.
                        cribcache2.SiteAccessOption = null;
                        cribcache2.CribAccessOption = (byte)0;
                        this.EmployeeLookup.CacheObject(cribcache2);
                    }
                }
            }
        }

        /// <summary>
        /// Scrolling brings new rows into view, so their access rows are loaded before they are
        /// painted.
        /// </summary>
        private void wxGridView1_TopRowChanged(object sender, EventArgs e)
        {
            CacheVisibleRowEmployees();
        }

        /// <summary>
        /// For the permission column's filter-row cell the check editor is replaced by a plain text
        /// editor.
        /// </summary>
        private void wxGridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (wxGridView1.IsFilterRow(e.RowHandle) && !e.Column.OptionsFilter.AllowAutoFilter && e.Column == colCribPermission)
            {
                e.RepositoryItem = simpleTextRitem;
            }
        }

        /// <summary>
        /// Supplies the values of the unbound access columns for each row; setting values is
        /// ignored.
        /// </summary>
        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;
            var data = e.Row as EMPLOYEE;
            if (data == null)
                return;

            // global access employees have primary access to every crib
            if (data.IsGlobalAccess() && e.Column != colCribPermission)
            {
                // For these employees only the Primary column is true, and None, Secondary and
                // Override are false, whatever the stored rows say.
                e.Value = e.Column == colAccessPrimary;
                return;
            }

            // Without crib security only the permission column has a value; the other unbound
            // columns stay empty.
            if (!GlobalSettingsCache.CribSecurity)
            {
                if (e.Column == colCribPermission)
                {
                    // Access level 3 employees are always shown as permitted.
                    if (data.EmployeeAccessLevel == 3)
                    {
                        e.Value = true;
                    }
                    else if (!_commitDatabase)
                    {
                        // The in-memory list is read so unsaved edits appear at once.
                        e.Value = _currentCrib.EmployeeCribList.Any(q => q.EmployeeID == data.Id && q.CribAccessOption == 1);
                    }
                    else
                    {
                        // In direct-commit mode edits are already saved, so the read-only list is
                        // used.
                        e.Value = _currentCrib.ReadOnlyEmployeeCribList.Any(q => q.EmployeeID == data.Id && q.CribAccessOption == 1);
                    }
                    // One unpermitted row is enough to uncheck the header, so the header reads as
                    // checked only when every row loaded so far is permitted.
                    if (!(bool)e.Value)
                    {
                        gridViewColumnHeaderExtender1.SetChecked(colCribPermission, false, false);
                    }
                }
            }
            else
            {
                VEmployeeSiteCrib cribCache;
                // A cache miss loads all visible rows at once rather than this row alone.
                if (!EmployeeLookup.PeekCache(data.Id, out cribCache))
                {
                    CacheVisibleRowEmployees();
                }
                // The second lookup picks up the entry that CacheVisibleRowEmployees may have just
                // added; if it is still missing the cell keeps no value.
                if (cribCache != null || EmployeeLookup.PeekCache(data.Id, out cribCache))
                {
                    if (e.Column == colCribOverride)
                    {
                        // Override is true when the crib option differs from the employee's site
                        // option; for example site option 1 and crib option 2 gives true, while
                        // both 1 gives false.
                        e.Value = cribCache.CribAccessOption != GetSiteAccessOption(cribCache, data);
                    }
                    else if (e.Column == colAccessNone)
                    {
                        // Access options: 0 none, 1 primary, 2 secondary, so exactly one of these
                        // three columns is true per row.
                        e.Value = cribCache.CribAccessOption == 0;
                    }
                    else if (e.Column == colAccessPrimary)
                    {
                        e.Value = cribCache.CribAccessOption == 1;
                    }
                    else if (e.Column == colAccessSecondary)
                    {
                        e.Value = cribCache.CribAccessOption == 2;
                    }
                }
            }
        }

        /// <summary>
        /// This is where we need to override CellColor
        /// http://www.devexpress.com/Support/Center/KB/p/K2011.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wxGridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Clicks in the auto-filter row are not edits, so they are ignored.
            if (wxGridView1.IsFilterRow(e.RowHandle))
                return;
            // The grid is not editable, so a click is the only way the access columns change.
            HandleCellClick(e.RowHandle, e.Column);
        }

        private void wxGridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are group and filter rows, which carry no employee.
            if (e.RowHandle < 0)
                return;
            var emp = wxGridView1.GetRow(e.RowHandle) as EMPLOYEE;
            VEmployeeSiteCrib cribCache;
            // A cache miss leaves cribCache empty, and GetSiteAccessOption then computes the
            // option from the employee.
            EmployeeLookup.PeekCache(emp.Id, out cribCache);
            // Site access 0 strikes the row out, and only otherwise does access level 3 make it
            // bold; UpdateRow refuses edits for both kinds of rows.
            if (GetSiteAccessOption(cribCache, emp) == (byte)0)
            {
                e.Appearance.Font = _strikeoutFont;
            }
            else if (emp.EmployeeAccessLevel.GetValueOrDefault() == (byte)0x3)
            {
                e.Appearance.Font = _boldFont;
            }
        }

        /// <summary>
        /// Toggle button event handing to toggle employee rows that has access
        /// </summary>
        private void barItemToggle_ItemClick(object sender, ItemClickEventArgs e)
        {
            // hand the toggle button
            if (++_accessLevel >= 3)
            {
                // Each click moves to the next level: 0 to 1, 1 to 2, and 2 wraps back to 0.
                _accessLevel = 0;
            }
            // Keeps the three dropdown buttons in step with the level chosen by the main button.
            UpdateToggleSelection(_accessLevel);
            // The new level takes effect only after ToggleClick saves pending changes and reloads
            // the list.
            ToggleClick(sender);
        }

        /// <summary>
        /// Reloads the grid after a filter change, first saving pending in-memory edits because
        /// reloading would otherwise drop them.
        /// </summary>
        private void ToggleClick(object sender)
        {
            // In direct-commit mode everything is already saved, so the grid is simply reloaded.
            if (!_commitDatabase)
            {
                // when we do not commit, there is a chance employee list is dirty
                if (!_currentCrib.EmployeeCribList.IsDirty ||
                    WxMessageBox.Show(Resources.IDS_UNSAVEDCHANGEDTOCRIBACCESS,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Saving goes through the parent property page, because the crib's employee
                    // list is saved as part of the crib.
                    var parent = ControlFactory.FindParentControl<Controls.PropertyPageControl>(this);
                    if (parent != null && !parent.SaveCurrentObject(true)) // fail to save something
                    {
                        // When the save fails the grid is left as it is, so the unsaved edits stay
                        // visible.
                        return;
                    }
                    RefreshDataSource();
                }
                else
                {
                    // When the user declines, a large toolbar button has its Down state flipped
                    // back; any other sender still gets a reload.
                    if (sender is BarLargeButtonItem)
                    {
                        // revert back our switch
                        var item = (BarLargeButtonItem)sender;
                        item.Down = !item.Down;
                    }
                    else
                    {
                        RefreshDataSource();
                    }
                }
            }
            else
            {
                RefreshDataSource();
            }
        }

        /// <summary>
        /// Shows or hides inactive employees; FetchList reads the button's Down state.
        /// </summary>
        private void barInactiveEmployee_ItemClick(object sender, ItemClickEventArgs e)
        {
            ToggleClick(sender);
        }

        private void AccessDisplayOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The clicked item's index in _buttons becomes the new level; an item not in the array
            // leaves the level unchanged.
            for (var i = 0; i < _buttons.Length; i++)
            {
                if (ReferenceEquals(e.Item, _buttons[i]))
                {
                    _accessLevel = i;
                    break;
                }
            }
            UpdateToggleSelection(_accessLevel);
            ToggleClick(sender);
        }

        /// <summary>
        /// Only the button at the given index stays down, so the dropdown acts as a single choice.
        /// </summary>
        private void UpdateToggleSelection(int accesslevel)
        {
            for (var i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].Down = (accesslevel == i);
            }
        }
        #endregion

        #region Private helper methods

        /// <summary>
        /// Returns the employee's site access option for the crib's site, storing it in the cache
        /// entry the first time so later calls skip the computation.
        /// </summary>
        private byte GetSiteAccessOption(VEmployeeSiteCrib empCribCache, EMPLOYEE emp)
        {
            byte siteAccessOpt;
            if (empCribCache == null || !empCribCache.SiteAccessOption.HasValue)
            {
                // Computed when there is no cache entry or the entry has no site value yet, as
                // with placeholder entries.
                siteAccessOpt = (byte)emp.GetSiteAccessType(_currentCrib.SiteID);
                if (empCribCache != null)
                {
                    empCribCache.SiteAccessOption = siteAccessOpt;
                }
            }
            else
            {
                // The HasValue check above means the default is never actually used here.
                siteAccessOpt = empCribCache.SiteAccessOption.GetValueOrDefault();
            }
            return siteAccessOpt;
        }

        /// <summary>
        /// Applies a click on an access column to every selected row, then redraws those rows.
        /// </summary>
        private void HandleCellClick(int nRowHandle, GridColumn column)
        {
            if (column == colAccessNone || column == colAccessPrimary ||
                column == colAccessSecondary || column == colCribOverride ||
                column == colCribPermission)
            {
                // get the cribPermission so that we don't alternate value based on whether or not it is checked or unchecked
                bool cribPermission = false;
                if (column == colCribPermission)
                {
                    // The focused row's current value decides the new value for every selected
                    // row: if it is checked, all of them are cleared; if it is unchecked, all get
                    // primary access.
                    cribPermission = (bool)wxGridView1.GetFocusedRowCellValue(column);
                }

                // Other columns set the same fixed option on every selected row, so mixed
                // selections end up equal.
                var rows = wxGridView1.GetSelectedRows();
                for (var index = 0; index < rows.Length; index++)
                {
                    var row = rows[index];
                    var data = wxGridView1.GetRow(row) as EMPLOYEE;
                    UpdateRow(data, column, cribPermission);

                    // update the view row
                    wxGridView1.RefreshRow(row);
                    // The invalidate is queued to run after the current click is handled so the
                    // row is repainted with the new value.
                    this.BeginInvoke(new Action(() => wxGridView1.InvalidateRow(row)));
                }
            }
        }

        /// <summary>
        /// Sets one employee's access to this crib according to the clicked column, either in the
        /// crib's in-memory list or straight in the database.
        /// </summary>
        private void UpdateRow(EMPLOYEE data, GridColumn column, bool newCribPermission)
        {
            if (data != null)
            {
                VEmployeeSiteCrib cribCache;
                // Loads the visible rows on a miss, then looks again so the site option and cache
                // update below can use the entry.
                if (!EmployeeLookup.PeekCache(data.Id, out cribCache))
                {
                    CacheVisibleRowEmployees();
                    EmployeeLookup.PeekCache(data.Id, out cribCache);
                }
                // Employees without site access or with access level 3 cannot be changed here; the
                // beep is the only feedback.
                if (GetSiteAccessOption(cribCache, data) == (byte)0
                    || data.EmployeeAccessLevel.GetValueOrDefault() == 0x3) // not allow to change
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }

                if (!_commitDatabase)
                {
                    // The in-memory list is searched first so that repeated clicks reuse the same
                    // child record.
                    var cribAccess = _currentCrib.EmployeeCribList.FirstOrDefault(q => q.EmployeeID == data.Id && q.Crib == _currentCrib.CribMember);
                    if (cribAccess == null)  //add CribAccess if it does not exist
                    {
                        // A child record is added to the crib's list and is saved when the crib is
                        // saved.
                        cribAccess = CribAccess.CreateChild();
                        cribAccess.EmployeeID = data.Id;
                        cribAccess.Crib = _currentCrib.CribMember;
                        _currentCrib.EmployeeCribList.Add(cribAccess);
                    }
                    if (column == colAccessNone)
                    {
                        cribAccess.CribAccessOption = (byte)0;
                    }
                    else if (column == colAccessPrimary)
                    {
                        cribAccess.CribAccessOption = (byte)1; // Primary access
                    }
                    else if (column == colAccessSecondary)
                    {
                        cribAccess.CribAccessOption = (byte)2; // Secondary access
                    }
                    else if (column == colCribOverride)
                    {
                        // Override sets the crib option equal to the site option, so the Override
                        // column reads false afterwards.
                        cribAccess.CribAccessOption = GetSiteAccessOption(cribCache, data);
                    }
                    else if (column == colCribPermission)
                    {
                        // The argument is the old state: true means the row was permitted and is
                        // now cleared to 0, false means it is set to 1.
                        cribAccess.CribAccessOption = newCribPermission ? (byte)0 : (byte)1; // clear or  Primary Access
                    }

                    if (cribCache != null)
                    {
                        // The cache is updated too so the unbound columns show the new value
                        // without a reload.
                        cribCache.CribAccessOption = cribAccess.CribAccessOption;
                    }
                }
                else // commit changes to database
                {
                    // In direct-commit mode the record is read and saved on its own, not through
                    // the crib's child list.
                    var cribAccess = CribAccess.GetFirst("EmployeeID={0} and Crib={1}", string.Empty,
                        data.Id, _currentCrib.CribMember);
                    if (cribAccess == null)
                    {
                        cribAccess = CribAccess.Create();
                        cribAccess.Crib = _currentCrib.CribMember;
                        cribAccess.EmployeeID = data.Id;
                        // A new record is not in the read-only list, so that list is set to null.
                        _currentCrib.ReadOnlyEmployeeCribList = null;
                    }
                    if (column == colAccessNone)
                    {
                        cribAccess.CribAccessOption = (byte)0;
                    }
                    else if (column == colAccessPrimary)
                    {
                        cribAccess.CribAccessOption = (byte)1; // Primary access
                    }
                    else if (column == colAccessSecondary)
                    {
                        cribAccess.CribAccessOption = (byte)2; // Secondary access
                    }
                    else if (column == colCribOverride)
                    {
                        cribAccess.CribAccessOption = GetSiteAccessOption(cribCache, data);
                    }
                    else if (column == colCribPermission)
                    {
                        cribAccess.CribAccessOption = newCribPermission ? (byte)0 : (byte)1; // clear or  Primary Access
                        // Clearing permission on an existing record removes the record instead of
                        // saving option 0; a new record with option 0 is saved as is.
                        if (cribAccess.CribAccessOption == 0 && !cribAccess.IsNew) //deleting permission instead of update
                        {
                            cribAccess.Delete();
                        }
                    }
                    // Save returns the saved object, which is then used for the in-memory updates.
                    cribAccess = cribAccess.Save();

                    // update the list in memory
                    var cacheItem = _currentCrib.ReadOnlyEmployeeCribList.FirstOrDefault(q => q.EmployeeID == data.Id && q.Crib == _currentCrib.CribMember);
                    // The matching entry in the read-only list is updated so the permission column
                    // shows the new value without reloading.
                    if (cacheItem != null)
                    {
                        cacheItem.CribAccessOption = cribAccess.CribAccessOption;
                    }
                    if (cribCache != null)
                    {
                        cribCache.CribAccessOption = cribAccess.CribAccessOption;
                    }
                }
            }
        }
        #endregion Private helper methods

        #region "Crib Group"

        /// <summary>
        /// Reloads all crib groups and then checks the ones linked to the current crib.
        /// </summary>
        private void UpdateCribGroupList()
        {
            cribGroupBindingSource.DataSource = CribGroup.GetAll(); // We need this in case other current actions have changed the cribgroups
            // Must follow the data source change, since selecting by key works on the rows just
            // loaded.
            SelectCribGroups();
        }

        private void SelectCribGroups()
        {
            // Starts from an empty selection so groups that are no longer linked end up unchecked.
            cribGroupCheckGridControl.CheckHelper.ClearSelection();
            // Reads the junction rows of this crib and checks each linked group by its key.
            var crosses = new SQLFilterBuilder("CribId = {0}", _currentCrib.CribMember);
            foreach (var cross in CribGroupCribJunction.GetList(crosses.GetFilterString(), string.Empty, crosses.Parameters))
            {
                cribGroupCheckGridControl.SelectRowByKey(cross.GroupId, true);
            }
        }

        /// <summary>
        /// Adds or removes group-based access when the user checks or unchecks crib groups, then
        /// resets the check marks from the database.
        /// </summary>
        private void CribGroupCheckGridControl_SelectionChanged(object sender, CheckEventArgs e)
        {
            // Ignored before any crib is bound, since access changes need a crib number.
            if (_currentCrib == null)
            {
                return;
            }

            switch (e.Type)
            {
                case SelectionType.Select:
                    CribGroupSelected(e.Target as CribGroup);
                    break;
                case SelectionType.Deselect:
                    CribGroupDeselected(e.Target as CribGroup);
                    break;
                case SelectionType.SelectAll:
                    // For select-all and deselect-all the target is a collection, and items that
                    // are not crib groups are skipped.
                    foreach (var obj in (ICollection)e.Target)
                    {
                        var group = obj as CribGroup;
                        if (group != null)
                        {
                            CribGroupSelected(group);
                        }
                    }
                    break;
                case SelectionType.DeselectAll:
                    foreach (var obj in (ICollection)e.Target)
                    {
                        var group = obj as CribGroup;
                        if (group != null)
                        {
                            CribGroupDeselected(group);
                        }
                    }
                    break;
            }

            // Rereading the links makes the check marks match what was actually saved, including
            // groups where the user cancelled the prompt.
            SelectCribGroups();
        }

        /// <summary>
        /// Collects the employee IDs of one group and asks for confirmation when the change would
        /// affect many of them; returns false if the user cancels.
        /// </summary>
        bool GetEmployeesWithinGroupAndWarn(int group,
            out List<string> employees)
        {
            employees = CribGroupHelper.GetEmployeeIdsWithinGroups(new List<int>() { group });

            // The prompt appears only above 1000, for example 1001 employees prompts and 1000 does
            // not.
            if (employees.Count > 1000)
            {
                if (WxMessageBox.Show(
                    $"This action will affect over 1000 employees " +
                    $"({employees.Count} employees). " +
                    $"This may take a minute to complete, " +
                    $"if it times out no changes will be saved. \n" +
                    $"Are you sure you want to continue?",
                    MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Grants the group's employees access to the current crib through the group and shows the
        /// result text to the user.
        /// </summary>
        void CribGroupSelected(CribGroup group)
        {
            if (!GetEmployeesWithinGroupAndWarn(group.GroupId, out List<string> employees))
            {
                return;
            }

            // The wait form covers the possibly long call and is closed before the result message
            // is shown.
            SplashScreenManager.ShowDefaultWaitForm("Making changes...", "Please wait...");
            string result = CribGroupHelper.AddAccess(employees, new List<short> { _currentCrib.CribMember },
                new List<int> { group.GroupId }, false);
            SplashScreenManager.CloseDefaultWaitForm();

            WxMessageBox.Show(result, MessageBoxButtons.OK);

            // Only rows of the affected employees are redrawn; the list itself is not reloaded.
            UpdateAccessRows(new HashSet<string>(employees));
        }

        /// <summary>
        /// Removes access granted through the group for its employees on the current crib, with the
        /// same prompt and feedback as adding.
        /// </summary>
        void CribGroupDeselected(CribGroup group)
        {
            if (!GetEmployeesWithinGroupAndWarn(group.GroupId, out List<string> employees))
            {
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm("Making changes...", "Please wait...");
            string result = CribGroupHelper.RemoveAccess(employees, new List<short> { _currentCrib.CribMember },
                new List<int> { group.GroupId }, false);
            SplashScreenManager.CloseDefaultWaitForm();

            WxMessageBox.Show(result, MessageBoxButtons.OK);

            UpdateAccessRows(new HashSet<string>(employees));
        }

        /// <summary>
        /// Redraws each grid row whose employee ID is in the set; the set keeps each lookup quick
        /// over large grids.
        /// </summary>
        void UpdateAccessRows(HashSet<string> employeeList)
        {
            for (int index = 0; index < wxGridView1.RowCount; index++)
            {
                var emp = wxGridView1.GetRow(index) as EMPLOYEE;
                if (employeeList.Contains(emp.Id))
                {
                    // Copied to a local so each queued invalidate uses its own row index rather
                    // than the loop variable.
                    var row = index;
                    wxGridView1.RefreshRow(row);
                    this.BeginInvoke(new Action(() => wxGridView1.InvalidateRow(row)));
                }
            }
        }

        #endregion "Crib Group"
    }
}
