/*
 * Hosts a grid (wxGrid) with a bar-manager toolbar and keeps the toolbar's enabled state in step
 * with the grid by calling SetEnabled on data reloads and on certain focus changes. Row criteria
 * come from a swappable delegate: while the default null delegate is installed, reload requests
 * pass through untouched, and once it is replaced the host handles reloads itself. While the
 * window handle exists, the control listens to the static barcode manager, claims scans that match
 * its entity type, and turns each scan into a list filter. Saved custom views carry the warehouse
 * flag under the "DW" key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class WxGridHost : DelayedBindingControl, ValviVik.CribMaster.BOL.Util.IDataGenerator
    {
        private int _filterLockout;
        private GridCriteriaDelegate _gridCriteriaDelegate;
        private FilterButtonDelegate _filterButtonDelegate;

        /// <summary>
        /// Hands back a fixed criteria string and a CriteriaOperator through out parameters.
        /// </summary>
        internal delegate void GridCriteriaDelegate(out string fixedCriteria, out DevExpress.Data.Filtering.CriteriaOperator filterCriteria);
        internal delegate void FilterButtonDelegate(object sender, ItemClickEventArgs args);
        /// <summary>
        /// Default criteria source, yielding an empty string and a null operator; the reload
        /// handler in the constructor compares against it to decide whether to take over reloads.
        /// </summary>
        private void NullCriteriaDelegate(out string fixedCriteria, out DevExpress.Data.Filtering.CriteriaOperator filterCriteria) {
            fixedCriteria = string.Empty;
            filterCriteria = null;
        }

        public void GetGridCriteria(out string fixedCriteria, out DevExpress.Data.Filtering.CriteriaOperator filterCriteria) {
            _gridCriteriaDelegate(out fixedCriteria, out filterCriteria);
        }

        #region new member variables
        bool _bUseDataGenerator = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseDataGenerator { get { return _bUseDataGenerator; } set { _bUseDataGenerator = value; } }
        Type _entityType;
        public Type EntityType { get { return _entityType; } }

        #endregion

        #region methods
        private string FixedCriteria { get; set; }

        bool _useNewItemRowForAdd;

        /// <summary>
        /// Only Add actions whose element is a BarItemLink are acted on, so a newly added link gets
        /// its enabled state right away; removals and other elements are ignored.
        /// </summary>
        private void ItemLinks_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) 
        {
            if (e.Action == System.ComponentModel.CollectionChangeAction.Add){
                BarItemLink link = e.Element as BarItemLink;
                if (link == null) {return;}
                SetEnabled(link);
            }
        }


        BarButtonItem _currentPropertiesButton;

        private List<Bar> _visibleBars = new List<Bar>();

        /// <summary>
        /// Nonzero only while MainGridView_FilterEditorCreated is resetting the filter buttons'
        /// Down state.
        /// </summary>
        private int _nFilterLockout;
        private List<BarButtonItem> _filterButtons = new List<BarButtonItem>();
        private List<BarButtonItem> _excludedButtons = new List<BarButtonItem>();
        private BarButtonItem[] _POButtons;
        private BarButtonItem[] _woButtons;
        bool _bWarehouse;

        /// <summary>
        /// Opening the filter editor releases every filter button except the inactive and
        /// out-of-service toggles, then clears the active filter so the editor starts empty.
        /// </summary>
        private void MainGridView_FilterEditorCreated(object sender, DevExpress.XtraGrid.Views.Base.FilterControlEventArgs e) 
        {
            try {
                _nFilterLockout++;
                var exclude = new List<string>() { "viewInactiveButton", "outOfServiceButton" };
                foreach (var button in _filterButtons)
                    if (!exclude.Contains(button.Name))
                        button.Down = false;
            }
            finally {
                // In finally so the counter drops back even if a Down setter throws.
                _nFilterLockout--;
            }
            // Runs only after the counter is back to its prior value.
            wxGrid.MainGridView.ActiveFilterCriteria = null;
        }

        ValviVik.CribMaster.BOL.Util.DataGeneratorHandler _normalHandler;
        private BindingSource _normalBS;
        private object _normalDS;

        #endregion

        #region constructors
        public WxGridHost() 
        {
            InitializeComponent();
            wxGrid.MainGridView.FilterEditorCreated += MainGridView_FilterEditorCreated;

            // Gives the grid's context menus the same bar manager as the toolbar.
            wxGrid.MenuManager = barManager1;
            viewInactiveButton.Visibility = BarItemVisibility.Never;
            barCheckItemAllReservations.Checked = true;
            wxGrid.MainGridView.DataReloaded += MainGridView_DataReloaded;
            // Cell editors open on the first mouse press instead of after a separate click.
            wxGrid.MainGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;

            // Both delegates start at local defaults; other code may replace them later.
            _gridCriteriaDelegate = NullCriteriaDelegate;
            _filterButtonDelegate = CustomFilterDownChanged;

            this.FixedCriteria = string.Empty;

            wxGrid.MainGridView.SaveCustomView += GridViewManager.DefaultSaveCustomViewHandler;
            wxGrid.MainGridView.SavingCustomView += MainGridView_SavingCustomView;
            wxGrid.MainGridView.LoadingCustomView += MainGridView_LoadingCustomView;
            wxGrid.MainGridView.OnReloadDataSource += (s, args) => {
                // Delegate equality compares target and method, so this is true only when a
                // different delegate has been assigned; otherwise args.Handled stays false and the
                // view reloads on its own.
                if (_gridCriteriaDelegate != new GridCriteriaDelegate(NullCriteriaDelegate)) {
                    // A refresh in server mode resets the paged editable list and redraws; every
                    // other reset type, or a refresh without server mode, reapplies the toolbar
                    // filters with that reset type.
                    if ((WxGridView.ResetType.refresh == args.ResetType) && wxGrid.ServerMode) {
                        var editablePaged = Grid.DataSource as Csla.WORMapper.IPagedEditableRootListBase;
                        editablePaged.Reset();
                        wxGridView1.RefreshData();
                    }
                    else {
                        ApplyToolbarFilters(args.ResetType);
                    }
                    args.Handled = true;
                }
            };
            wxGrid.MainGridView.FocusedRowChanged += MainGridView_FocusedRowChanged;
        }

        public WxGridHost(Type t) : this() 
        {
            SetType(t);
        }

        /// <summary>
        /// Chains through the type constructor, so SetType runs before the data source is assigned.
        /// </summary>
        public WxGridHost(Type t, object data) : this(t) 
        {
            DataSource = data;
        }

        /// <summary>
        /// A view without a "DW" entry keeps the current mode; the view is toggled only when the
        /// saved flag differs, e.g. saved true while currently false, and the button is then synced
        /// to the new flag.
        /// </summary>
        void MainGridView_LoadingCustomView(object sender, WxGridView.LoadingCustomViewArgs e) 
        {
            bool w = _bWarehouse;
            if (e.ViewInfo.Contains("DW")) w = (bool)e.ViewInfo["DW"];
            if (w != _bWarehouse) {
                ToggleWarehouseView();
                warehouseButton.Down = _bWarehouse;
            }
        }

        /// <summary>
        /// Paired with the loading handler, which reads this same key back.
        /// </summary>
        void MainGridView_SavingCustomView(object sender, WxGridView.SavingCustomViewArgs e) 
        {
            e.ViewInfo["DW"] = _bWarehouse;
        }

        void MainGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) 
        {
            // Only moves onto the new-item, invalid or auto-filter row, or away from the new-item
            // or auto-filter row, recompute button states; ordinary row-to-row moves skip it.
            if ((e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle) ||
                (e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle) ||
                (e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle) ||
                (e.PrevFocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle) ||
                (e.PrevFocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle))
                SetEnabled();
        }

        void MainGridView_DataReloaded(object sender, EventArgs e) 
        {
            SetEnabled();
            return;
        }

        protected override void OnHandleCreated(EventArgs e) 
        {
            base.OnHandleCreated(e);
            // Subscribes to static events, so the matching removal on handle destruction keeps the
            // manager from holding this control.
            ValviVik.CPPNativeProxy.BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            ValviVik.CPPNativeProxy.BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
        }

        protected override void OnHandleDestroyed(EventArgs e) 
        {
            // Saved before the base call and the unsubscription.
            SaveListFilter();
            base.OnHandleDestroyed(e);
            ValviVik.CPPNativeProxy.BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            ValviVik.CPPNativeProxy.BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
        }

        /// <summary>
        /// Returns 1 to claim a scan only for employee, item-serial and work-order lists whose
        /// barcode type check passes; any other entity type always gets 0.
        /// </summary>
        internal int BarCodeParsingManager_OnQueryBarCode(object sender, ValviVik.CPPNativeProxy.BarCodeEventArgs e) 
        {
            if (EntityType == typeof(EMPLOYEE)) {
                if (!ValviVik.CPPNativeProxy.BarCodeParsingManager.IsBarCodeTypeEx("E")) return 0;
            }
            else if (EntityType == typeof(ItemSerial)) {
                if (!ValviVik.CPPNativeProxy.BarCodeParsingManager.IsBarCodeTypeEx("S;$S")) return 0;
            }
            else if (EntityType == typeof(WO)) {
                if (!ValviVik.CPPNativeProxy.BarCodeParsingManager.IsBarCodeTypeEx("W")) return 0;
            }
            else return 0;
            return 1;
        }
        /// <summary>
        /// A serial or alternate scan code filters the list and may open properties; an employee
        /// code is first resolved to its Id when possible; a work-order id that parses as an
        /// integer filters on WONo (e.g. "1042" gives WONo == 1042), otherwise on WOID. Unknown
        /// types are still claimed with 1 but apply no filter.
        /// </summary>
        internal int BarCodeParsingManager_OnBarCode(object sender, ValviVik.CPPNativeProxy.BarCodeEventArgs e) 
        {
            CriteriaOperator criteria = null;
            int woNo;
            string id;
            string codeType = ValviVik.CribMaster.BOL.Util.BarCodeResolver.GetBarCodeID(e.Data, out id);
            switch(codeType) {
            case "E":
                EMPLOYEE emp;
                if (EMPLOYEE.ResolveEmployee(out emp, id)) id = emp.Id;
                criteria = new OperandProperty("Id") == new OperandValue(id);
                break;
            case "S":
                criteria = new OperandProperty("SerialID") == new OperandValue(id);
                ApplyListFilter(string.Empty, criteria);
                ShowPropertiesOnBarCode();
                return 1;
            case "$S":
                criteria = new OperandProperty("AltScanCode") == new OperandValue(id);
                ApplyListFilter(string.Empty, criteria);
                ShowPropertiesOnBarCode();
                return 1;
            case "W":
                if (Int32.TryParse(id, out woNo))
                    criteria = new OperandProperty("WONo") == new OperandValue(woNo);
                else criteria = new OperandProperty("WOID") == new OperandValue(id);
                break;
            default:
                return 1;
            }
            ApplyListFilter(string.Empty, criteria);
            return 1;
        }

        private void ShowPropertiesOnBarCode() 
        {
            // Raises ShowProperties only when the scan left exactly one row, the properties button
            // is enabled and not already down, and a handler is attached.
            if ((wxGridView1.DataRowCount == 1) 
                && (CurrentPropertiesButton.Enabled)
                && (!CurrentPropertiesButton.Down)
                && ShowProperties != null) 
                ShowProperties(this, EventArgs.Empty);
        }

        public event EventHandler ShowProperties;
        public event EventHandler HideProperties;

        bool ServerFiltering { get; set; }

        private string InactiveFilter { get; set; }

        /// <summary>
        /// Filters are applied and editing is turned off before binding; SetEnabled is posted to
        /// the message loop so it runs after the current call chain returns.
        /// </summary>
        protected override void PrebindControls() 
        {
            ApplyToolbarFilters();
            EnableGridEditing(false);
            this.BeginInvoke(new Action(SetEnabled));
        }

        /// <summary>
        /// Leaves src untouched and makes no base call.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src) 
        {
        }

        #endregion
    }
}
