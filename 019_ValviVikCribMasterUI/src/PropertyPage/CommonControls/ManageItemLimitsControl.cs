/*
 * Lets a user view and edit the item limits held per craft code and the employees attached to each
 * limit, for either single inventory items or limit groups, optionally narrowed to one site. The
 * left grid lists INVENTRY rows or ItemLimitGrp rows depending on _nViewGroups. Selecting a left
 * row rebuilds the craft-code limit grid through RefreshCraftCodeList, and selecting a limit
 * rebuilds the _lookup table that feeds the employee grid's unbound check column. Shared state
 * (_siteID, _nViewGroups, _nViewEmployee, _lookup, _lastLimit, _prevItem, _prevGrp,
 * _lastEmployeeFilter) ties the binding-source CurrentChanged handlers together. PrebindControls
 * must run before the handlers are useful, since it builds the button arrays, the craft code list
 * and the first item list.
 */
using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.Data;
using System.Collections;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls 
{
	/// <summary>
	/// Allows managment of the item limits a user has (CraftCode and EmployeeCraft)
	/// </summary>
	public class ManageItemLimitsControl : Controls.DelayedBindingControl
	{
		/// <summary>
		/// Container owning the binding sources, bar manager and popup menus; InitializeSitePopup
		/// also adds the site popup to it, so Dispose releases all of them together.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Indexed by the EMPLOYEE_SHOW_* value: the entries are None, All, Assigned in that order,
        /// matching 0, 1 and 2, so UpdateEmployeeMenuButtons can compare the index with the mode
        /// directly.
        /// </summary>
        DevExpress.XtraBars.BarButtonItem[] _employeeButtons;
        /// <summary>
        /// Indexed by the LIST_MODE_* value: Item List, Group List and Groups with Items match 0, 1
        /// and 2, which UpdateGroupMenuButtons relies on.
        /// </summary>
        DevExpress.XtraBars.BarButtonItem[] _groupButtons;

		/// <summary>
		/// Lower right grid listing EMPLOYEE rows, whose first column is the unbound Select check
		/// column gridColumn1.
		/// </summary>
		private ValviVik.CribMaster.UI.WxGrid wxGridEmployee;
		private ValviVik.CribMaster.UI.WxGridView wxGridView3;
		/// <summary>
		/// Upper right grid of CraftCodeIntermediate rows for the current left-side parent, bound
		/// through itemLimitBindingSource.
		/// </summary>
		private ValviVik.CribMaster.UI.WxGrid wxGrid2;
		private ValviVik.CribMaster.UI.WxGridView wxGridView2;
		/// <summary>
		/// Left grid; RefreshData swaps its list and entity type between INVENTRY and ItemLimitGrp.
		/// </summary>
		private ValviVik.CribMaster.UI.WxGrid wxGridLeft;
		private ValviVik.CribMaster.UI.WxGridView wxGridView1;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLimits;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmployees;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
		/// <summary>
		/// Current row of the left grid in item mode; its CurrentChanged event drives
		/// SetCurrentItem.
		/// </summary>
		private System.Windows.Forms.BindingSource inventryBindingSource;
        private System.Windows.Forms.BindingSource itemLimitBindingSource;
		/// <summary>
		/// Feeds wxGridEmployee; SetEmployeeListColumns clears its DataSource before rebuilding
		/// columns.
		/// </summary>
		private System.Windows.Forms.BindingSource checkGridBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem bbiEmployees;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiEmployeeNone;
        private DevExpress.XtraBars.BarButtonItem bbiEmployeeAssigned;
        private DevExpress.XtraBars.BarButtonItem bbiEmployeeAll;
        private DevExpress.XtraBars.PopupMenu popupMenuEmployee;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.BarLargeButtonItem bbiGroups;
        /// <summary>
        /// Current row of the left grid in both group modes; its CurrentChanged event drives
        /// SetCurrentGroup.
        /// </summary>
        private System.Windows.Forms.BindingSource itemLimitGrpBindingSource;
        private DevExpress.XtraBars.BarLargeButtonItem bbiHelp;
        private DevExpress.XtraBars.BarLargeButtonItem bbiSearch;
        private DevExpress.XtraBars.BarLargeButtonItem bbiClear;

        /// <summary>
        /// Maps EmployeeID to the EmployeeCraft row of the limit held in _lastLimit. Entries
        /// flagged DeferredDelete stay in the map, so re-checking an employee revives the same
        /// object instead of adding a second one.
        /// </summary>
        Dictionary<string, EmployeeCraft> _lookup = new Dictionary<string, EmployeeCraft>();
        private DevExpress.XtraBars.BarButtonItem bbiItemList;
        private DevExpress.XtraBars.BarButtonItem bbiGroupList;
        private DevExpress.XtraBars.BarButtonItem bbiGroupsWithItems;
        private DevExpress.XtraBars.PopupMenu popupMenuGroups;
        private ItemLimitGrpControl itemLimitGrpControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroupItems;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DevExpress.XtraBars.BarLargeButtonItem bbiRefresh;
        private DevExpress.XtraBars.BarLargeButtonItem bbiNewCraft;
        private DevExpress.XtraBars.BarLargeButtonItem bbiDelete;
        /// <summary>
        /// Toolbar editor showing the chosen site; its popup is the container holding treeList1.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem bbiSiteID;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupSiteID;
        /// <summary>
        /// Site hierarchy tree (KeyFieldName SiteID, ParentFieldName ParentSiteID); at runtime
        /// InitializeSitePopup moves it into the site popup.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeList1;
        private System.Windows.Forms.BindingSource siteProfileBindingSource;
        private DevExpress.XtraBars.BarLargeButtonItem bbiEditGrid;
        private DevExpress.XtraBars.BarLargeButtonItem bbiNewGroup;

        /// <summary>
        /// Null or empty means no site filtering; otherwise it is used in the item, group and
        /// employee filters, when building limit rows, and as the default site for new craft codes
        /// and groups.
        /// </summary>
        private string _siteID;

		/// <summary>
		/// Constructor that prepares the control
		/// </summary>
		public ManageItemLimitsControl()
		{
			// This call is required by the Windows Form Designer.
            InitializeComponent();
		}

        /// <summary>
        /// Preprocessor. This is so that serialization does not cause binding of data sources
        /// </summary>
        protected override void PrebindControls()
        {
            // Built here and not in the constructor, because UpdateEmployeeMenuButtons reads this
            // array on every ShowEmployees call below.
            _employeeButtons = new DevExpress.XtraBars.BarButtonItem[] {
                bbiEmployeeNone,
                bbiEmployeeAll,
                bbiEmployeeAssigned };

            _groupButtons = new DevExpress.XtraBars.BarButtonItem[] {
                bbiItemList,
                bbiGroupList,
                bbiGroupsWithItems };

            // Must run before RefreshItemList: if assigning the item list moves the current row,
            // inventryBindingSource_CurrentChanged already passes _craftCodeList to
            // CraftCodeIntermediate.GetList.
            ReloadCraftCodeList();

            RefreshItemList();
            // The delegate builds its filter only when invoked, so it always uses the _siteID
            // value current at that time instead of the one at setup.
            wxGridLeft.DataGenerator = delegate()
            {
                return GetItemList();
            };
            // Registration is paired with RefreshData, which unregisters the grid before swapping
            // its list and registers it again afterwards.
            Util.EditManager.Register(wxGridLeft);
            wxGridView1.EnableInactiveRecordDisplay(true);

            // force update of grid visibility
            ShowEmployees(EMPLOYEE_SHOW_NONE);

            // we need to call this to get the button to display properly when someone calls us for preview (RFIDPrireZaControl & RFIDPrireZaCrystal)
            InitCraftCodeColumns();

            // The group-items control stays suspended until the Groups with Items mode, where
            // ShowGroupsOrItems resumes it and hands it itemLimitGrpBindingSource.
            itemLimitGrpControl1.SuspendBinding(true);
            itemLimitGrpControl1.UseAlternateLayout(true);

            // force update of grid
            ShowGroupsOrItems(_nViewGroups);

            // The popup and splitter changes are made only at runtime, so the designer keeps the
            // layout it was given.
            if (!this.DesignMode)
            {
                // need to turn off splitter between item grid and group item grid
                splitterItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                InitializeSitePopup();
            }

            // icon hidden by default
            EnableGridEditing(false);
        }

        /// <summary>
        /// Wraps treeList1 in a runtime popup container that becomes the drop-down of the Site ID
        /// editor. Picking a node changes siteProfileBindingSource, whose CurrentChanged handler
        /// sets _siteID and reapplies the filter, and a double click closes the popup.
        /// </summary>
        private void InitializeSitePopup()
        {
            DevExpress.XtraEditors.PopupContainerControl popupControl = new DevExpress.XtraEditors.PopupContainerControl();
            // Adding the popup to components ties its lifetime to this control, because Dispose
            // disposes the container.
            components.Add(popupControl);
            popupControl.Parent = this;

            CachedColumnList cachedColumns;
            // Uses the cached column layout for SiteProfile when one exists, otherwise the
            // default.
            GridViewManager.GetCachedOrDefaultColumns(typeof(SiteProfile), typeof(SiteProfile).Name, out cachedColumns);

            // Column setup and data binding are batched between BeginUpdate and EndUpdate so the
            // tree redraws once.
            treeList1.BeginUpdate();
            UI.Util.TreeListManager.SetColumns(treeList1, cachedColumns);
            siteProfileBindingSource.DataSource = SiteProfile.GetCachedList();

            popupControl.Controls.Add(treeList1);
            treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            // The tree is reparented into the popup, so it is given this control's BindingContext
            // so that its binding stays in the same context as the control's other binding
            // sources.
            treeList1.BindingContext = this.BindingContext;
            treeList1.OptionsView.AutoWidth = false;
            treeList1.EndUpdate();
            // Forces the tree to finish initializing from its data source so that nodes exist
            // before ExpandAll and BestFitColumns run on them.
            treeList1.ForceInitialize();
            treeList1.OptionsBehavior.Editable = false;
            treeList1.ExpandAll();
            treeList1.BestFitColumns();

            repositoryItemPopupSiteID.PopupControl = popupControl;
            repositoryItemPopupSiteID.PopupFormMinSize = UI.Controls.PopupGridEdit.GetDefaultPopupMinSize();
        }

        /// <summary>
        /// Returns the current row of whichever binding source matches the mode:
        /// itemLimitGrpBindingSource in either group mode, inventryBindingSource in item mode. It
        /// returns null when the list is empty or the row is not an IItemLimitParent.
        /// </summary>
        private IItemLimitParent GetCurrentParent()
        {
            IItemLimitParent itemLimitParent;
            if (_nViewGroups != LIST_MODE_ITEMS)
            {
                itemLimitParent = itemLimitGrpBindingSource.Current as IItemLimitParent;
            }
            else
            {
                itemLimitParent = inventryBindingSource.Current as IItemLimitParent;
            }
            return itemLimitParent;
        }

        /// <summary>
        /// Disabling turns off all three right-side views. Enabling turns on the limit grid and
        /// group control, but turns on the employee grid only when _lastLimit is set and reports
        /// HaveData.
        /// </summary>
        private void EnableGrids(bool bEnable)
        {
            wxGrid2.Enabled = bEnable;
            itemLimitGrpControl1.Enabled = bEnable;
            if (bEnable)
            {
                wxGridEmployee.Enabled = ((_lastLimit != null) && _lastLimit.HaveData);
            }
            else
            {
                wxGridEmployee.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Read-only craft code list fetched with an empty filter. It is reloaded only at startup,
        /// after a new craft code is saved, and on Refresh, and every CraftCodeIntermediate list is
        /// built from it.
        /// </summary>
        private IList<CraftCode> _craftCodeList;
        private void ReloadCraftCodeList()
        {
            _craftCodeList = CraftCode.GetReadOnlyList(string.Empty, "CRAFTCODE");
        }

        /// <summary>
        /// Last item whose limits were loaded; SetCurrentItem skips the reload when CurrentChanged
        /// fires again for the same row.
        /// </summary>
        private INVENTRY _prevItem;

        /// <summary>
        /// Forces the update of the bindingsource regardless of if it is loaded or not
        /// </summary>
        public override void ForceUpdateBindingSource()
        {
            // Delegates by mode, so the reload is still skipped when the current row equals
            // _prevItem or _prevGrp.
            if (_nViewGroups == LIST_MODE_ITEMS)
            {
                SetCurrentItem();
            }
            else
            {
                SetCurrentGroup();
            }
        }

        /// <summary>
        /// With a site, the filter keeps only items with a STATION row whose crib belongs to that
        /// site. The site ID goes in through the builder's {0} placeholder. With no site, the
        /// builder stays empty and all items are listed.
        /// </summary>
        private SQLFilterBuilder GetItemListFilter()
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (!string.IsNullOrEmpty(_siteID))
            {
                builder.AppendFormat(
                    "EXISTS (SELECT * FROM STATION LEFT JOIN CRIB ON STATION.CRIB=CRIB.CRIB WHERE ITEM=ITEMNUMBER AND SITEID={0})",
                    _siteID);
            }
            return builder;
        }

        /// <summary>
        /// Chooses between a paged server-mode list and a fully loaded editable list, using the
        /// factory's recommendation for this type, filter and threshold. Both branches use the same
        /// filter string and parameters.
        /// </summary>
        private static IList GetList(Type listObjectType, SQLFilterBuilder whereClause)
        {
            IList list;
            // For example, a filter matching more rows than ServerModeThreshold would be expected
            // to take the paged branch, while a small group list loads fully.
            if (BOL.Util.ObjectListFactory.ServerModeRecommended(listObjectType, whereClause.GetFilterString(), BOL.Util.ObjectListFactory.ServerModeThreshold, (object[])whereClause.Parameters))
            {
                list = BOL.Util.ObjectListFactory.GetPagedEditableRootList(listObjectType,
                                                        whereClause.GetFilterString(),
                                                        string.Empty,
                                                        (object[])whereClause.Parameters);
            }
            else
            {
                list = BOL.Util.ObjectListFactory.GetEditableRootList(listObjectType,
                                                                whereClause.GetFilterString(),
                                                                string.Empty,
                                                                (object[])whereClause.Parameters);
            }
            return list;
        }

        private void RefreshItemList()
        {
            IList list = GetItemList();
            wxGridLeft.AssignListSource(list, inventryBindingSource);
        }

        private IList GetItemList()
        {
            IList list = GetList(typeof(INVENTRY), GetItemListFilter());

            return list;
        }

        /// <summary>
        /// Builds one intermediate row per entry of _craftCodeList for the given parent and site.
        /// Replacing the DataSource can raise itemLimitBindingSource_CurrentChanged, which rebuilds
        /// the employee lookup.
        /// </summary>
        private void RefreshCraftCodeList(IItemLimitParent item)
        {
            List<CraftCodeIntermediate> list = CraftCodeIntermediate.GetList(
                item,
                _craftCodeList,
                _siteID, true);
            itemLimitBindingSource.DataSource = list;
        }

        /// <summary>
        /// When the left list has no current parent, the old limit rows are left in place but all
        /// right-side grids are disabled.
        /// </summary>
        private void RefreshCraftCodeList()
        {
            IItemLimitParent current = GetCurrentParent();
            if (current != null)
            {
                RefreshCraftCodeList(current);
            }
            EnableGrids(current != null);
        }

        private void inventryBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            SetCurrentItem();
        }

        /// <summary>
        /// Ignored in group modes, so item-source events during a mode switch cannot overwrite
        /// group limits. A null current row also leaves the previous item's limits displayed.
        /// </summary>
        private void SetCurrentItem()
        {
            if (_nViewGroups == LIST_MODE_ITEMS)
            {
                INVENTRY current = inventryBindingSource.Current as INVENTRY;
                if ((current != null) && (current != _prevItem))
                {
                    RefreshCraftCodeList(current);
                    _prevItem = current;
                }
            }
        }

        /// <summary>
        /// Sets up the LIMIT row to look like a check box
        /// </summary>
        private void InitCraftCodeColumns()
        {
            // The column may not exist yet when the view has not generated its columns, hence the
            // null check and the repeat call from OnPostSetColumnEdits.
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = wxGridView2.Columns.ColumnByFieldName("ItemLimitOption");
            if (gridColumn != null)
            {
                gridColumn.ColumnEdit = repositoryItemCheckEdit1;
            }
        }

        /// <summary>
        /// Runs after the view has assigned its own column editors, so the check editor is applied
        /// last and is not replaced.
        /// </summary>
        private void wxGridView2_OnPostSetColumnEdits(object sender, EventArgs e)
        {
            InitCraftCodeColumns();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the current limit is only examined while the employee
        /// grid is disabled.
        /// </summary>
        private void wxGridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            IItemLimit craftCode = itemLimitBindingSource.Current as IItemLimit;
            //if we enable or disable a limit, we need to update the other grid. (make sure only one limit is enabled).
            //there are other code changes that handle setting the limit to false when a limit is enabled..
            if (!wxGridEmployee.Enabled && (craftCode.EmployeeCraftList != null))
            {
                // Clearing _lastLimit defeats LoadHashTable's same-row check, forcing a rebuild
                // that can re-enable the employee grid once the limit has data.
                _lastLimit = null;
                LoadHashTable();
                wxGridEmployee.RefreshDataSource();
            }

        }

        /// <summary>
        /// Clearing the DataSource first, then letting GridViewManager rebuild the columns, drops
        /// gridColumn1. The column is therefore reinserted at position 0 before the read-only
        /// styling and the list load.
        /// </summary>
        private void SetEmployeeListColumns()
        {
            checkGridBindingSource.DataSource = null;  // assures we will re-load columns
            GridViewManager.SetColumns(wxGridView3);
            gridColumn1.VisibleIndex = 0;
            wxGridView3.Columns.Insert(0, gridColumn1);
            SetReadOnlyColumns();

            // we need to load the employee listing here
            RefreshEmployeeList();
            // Select values are computed on the client from _lookup, so in server mode filtering
            // is turned off for that column and only sorting stays allowed.
            if (wxGridView1.IsServerMode)
            {
                gridColumn1.OptionsFilter.AllowAutoFilter = false;
                gridColumn1.OptionsFilter.AllowFilter = false;
                gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Only the Select column stays editable; every other column is locked and given the
        /// read-only cell appearance taken from wxGridView1.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in wxGridView3.Columns)
            {
                if (column == gridColumn1)
                {
                    column.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }


        /// <summary>
        /// Rebuilds the columns with the Select column in place and sets Handled so the view knows
        /// the reset was done here.
        /// </summary>
        private void wxGridView3_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            SetEmployeeListColumns();
            e.Handled = true;
        }

        private SQLFilterBuilder GetEmployeeListFilter()
        {
            SQLFilterBuilder whereClause = new SQLFilterBuilder();
            if (!string.IsNullOrEmpty(_siteID))
            {
                whereClause.AppendFormat("EMPLOYEESITEID={0}", _siteID);
            }
            return whereClause;
        }

        /// <summary>
        /// Last filter applied to the employee grid; RefreshEmployeeList re-queries only when the
        /// new builder does not Equals this one.
        /// </summary>
        private SQLFilterBuilder _lastEmployeeFilter;

        private void RefreshEmployeeList()
        {
            SQLFilterBuilder whereClause = GetEmployeeListFilter();
            // The employee filter always starts from the site restriction and then adds a clause
            // chosen by _nViewEmployee.
            switch (_nViewEmployee)
            {
                // Assigned mode keeps employees with an EMPLOYEECRAFT row for the current limit's
                // craft code, active or not. With no current limit, only the site restriction
                // applies.
                case EMPLOYEE_SHOW_ASSIGNED:
                    IItemLimit pLimit = itemLimitBindingSource.Current as IItemLimit;
                    if (pLimit != null)
                    {
                        whereClause.AppendWhereSQL("AND", "EXISTS (SELECT * FROM EMPLOYEECRAFT WHERE EMPLOYEEID=ID AND CRAFTCODE={0})", pLimit.CraftCode);
                    }
                    break;

                // All mode and any other value, including none when a column reset happens while
                // hidden, keep only active employees, treating a null flag as active.
                case EMPLOYEE_SHOW_ALL:
                default:
                    whereClause.AppendWhereSQL("AND", "(EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0)");
                    break;
            }

            // Skipping an equal filter avoids a database round trip when, for example, the current
            // limit changes in All mode, where the filter does not depend on the limit.
            if(!whereClause.Equals(_lastEmployeeFilter))
            {
                IList list = GetList(typeof(EMPLOYEE), whereClause);
                wxGridEmployee.AssignListSource(list, checkGridBindingSource);
                _lastEmployeeFilter = whereClause;
            }
        }

        /// <summary>
        /// Returns true if the employee is in the hashtable
        /// </summary>
        /// <param name="employeeID">The ID of the employee</param>
        /// <returns>True if the employee is part of the craftcode</returns>
        private bool IsEmployeeInCraftCode(string employeeID)
        {
            // True only when the employee has an entry in _lookup and that entry is not flagged
            // DeferredDelete.
            bool bRet;
            EmployeeCraft employeeCraft;
            // The assignment inside the if stores the TryGetValue result, so a missing employee
            // returns false without touching employeeCraft.
            if (bRet=_lookup.TryGetValue(employeeID, out employeeCraft))
            {
                bRet = !employeeCraft.DeferredDelete;
            }
            return bRet;
        }

        /// <summary>
        /// Limit whose EmployeeCraft rows are currently held in _lookup; setting it to null forces
        /// the next LoadHashTable to rebuild.
        /// </summary>
        IItemLimit _lastLimit = null;
        /// <summary>
        /// Rebuilds _lookup only when the current limit differs from _lastLimit. A null current
        /// limit just empties the map and leaves the employee grid's enabled state as it was.
        /// </summary>
        private void LoadHashTable()
        {
            IItemLimit currItem = itemLimitBindingSource.Current as IItemLimit;
            if (currItem != _lastLimit)
            {
				_lookup.Clear();
				if (currItem != null)
				{
					WORMapperBusinessListBase<EmployeeCraft> employeeCraftList = currItem.EmployeeCraftList;
					// A limit without an EmployeeCraftList or without data disables the employee
					// grid, so checks cannot be toggled.
					if ((employeeCraftList != null) && currItem.HaveData)
					{
						wxGridEmployee.Enabled = true;
						foreach (EmployeeCraft employeeCraft in employeeCraftList)
						{
							// The indexer overwrites, so if two rows share an EmployeeID, only the
							// later one is kept. Rows "A" and "B" give two entries.
							_lookup[employeeCraft.EmployeeID] = employeeCraft;
						}
					}
					else
					{
						wxGridEmployee.Enabled = false;
					}
				}
				_lastLimit = currItem;
            }
        }

        /// <summary>
        /// Supplies and stores the Select column for each employee row. Reading reports membership
        /// through IsEmployeeInCraftCode, while writing adds to or flags entries in the current
        /// limit's EmployeeCraftList. Other columns pass through untouched.
        /// </summary>
        private void wxGridView3_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == gridColumn1)
            {
                EMPLOYEE row = e.Row as EMPLOYEE;
                if (row != null)
                {
                    if (e.IsGetData)
                    {
                        // if I don't have an unbound column, I'll pass all rows to this function
                        e.Value = IsEmployeeInCraftCode(row.Id);
                    }
                    else if (e.IsSetData)
                    {
                        // True means to toggle true (insert db item), false means toggle false (delete db item)
                        if (true.Equals(e.Value))
                        {
                            EmployeeCraft toggle;
                            // An existing entry is revived by clearing its flag, so unchecking and
                            // then rechecking one employee never creates a second EmployeeCraft.
                            if (_lookup.TryGetValue(row.Id, out toggle))
                            {
                                toggle.DeferredDelete = false;
                            }
                            else
                            {
                                // A new entry is appended to the limit's own list and recorded in
                                // _lookup, so the next read of this row shows it as checked.
                                IItemLimit item = itemLimitBindingSource.Current as IItemLimit;
                                if (item != null)
                                {
                                    if (item.EmployeeCraftList != null)
                                    {
                                        toggle = item.EmployeeCraftList.AddNew();
                                        toggle.EmployeeID = row.Id;
                                        _lookup[row.Id] = toggle;
                                    }
                                    else
                                    {
                                        // With no EmployeeCraftList to add to, the check is
                                        // refused audibly and nothing is stored.
                                        System.Media.SystemSounds.Beep.Play();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // delete this item (can't delete it here because of binding lists)
                            EmployeeCraft toggle;
                            // Unchecking an employee with no entry does nothing, since there is no
                            // row to flag.
                            if (_lookup.TryGetValue(row.Id, out toggle))
                            {
                                toggle.DeferredDelete = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lookup must be rebuilt before RefreshDataSource, because that refresh reads every
        /// Select value from _lookup. Assigned mode also needs a new query, since its filter
        /// contains the craft code.
        /// </summary>
        private void itemLimitBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            LoadHashTable();
            if (_nViewEmployee == EMPLOYEE_SHOW_ASSIGNED)
            {
                RefreshEmployeeList();
            }
            wxGridEmployee.RefreshDataSource();
        }

        private void bbiEmployeeAssigned_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowEmployees(EMPLOYEE_SHOW_ASSIGNED);
        }

        /// <summary>
        /// These values are also indices into _employeeButtons and the cycle order used by
        /// bbiEmployees_ItemClick.
        /// </summary>
        private const int EMPLOYEE_SHOW_NONE = 0;
        private const int EMPLOYEE_SHOW_ALL = 1;
        private const int EMPLOYEE_SHOW_ASSIGNED = 2;

        private int _nViewEmployee = EMPLOYEE_SHOW_NONE;
        /// <summary>
        /// All and Assigned lay out the same way here; they differ only in the filter
        /// RefreshEmployeeList builds. The splitter mirrors the employee panel's visibility.
        /// </summary>
        private void ShowEmployees(int nShow)
        {
            _nViewEmployee = nShow;
            switch (_nViewEmployee)
            {
                case EMPLOYEE_SHOW_ALL:
                    layoutControlItemEmployees.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ShowEmployeeList();
                    break;

                case EMPLOYEE_SHOW_ASSIGNED:
                    layoutControlItemEmployees.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ShowEmployeeList();
                    break;

                default:    // EMPLOYEE_SHOW_NONE
                    layoutControlItemEmployees.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    break;

            }
            splitterItem2.Visibility = layoutControlItemEmployees.Visibility;

            UpdateEmployeeMenuButtons();
        }

        /// <summary>
        /// On first display the entity type is null, so the columns are built, and
        /// SetEmployeeListColumns also loads the list. Later calls only refresh the rows.
        /// </summary>
        private void ShowEmployeeList()
        {
            if (wxGridView3.EntityType == null)
            {
                wxGridView3.EntityType = typeof(EMPLOYEE);
                SetEmployeeListColumns();
            }
            else
            {
                RefreshEmployeeList();
            }
        }

        private void bbiEmployeeAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowEmployees(EMPLOYEE_SHOW_ALL);
        }

        private void bbiEmployeeNone_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowEmployees(EMPLOYEE_SHOW_NONE);
        }

        /// <summary>
        /// Cycles none, all, assigned: from ASSIGNED (2) the next value 3 exceeds 2 and wraps to
        /// NONE (0).
        /// </summary>
        private void bbiEmployees_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int nNewView = _nViewEmployee + 1;

            if (nNewView > EMPLOYEE_SHOW_ASSIGNED)
                nNewView = EMPLOYEE_SHOW_NONE;

            ShowEmployees(nNewView);
        }

        /// <summary>
        /// Presses exactly the menu button whose index equals the current mode.
        /// </summary>
        private void UpdateEmployeeMenuButtons()
        {
            for (int i = 0; i < _employeeButtons.Length; ++i)
                _employeeButtons[i].Down = (_nViewEmployee == i);
        }

        /// <summary>
        /// Groups carry their own SITEID column, so no join is needed, unlike the item filter.
        /// </summary>
        private SQLFilterBuilder GetGroupListFilter()
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (!string.IsNullOrEmpty(_siteID))
            {
                builder.AppendFormat("SITEID={0}", _siteID);
            }
            return builder;
        }

        private void RefreshGroupList()
        {
            IList list = GetGroupList();
            wxGridLeft.AssignListSource(list, itemLimitGrpBindingSource);
        }

        private IList GetGroupList()
        {
            IList list = GetList(typeof(ItemLimitGrp), GetGroupListFilter());
            return list;
        }

        /// <summary>
        /// Also indices into _groupButtons. Any value other than LIST_MODE_ITEMS counts as a group
        /// mode throughout the control.
        /// </summary>
        private const int LIST_MODE_ITEMS = 0;
        private const int LIST_MODE_GROUPS = 1;
        private const int LIST_MODE_GROUPSWITHITEMS = 2;

        /// <summary>
        /// Read by nearly every refresh path to choose between the item and group binding sources.
        /// </summary>
        private int _nViewGroups = LIST_MODE_ITEMS;

        /// <summary>
        /// Cycles items, groups, groups with items: 2 + 1 = 3 exceeds 2 and wraps back to items
        /// (0).
        /// </summary>
        private void bbiGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int nNewView = _nViewGroups + 1;

            if (nNewView > LIST_MODE_GROUPSWITHITEMS)
                nNewView = LIST_MODE_ITEMS;

            ShowGroupsOrItems(nNewView);
        }

        private void bbiItemList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowGroupsOrItems(LIST_MODE_ITEMS);
        }

        private void bbiGroupList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowGroupsOrItems(LIST_MODE_GROUPS);
        }

        private void bbiGroupsWithItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowGroupsOrItems(LIST_MODE_GROUPSWITHITEMS);
        }

        private void UpdateGroupMenuButtons()
        {
            for (int i = 0; i < _groupButtons.Length; ++i)
                _groupButtons[i].Down = (_nViewGroups == i);
        }

        /// <summary>
        /// Switches the left list and the right-side panels for the chosen mode, then re-evaluates
        /// which grids can be used.
        /// </summary>
        private void ShowGroupsOrItems(int nView)
        {
            _nViewGroups = nView;

            // show employees if no group view
            if (nView == LIST_MODE_GROUPSWITHITEMS)
            {
                layoutControlItemLimits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEmployees.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemGroupItems.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                // Outside Groups with Items, the employee panel's visibility follows
                // _nViewEmployee, so a hidden employee view stays hidden.
                layoutControlItemEmployees.Visibility = (_nViewEmployee == EMPLOYEE_SHOW_NONE) ?
                    DevExpress.XtraLayout.Utils.LayoutVisibility.Never :
                    DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlItemLimits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlItemGroupItems.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            // Both group modes share the ItemLimitGrp list, so moving between them reloads nothing
            // on the left.
            ShowGroups(nView != LIST_MODE_ITEMS);
            // Groups with Items resumes the group-items control, binds it to the group source and
            // passes the site, and the employee button is disabled.
            if (nView == LIST_MODE_GROUPSWITHITEMS)
            {
                itemLimitGrpControl1.SuspendBinding(false);
                itemLimitGrpControl1.SetBindingSource(itemLimitGrpBindingSource, true);
                bbiEmployees.Enabled = false;
                itemLimitGrpControl1.SetSiteID(_siteID);
            }
            else
            {
                bbiEmployees.Enabled = true;
            }
            splitterItem2.Visibility = layoutControlItemEmployees.Visibility;

            UpdateGroupMenuButtons();

            // We disable the right side if there are no records in the left list
            EnableGrids(GetCurrentParent() != null);
        }

        /// <summary>
        /// Swaps the left grid only when the entity type really changes. The current layout is
        /// handed to GridViewManager.CacheColumns before the columns are cleared.
        /// </summary>
        private void ShowGroups(bool bShow)
        {
            Type newEntityType = bShow ? typeof (ItemLimitGrp) : typeof (INVENTRY);
            if (newEntityType != wxGridView1.EntityType)
            {
                GridViewManager.CacheColumns(wxGridView1);
                wxGridView1.Columns.Clear();
                RefreshData(newEntityType);
            }
        }

        /// <summary>
        /// Points the left grid at a freshly queried list of the given type and swaps the
        /// DataGenerator to match, all while the grid is unregistered from EditManager.
        /// </summary>
        private void RefreshData(Type objectType)
        {
            Util.EditManager.Unregister(wxGridLeft, true);

            if (objectType == typeof(ItemLimitGrp))
            {
                wxGridView1.EntityType = typeof(ItemLimitGrp);
                RefreshGroupList();
                wxGridLeft.DataGenerator = delegate()
                {
                    return GetGroupList();
                };
            }
            else
            {
                wxGridView1.EntityType = typeof(INVENTRY);
                RefreshItemList();
                wxGridLeft.DataGenerator = delegate()
                {
                    return GetItemList();
                };
            }

            Util.EditManager.Register(wxGridLeft);
        }

        /// <summary>
        /// Fires as the left grid moves between groups.
        /// </summary>
        private void itemLimitGrpBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            SetCurrentGroup();
        }

        private IItemLimitParent _prevGrp;
        /// <summary>
        /// Runs only in group modes and only when the current group differs from _prevGrp. A null
        /// group is recorded without reloading limits, and in Groups with Items the group control
        /// is rebound so it shows the new group's items.
        /// </summary>
        private void SetCurrentGroup()
        {
            if (_nViewGroups != LIST_MODE_ITEMS)
            {
                IItemLimitParent current = itemLimitGrpBindingSource.Current as IItemLimitParent;
                if (current != _prevGrp)
                {
                    if (current != null)
                    {
                        RefreshCraftCodeList(current);
                    }
                    if (_nViewGroups == LIST_MODE_GROUPSWITHITEMS)
                    {
                        itemLimitGrpControl1.SetBindingSource(itemLimitGrpBindingSource, true);
                    }
                    _prevGrp = current;
                }
            }
        }

        /// <summary>
        /// Opens the filter editor of whichever grid has focus.
        /// </summary>
        private void bbiSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WxGrid focusedControl = GetFocusedGrid();
            focusedControl.MainGridView.ShowFilterEditor(wxGridView1.FocusedColumn);
        }

        /// <summary>
        /// Tries the focused control, then the nearest WxGrid above it (for example an in-place
        /// editor inside a grid), and finally falls back to the left grid, so it never returns
        /// null.
        /// </summary>
        private WxGrid GetFocusedGrid()
        {
            System.Windows.Forms.Control focused = UI.Util.ControlHelper.GetFocusedControl();
            WxGrid focusedControl = focused as WxGrid;
            if (focusedControl == null && focused != null)
            {
                focusedControl = ControlFactory.FindParent<WxGrid>(focused);
            }
            if (focusedControl == null)
            {
                focusedControl = wxGridLeft;
            }
            return focusedControl;
        }

        private void bbiClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WxGrid focusedControl = GetFocusedGrid();
            focusedControl.MainGridView.ClearSearch();
        }

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
		{
			// Releases every component registered in the container, including the site popup.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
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
            this.itemLimitGrpControl1 = new ItemLimitGrpControl();
            this.wxGridEmployee = new ValviVik.CribMaster.UI.WxGrid();
            this.checkGridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView3 = new ValviVik.CribMaster.UI.WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bbiNewCraft = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiGroups = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuGroups = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiItemList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGroupList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGroupsWithItems = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewGroup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiEmployees = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuEmployee = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiEmployeeNone = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEmployeeAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEmployeeAssigned = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSiteID = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPopupSiteID = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.bbiRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiClear = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiEditGrid = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.wxGrid2 = new ValviVik.CribMaster.UI.WxGrid();
            this.itemLimitBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGridView2 = new ValviVik.CribMaster.UI.WxGridView();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.wxGridLeft = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLimits = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEmployees = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItemGroupItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.inventryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemLimitGrpBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.siteProfileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkGridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupSiteID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteProfileBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.itemLimitGrpControl1);
            this.mainLayoutControl.Controls.Add(this.wxGridEmployee);
            this.mainLayoutControl.Controls.Add(this.wxGrid2);
            this.mainLayoutControl.Controls.Add(this.wxGridLeft);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(798, 508);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // itemLimitGrpControl1
            // 
            this.itemLimitGrpControl1.Location = new System.Drawing.Point(390, 421);
            this.itemLimitGrpControl1.MainLayoutControl = null;
            this.itemLimitGrpControl1.Name = "itemLimitGrpControl1";
            this.itemLimitGrpControl1.Size = new System.Drawing.Size(396, 75);
            this.itemLimitGrpControl1.TabIndex = 7;
            this.itemLimitGrpControl1.VisibilityIndex = 0;
            // 
            // wxGridEmployee
            // 
            this.wxGridEmployee.DataSource = this.checkGridBindingSource;
            this.wxGridEmployee.Location = new System.Drawing.Point(390, 258);
            this.wxGridEmployee.MainView = this.wxGridView3;
            this.wxGridEmployee.MasterDetailMode = false;
            this.wxGridEmployee.MenuManager = this.barManager1;
            this.wxGridEmployee.Name = "wxGridEmployee";
            this.wxGridEmployee.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGridEmployee.Size = new System.Drawing.Size(396, 153);
            this.wxGridEmployee.TabIndex = 6;
            this.wxGridEmployee.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
            {
            this.wxGridView3});
            this.wxGridEmployee.ViewName = null;
            // 
            // wxGridView3
            // 
            this.wxGridView3.BestFitMaxRowCount = 50;
            this.wxGridView3.ColumnProfileKey = null;
            this.wxGridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.wxGridView3.GridControl = this.wxGridEmployee;
            this.wxGridView3.Name = "wxGridView3";
            this.wxGridView3.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView3.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView3.OptionsHint.ShowCellHints = false;
            this.wxGridView3.OptionsView.ColumnAutoWidth = false;
            this.wxGridView3.TableName = null;
            this.wxGridView3.ResettingColumns += new ValviVik.CribMaster.UI.WxGridView.WxGridViewEventHandler(this.wxGridView3_ResettingColumns);
            this.wxGridView3.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView3_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Select";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.CustomizationCaption = "Select";
            this.gridColumn1.FieldName = "NB:Select";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 51;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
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
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiEmployees,
            this.bbiEmployeeNone,
            this.bbiEmployeeAssigned,
            this.bbiEmployeeAll,
            this.bbiGroups,
            this.bbiHelp,
            this.bbiSearch,
            this.bbiClear,
            this.bbiItemList,
            this.bbiGroupList,
            this.bbiGroupsWithItems
            , this.bbiRefresh,
            this.bbiNewCraft,
            this.bbiDelete,
            this.bbiSiteID,
            this.bbiEditGrid,
            this.bbiNewGroup});
            this.barManager1.MaxItemId = 21;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupSiteID});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                    {
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiGroups),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiEmployees),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewCraft),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewGroup),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete),
                                                        new DevExpress.XtraBars.LinkPersistInfo(
                                                            DevExpress.XtraBars.BarLinkUserDefines.Width,
                                                            this.bbiSiteID,
                                                            string.Empty,
                                                            false,
                                                            true,
                                                            true,
                                                            131),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiRefresh),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiHelp, true),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiSearch),
                                                        new
                                                            DevExpress.XtraBars.LinkPersistInfo(this.bbiClear),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditGrid)});
            this.bar1.Text = "Tools";
            // 
            // bbiNewCraft
            // 
            this.bbiNewCraft.Caption = "New Craft Code";
            this.bbiNewCraft.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.machine_operator_add_32;
            this.bbiNewCraft.Hint = "Add new record";
            this.bbiNewCraft.Id = 16;
            this.bbiNewCraft.Name = "bbiNewCraft";
            this.bbiNewCraft.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiNewCraft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNew_ItemClick);
            // 
            // bbiDelete
            // 
            this.bbiDelete.Caption = "Delete";
            this.bbiDelete.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.bbiDelete.Hint = "Delete record";
            this.bbiDelete.Id = 17;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiGroups
            // 
            this.bbiGroups.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiGroups.Caption = "Groups";
            this.bbiGroups.DropDownControl = this.popupMenuGroups;
            this.bbiGroups.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
            this.bbiGroups.Hint = "Toggle view between items and groups";
            this.bbiGroups.Id = 4;
            this.bbiGroups.Name = "bbiGroups";
            this.bbiGroups.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGroups_ItemClick);
            // 
            // popupMenuGroups
            // 
            this.popupMenuGroups.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                               {
                                                                   new DevExpress.XtraBars.LinkPersistInfo(
                                                                       this.bbiItemList),
                                                                   new DevExpress.XtraBars.LinkPersistInfo(
                                                                       this.
                                                                            bbiGroupList),
                                                                   new DevExpress.XtraBars.LinkPersistInfo(
                                                                       this.
                                                                            bbiGroupsWithItems)
                                                               });
            this.popupMenuGroups.Manager = this.barManager1;
            this.popupMenuGroups.Name = "popupMenuGroups";
            // 
            // bbiItemList
            // 
            this.bbiItemList.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiItemList.Caption = "Item List";
            this.bbiItemList.Id = 12;
            this.bbiItemList.Name = "bbiItemList";
            this.bbiItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiItemList_ItemClick);
            // 
            // bbiGroupList
            // 
            this.bbiGroupList.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiGroupList.Caption = "Group List";
            this.bbiGroupList.Id = 13;
            this.bbiGroupList.Name = "bbiGroupList";
            this.bbiGroupList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGroupList_ItemClick);
            // 
            // bbiGroupsWithItems
            // 
            this.bbiGroupsWithItems.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiGroupsWithItems.Caption = "Groups with Items";
            this.bbiGroupsWithItems.Id = 14;
            this.bbiGroupsWithItems.Name = "bbiGroupsWithItems";
            this.bbiGroupsWithItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGroupsWithItems_ItemClick);
            // 
            // bbiNewGroup
            // 
            this.bbiNewGroup.Caption = "New Group";
            this.bbiNewGroup.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_add_32;
            this.bbiNewGroup.Id = 20;
            this.bbiNewGroup.Name = "bbiNewGroup";
            this.bbiNewGroup.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiNewGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewGroup_ItemClick);
            // 
            // bbiEmployees
            // 
            this.bbiEmployees.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiEmployees.Caption = "Employees";
            this.bbiEmployees.DropDownControl = this.popupMenuEmployee;
            this.bbiEmployees.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.our_team_zoom_32;
            this.bbiEmployees.Hint = "View Employees";
            this.bbiEmployees.Id = 0;
            this.bbiEmployees.Name = "bbiEmployees";
            this.bbiEmployees.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiEmployees.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmployees_ItemClick);
            // 
            // popupMenuEmployee
            // 
            this.popupMenuEmployee.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                                 {
                                                                     new DevExpress.XtraBars.LinkPersistInfo(
                                                                         this.bbiEmployeeNone),
                                                                     new DevExpress.XtraBars.LinkPersistInfo(
                                                                         this.bbiEmployeeAll),
                                                                     new DevExpress.XtraBars.LinkPersistInfo(
                                                                         this.
                                                                              bbiEmployeeAssigned)
                                                                 });
            this.popupMenuEmployee.Manager = this.barManager1;
            this.popupMenuEmployee.Name = "popupMenuEmployee";
            // 
            // bbiEmployeeNone
            // 
            this.bbiEmployeeNone.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiEmployeeNone.Caption = "(none)";
            this.bbiEmployeeNone.Id = 1;
            this.bbiEmployeeNone.Name = "bbiEmployeeNone";
            this.bbiEmployeeNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmployeeNone_ItemClick);
            // 
            // bbiEmployeeAll
            // 
            this.bbiEmployeeAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiEmployeeAll.Caption = "All";
            this.bbiEmployeeAll.Id = 3;
            this.bbiEmployeeAll.Name = "bbiEmployeeAll";
            this.bbiEmployeeAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmployeeAll_ItemClick);
            // 
            // bbiEmployeeAssigned
            // 
            this.bbiEmployeeAssigned.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiEmployeeAssigned.Caption = "Assigned Only";
            this.bbiEmployeeAssigned.Id = 2;
            this.bbiEmployeeAssigned.Name = "bbiEmployeeAssigned";
            this.bbiEmployeeAssigned.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmployeeAssigned_ItemClick);
            // 
            // bbiSiteID
            // 
            this.bbiSiteID.Caption = "Site ID";
            this.bbiSiteID.Edit = this.repositoryItemPopupSiteID;
            this.bbiSiteID.EditWidth = 150;
            this.bbiSiteID.Id = 18;
            this.bbiSiteID.Name = "bbiSiteID";
            this.bbiSiteID.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // repositoryItemPopupSiteID
            // 
            this.repositoryItemPopupSiteID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupSiteID.Name = "repositoryItemPopupSiteID";
            this.repositoryItemPopupSiteID.AutoHeight = false;
            // 
            // bbiRefresh
            // 
            this.bbiRefresh.Caption = "Refresh";
            this.bbiRefresh.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.bbiRefresh.Hint = "Reload list from database";
            this.bbiRefresh.Id = 15;
            this.bbiRefresh.Name = "bbiRefresh";
            this.bbiRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRefresh_ItemClick);
            // 
            // bbiHelp
            // 
            this.bbiHelp.Caption = "Help";
            this.bbiHelp.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.help_32;
            this.bbiHelp.Id = 6;
            this.bbiHelp.Name = "bbiHelp";
            this.bbiHelp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbiSearch
            // 
            this.bbiSearch.Caption = "Search";
            this.bbiSearch.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.bbiSearch.Id = 7;
            this.bbiSearch.Name = "bbiSearch";
            this.bbiSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSearch_ItemClick);
            // 
            // bbiClear
            // 
            this.bbiClear.Caption = "Clear";
            this.bbiClear.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.bbiClear.Id = 10;
            this.bbiClear.Name = "bbiClear";
            this.bbiClear.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClear_ItemClick);
            // 
            // bbiEditGrid
            // 
            this.bbiEditGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiEditGrid.Caption = "Edit";
            this.bbiEditGrid.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_write_32;
            this.bbiEditGrid.Id = 19;
            this.bbiEditGrid.Name = "bbiEditGrid";
            this.bbiEditGrid.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiEditGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditGrid_ItemClick);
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
            // wxGrid2
            // 
            this.wxGrid2.DataSource = this.itemLimitBindingSource;
            this.wxGrid2.Location = new System.Drawing.Point(390, 12);
            this.wxGrid2.MainView = this.wxGridView2;
            this.wxGrid2.MasterDetailMode = false;
            this.wxGrid2.MenuManager = this.barManager1;
            this.wxGrid2.Name = "wxGrid2";
            this.wxGrid2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.wxGrid2.Size = new System.Drawing.Size(396, 236);
            this.wxGrid2.TabIndex = 5;
            this.wxGrid2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
                                             {
                                                 this.wxGridView2
                                             });
            this.wxGrid2.ViewName = null;
            this.itemLimitBindingSource.CurrentChanged += new System.EventHandler(this.itemLimitBindingSource_CurrentChanged);
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.wxGrid2;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.OnPostSetColumnEdits += new System.EventHandler(this.wxGridView2_OnPostSetColumnEdits);
            this.wxGridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.wxGridView2_CellValueChanged);
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // wxGridLeft
            // 
            this.wxGridLeft.Location = new System.Drawing.Point(12, 12);
            this.wxGridLeft.MainView = this.wxGridView1;
            this.wxGridLeft.MasterDetailMode = false;
            this.wxGridLeft.MenuManager = this.barManager1;
            this.wxGridLeft.Name = "wxGridLeft";
            this.wxGridLeft.Size = new System.Drawing.Size(368, 484);
            this.wxGridLeft.TabIndex = 4;
            this.wxGridLeft.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
                                             {
                                                 this.wxGridView1
                                             });
            this.wxGridLeft.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGridLeft;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.ReadOnly = true;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemLimits,
            this.layoutControlItemEmployees,
            this.splitterItem1,
            this.splitterItem2,
            this.layoutControlItemGroupItems,
            this.splitterItem3});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(798, 508);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGridLeft;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(372, 488);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemLimits
            // 
            this.layoutControlItemLimits.Control = this.wxGrid2;
            this.layoutControlItemLimits.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemLimits.Location = new System.Drawing.Point(378, 0);
            this.layoutControlItemLimits.Name = "layoutControlItemLimits";
            this.layoutControlItemLimits.Size = new System.Drawing.Size(400, 240);
            this.layoutControlItemLimits.Text = "layoutControlItemLimits";
            this.layoutControlItemLimits.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLimits.TextToControlDistance = 0;
            this.layoutControlItemLimits.TextVisible = false;
            this.layoutControlItemLimits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemEmployees
            // 
            this.layoutControlItemEmployees.Control = this.wxGridEmployee;
            this.layoutControlItemEmployees.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemEmployees.Location = new System.Drawing.Point(378, 246);
            this.layoutControlItemEmployees.Name = "layoutControlItemEmployees";
            this.layoutControlItemEmployees.Size = new System.Drawing.Size(400, 157);
            this.layoutControlItemEmployees.Text = "layoutControlItemEmployees";
            this.layoutControlItemEmployees.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEmployees.TextToControlDistance = 0;
            this.layoutControlItemEmployees.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(372, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 488);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(378, 240);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(400, 6);
            // 
            // layoutControlItemGroupItems
            // 
            this.layoutControlItemGroupItems.Control = this.itemLimitGrpControl1;
            this.layoutControlItemGroupItems.CustomizationFormText = "layoutControlItemGroupItems";
            this.layoutControlItemGroupItems.Location = new System.Drawing.Point(378, 409);
            this.layoutControlItemGroupItems.Name = "layoutControlItemGroupItems";
            this.layoutControlItemGroupItems.Size = new System.Drawing.Size(400, 79);
            this.layoutControlItemGroupItems.Text = "layoutControlItemGroupItems";
            this.layoutControlItemGroupItems.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGroupItems.TextToControlDistance = 0;
            this.layoutControlItemGroupItems.TextVisible = false;
            // 
            // splitterItem3
            // 
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.CustomizationFormText = "splitterItem3";
            this.splitterItem3.Location = new System.Drawing.Point(378, 403);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(400, 6);
            // 
            // inventryBindingSource
            // 
            this.inventryBindingSource.CurrentChanged += new System.EventHandler(this.inventryBindingSource_CurrentChanged);
            // 
            // itemLimitGrpBindingSource
            // 
            this.itemLimitGrpBindingSource.CurrentChanged += new System.EventHandler(this.itemLimitGrpBindingSource_CurrentChanged);
            // 
            // treeList1
            // 
            this.treeList1.DataSource = this.siteProfileBindingSource;
            this.treeList1.KeyFieldName = "SiteID";
            this.treeList1.Location = new System.Drawing.Point(700, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "ParentSiteID";
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 4;
            this.treeList1.DoubleClick += new System.EventHandler(this.treeList1_DoubleClick);
            // 
            // siteProfileBindingSource
            // 
            this.siteProfileBindingSource.CurrentChanged += new System.EventHandler(this.siteProfileBindingSource_CurrentChanged);
            // 
            // ManageItemLimitsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ManageItemLimitsControl";
            this.Size = new System.Drawing.Size(798, 590);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGridEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkGridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupSiteID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteProfileBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Opens a modal dialog hosting CraftCodeControl for a new craft code defaulted to the
        /// current site.
        /// </summary>
        private void bbiNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CraftCode item = CraftCode.Create();
            if (!string.IsNullOrEmpty(_siteID))
            {
                item.CraftCodeSiteID = _siteID;
            }
            // The trailing true is passed through to the host form; after OK, the focused left
            // row, not the binding source, picks the parent to refresh.
            if (Forms.OKCancelControlHostForm.CreateForm("New Craft Code", typeof(CraftCodeControl), item, true).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // reload the craft code list
                IItemLimitParent current = wxGridLeft.MainGridView.GetFocusedRow() as IItemLimitParent;
                // The parent's limit list is reset and the craft code list reloaded, so the
                // rebuilt intermediate rows include the new code. With no focused row, neither
                // list is reloaded.
                if (current != null)
                {
                    current.ResetLimitList();
                    ReloadCraftCodeList();
                    RefreshCraftCodeList(current);
                }
            }
        }

        /// <summary>
        /// Deletes only when the left grid has focus and it shows groups; the current group is sent
        /// to the "DeleteObjectRecord" command, and in item mode the button does nothing.
        /// </summary>
        private void bbiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (GetFocusedGrid() == wxGridLeft)
            {
                if (_nViewGroups != LIST_MODE_ITEMS)
                {
                    Dispatcher.ExecuteCommand("DeleteObjectRecord", this, itemLimitGrpBindingSource.Current);
                }
            }
        }

        /// <summary>
        /// Craft codes are reloaded before the left list is re-queried, so any limit rows rebuilt
        /// afterwards use the fresh list.
        /// </summary>
        private void bbiRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReloadCraftCodeList();
            wxGridLeft.MainGridView.ReloadDataSource();
            RefreshData(_nViewGroups == LIST_MODE_ITEMS ? typeof(INVENTRY) : typeof(ItemLimitGrp));
        }

        private void siteProfileBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Takes the display string of the selected site profile, or null when nothing is
            // selected, and shows it in the toolbar editor.
            bbiSiteID.EditValue = siteProfileBindingSource.Current == null ? null : siteProfileBindingSource.Current.ToString();
            // _siteID is read back from the editor, so a null selection clears the site filter.
            _siteID = bbiSiteID.EditValue as string;
            ApplySiteFilter();      // this waits until the list re-populates

        }

        /// <summary>
        /// Reapplies _siteID to every list in dependency order: the left grid first, then the limit
        /// rows for its current parent, then the employees and their lookup if shown, and then the
        /// group control. It finally re-queries the left list through RefreshData.
        /// </summary>
        private void ApplySiteFilter()
        {
            wxGridLeft.MainGridView.ReloadDataSource();

            RefreshCraftCodeList();

            // The employee list and lookup are only touched while an employee view is shown;
            // otherwise they are rebuilt when the view is next opened.
            if (_nViewEmployee != EMPLOYEE_SHOW_NONE)
            {
                RefreshEmployeeList();
                LoadHashTable();
            }
            if (_nViewGroups == LIST_MODE_GROUPSWITHITEMS)
            {
                itemLimitGrpControl1.SetSiteID(_siteID);
            }

            // We disable the right side if there are no records in the left list
            EnableGrids(GetCurrentParent() != null);
            // RefreshData builds a new list with the current filter and reassigns it, which can
            // move the current row and fire the CurrentChanged handlers again.
            RefreshData(_nViewGroups == LIST_MODE_ITEMS ? typeof(INVENTRY) : typeof(ItemLimitGrp));
        }


        /// <summary>
        /// The selection has already been applied through siteProfileBindingSource_CurrentChanged,
        /// so a double click only closes the popup.
        /// </summary>
        private void treeList1_DoubleClick(object sender, EventArgs e)
        {
            if (repositoryItemPopupSiteID.PopupControl.OwnerEdit != null)
                repositoryItemPopupSiteID.PopupControl.OwnerEdit.ClosePopup();
        }

        /// <summary>
        /// bbiEditGrid is a check-style button, so Down already holds the new state when the click
        /// arrives.
        /// </summary>
        private void bbiEditGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnableGridEditing(bbiEditGrid.Down);
        }

        /// <summary>
        /// Turns in-place editing of the left grid on or off for the entity type of the current
        /// mode and decides whether a new-item row is shown.
        /// </summary>
        private void EnableGridEditing(bool bEnable)
        {
            WxGrid grid = wxGridLeft;
            Type editType = _nViewGroups != LIST_MODE_ITEMS ? typeof(ItemLimitGrp) : typeof(INVENTRY);
            grid.MainGridView.EnableInactiveRecordDisplay(true);
            grid.MainGridView.EnableGridEditing(bEnable, editType);
            // only allow inserts for non-server mode grids (avoid sql constraint error)
            if (bEnable && !grid.ServerMode && typeof(IPersist).IsAssignableFrom(editType))
            {
                // A new-item row appears at the bottom only when editing is on, the grid is not in
                // server mode, the type implements IPersist and the user has insert permission. In
                // every other case it is hidden.
                if (SecurityMgrProxy.HasObjectPermission(editType, Csla.WORMapper.Util.PermissionType.Insert))
                {
                    grid.MainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
                }
                else
                {
                    grid.MainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
                }
            }
            else
            {
                grid.MainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }
        }

        /// <summary>
        /// Opens a modal dialog hosting ItemLimitGrpControl for a new group defaulted to the
        /// current site.
        /// </summary>
        private void bbiNewGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ItemLimitGrp item = ItemLimitGrp.Create();

            if (!string.IsNullOrEmpty(_siteID))
            {
                item.SiteID = _siteID;
            }

            if (Forms.OKCancelControlHostForm.CreateForm("New Limit Group", typeof(ItemLimitGrpControl), item).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The left grid is reloaded only while it lists groups; in item mode the new group
                // is picked up when the group list is next queried.
                if (_nViewGroups != LIST_MODE_ITEMS)
                {
                    wxGridLeft.MainGridView.ReloadDataSource();
                }
            }
        }

    }
}
