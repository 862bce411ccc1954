/*
 * Configures a grid host's toolbars and filters for whichever entity type the grid shows, then
 * turns the toolbar button states into grid filters. SetType runs once per type: it hides every
 * bar, shows the one bar that fits the type, and picks a criteria delegate. Filter button clicks,
 * gated by the _nFilterLockout counter, call that delegate. The delegate returns a raw SQL
 * fragment and/or a DevExpress CriteriaOperator, and ApplyListFilter applies them. PO, PO detail
 * and WO button states are saved to and restored from local settings as bit flags. DataSource
 * wraps any list in a BindingSource and hooks its change events so enabled states follow the
 * current row.
 */
using System;
using System.Security;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using Csla.WORMapper;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.DW;
using ValviVik.CribMaster.UI.Commands;

using Csla.WORMapper.Util;
using DevExpress.Data.Mask;
using Crib = ValviVik.CribMaster.Data.Crib;
using SecurityManager = ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using SiteProfile = ValviVik.CribMaster.Data.SiteProfile;
using Utility = ValviVik.CribMaster.Data.DW.Utility;
using WO = ValviVik.CribMaster.Data.WO;
using ReservationHeader = ValviVik.CribMaster.Data.Reservation;
using INVENTRY = ValviVik.CribMaster.Data.INVENTRY;
using TRANS = ValviVik.CribMaster.Data.TRANS;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Hosts a WxGrid and provides a toolbar for filtering list contents, using the
    /// EntityType to determine the correct filter values to display.
    /// </summary>
    public partial class WxGridHost : DelayedBindingControl, IDataGenerator
    {
        /// <summary>
        /// Hides every bar, then shows the bar for the given entity type. It also picks the
        /// properties button and the criteria delegate, then adds the shared buttons to the first
        /// visible bar. The order matters: bars must be hidden before one branch shows its bar, and
        /// _visibleBars is only collected after that. Types with no branch of their own fall to the
        /// generic bar. For those types, server filtering and the inactive toggle only turn on when
        /// InactiveFilter is non-empty.
        /// </summary>
        public void SetType(Type entityType)
        {
            // Any data portal proxy other than "Local" counts as REST mode; only the
            // DataDictionary branch depends on it.
            bool useRest = !"Local".Equals(Csla.ApplicationContext.DataPortalProxy);
            _entityType = entityType;
            ServerFiltering = false;
            wxGrid.EntityType = entityType;
            foreach (Bar bar in barManager1.Bars)
                bar.Visible = false;

            // The inactive toggle's saved state defaults to true and must be set before
            // SetInactiveRecordFilter reads it.
            viewInactiveButton.Down = LocalSettingsCache.Get("Settings", "ViewInactive", true);

            SetInactiveRecordFilter();

            if (entityType == typeof(INVENTRY))
            {
                itemBar.Visible = true;
                _currentPropertiesButton = propertiesItemButton;
                ServerFiltering = true;
                viewInactiveButton.Visibility = BarItemVisibility.Always;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetViewInactiveEntriesOptionCriteria);
            }
            else if (entityType == typeof(ItemSerial))
            {
                ServerFiltering = true;
                serialBar.Visible = true;
                _currentPropertiesButton = propertiesSerialButton;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetSerialIDGridCriteria);
                // The serial grid's out-of-service toggle shares the "ViewInactive" setting with
                // the generic inactive toggle.
                outOfServiceButton.Down = LocalSettingsCache.Get("Settings", "ViewInactive", true);
            }
            else if (entityType == typeof(WO))
            {
                // Restoring the saved flags runs under the filter lockout, so pressing buttons
                // here does not fire filtering before the delegate is set.
                LoadWOViewFlags();
                woBar.Visible = true;
                _currentPropertiesButton = propertiesWoButton;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetWOCriteria);
            }
            else if (entityType == typeof(PO))
            {
                LoadPOViewFlags();
                purchaseOrderBar.Visible = true;
                _currentPropertiesButton = propertiesPoButton;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetPOCriteria);
                // PO uses the same purchaseOrderBar as PODETAIL; each branch hides the buttons
                // that do not apply to it.
                allPoDetailButton.Visibility = BarItemVisibility.Never;
            }
            else if (entityType == typeof(Crib))
            {
                cribBinBar.Visible = true;
                _currentPropertiesButton = propertiesCribBinButton;
            }
            else if (entityType == typeof(PODETAIL))
            {
                LoadPODetailViewFlags();
                purchaseOrderBar.Visible = true;
                // The tag becomes a command string for ItemClick, e.g. "NewObject:PODETAIL",
                // passed to Dispatcher.ExecuteCommand.
                newGenericButton.Tag = "NewObject:" + entityType.Name;
                _currentPropertiesButton = propertiesGenericButton;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetPODetailCriteria);
                allPoDetailButton.Visibility = BarItemVisibility.Never;
                printApprovedPosButton.Visibility = BarItemVisibility.Never;
            }
            else if (entityType == typeof(Reservation))
            {
                reservationsBar.Visible = true;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetReservationCriteria);
                _currentPropertiesButton = reservationsPropertyButton;
                ServerFiltering = true;
            }
            else if (entityType == typeof(ReservationDetail))
            {
                reservationsBar.Visible = true;
                _currentPropertiesButton = propertiesGenericButton;
                _gridCriteriaDelegate = new GridCriteriaDelegate(GetReservationDetailCriteria);
                allReservationDetailsButton.Visibility = BarItemVisibility.Never;
            }
            else if (entityType == typeof(TRANS))
            {
                genericBar.Visible = true;
                _currentPropertiesButton = propertiesGenericButton;
                newGenericButton.Visibility = BarItemVisibility.Never;
                newGenericButton.Enabled = false;
                // For transactions the delete button dispatches a cancel command instead of the
                // generic delete.
                deleteGenericButton.Tag = "CancelTransactionCommand";
            }
            else if (entityType == typeof(Reports))
            {
                reportsBar.Visible = true;
                _currentPropertiesButton = propertiesReportButton;
            }
            else if (useRest && entityType == typeof(DataDictionary))
            {
                genericBar.Visible = true;
                _currentPropertiesButton = propertiesGenericButton;
                propertiesGenericButton.Visibility = BarItemVisibility.Never;
                propertiesGenericButton.Enabled = false;
                newGenericButton.Visibility = BarItemVisibility.Never;
                newGenericButton.Enabled = false;
                deleteGenericButton.Visibility = BarItemVisibility.Never;
                deleteGenericButton.Enabled = false;
                barItemEditGrid.Visibility = BarItemVisibility.Never;
                barItemEditGrid.Enabled = false;
                WxMessageBox.Show(Resources.IDS_CUSTOMFIELDSNOTEDITABLE);
            }
            else
            {
                if (!string.IsNullOrEmpty(InactiveFilter))
                {
                    ServerFiltering = true;
                    viewInactiveButton.Visibility = BarItemVisibility.Always;
                    _gridCriteriaDelegate = new GridCriteriaDelegate(GetViewInactiveEntriesOptionCriteria);
                }

                genericBar.Visible = true;
                _currentPropertiesButton = propertiesGenericButton;
                // Types with a registered property page create new records through a "NewObject:"
                // command. Other types add rows in place through the grid's new-item row, if the
                // user has insert permission and no data generator is in use.
                if (entityType != null && PropertyPageHelper.PropertyPageCreators.ContainsKey(entityType))
                {
                    newGenericButton.Tag = "NewObject:" + entityType.Name;
                }
                else
                {
                    propertiesGenericButton.Visibility = BarItemVisibility.Never;
                    newGenericButton.Tag = null;
                    newGenericButton.Enabled = !UseDataGenerator && SecurityMgrProxy.HasObjectPermission(_entityType, PermissionType.Insert);
                    if (newGenericButton.Enabled)
                    {
                        // This handler switches the grid into edit mode and appends a row, instead
                        // of dispatching a command through the tag.
                        newGenericButton.ItemClick += new ItemClickEventHandler(newGenericButton_ItemClickInGridEdit);
                        _useNewItemRowForAdd = true;
                    }
                }
            }

            if (_currentPropertiesButton != null)
            {
                _currentPropertiesButton.Enabled = true;
                // The properties button is shown as a drop-down whichever bar it belongs to.
                _currentPropertiesButton.ButtonStyle = BarButtonStyle.DropDown;
            }

            _visibleBars.Clear();
            foreach (Bar b in barManager1.Bars)
            {
                if (b.Visible)
                    _visibleBars.Add(b);
            }

            if (_visibleBars.Count > 0)
            {
                // The warehouse button is added only when the warehouse is enabled, the user has
                // data warehouse access and the entity type has a warehouse counterpart.
                if (GlobalSettingsCache.IsWarehouseEnabled && SecurityManager.Global.CurrentUserHasAccessTo("Misc:Data Warehouse Access") && _entityType != null
                    && Utility.GetWarehouseType(_entityType) != null)
                {
                    _visibleBars[0].LinksPersistInfo.Add(new LinkPersistInfo(warehouseButton, true));
                }

                // Help, search, clear, refresh and the inactive toggle always go on the first
                // visible bar, with separators before help and the inactive toggle.
                _visibleBars[0].LinksPersistInfo.AddRange(new LinkPersistInfo[]
                        {
                            new LinkPersistInfo(helpButton, true),
                            new LinkPersistInfo(searchTableButton),
                            new LinkPersistInfo(clearSearchButton),
                            new LinkPersistInfo(refreshTableButton),
                            new LinkPersistInfo(viewInactiveButton, true)
                        });

                if (SecurityMgrProxy.HasObjectPermission(_entityType, PermissionType.Update))
                {
                    _visibleBars[0].LinksPersistInfo.Add(new LinkPersistInfo(barItemEditGrid, true));
                }
            }

            // Buttons in _excludedButtons keep their state when the grid's own filter is cleared
            // in ActiveFilter_Changed. This is because they are filters kept in settings, such as
            // the current-user assignment toggle, not status toggles.
            _filterButtons = GetFilterItems();
            _excludedButtons.Add(assignedCurrentUserButton);
            _excludedButtons.Add(allCribsButton);
            _excludedButtons.Add(allPoDetailButton);

            foreach (BarButtonItem item in _excludedButtons)
                _filterButtons.Remove(item);

            Grid.MainGridView.ActiveFilter.Changed += new EventHandler(ActiveFilter_Changed);
            // Without insert permission the grid's new-item row is removed, even for types whose
            // branch enabled in-grid adding.
            if (!SecurityMgrProxy.HasObjectPermission(_entityType, PermissionType.Insert))
                Grid.MainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
        }

        /// <summary>
        /// True only for generic types without a property page whose new button adds rows directly
        /// in the grid.
        /// </summary>
        internal bool UseNewItemRowForAdd
        {
            get { return _useNewItemRowForAdd; }
        }

        /// <summary>
        /// Persists the toolbar state only for the three types that restore saved view flags in
        /// SetType; other types keep nothing.
        /// </summary>
        private void SaveListFilter()
        {
            if (_entityType == typeof(WO))
            {
                SaveWOViewFlags();
            }
            else if (_entityType == typeof(PO))
            {
                SavePOViewFlags();
            }
            else if (_entityType == typeof(PODETAIL))
            {
                SavePODetailViewFlags();
            }
        }

        /// <summary>
        /// When filtering happens on the client and the user clears the grid's filter, every
        /// toolbar filter button is popped up so the toolbar matches the now unfiltered list. With
        /// server filtering the buttons are left as they are.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            ViewFilter viewFilter = sender as ViewFilter;
            if (!ServerFiltering && viewFilter != null && viewFilter.IsEmpty)
            {
                foreach (BarButtonItem item in _filterButtons)
                    item.Down = false;
            }
        }

        /// <summary>
        /// Handle All the events that causes an add in the grid edit mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newGenericButton_ItemClickInGridEdit(object sender, ItemClickEventArgs e)
        {
            // Only a BindingSource can take the new object; other data sources leave the click
            // doing nothing.
            if (DataSource is BindingSource)
            {
                if (barItemEditGrid.Down == false)
                {
                    // The grid is put into edit mode first so the added row can be typed into at
                    // once.
                    barItemEditGrid.Down = true;
                }
                wxGrid.MainGridView.AddNewObject(((BindingSource)DataSource),true);
            }
        }

        /// <summary>
        /// Gets or sets the WxGrid control hosted in the WxGridHost
        /// </summary>
        public WxGrid Grid
        {
            get { return wxGrid; }
            set
            {
                // The replacement grid must share the host's bar manager so its context menus use
                // the same menu manager.
                wxGrid = value;
                wxGrid.MenuManager = (IDXMenuManager)barManager1;
            }
        }

        public object DataSource
        {
            get
            {
                return wxGrid.DataSource;
            }

            set
            {
                // Any list that is not already a BindingSource is wrapped in one with an empty
                // data member, so the binding goes to the list itself. This way HookBindingSource
                // always receives a BindingSource.
                BindingSource bs = null;
                if (!(value is BindingSource))
                    bs = new BindingSource(value, string.Empty);
                else
                    bs = value as BindingSource;

                wxGrid.DataSource = bs;
                HookBindingSource(bs);
            }
        }

        /// <summary>
        /// Links the binding source to the owning form, refreshes the enabled state of the buttons,
        /// and re-hooks the change events. In warehouse mode the form link and the event hooks are
        /// skipped, so button states are not tracked after that first SetEnabled.
        /// </summary>
        internal void HookBindingSource(BindingSource data)
        {
            if (!_bWarehouse)
                SetParentBindingSource(data);

            SetEnabled();

            // Hook CurrentItem changed so we can toggle "Add New" items
            if (wxGrid.BindingSource != null)
            {
                // Removing both handlers before adding one keeps repeated calls from stacking
                // duplicate subscriptions.
                wxGrid.BindingSource.CurrentChanged -= new EventHandler(WxGridHost_CurrentChanged);
                wxGrid.BindingSource.PositionChanged -= new EventHandler(WxGridHost_CurrentChanged);
                if (!_bWarehouse)
                {
                    // Server-mode sources (IListServer) raise PositionChanged for row moves, so
                    // that event is used; other lists rely on CurrentChanged.
                    if (wxGrid.DataSource is DevExpress.Data.IListServer)
                    {
                        wxGrid.BindingSource.PositionChanged += new EventHandler(WxGridHost_CurrentChanged);
                    }
                    else
                        wxGrid.BindingSource.CurrentChanged += new EventHandler(WxGridHost_CurrentChanged);
                }
            }
        }

        private void SetParentBindingSource(BindingSource bs)
        {
            // The nearest parent Form receives the binding source; if the host is not inside a
            // form, nothing happens.
            var view = this.FindParentControl<Form>();
            if (view != null)
                view.SetBindingSource(bs);
        }

        private void WxGridHost_CurrentChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        /// <summary>
        /// Buttons with no tag do nothing here. For tagged buttons, the tag text names the command,
        /// and the current row is captured before CloseEditor ends any open edit.
        /// </summary>
        private void ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                object currentObject = GetCurrentObject();
                Grid.MainGridView.CloseEditor();
                Dispatcher.ExecuteCommand(e.Item.Tag.ToString(), e.Item, currentObject);
            }
        }

        public BarButtonItem CurrentPropertiesButton { get { return _currentPropertiesButton; } }
        public BarButtonItem GenericDeleteButton { get { return deleteGenericButton; } }

        /// <summary>
        /// Reports whether the toolbar button for Durable, Gauge or Kit is pressed; any other item
        /// type gives false.
        /// </summary>
        public bool GetItemTypeFilter(ItemTypes Type)
        {
            bool ret = false;
            if (Type == ItemTypes.Durable)
                ret = durableButton.Down;
            else if (Type == ItemTypes.Gauge)
                ret = gaugeButton.Down;
            else if (Type == ItemTypes.Kit)
                ret = kitButton.Down;

            return ret;
        }

        /// <summary>
        /// Flips the matching item-type button; other item types are ignored. Toggling changes the
        /// Down state only and does not itself reapply the filter here.
        /// </summary>
        public void ToggleItemTypeFilter(ItemTypes Type)
        {
            if (Type == ItemTypes.Durable)
                durableButton.Down = !durableButton.Down;
            else if (Type == ItemTypes.Gauge)
                gaugeButton.Down = !gaugeButton.Down;
            else if (Type == ItemTypes.Kit)
                kitButton.Down = !kitButton.Down;
        }

        public void ToggleInspectedToolFilter()
        {
            inspectedToolButton.Down = !inspectedToolButton.Down;
        }

        public bool GetInspectedToolFilter()
        {
            return inspectedToolButton.Down;
        }

        #region Event Handlers

        /// <summary>
        /// Handles the toolbar button click events for the properties, opening the default property page
        /// for the grid record type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertiesItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowProperties != null)
                ShowProperties(sender, e);
        }

        /// <summary>
        /// _nFilterLockout is raised while buttons are set in code, so these handlers filter only
        /// on user clicks made while the count is zero.
        /// </summary>
        private void FilterItemDownChanged(object sender, ItemClickEventArgs e)
        {
            if (_nFilterLockout == 0)
                _filterButtonDelegate(sender, e);
        }

        private void CustomFilterDownChanged(object sender, ItemClickEventArgs e)
        {
            if (_nFilterLockout == 0)
                ApplyToolbarFilters();
        }

        #endregion Event Handlers

        private void ApplyToolbarFilters()
        { 
            ApplyToolbarFilters(WxGridView.ResetType.none);
        }

        /// <summary>
        /// Asks the delegate chosen in SetType for its two parts. The first is a raw SQL fragment
        /// (fixedCriteria) and the second is a CriteriaOperator (filterCriteria); either may be
        /// empty or null. SetType leaves the delegate unset for some types, such as Crib, TRANS and
        /// Reports.
        /// </summary>
        private void ApplyToolbarFilters(WxGridView.ResetType nResetType)
        {
            string fixedCriteria;
            CriteriaOperator filterCriteria;
            _gridCriteriaDelegate(out fixedCriteria, out filterCriteria);

            // Push the filter criteria back to the grid to be applied...
            ApplyListFilter(fixedCriteria, filterCriteria, nResetType);
        }

        /// <summary>
        /// Builds the serial list filter as SQL only; filterCriteria is always null. Pressed
        /// item-type buttons give an ItemType IN list, and an unpressed out-of-service button
        /// excludes the three "out" statuses. The inspected-tool button adds an EXISTS test on
        /// INVENTRYGAUGE.
        /// </summary>
        private void GetSerialIDGridCriteria( out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            // Ready item type criteria...
            ArrayList itemTypeFilterValues = new ArrayList();
            if (durableButton.Down)
                itemTypeFilterValues.Add((int)ItemTypes.Durable);
            if (gaugeButton.Down)
                itemTypeFilterValues.Add((int)ItemTypes.Gauge);
            if (kitButton.Down)
                itemTypeFilterValues.Add((int)ItemTypes.Kit);

            CriteriaOperator statusCriteria = null, itemTypeCriteria = null;

            // With no item-type button pressed there is no item-type clause at all, so every item
            // type passes.
            if (itemTypeFilterValues.Count > 0)
            {
                itemTypeCriteria = new InOperator("ItemType", itemTypeFilterValues);
            }

            if (!outOfServiceButton.Down)
            {
                // Set up Status criteria
                statusCriteria = ((CriteriaOperator)new InOperator("Status", new int[] { (int)ValviVik.CribMaster.Data.SerialStatus.Statuses.OutByCrib, (int)ValviVik.CribMaster.Data.SerialStatus.Statuses.OutByWO, (int)ValviVik.CribMaster.Data.SerialStatus.Statuses.OutByDailyIssue })).Not();
            }

            // What about the inspected tool control...
            string strInspectedToolCriteria = String.Empty;
            string strInspectedToolSQL = "EXISTS (SELECT * FROM INVENTRYGAUGE WHERE INVENTRYGAUGE.ITEMNUMBER = ITEMSERIAL.ITEMNUMBER AND GAUGETYPE='Inspected Tool')";
            // Inspected tools are gauges. With the gauge button pressed, the inspected-tool button
            // adds nothing because gauges are already included. Example: with the gauge button up,
            // Durable down and Inspected down, the result is "(ItemType IN (Durable) OR
            // EXISTS(...))".
            if (inspectedToolButton.Down)
            {
                if (!gaugeButton.Down)
                {
                    strInspectedToolCriteria =  strInspectedToolSQL;
                }
            }
            else
            {
                // With Inspected up but gauges shown, inspected tools are cut out of the gauge
                // list by "NOT EXISTS". Example: with Gauge down and Inspected up, the result is
                // ItemType IN (Gauge) AND NOT EXISTS(...).
                if (itemTypeFilterValues.Count > 0 && gaugeButton.Down)
                {
                    strInspectedToolCriteria = "NOT " +  strInspectedToolSQL;
                }
            }

            fixedCriteria = String.Empty;
            if (statusCriteria != null)
                fixedCriteria = statusCriteria.GetWhereClause();
            // The EXISTS test is ANDed when it is a NOT, or when there is no item-type clause;
            // otherwise it is ORed with the item-type clause so inspected tools join the chosen
            // types.
            if (string.IsNullOrEmpty(strInspectedToolCriteria) || (strInspectedToolCriteria.StartsWith("NOT")) || (itemTypeCriteria == null))
            {
                if (itemTypeCriteria != null)
                    SQLHelper.AppendWhereSQL(ref fixedCriteria, "AND", itemTypeCriteria.GetWhereClause());
                if (!string.IsNullOrEmpty(strInspectedToolCriteria))
                    SQLHelper.AppendWhereSQL(ref fixedCriteria, "AND", strInspectedToolCriteria);
            }
            else
            {
                SQLHelper.AppendWhereSQL(ref fixedCriteria, "AND", "({0} OR {1})", itemTypeCriteria.GetWhereClause(), strInspectedToolCriteria);
            }
            filterCriteria = null;
        }

        #region Purchase Order Criteria
        /// <summary>
        /// The position in this array is the bit position in the saved "View Flags", so reordering
        /// it changes what saved settings mean.
        /// </summary>
        private BarButtonItem[] POButtons
        {
            get
            {
                if (_POButtons == null)
                {
                    _POButtons = 
                        new BarButtonItem[] { orderedButton, requestedButton, partialButton, quoteButton, approvedButton, rejectedButton, closedButton, errorButton };
                }
                return _POButtons;
            }
        }

        private void LoadPOViewFlags()
        {
            LoadPOViewFlags("PO");
        }

        private void LoadPODetailViewFlags()
        {
            LoadPOViewFlags("PODetail");
        }

        /// <summary>
        /// Loads saved view flags for POs and toggles buttons appropriately
        /// </summary>
        private void LoadPOViewFlags(string profileName)
        {
            try
            {
                // The lockout stays raised for the whole loop; finally lowers it even if reading
                // settings throws.
                ++_nFilterLockout;
                int nViewFlags = LocalSettingsCache.Get(profileName, "View Flags", 0);
                for (int i = 0; i < POButtons.Length; i++)
                {
                    if ((nViewFlags & (1 << ((int)i-1))) != 0)
                        POButtons[i].Down = true;
                }
            }
            finally
            {
                --_nFilterLockout;
            }
        }

        private void SavePOViewFlags()
        {
            SavePOViewFlags("PO");
        }

        private void SavePODetailViewFlags()
        {
            SavePOViewFlags("PODetail");
        }

        /// <summary>
        /// Save some PO view flags as local user preferences
        /// </summary>
        private void SavePOViewFlags(string profileName)
        {
            int nViewFlags = 0;
            for (int i = 0; i < POButtons.Length; i++)
            {
                if (POButtons[i].Down == true)
                    nViewFlags |= (1 << ((int)i-1));
            }
            LocalSettingsCache.Write(profileName, "View Flags", nViewFlags);
        }

        /// <summary>
        /// Each pressed status button adds its literal POStatusNo value to an IN list, which is
        /// returned as a CriteriaOperator with an empty SQL part. With no button pressed,
        /// filterCriteria is null and all statuses show. Example: ordered and closed pressed give
        /// POStatusNo IN (0, 1).
        /// </summary>
        private void GetPOCriteria( out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            string strFixedCriteria = String.Empty;

            ArrayList statusFilterValues = new ArrayList();

            if (orderedButton.Down)
                statusFilterValues.Add(0);
            if (requestedButton.Down)
                statusFilterValues.Add(3);
            if (partialButton.Down)
                statusFilterValues.Add(2);
            if (quoteButton.Down)
                statusFilterValues.Add(4);
            if (approvedButton.Down)
                statusFilterValues.Add(5);
            if (rejectedButton.Down)
                statusFilterValues.Add(6);
            if (closedButton.Down)
                statusFilterValues.Add(1);
            if (errorButton.Down)
                statusFilterValues.Add(7);

            CriteriaOperator binStatusCriteria = null;
            if (statusFilterValues.Count > 0)
            {
                binStatusCriteria = new InOperator("POStatusNo", statusFilterValues);
            }

            // Done
            fixedCriteria = strFixedCriteria;
            filterCriteria = binStatusCriteria;
        }

        /// <summary>
        /// PO detail rows are filtered by their parent PO's status through a SQL EXISTS subquery
        /// that joins on PONumber, because the status lives on PO. Example: ordered pressed gives
        /// "exists (select * from PO where PODetail.PONumber = PO.PONumber AND &lt;POStatusNo IN
        /// (0)&gt;)". With no status pressed, the result is empty and every detail row shows.
        /// </summary>
        private void GetPODetailCriteria(out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            string strFixedCriteria = String.Empty;
            CriteriaOperator filterCriteriaLocal;

            GetPOCriteria(out strFixedCriteria, out filterCriteriaLocal);
            
            if (!string.IsNullOrEmpty(strFixedCriteria) || filterCriteriaLocal != null)
            {
                string criteria = "PODetail.PONumber = PO.PONumber";
                // Warehouse data holds several sites, so the join must also match SiteNo.
                if (_bWarehouse)
                    criteria += " AND PODETAIL.SiteNo = PO.SiteNo";
                if (!string.IsNullOrEmpty(strFixedCriteria))
                    SQLHelper.AppendWhereSQL(ref criteria, "AND", strFixedCriteria);
                if (filterCriteriaLocal != null)
                    SQLHelper.AppendWhereSQL(ref criteria, "AND", filterCriteriaLocal.GetWhereClause());

                strFixedCriteria = string.Format("exists (select * from PO where {0})", criteria);
            }

            // Done
            fixedCriteria = strFixedCriteria;
            filterCriteria = null;
        }
        #endregion

        #region Reservation Criteria

        /// <summary>
        /// Combines a ReservationStatus IN list with a ReservationType IN list using AND; either
        /// list is left out when none of its buttons is pressed. The ArrayList is cleared and
        /// reused for the types, so the status operator is built before the clear. The result goes
        /// back as filterCriteria with no SQL part.
        /// </summary>
        private void GetReservationCriteria(out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            CriteriaOperator orTypeFilter = null, andTypeFilter = null;
            ArrayList statusFilterValues = new ArrayList();
            if (openReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Open);
            if (approvedReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Approved);
            if (partialReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Partial);
            if (closedReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Closed);
            if (rejectedReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Rejected);
            if (deferredReservationButton.Down)
                statusFilterValues.Add((int)ReservationStatus.Statuses.Deferred);

            if (statusFilterValues.Count > 0)
            {
                orTypeFilter = new InOperator("ReservationStatus", statusFilterValues);
            }

            statusFilterValues.Clear();
            if (barCheckItemRegularReservations.Checked)
                statusFilterValues.Add((int)ReservationHeader.ReservationTypes.Regular);
            if (barCheckItemWalkInReservations.Checked)
                statusFilterValues.Add((int)ReservationHeader.ReservationTypes.WalkIn);
            if (barCheckItemSystemReservations.Checked)
                statusFilterValues.Add((int)ReservationHeader.ReservationTypes.System);

            if (statusFilterValues.Count > 0)
            {
                andTypeFilter = new InOperator("ReservationType", statusFilterValues);
                // When no status is pressed, orTypeFilter is still null; DevExpress's & keeps the
                // non-null side, so only the type filter applies.
                orTypeFilter = andTypeFilter & orTypeFilter;
            }

            fixedCriteria = string.Empty;
            filterCriteria = orTypeFilter;
        }

        /// <summary>
        /// Mirrors GetPODetailCriteria: reservation status and type filters are turned into an
        /// EXISTS over Reservation joined on ReservationNo, plus SiteNo in warehouse mode.
        /// </summary>
        private void GetReservationDetailCriteria(out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            string strFixedCriteria = String.Empty;
            CriteriaOperator filterCriteriaLocal;

            GetReservationCriteria(out strFixedCriteria, out filterCriteriaLocal);

            if (!string.IsNullOrEmpty(strFixedCriteria) || filterCriteriaLocal != null)
            {
                string criteria = "ReservationDetail.ReservationNo = Reservation.ReservationNo";
                if (_bWarehouse)
                    criteria += " AND ReservationDetail.SiteNo = Reservation.SiteNo";
                if (!string.IsNullOrEmpty(strFixedCriteria))
                    SQLHelper.AppendWhereSQL(ref criteria, "AND", strFixedCriteria);
                if (filterCriteriaLocal != null)
                    SQLHelper.AppendWhereSQL(ref criteria, "AND", filterCriteriaLocal.GetWhereClause());

                strFixedCriteria = string.Format("exists (select * from Reservation where {0})", criteria);
            }

            // Done
            fixedCriteria = strFixedCriteria;
            filterCriteria = null;
        }

        #endregion

        #region Work Order Criteria

        /// <summary>
        /// The index of each button is used both as its WOStatusNo value in GetWOCriteria and as
        /// its bit position in the saved flags. For example, assignedWoButton at index 1 filters
        /// WOStatusNo 1.
        /// </summary>
        private BarButtonItem[] WOButtons
        {
            get
            {
                if (_woButtons == null)
                {
                    _woButtons =
                        new BarButtonItem[] { openWoButton, assignedWoButton, scheduledWoButton, deferredWoButton, partsNeededButton, closedWoButton, offsiteWoButton, rejectedWoButton, requestedWoButton  };
                }
                return _woButtons;
            }
        }

        /// <summary>
        /// Loads saved view flags for WOs and toggles buttons appropriately
        /// </summary>
        private void LoadWOViewFlags()
        {
            try
            {
                ++_nFilterLockout;
                int nViewFlags = LocalSettingsCache.Get("Work Orders", "View Flags", 0);
                for (int i = 0; i < WOButtons.Length; i++)
                {
                    if ((nViewFlags & (1 << ((int)i-1))) != 0)
                        WOButtons[i].Down = true;
                }
                // The current-user assignment toggle is saved separately from the status bit flags
                // and defaults to off.
                assignedCurrentUserButton.Down = LocalSettingsCache.Get("Work Orders", "CurrentUserAssignmentsOnly", false);
            }
            finally
            {
                --_nFilterLockout;
            }
        }

        /// <summary>
        /// Save some WO view flags as local user preferences
        /// </summary>
        private void SaveWOViewFlags()
        {
            int nViewFlags = 0;
            for (int i = 0; i < WOButtons.Length; i++)
            {
                if (WOButtons[i].Down == true)
                    nViewFlags |= (1 << ((int)i-1));
            }
            LocalSettingsCache.Write("Work Orders", "View Flags", nViewFlags);
            LocalSettingsCache.Write("Work Orders", "CurrentUserAssignmentsOnly", assignedCurrentUserButton.Down);
        }

        /// <summary>
        /// Indexes the button array directly with the enum's value, so the enum values must match
        /// the button order.
        /// </summary>
        public bool GetWOStatusFilter(WOStatus.Statuses Type)
        {
            return WOButtons[(int)Type].Down;
        }

        public void ToggleWOStatusFilter(WOStatus.Statuses Type)
        {
            WOButtons[(int)Type].Down = !WOButtons[(int)Type].Down;
        }

        /// <summary>
        /// Each pressed status button contributes its array index as a WOStatusNo. If the
        /// assignment toggle is pressed, the result is ANDed with the current-user test; with no
        /// status pressed, only that test remains. Example: open and closed pressed give WOStatusNo
        /// IN (0, 5).
        /// </summary>
        private void GetWOCriteria(out string fixedCriteria, out CriteriaOperator filterCriteria)
        {
            // Ready status criteria...
            ArrayList statusFilterValues = new ArrayList();
            for (int i = 0; i < WOButtons.Length; i++)
            {
                if (WOButtons[i].Down)
                    statusFilterValues.Add(i);
            }

            CriteriaOperator statusCriteria = null;
            if (statusFilterValues.Count > 0)
                statusCriteria = new InOperator("WOStatusNo", statusFilterValues);

            // What about the user assignment criteria...
            if (assignedCurrentUserButton.Down)
                statusCriteria = AssignedCurrentUser() & statusCriteria;

            fixedCriteria = String.Empty;
            filterCriteria = statusCriteria;
        }

        /// <summary>
        /// Matches work orders assigned to the logged-in user's ID; in warehouse mode it also
        /// limits them to the current site's SiteNo.
        /// </summary>
        private CriteriaOperator AssignedCurrentUser()
        {
            ArrayList empNos = new ArrayList();
            empNos.Add(WxSystem.UserManager.CurrentUser.ID);
            CriteriaOperator assignedCriteria = new InOperator("AssignedToEmployee", empNos);
            if (_bWarehouse)
                assignedCriteria &= new BinaryOperator("SiteNo", SiteProfile.GetCurrentSiteNo());
            return assignedCriteria;
        }
        #endregion
    }
}
