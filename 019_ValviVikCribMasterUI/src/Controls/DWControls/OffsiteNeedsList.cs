/*
 * Shows pending orders of one type in the left grid and, in the right grid, surplus bin stations
 * for the selected order's bin, with toolbar actions to view properties, move an order to
 * purchasing or create an off-site transfer. OnHandleCreated gives each grid a data generator, and
 * wxGridView1_FocusedRowChanged reloads the right grid whenever the left grid's selection changes,
 * so the station list always follows the selected order. _focusedGrid tracks which grid last got
 * focus; FocusGrid updates it, raises GridFocused and recomputes button states through SetEnabled.
 * OnLeave and OnEnter store and restore that focus when the control is left and re-entered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.DW;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Skins;
using DevExpress.XtraEditors.Registrator;
using DevExpress.Accessibility;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using STATION = ValviVik.CribMaster.Data.DW.STATION;
using Crib = ValviVik.CribMaster.Data.Crib;

namespace ValviVik.CribMaster.UI.Controls.DWControls
{
    public partial class OffsiteNeedsList : XtraUserControl
    {
        #region DWGrid Support Fields and Events

        /// <summary>
        /// Grid that had focus when the control was last left; OnEnter restores focus to it.
        /// </summary>
        private WxGrid _lastFocused;
        /// <summary>
        /// Grid that currently has focus; null until either grid is first entered.
        /// </summary>
        private WxGrid _focusedGrid;

        private BindingSource _pendingOrderBindingSource;
        private BindingSource _stationBindingSource;

        /// <summary>
        /// The refocus is queued with BeginInvoke so it runs after the current Enter processing
        /// finishes, not inside it.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (_lastFocused != null)
            {
                Action action = delegate()
                {
                    ((Control)_lastFocused).Focus();
                    FocusGrid(_lastFocused);
                };

                base.BeginInvoke((Delegate)action);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Saved before base.OnLeave so the grid focused at the moment of leaving is the one
            // restored later.
            _lastFocused = _focusedGrid;
            base.OnLeave(e);
        }
        
        private void wxGrid1_Enter(object sender, EventArgs e)
        {
            FocusGrid(wxGrid1);
        }

        private void wxGrid2_Enter(object sender, EventArgs e)
        {
            FocusGrid(wxGrid2);
        }

        /// <summary>
        /// Returns early when the grid is already focused, so GridFocused and SetEnabled run only
        /// on a real change between the two grids.
        /// </summary>
        private void FocusGrid(WxGrid grid)
        {
            if (_focusedGrid == grid)
                return;

            _focusedGrid = grid;

            if (GridFocused != null) GridFocused(this, EventArgs.Empty);

            SetEnabled();
        }

        public event EventHandler GridFocused;

        public WxGrid FocusedGrid { get { return _focusedGrid; } }

        public event EventHandler PropertiesButtonClicked;

        private void propertiesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoShowProperties();
        }

        /// <summary>
        /// A subscriber to PropertiesButtonClicked replaces the default behaviour; with none, the
        /// focused grid's selected object goes to the "PropertyPage" command.
        /// </summary>
        private void DoShowProperties()
        {
            if (PropertiesButtonClicked != null)
            {
                PropertiesButtonClicked(this, EventArgs.Empty);
            }
            else
            {
                object entity = _focusedGrid.MainGridView.GetSelectedObject();
                Dispatcher.ExecuteCommand("PropertyPage", this, entity);
            }
        }

        /// <summary>
        /// Asks the dispatcher whether "PropertyPage" can run for the focused grid's selection,
        /// matching what DoShowProperties would execute.
        /// </summary>
        private bool PropertiesEnabled()
        {
            object entity = _focusedGrid.MainGridView.GetSelectedObject();
            return Dispatcher.IsEnabled("PropertyPage", this, entity);
        }
        
        public BarButtonItem PropertiesButton { get { return barItemProperties; } }

        #endregion

        #region Constructor
        public OffsiteNeedsList()
        {

            InitializeComponent();
        }
        #endregion

        #region Grid Handling
        /// <summary>
        /// Reloading runs GetPendingOrderList, which reads the button's Down state to choose
        /// between the current crib only and all cribs.
        /// </summary>
        private void barItemAllCribs_DownChanged(object sender, ItemClickEventArgs e)
        {
            wxGridView1.ReloadDataSource();
        }

        private void filterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _focusedGrid.MainGridView.ShowFilterEditor(_focusedGrid.MainGridView.FocusedColumn);
        }

        private void clearFilterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _focusedGrid.MainGridView.ClearSearch();
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Grid 1 is set up and loaded before grid 2 because GetBinGrids reads grid 1's selected
        /// order. Setup is skipped in the designer, where no data is loaded.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (this.DesignMode)
                return;

            wxGrid1.DataGenerator = new DataGeneratorHandler(GetPendingOrderList);
            _pendingOrderBindingSource = new BindingSource();
            wxGrid1.BindingSource = _pendingOrderBindingSource;
            wxGrid1.EntityType = typeof(PendingOrder);
            LoadPendingOrderList();
            EditManager.Register(wxGrid1);

            wxGrid2.DataGenerator = new DataGeneratorHandler(GetBinGrids);
            _stationBindingSource = new BindingSource();
            wxGrid2.BindingSource = _stationBindingSource;
            wxGrid2.EntityType = typeof(STATION);
            wxGridView2.ReloadDataSource();
        }      

        #endregion

        #region DWGrid 1

        #region Data

        /// <summary>
        /// The row-change handler is removed during the reload so loading does not trigger an extra
        /// reload of grid 2. It is added back in finally, so it stays attached even if the reload
        /// throws.
        /// </summary>
        private void LoadPendingOrderList()
        {
            try
            {
                wxGridView1.FocusedRowChanged -= wxGridView1_FocusedRowChanged;
                wxGridView1.ReloadDataSource();
                wxGridView1.EnableInactiveRecordDisplay(true);
                // SetEnabled reads _focusedGrid through PropertiesEnabled, so it is skipped until
                // a grid has been focused.
                if (_focusedGrid != null)
                    SetEnabled();
            }
            finally
            {
                wxGridView1.FocusedRowChanged += wxGridView1_FocusedRowChanged;
            }
        }

        /// <summary>
        /// Returns an empty list when no order is selected or the order has no bin. Otherwise it
        /// loads stations matching the surplus-bin filter for that bin's CINo value.
        /// </summary>
        private IList GetBinGrids()
        {
            IList returnVal = null;
            Cursor holdCursor = Cursor.Current;
            try
            {
                PendingOrder po = wxGridView1.GetSelectedObject() as PendingOrder;
                if (po == null || po.BinObject == null)
                {
                    return new List<ValviVik.CribMaster.Data.STATION>(0);
                }
                    

                SQLFilterBuilder filter = STATION.GetSurplusBinFilter(po.BinObject.CINo.Value, 1);
                // See if we need to worry about potential size issues and use server mode if so
                Cursor.Current = Cursors.WaitCursor;
                // A paged editable list is used when the row count is expected to exceed the
                // server-mode threshold; otherwise a read-only list is loaded in one go.
                if (ObjectListFactory.ServerModeRecommended(typeof(STATION), filter.GetFilterString(), ObjectListFactory.ServerModeThreshold, filter.Parameters))
                {
                    returnVal = PagedEditableRootListBase<STATION>.Get(filter.GetFilterString(), "CRIBBIN", filter.Parameters);
                }
                else
                {
                    returnVal = WORMapperBusinessBase<STATION>.GetReadOnlyList(filter.GetFilterString(), "CribBin", filter.Parameters);
                }
            }
            finally
            {
                // Restored in finally so the wait cursor is cleared on an exception or on the
                // early empty-list return.
                Cursor.Current = holdCursor;
            }
            return returnVal;
        }

        /// <summary>
        /// Every column except SuggestedQuantity becomes read-only and takes the read-only cell
        /// look, so the suggested quantity is the only editable value.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (GridColumn column in wxGridView1.Columns)
            {
                if (column.FieldName != "SuggestedQuantity")
                {
                    column.OptionsColumn.ReadOnly = true;
                    column.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }

        private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            SetReadOnlyColumns();
            // Marks the event handled after this grid's own read-only rule has been applied.
            e.Handled = true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Refreshes grid 2 so it shows the surplus stations for the newly selected order.
        /// </summary>
        private void wxGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            wxGridView2.ReloadDataSource();
        }

        #endregion

        #endregion

        #region Utility Methods

        /// <summary>
        /// Transfer is enabled only when an order is selected and the user has the inter-site
        /// transfer ability for that order. The Purchase button's state is not changed here.
        /// </summary>
        private void SetEnabled()
        {
            PendingOrder po = wxGridView1.GetSelectedObject() as PendingOrder;
            barItemProperties.Enabled = PropertiesEnabled();
            if (po != null)
            {
                //Gate: This is protected by a user ability, no need for ownership
                barItemTransfer.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Transfers:Inter-Site Transfers", po);
            }
            else
            {
                barItemTransfer.Enabled = false;
            }
        }
        #endregion

        private void barItemPurchase_ItemClick(object sender, ItemClickEventArgs e)
        {
            PendingOrder order = wxGridView1.GetSelectedObject() as PendingOrder;
            // Proceeds only on Yes; No and Cancel both leave the order unchanged.
            if (order != null && WxMessageBox.Show(BOL.Properties.Resources.IDS_DOYOUWANTTOMOVETOAUTH, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (ExceptionHelper.ShowWarningsOrErrors(order))
                {
                    // The list query selects PENDINGORDERTYPE 3, so after the type is set to 4,
                    // saved and reloaded, the order no longer appears in grid 1.
                    order.PendingOrderType = (byte)4;
                    EditManager.SaveDataForControl(wxGrid1);
                    wxGridView1.ReloadDataSource();
                }
            }
        }

        private void barItemTransfer_ItemClick(object sender, ItemClickEventArgs e)
        {
            PendingOrder order = wxGridView1.GetSelectedObject() as PendingOrder;
            STATION dest = wxGridView2.GetSelectedObject() as STATION;
            // Needs both a selected order and a selected destination station, and the order must
            // pass the warnings and errors check.
            if (order != null && dest != null && ExceptionHelper.ShowWarningsOrErrors(order))
            {
                // Pending edits in grid 1, such as SuggestedQuantity, are saved before the
                // transfer is built from the order.
                EditManager.SaveDataForControl(wxGrid1);
                OffsiteTransfer transfer = OffsiteTransfer.Create(order, dest);
                var ctl = new OffsiteTransferControl();
                ctl.SetVerticalLayoutPadding(1, 1);
                var bs = new BindingSource(transfer, null);
                ctl.SetBindingSource(bs);
                using (Form f = ControlFactory.CreateControlForm("Create Offsite Transfer", ctl, true, true))
                {
                    DialogResult dr = f.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // Grid 1 is reloaded only when the dialog returns OK; cancelling leaves
                        // both grids as they were.
                        wxGridView1.ReloadDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the filter for orders of type 3 and adds a condition on the current crib unless
        /// All Cribs is pressed. It then picks a paged or a plain editable list, using the same
        /// threshold test as GetBinGrids.
        /// </summary>
        private IList GetPendingOrderList()
        {
            IList returnVal = null;
            Cursor holdCursor = Cursor.Current;
            try
            {
                bool cmbAll = barItemAllCribs.Down;
                SQLFilterBuilder filter = new SQLFilterBuilder();
                filter.AppendFormat("PENDINGORDERTYPE={0}", (short)3);
                if (!cmbAll)
                {
                    filter.AppendFormat(" AND PENDINGORDER.CRIB={0}", Crib.CurrentCribNo);
                }

                Cursor.Current = Cursors.WaitCursor;
                if (ObjectListFactory.ServerModeRecommended(typeof(PendingOrder), filter.GetFilterString(), ObjectListFactory.ServerModeThreshold, filter.Parameters))
                {
                    returnVal = PagedEditableRootListBase<PendingOrder>.Get(filter.GetFilterString(), String.Empty, filter.Parameters);
                }
                else
                {
                    returnVal = WORMapperBusinessBase<PendingOrder>.GetEditableRootList(filter.GetFilterString(), String.Empty, filter.Parameters);
                }
            }
            finally
            {
                Cursor.Current = holdCursor;
            }
            return returnVal;
        }

        /// <summary>
        /// Reloads only grid 1; grid 2 is reloaded through the row-change handler when the focused
        /// row changes.
        /// </summary>
        private void barItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGridView1.ReloadDataSource();
        }

    }
}
