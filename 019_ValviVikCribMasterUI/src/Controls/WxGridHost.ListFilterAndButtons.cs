/*
 * Builds and applies the grid host's list filters and drives its toolbar buttons. An SQL filter
 * that hides inactive records is chosen by entity type, combined with the user's grid criteria,
 * and used to rebind or reset the grid's data source only when the fixed criteria text changes or
 * a reset is asked for. Toolbar handlers reach that path through ApplyToolbarFilters or
 * ReloadDataSource. The warehouse toggle saves the grid's generator, data source and binding
 * source in fields and puts them back on exit, and SetEnabled recomputes button states from the
 * focused row, with overrides for warehouse mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.DW;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using ValviVik.CribMaster.Data.Security;
using System.Drawing;
using SiteProfile = ValviVik.CribMaster.Data.SiteProfile;
using VENDOR = ValviVik.CribMaster.Data.VENDOR;
using INVENTRY = ValviVik.CribMaster.Data.INVENTRY;

namespace ValviVik.CribMaster.UI.Controls
{

    public partial class WxGridHost : DelayedBindingControl, IDataGenerator
    {
        /// <summary>
        /// The first matching branch wins; if no branch matches, InactiveFilter keeps whatever
        /// value it already held.
        /// </summary>
        private void SetInactiveRecordFilter()
        {
            if (_entityType == typeof (Request))
            {
                // Requests are filtered by status number rather than by an inactive flag,
                // excluding statuses 5 and 6.
                InactiveFilter = "REQSTATUSNO NOT IN (5,6)";
            }
            else if (_entityType == typeof (EMPLOYEE))
            {
                // A NULL flag counts as active, so rows whose flag was never set still show.
                InactiveFilter = "EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL";
            }
            else if (_entityType == typeof(INVENTRY))
            {
                InactiveFilter = "INACTIVEITEM=0 OR INACTIVEITEM IS NULL";
            }
            else if (_entityType == typeof(Asset))
            {
                InactiveFilter = "ASSETINACTIVE=0 OR ASSETINACTIVE IS NULL";
            }
            else if (_entityType == typeof(VENDOR))
            {
                InactiveFilter = "VENDORINACTIVE=0 OR VENDORINACTIVE IS NULL";
            }
            else if (typeof(IUserTableData).IsAssignableFrom(_entityType))
            {
                InactiveFilter = "USERINACTIVE=0 OR USERINACTIVE IS NULL";
            }
            else if (_entityType == typeof(WODef))
            {
                InactiveFilter = "WODEFINACTIVE=0 OR WODEFINACTIVE IS NULL";
            }
            else if (_entityType == typeof(Data.Task))
            {
                InactiveFilter = "TASKINACTIVE=0 OR TASKINACTIVE IS NULL";
            }
            else if (_entityType == typeof(WODefSchedule))
            {
                InactiveFilter = "WODEFSCHEDULEINACTIVE=0 OR WODEFSCHEDULEINACTIVE IS NULL";
            }
            else if (_entityType == typeof(SiteProfile))
            {
                InactiveFilter = "SITEINACTIVE=0 OR SITEINACTIVE IS NULL";
            }
            else if (_entityType == typeof(Reports))
            {
                InactiveFilter = "REPORTINACTIVE=0 OR REPORTINACTIVE IS NULL";
            }
        }

        /// <summary>
        /// With the view-inactive button up, the fixed criteria is the inactive filter; with it
        /// down, the fixed criteria is an empty string, so nothing is hidden. filterCriteria is
        /// null in both cases.
        /// </summary>
        private void GetViewInactiveEntriesOptionCriteria(out string fixedCriteria,
                                                          out CriteriaOperator filterCriteria)
        {
            filterCriteria = null;

            if (!viewInactiveButton.Down)
            {
                fixedCriteria = InactiveFilter;
                return;
            }

            fixedCriteria = string.Empty;
        }

        internal void ApplyListFilter(string newFixedCriteria, CriteriaOperator criteria)
        {
            ApplyListFilter(newFixedCriteria, criteria, WxGridView.ResetType.none);
        }

        /// <summary>
        /// When the data source is not a paged list but ServerFiltering is on, the grid criteria is
        /// turned into SQL and ANDed onto the fixed criteria. It is then not set as the view's
        /// ActiveFilterCriteria. The data is reloaded only when the fixed text differs from
        /// FixedCriteria or a reset type other than none is passed.
        /// </summary>
        private void ApplyListFilter(string newFixedCriteria, CriteriaOperator criteria, WxGridView.ResetType nResetType)
        {
            bool criteriaChanged = false;
            var pe = Grid.DataSource as IPagedEditableRootListBase;
            var isPaging = pe == null && ServerFiltering;

            if (isPaging && criteria != null)
            {
                var where =
                    SQLHelper.GetWhereClause(criteria);
                SQLHelper.AppendWhereSQL(ref newFixedCriteria,
                    "AND",
                    where);
            }

            var prevCursor = Cursor.Current;
            // The paged list's event flag is saved so the finally block can restore it. Events
            // stay off while FixedCriteria is replaced.
            var raiseListChanged = pe != null && pe.RaiseListChangedEvents;
            try
            {
                if (!String.Equals(newFixedCriteria, FixedCriteria) ||
                    nResetType != WxGridView.ResetType.none)
                {
                    Cursor.Current = Cursors.WaitCursor;                                      
                    if (pe != null)
                    {
                        pe.RaiseListChangedEvents = false;
                        var obj = new ObjectQueryCriteria(newFixedCriteria, string.Empty);
                        // For example, a refresh with unchanged criteria leaves criteriaChanged
                        // false, so the finally block calls RefreshData instead of Reset. Force
                        // always resets.
                        criteriaChanged = !obj.Equals(pe.FixedCriteria) || nResetType == WxGridView.ResetType.force;
                        pe.FixedCriteria = obj;
                    }
                    else
                    {
                        // Entity types that are not table-mapped, or a host set to
                        // UseDataGenerator, rebuild through the grid's generator. Other types
                        // fetch an editable root list using the fixed criteria as its where text.
                        if (EntityType == null || !typeof(ITableMappedClass).IsAssignableFrom(EntityType) ||
                            UseDataGenerator)
                        {
                            Grid.BindingSource.DataSource = Grid.DataGenerator();
                        }
                        else
                        {
                            Grid.BindingSource.DataSource =
                                ObjectListFactory.GetEditableRootList(EntityType, newFixedCriteria, string.Empty);
                        }
                    }
                    
                    // This is stored after rebinding so the next call compares against what is
                    // actually loaded.
                    FixedCriteria = newFixedCriteria;
                }
                // A refresh keeps the view's current filter, and paging already carries the
                // criteria in SQL.
                if (!isPaging && nResetType != WxGridView.ResetType.refresh)
                {
                    wxGrid.MainGridView.ActiveFilterCriteria = criteria;
                }
            }
            finally
            {
                // The event flag is put back before Reset runs, so the list reloads with its
                // notifications in their earlier state.
                if (pe != null)
                {
                    pe.RaiseListChangedEvents = raiseListChanged;
                }
                try
                {
                    if (pe != null)
                    {
                        if (criteriaChanged)
                        {
                            pe.Reset();
                        }
                        else
                        {
                            // With unchanged criteria, the view is refreshed only if the list was
                            // raising change events before.
                            if (raiseListChanged)
                            {
                                wxGrid.MainGridView.RefreshData();
                            }
                        }
                    }
                }
                finally
                {
                    // The nested finally restores the cursor even if Reset or RefreshData throws.
                    Cursor.Current = prevCursor;
                }
            }
        }

        /// <summary>
        /// Gathers the check-style buttons on the visible bars. The properties and warehouse
        /// buttons are also check-style, so they are removed explicitly; Remove does nothing if
        /// either is absent.
        /// </summary>
        private List<BarButtonItem> GetFilterItems()
        {
            var filterButtons = new List<BarButtonItem>();
            foreach (var bar in _visibleBars)
            {
                foreach (LinkPersistInfo info in bar.LinksPersistInfo)
                {
                    var barButtonItem = info.Item as BarButtonItem;
                    if (barButtonItem != null && barButtonItem.ButtonStyle == BarButtonStyle.Check)
                        filterButtons.Add(barButtonItem);
                }
            }
            filterButtons.Remove(_currentPropertiesButton);
            filterButtons.Remove(warehouseButton);
            return filterButtons;
        }

        /// <summary>
        /// The per-link pass runs first and the overrides after it, so the overrides win. In
        /// warehouse mode this requires the first visible bar to have at least one link.
        /// </summary>
        private void SetEnabled()
        {
            var currentObject = GetCurrentObject();

            foreach (var bar in _visibleBars)
            {
                foreach (BarItemLink link in bar.ItemLinks)
                {
                    SetEnabled(link, currentObject);
                }
            }

            if (currentObject == null)
                _currentPropertiesButton.Enabled = false;

            if (_bWarehouse)
            {
                _visibleBars[0].ItemLinks[0].Item.Enabled = false;
                barItemEditGrid.Enabled = false;
            }
            else if (barItemEditGrid.Visibility == BarItemVisibility.Always)
                barItemEditGrid.Enabled = true;
        }

        private object GetCurrentObject()
        {
            return Grid.MainGridView.GetFocusedRow();
        }

        /// <summary>
        /// When no row is focused, this falls back to the Current item of a BindingSource data
        /// source.
        /// </summary>
        private void SetEnabled(BarItemLink item)
        {
            var currentObject = GetCurrentObject();

            // Since we can have look-up grids add their whole button list, we'd like to see a "Back" button, not a "New" button
            if (currentObject == null && DataSource != null && DataSource is BindingSource)
                currentObject = ((BindingSource)DataSource).Current;

            SetEnabled(item, currentObject);
        }

        /// <summary>
        /// A glyph that is not 32 high is replaced with a 32x32 copy; for example, a 16x16 icon
        /// becomes a new 32x32 bitmap. A text-only item with an 18-point own font is switched to
        /// 14-point bold. Untagged, filter and excluded items keep their enabled state. Every other
        /// item asks Dispatcher, using its tag text as the command name and passing the target
        /// object.
        /// </summary>
        private void SetEnabled(BarItemLink item, object target)
        {
            if (item.Item.Glyph != null)
            {
                if (item.Item.Glyph.PhysicalDimension.Height != 32)
                    item.Item.Glyph = new Bitmap(item.Item.Glyph, new Size(32, 32));
            }
            else
            {
                if (item.Item.OwnFont.SizeInPoints == 18)
                {
                    item.Item.OwnFont = new Font(item.Item.Font.FontFamily, 14, FontStyle.Bold);
                    item.Item.UseOwnFont = true;
                }
            }

            if (item.Item.Tag == null ||
                _filterButtons.Contains(item.Item as BarButtonItem) ||
                _excludedButtons.Contains(item.Item as BarButtonItem))
                return;

            item.Item.Enabled = Dispatcher.IsEnabled(item.Item.Tag.ToString(), this, target);
        }

        private void searchTableButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGrid.MainGridView.ShowFilterEditor(wxGridView1.FocusedColumn);
        }

        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGrid.MainGridView.ClearSearch();
            // Passing null arguments reruns the filter-change handler as if a filter button had
            // toggled, so the filters are reapplied after the search is cleared.
            FilterItemDownChanged(this, null); 
        }

        DataGeneratorHandler IDataGenerator.DataGenerator { get { return wxGrid.DataGenerator; } set { wxGrid.DataGenerator = value; } }

        /// <summary>
        /// The four reservation items act as one radio group: all are cleared, the clicked one is
        /// checked, and the toolbar filters are reapplied.
        /// </summary>
        private void reservationMenuClick(object sender, ItemClickEventArgs e)
        {
            barCheckItemAllReservations.Checked = false;
            barCheckItemRegularReservations.Checked = false;
            barCheckItemWalkInReservations.Checked = false;
            barCheckItemSystemReservations.Checked = false;
            ((BarCheckItem)e.Item).Checked = true;
            ApplyToolbarFilters();
        }

        private void wxGridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            wxGridView1.HandleShowingEditorForReadOnlyCells(sender, e);
        }

        private void wxGrid_DoubleClick(object sender, EventArgs e)
        {
            // Properties open only when a handler is attached, the mouse is over a row, and the
            // host is not in warehouse mode.
            if (ShowProperties != null)
                if (wxGridView1.MousePositionIsInRow())
                    if (!_bWarehouse)
                        ShowProperties(sender, EventArgs.Empty);
        }

        private void barItemEditTable_DownChanged(object sender, ItemClickEventArgs e)
        {
            EnableGridEditing(barItemEditGrid.Down);
        }

        /// <summary>
        /// Inactive-record display is turned on whatever bEnable is. The new-item row appears at
        /// the bottom only when all of these hold: editing is on, the grid is not in server mode,
        /// the type implements IPersist, the RequireRenameConfirmation setting is false (the
        /// default when it is missing), and the user has write permission.
        /// </summary>
        private void EnableGridEditing(bool bEnable)
        {
            this.wxGrid.MainGridView.EnableInactiveRecordDisplay(true);
            wxGrid.MainGridView.EnableGridEditing(bEnable, _entityType); //Send in the type for verifying permissions

            //Enable 'back' button to create new record
            if (bEnable && 
                (!Grid.ServerMode) &&
                typeof(IPersist).IsAssignableFrom(_entityType) &&
                !GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", false) &&
                SecurityMgrProxy.HasObjectPermission(_entityType, PermissionType.Write))
            {
                Grid.MainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            }
            else
            {
                Grid.MainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }
        }

        private void refreshTableButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGridView1.ReloadDataSource(WxGridView.ResetType.refresh);
        }

        private void viewInactiveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Force makes the data reload even when the fixed criteria text is unchanged. The
            // button state is then saved under Settings/ViewInactive.
            ApplyToolbarFilters(WxGridView.ResetType.force);
            var item = (BarButtonItem) e.Item;
            LocalSettingsCache.Write("Settings", "ViewInactive", item.Down);
        }

        public void OutOfService(bool value)
        {
            // Both buttons are set to the same value before a forced reapply.
            viewInactiveButton.Down = value;
            outOfServiceButton.Down = value;
            ApplyToolbarFilters(WxGridView.ResetType.force);
        }

        private void warehouseButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () => ToggleWarehouseView());
        }

        private void ToggleWarehouseView()
        {
            // The normal generator, data source and binding source are saved here so that leaving
            // warehouse mode can restore them. The current columns are cached before the warehouse
            // layout replaces them.
            if (!_bWarehouse)
            {
                //Entering warehouse mode
                _normalHandler = wxGrid.DataGenerator;
                _normalDS = wxGrid.DataSource;
                _normalBS = wxGrid.BindingSource;
                _bWarehouse = true;
                GridViewManager.CacheColumns(wxGridView1);
                var warehouseType = _entityType.GetWarehouseType();
                GridViewManager.SetColumns(wxGridView1, warehouseType);
                wxGridView1.EntityType = warehouseType;
                // Without server filtering, the fixed criteria is recomputed through the criteria
                // delegate and the filter operator is discarded; with server filtering, the
                // existing FixedCriteria is reused.
                if (!ServerFiltering)
                {
                    string fixedCriteria;
                    CriteriaOperator filterCOperator;
                    _gridCriteriaDelegate(out fixedCriteria, out filterCOperator);
                    FixedCriteria = fixedCriteria;
                }
                // This list is bound now. The generator lambda reads FixedCriteria each time it
                // runs, so later reloads pick up changed criteria.
                var pagedEditableRootList = ObjectListFactory.GetPagedEditableRootList(warehouseType, FixedCriteria);
                wxGrid.DataGenerator = new DataGeneratorHandler(
                    () => ObjectListFactory.GetPagedEditableRootList(warehouseType, FixedCriteria));
                wxGrid.ServerMode = true;
                wxGrid.DataSource = pagedEditableRootList;
                if (HideProperties != null)
                {
                    HideProperties(this, EventArgs.Empty);
                }
                // The group panel is enabled only when the paged list does not restrict paging.
                wxGridView1.EnableGroupPanel(!((IPagedEditableRootListBase)pagedEditableRootList).IsPagingRestricted);
            }
            else
            {
                //Leaving warehouse mode
                _bWarehouse = false;
                // The warehouse columns are cached, then the entity's own columns and editors are
                // restored.
                GridViewManager.CacheColumns(wxGridView1);
                var type = _entityType;
                wxGridView1.EntityType = type;
                GridViewManager.SetColumns(wxGridView1, type);
                wxGridView1.SetColumnEdits();

                wxGrid.DataGenerator = _normalHandler;
                // Server mode is restored from whether the saved data source implements
                // IListServer.
                wxGrid.ServerMode = (_normalDS is DevExpress.Data.IListServer);

                wxGrid.DataSource = _normalDS;
                wxGrid.BindingSource = _normalBS;
                wxGridView1.EnableGroupPanel(true);
            }
            // SetEnabled runs after either transition, so warehouse mode's button disables are
            // applied or lifted at once.
            SetEnabled();
        }
    }
}
