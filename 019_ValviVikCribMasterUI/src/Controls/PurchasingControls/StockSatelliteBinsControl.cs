/*
 * Shows StationForBuddies rows fetched from the business layer in a grid, where the user sets a
 * transfer (Tsf) quantity per row by typing, double-clicking, or Choose All/Clear, then commits
 * with Process. Every fetch or rebind puts the list into edit mode first, so Undo can roll all
 * rows back to that point with CancelEdit and then reopen editing with BeginEdit. Editing is
 * blocked on rows whose need is zero, and Examine opens the focused row's inventory item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using Csla.WORMapper;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.PurchasingControls
{
    public partial class StockSatelliteBins : DelayedBindingControl
    {
        public StockSatelliteBins()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads and binds the list, then hooks ShowingEditor so the zero-need check runs whenever
        /// a cell editor is about to open.
        /// </summary>
        protected override void PrebindControls()
        {
            RefreshList();
            wxGridView1.SetReadOnlyColumns();

            wxGridView1.ShowingEditor += wxGridView1_ShowingEditor;
        }

        private void wxGridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancels editing only when need is exactly 0; rows with any other need stay editable.
            var vStationForBuddies = wxGrid1.MainGridView.GetFocusedRow() as StationForBuddies;
            if (vStationForBuddies != null && vStationForBuddies.OrderNowQuantity == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Replaces the list with a fresh fetch, so unsaved Tsf entries are discarded.
        /// </summary>
        private void RefreshList()
        {
            stationBuddiesList = StationForBuddies.Fetch();
            BindBinList();
        }

        private void BindBinList()
        {
            // BeginEdit must run before binding so that a later Undo has a snapshot to restore.
            stationBuddiesList.BeginEdit();
            stationForBuddiesBindingSource.DataSource = stationBuddiesList;
        }

        private void processButtonOK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //---------------------------------------------------------------
            // close editor first.
            //---------------------------------------------------------------
            wxGridView1.CloseEditor();
            // The list is passed by reference, so the helper may replace the stationBuddiesList
            // field.
            CslaBindingHelper.RebindUI(stationForBuddiesBindingSource, ref stationBuddiesList, true, true);
        }

        private void chooseAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var vStationForBuddies in stationBuddiesList)
            {
                // Rows whose need is 0 or below keep whatever Tsf they already had.
                if (vStationForBuddies.OrderNowQuantity > 0)
                {
                    vStationForBuddies.TsfQuantity = vStationForBuddies.OrderNowQuantity;
                }
            }
        }

        private void clearAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var vStationForBuddies in stationBuddiesList)
            {
                // Clears every row, including zero-need rows that Choose All leaves unchanged.
                vStationForBuddies.TsfQuantity = null;
            }
        }

        private void examineButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var vStationForBuddies = wxGrid1.MainGridView.GetFocusedRow() as StationForBuddies;
            if (vStationForBuddies != null)
            {
                // The item is looked up by ItemNumber; if nothing is found, the button does
                // nothing.
                var inventory = WORMapperBusinessBase<INVENTRY>.Get(vStationForBuddies.ItemNumber);
                if (inventory != null)
                {
                    using (new AutoLocalContext<INVENTRY>(inventory))
                    {
                        Dispatcher.ExecuteCommand("ExamineItem", sender, inventory);
                    }
                }
            }
        }

        private void barItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshList();
        }

        private void barItemUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // List-change events are switched off while the rows are rolled back, and the grid
                // is refreshed once afterwards; the finally block turns them back on even if the
                // rollback throws.
                stationForBuddiesBindingSource.RaiseListChangedEvents = false;
                //--------------------------------------------------------------------------
                // Undo all changes in list, with cancelled edit, get back the original
                // property values.
                //--------------------------------------------------------------------------
                stationBuddiesList.CancelEdit();
                //--------------------------------------------------------------------------
                // Restart edit for the list, getting ready for the next changes.
                //--------------------------------------------------------------------------
                stationBuddiesList.BeginEdit();

                wxGrid1.RefreshDataSource();
            }
            finally
            {
                stationForBuddiesBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            var vStationForBuddies = wxGrid1.MainGridView.GetFocusedRow() as StationForBuddies;
            //-------------------------------------
            // Toggle the TsfQuantity between empty and the OrderNowQuantity.
            //-------------------------------------
            if (vStationForBuddies != null && vStationForBuddies.OrderNowQuantity > 0)
            {
                // Toggle example with need 5: null becomes 5, 5 becomes null, and 0 becomes 5,
                // because null and 0 both fail the > 0 test.
                if (vStationForBuddies.TsfQuantity > 0)
                {
                    vStationForBuddies.TsfQuantity = null;
                }
                else
                {
                    vStationForBuddies.TsfQuantity = vStationForBuddies.OrderNowQuantity;
                }
            }
        }
    }
}
