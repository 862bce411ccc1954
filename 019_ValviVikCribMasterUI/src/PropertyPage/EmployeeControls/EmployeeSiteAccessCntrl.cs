/*
 * Shows a tree of sites and cribs for the bound employee and lets the user set None, Primary or
 * Secondary access through checkbox columns. PrebindControls restores the saved view settings,
 * wires the tree and calls LoadSiteList, which binds an EmployeeSiteExList whose permission
 * get/set events are answered from _cache. UpdateBindingSource attaches _cache to each newly bound
 * employee and refreshes the tree. treeList1_Click writes a checked value to every selected row
 * and then clears cache entries for their descendants. treeList1_FilterNode hides crib rows
 * according to _nShowCribs and, while Toggle is down, sites without access; view mode and expanded
 * state are saved when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.Data.Util;
using DevExpress.XtraEditors.ViewInfo;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.BOL.WxUser;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Columns;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeControls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using WxUser = ValviVik.CribMaster.BOL.WxUser;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// Used to change a Employee's access to Cribs/Locations
    /// </summary>
    public partial class EmployeeSiteAccessCntrl : DelayedBindingControl
    {
        #region Constants

        /// <summary>
        /// These values are indexes into _buttons (bbiHideCribs, bbiAccessibleCribs, bbiAllCribs).
        /// CribDisplayOption_ItemClick stores the clicked button's index in _nShowCribs, so the two
        /// orders must stay the same.
        /// </summary>
        private const int SHOW_NONE = 0;
        private const int SHOW_ACCESSIBLE = 1;
        private const int SHOW_ALL = 2;

        /// <summary>
        /// Highest mode value; the Show Cribs button cycles with modulo SHOW_MAX + 1, so from 2 it
        /// goes to (2 + 1) % 3 = 0.
        /// </summary>
        private const int SHOW_MAX = 2;
        
        #endregion

        #region Fields

        /// <summary>
        /// Caches the EmployeeSite records for the current employee
        /// </summary>
        private EmployeeSiteCache _cache = new EmployeeSiteCache();

        /// <summary>
        /// The site list
        /// </summary>
        private EmployeeSiteExList _list;

        /// <summary>
        /// The currently bound employee
        /// </summary>
        private EMPLOYEE _currentEmployee;

        /// <summary>
        /// Controls if cribs are shown or not
        /// </summary>
        private int _nShowCribs = 0;

        /// <summary>
        /// The strike out font
        /// </summary>
        private Font _strikeOut;

        /// <summary>
        /// Remembers the node expanded state
        /// </summary>
        private bool _expanded;

        /// <summary>
        /// Appearance for 'read-only' cells
        /// </summary>
        private AppearanceObject _readOnlyCellAppearance;

        /// <summary>
        /// Read once when the control is created; IsBlockedCell only blocks columns when this is
        /// true.
        /// </summary>
        private bool _legacyCompatible = GlobalSettingsCache.IsLegacyCompatible;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EmployeeSiteAccessCntrl()
        {
            // Only builds the designer layout; data, events and settings are wired later in
            // PrebindControls.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only if not null
        /// </summary>
        protected EMPLOYEE CurrentEmployee
        {
            // Null until UpdateBindingSource sees an EMPLOYEE; both permission event handlers do
            // nothing while it is null.
            get { return _currentEmployee; }
        }

        #endregion

        #region VisibilityRule
        /// <summary>
        /// Decides if the control should be visible or not
        /// </summary>
        /// <param name="currentDataObject"></param>
        /// <returns></returns>
        public override bool VisibilityRule(object currentDataObject)
        {
            // The null check has to come before the cast; an object that is not an EMPLOYEE would
            // make the cast throw.
            return base.VisibilityRule(currentDataObject) &&
                WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Employee:Employee Access") &&
                currentDataObject != null &&
                ((EMPLOYEE)currentDataObject).IsPerSiteSecurity(); 
        }
        #endregion

        #region Overrides of DelayedBindingControl

        /// <summary>
        /// Prebinds the controls.  Sets up various things.
        /// </summary>
        protected override void PrebindControls()
        {
            // HookStyleChanged unhooks first, so calling it more than once leaves a single
            // subscription.
            HookStyleChanged();

            // Must be assigned before LoadSiteList, because ApplyCribFilter calls
            // UpdateCribMenuButtons, which loops over this array.
            _buttons = new[] { bbiHideCribs, bbiAccessibleCribs, bbiAllCribs };

            // With no stored setting, the default is SHOW_NONE when site filtering is enabled and
            // SHOW_ACCESSIBLE otherwise.
            _nShowCribs = LocalSettingsCache.Get("SiteAccess", "CribViewMode",
                    GlobalSettingsCache.EnableSiteFiltering ? SHOW_NONE : SHOW_ACCESSIBLE);

            _expanded = LocalSettingsCache.Get("SiteAccess", "Expanded", true);

            // Hooked before LoadSiteList so the first RefreshDataSource already applies the crib
            // and toggle filtering.
            treeList1.FilterNode += new FilterNodeEventHandler(treeList1_FilterNode);
            treeList1.OptionsBehavior.EnableFiltering = true;
            // Row multi-select lets one checkbox click in treeList1_Click apply to every selected
            // row.
            treeList1.OptionsSelection.MultiSelect = true;
            treeList1.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;

            // Checkbox changes go through this handler, because treeList1_ShowingEditor cancels
            // every in-place editor.
            treeList1.Click += treeList1_Click;

            // Runs before LoadSiteList so _strikeOut and _readOnlyCellAppearance exist when
            // NodeCellStyle first fires.
            CreateAppearances();
            LoadSiteList();

            if (! DesignMode)
            {
                // Detect OnRefresh event on the parent
                PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>(this);
                if (ppc != null)
                {
                    // Each refresh of the parent property page reloads the whole site list.
                    ppc.OnRefreshed += new EventHandler(ppc_OnRefreshed);
                }
            }
        }

        //This is needed for the strike-out appearence
        private void CreateAppearances()
        {
            // Derived from the current row font; Default_StyleChanged rebuilds it whenever the
            // look and feel changes.
            _strikeOut = new Font(treeList1.Appearance.Row.Font, FontStyle.Strikeout);

            // The color is translated through the current skin so the read-only shading follows
            // the active theme.
            Color controlLight = TabSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).TranslateColor(SystemColors.ControlLight);
            _readOnlyCellAppearance = new AppearanceObject()
            {
                BackColor = controlLight
            };
            // ID and Name always get the read-only background; other columns are shaded per cell
            // in treeList1_NodeCellStyle through IsBlockedCell.
            colSiteName.AppearanceCell.Assign(_readOnlyCellAppearance);
            colSiteID.AppearanceCell.Assign(_readOnlyCellAppearance);
        }

        protected internal void UnHookStyleChanged()
        {
            // Removing a handler that is not attached has no effect, so this can be called at any
            // time.
            LookAndFeel.StyleChanged -= Default_StyleChanged;
        }

        protected internal void HookStyleChanged()
        {
            UnHookStyleChanged();
            LookAndFeel.StyleChanged += Default_StyleChanged;
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            CreateAppearances();
        }

        /// <summary>
        /// Loads the site list
        /// </summary>
        private void LoadSiteList()
        {
            // Detaches the old list first so a replaced list no longer calls into this control.
            if (_list != null)
            {
                _list.GetNodePermissionEvent -= _list_GetNodePermissionEvent;
                _list.SetNodePermissionEvent -= _list_SetNodePermissionEvent;
            }
            // The list index doubles as the tree node Id; the handlers look rows up with
            // _list[node.Id].
            employeeSiteExBindingSource.DataSource = _list = EmployeeSiteExList.GetList();
            _list.GetNodePermissionEvent += _list_GetNodePermissionEvent;
            _list.SetNodePermissionEvent += _list_SetNodePermissionEvent;

            // Restores the expand state remembered in _expanded.
            if (_expanded)
                treeList1.ExpandAll();

            // Refreshes the tree so FilterNode runs again, and syncs the checked state of the menu
            // buttons.
            ApplyCribFilter();
        }

        /// <summary>
        /// Detects a refresh happening and refreshes teh site list
        /// </summary>
        private void ppc_OnRefreshed(object sender, EventArgs e)
        {
            // Reloads from scratch and re-applies the expand state and crib filter.
            LoadSiteList();
        }

        /// <summary>
        /// Destroys the control.  Saves viewing preferences
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Saves the view mode and expand state so PrebindControls can restore them next time.
            base.OnHandleDestroyed(e);

            UnHookStyleChanged();

            LocalSettingsCache.Write("SiteAccess", "CribViewMode", _nShowCribs);
            LocalSettingsCache.Write("SiteAccess", "Expanded", _expanded);
        }

        #endregion

        #region Filter support

        private void treeList1_FilterNode(object sender, FilterNodeEventArgs e)
        {
            // Hides crib rows unless all cribs are shown. In SHOW_NONE every crib is hidden. In
            // SHOW_ACCESSIBLE only locked-deny cribs are hidden: for a locked crib, !(true &&
            // !true) is true, so it is hidden.
            if (_nShowCribs != SHOW_ALL)
            {
                EmployeeSiteEx site = _list[e.Node.Id];
                // GetValueOrDefault treats a null Crib and a Crib of 0 the same way, so both count
                // as site rows that are never hidden here.
                if (site != null && site.Crib.GetValueOrDefault() != 0)
                {
                    if (!(_nShowCribs != SHOW_NONE && !_cache.IsLockedDenyCrib(site)))
                    {
                        e.Node.Visible = false;
                        e.Handled = true;
                    }
                }
            }

            // The access toggle is checked only for rows the crib pass did not already hide.
            if (barItemToggle.Down && ! e.Handled)
            {
                EmployeeSiteEx nodeObject = _list[e.Node.Id];
                if (nodeObject != null)
                {
                    // A row with None access stays visible when ChildHasAccess finds a child site
                    // with access.
                    if (nodeObject.SiteAccessNone)
                    {
                        // CRIB does not have access, check children
                        if (!ChildHasAccess(e.Node))
                        {
                            // AND the children don't have access
                            e.Node.Visible = false;
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        // See if any of the node's children have any access at all
        bool ChildHasAccess(TreeListNode treeListNode)
        {
            // Returns true only for a top-level site (no Crib and no ParentSiteID). Any other row
            // gets false, so with Toggle down a nested None site is hidden whatever its children
            // are.
            bool hasAccess = false;
            EmployeeSiteEx nodeObject = _list[treeListNode.Id];
            if (nodeObject.Crib == null && string.IsNullOrEmpty(nodeObject.ParentSiteID))
            {
                EmployeeSiteEx siteNode = null;
                // Scans the entries after the node in list order. Children are expected to follow
                // their parent contiguously.
                for (int i = treeListNode.Id + 1; i < _list.Count; i++)
                {
                    EmployeeSiteEx child = _list[i];
                    // Stops at the first entry whose parent is neither this site nor siteNode.
                    // siteNode is the most recent child site seen, so only grandchildren directly
                    // under it are reached.
                    if (! (string.Equals(child.ParentSiteID, nodeObject.SiteID) ||
                        (siteNode != null && string.Equals(child.ParentSiteID, siteNode.SiteID))))
                    {
                        break;
                    }
                    // Crib rows are skipped; only child sites are tested for access.
                    if (child.Crib == null)
                    {
                        if (!child.SiteAccessNone)
                        {
                            // The first child site without None access ends the scan with true.
                            hasAccess = true;
                            break;
                        }
                        siteNode = child;
                    }
                }
            }
            return hasAccess;
        }
        #endregion

        #region Mouse click (checkbox pressed)

        private void treeList1_Click(object sender, EventArgs e)
        {
            // Detect where the click is on the tree
            Point point = treeList1.PointToClient(Control.MousePosition);
            // Hit-tests the current mouse position in tree coordinates.
            TreeListHitInfo info = treeList1.CalcHitInfo(treeList1.PointToClient(Control.MousePosition));
            // Only cell hits carry both a node and a column, which the code below reads.
            if (info.HitInfoType == HitInfoType.Cell)   // avoids errors
            {
                TreeListNode node = info.Node;
                // checkbox control area?
                if (info.Column.ColumnEdit == repositoryItemCheckEdit1)
                {
                    // get the node the cell belongs to
                    EmployeeSiteEx nodeObject = _list[node.Id];

                    // A locked-deny crib ignores clicks. Primary and Secondary clicks beep; a
                    // click in the None column falls through the else-if chain and does nothing.
                    if (_cache.IsLockedDenyCrib(nodeObject))
                    {
                        // Make a sound if they pressed on grayed-out checkbox
                        if (info.Column == colSiteAccessPrimary || info.Column == colSiteAccessSecondary)
                        {
                            SystemSounds.Beep.Play();
                            return;
                        }
                    }
                    else if (IsBlockedCell(nodeObject, info.Column))
                    {
                        // A blocked column, which only occurs in legacy mode, also beeps and
                        // changes nothing.
                        SystemSounds.Beep.Play();
                        return;
                    }
                    else if (treeList1.ViewInfo.RowsInfo[info.Node][info.Column].EditorViewInfo is CheckEditViewInfo)
                    {
                        // A checkbox cell was selected, and toggled.
                        for (int i = 0; i < treeList1.Selection.Count; i++)
                        {
                            // The clicked column is set to true on every selected row, not just
                            // the clicked one. A click never sets false, so clicking an already
                            // checked cell keeps it checked.
                            TreeListNode selNode = treeList1.Selection[i];
                            selNode.SetValue(info.Column, true);
                            // Clears cache entries for all descendants of each selected row.
                            // Passing FirstNode, which is null when a row has no children, makes
                            // this a no-op for leaf rows.
                            RemoveChildOverrides(selNode.FirstNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove permissions that children have, iteratively
        /// </summary>
        /// <param name="node"></param>
        private void RemoveChildOverrides(TreeListNode node)
        {
            // Walks each sibling from node onward and recurses into its children, so starting at a
            // FirstNode covers the whole subtree.
            for (TreeListNode siblingnode = node; siblingnode != null; siblingnode = siblingnode.NextNode)
            {
                EmployeeSiteEx nodeObject = _list[siblingnode.Id];

                bool didRemove;

                // Crib rows are removed from the cache by crib number and site rows by SiteID.
                if (nodeObject.Crib != null)
                {
                    didRemove = _cache.RemoveCribAccess(nodeObject.Crib.Value);
                }
                else
                {
                    didRemove = _cache.RemoveSiteAccess(nodeObject.SiteID);
                }
                // Only rows whose cache entry actually changed are invalidated.
                if (didRemove)
                    nodeObject.Invalidate();


                // Then recurse
                if (siblingnode.HasChildren)
                {
                    RemoveChildOverrides(siblingnode.FirstNode);
                }
            }
        }
        #endregion

        #region Cell assignment

        /// <summary>
        /// Handles the Set of NodePermission
        /// Stores the employee's access for the node in the cache.
        /// </summary>
        private void _list_SetNodePermissionEvent(object sender, EmployeeSiteExList.SitePermissionEventArgs e)
        {
            // Changes made before an employee is bound are ignored.
            if (CurrentEmployee != null)
            {
                EmployeeSiteExList.GrantType grant;
                // Any assignment other than Assigned is stored as a None grant.
                if (e.AssignType == EmployeeSiteExList.PermissionAssignType.Assigned)
                {
                    grant = e.GrantType;
                }
                else
                {
                    grant = EmployeeSiteExList.GrantType.None;
                }

                _cache.SetAccess(e.NodeObject, grant);
            }
        }

        /// <summary>
        /// Handles the Get of the NodePermission
        /// Reads the employee's access for the node from the cache.
        /// </summary>
        private void _list_GetNodePermissionEvent(object sender, EmployeeSiteExList.SitePermissionEventArgs e)
        {
            if (CurrentEmployee != null)
            {
                // None and Combined are both answered from IsNoneAccess. Primary and Secondary use
                // their own cache tests.
                switch (e.GrantType)
                {
                    case EmployeeSiteExList.GrantType.None:
                    case EmployeeSiteExList.GrantType.Combined:
                        e.AssignType = _cache.IsNoneAccess(e.NodeObject) ?
                            EmployeeSiteExList.PermissionAssignType.Assigned : EmployeeSiteExList.PermissionAssignType.Unassigned;
                        break;

                    case EmployeeSiteExList.GrantType.Primary:
                        e.AssignType = _cache.IsPrimaryAccess(e.NodeObject) ?
                            EmployeeSiteExList.PermissionAssignType.Assigned : EmployeeSiteExList.PermissionAssignType.Unassigned;
                        break;

                    case EmployeeSiteExList.GrantType.Secondary:
                        e.AssignType = _cache.IsSecondaryAccess(e.NodeObject) ?
                            EmployeeSiteExList.PermissionAssignType.Assigned : EmployeeSiteExList.PermissionAssignType.Unassigned;
                        break;

                    // Other grant types leave AssignType as the caller set it.
                    default:
                        break;
                }
            }
        }
        #endregion

        #region UpdateBindingSource stuffs

        /// <summary>
        /// Makes the next UpdateBindingSource rebind even when the same employee is still current.
        /// </summary>
        private bool _forceRefresh = false;

        public override void ForceUpdateBindingSource()
        {
            _forceRefresh = true;
            // Empties the cache so the Attach in UpdateBindingSource starts from fresh records.
            _cache.Reset();

            base.ForceUpdateBindingSource();
        }

        /// <summary>
        /// Update the binding
        /// </summary>
        /// <param name="src"></param>
        protected override void UpdateBindingSource(BindingSource src)
        {
            // Any current object that is not an EMPLOYEE is ignored and the previous binding
            // stays.
            if (src.Current is EMPLOYEE)
            {
                // Reference comparison: the same employee object is skipped unless a refresh was
                // forced.
                if (src.Current != CurrentEmployee || _forceRefresh)
                {
                    _currentEmployee = src.Current as EMPLOYEE;
                    // Attach runs before RefreshDataSource so the tree's permission reads go
                    // through the cache for the new employee.
                    _cache.Attach(_currentEmployee);
                    treeList1.RefreshDataSource();
                    _forceRefresh = false;
                    // The read-only text box above the tree shows the employee's description.
                    textEditDescription.Text = _currentEmployee.PrimaryDescription;
                }
            }
        }
        #endregion

        #region Expand/Collapse

        private void barItemExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.ExpandAll();
            // The flag is what OnHandleDestroyed saves and LoadSiteList restores.
            _expanded = true;
        }

        private void barItemCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Collapsing is likewise remembered and saved on handle destroy.
            treeList1.CollapseAll();
            _expanded = false;
        }
        #endregion

        #region Show Cribs

        /// <summary>
        /// Handles the click of the Show Cribs item
        /// </summary>
        private void barItemShowCribs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Cycle through the list of 'Show Cribs' items
            _nShowCribs = (_nShowCribs + 1) % (SHOW_MAX + 1);
            // Re-filters the tree and moves the checked mark to the new mode in the drop-down
            // menu.
            ApplyCribFilter();
        }
        #endregion

        #region Alternate cell appearance

        private void treeList1_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // Not sure why this is happening but at some point the treelist is getting this with Node.ID == -1.
            // Only seems to happen as devenv is shutting down.
            // let's ignore it.
            if ((e.Node.Id < 0 || e.Node.Id > _list.Count - 1))
                return;

            // Safe to index only because of the range guard just above.
            EmployeeSiteEx nodeObject = _list[e.Node.Id];

            // Locked-deny cribs show every cell in strike-out, and in gray text unless the row is
            // selected.
            if (_cache.IsLockedDenyCrib(nodeObject))
            {
                // if this node isn't selected, gray it
                if (! e.Node.Selected)
                    e.Appearance.ForeColor = SystemColors.GrayText;
                e.Appearance.Font = _strikeOut;
            }
            else
            {
                // gray out inactive sites
                if (!nodeObject.IsActiveRecord && !e.Node.Focused)
                    e.Appearance.ForeColor = SystemColors.GrayText;

                // Blocked cells get the same background as the read-only ID and Name columns.
                if (IsBlockedCell(nodeObject, e.Column))
                {
                    e.Appearance.BackColor = _readOnlyCellAppearance.BackColor;
                }
            }
        }

        private bool IsBlockedCell(EmployeeSiteEx o, TreeListColumn column)
        {
            bool isBlocked = false;

            // 7/9/2013 - all columns should be editable, except for those handled by the BOL in legacy mode.
            if (_legacyCompatible)
            {
                // Outside legacy mode nothing is blocked. In legacy mode crib rows block None, and
                // site rows block both None and Primary.
                if (o.Crib != null)
                {
                    if (column == colSiteAccessNone)
                    {
                        isBlocked = true;
                    }
                }
                else
                {
                    if (column == colSiteAccessNone || column == colSiteAccessPrimary)
                    {
                        isBlocked = true;
                    }
                }
            }

            return isBlocked;
        }


        #endregion

        #region Remove the editbox from being shown

        // Disallow editing of the cells
        private void treeList1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Every in-place editor is cancelled; values change only through treeList1_Click.
            e.Cancel = true;
        }
        #endregion

        #region Bar-like items
        /// <summary>
        /// Assigned in PrebindControls in the same order as the SHOW_ constants.
        /// </summary>
        private BarButtonItem[] _buttons;

        // Event handler to manage the down button

        private void CribDisplayOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Maps the clicked menu item to its index. An item that is not found leaves
            // _nShowCribs unchanged.
            for (int i = 0; i < _buttons.Length; i++)
            {
                if (e.Item == _buttons[i])
                {
                    _nShowCribs = i;
                    break;
                }
            }
            ApplyCribFilter();
        }

        /// <summary>
        /// Forces the tree list to do a filter, and updates the menu buttons.
        /// </summary>
        private void ApplyCribFilter()
        {
            // RefreshDataSource makes FilterNode run again with the current _nShowCribs and toggle
            // state.
            treeList1.RefreshDataSource();
            UpdateCribMenuButtons();
        }

        /// <summary>
        /// Updates the menu buttons to show which is selected
        /// </summary>
        private void UpdateCribMenuButtons()
        {
            for (int i = 0; i < _buttons.Length; i++)
            {
                // For _nShowCribs values 0 through 2, exactly one button is marked down.
                _buttons[i].Down = (_nShowCribs == i);
            }
        }
        #endregion

        #region Toggle
        private void barItemToggle_ItemClick(object sender, ItemClickEventArgs e)
        {
            // treeList1_FilterNode reads barItemToggle.Down, so a refresh is enough to apply the
            // new state.
            ApplyCribFilter();
        }
        #endregion
    }
}
