/*
 * Shows one reservation detail row in data-bound editors, narrows the crib/bin picker to the
 * chosen item, and opens related property pages from editor buttons. The overridden
 * PrebindControls fills the status, order-option and usage-type lookups. UpdateBindingSource
 * rebinds the local binding source to the outer source's current row. Current reads that row back,
 * and the three button handlers read their navigation keys from it.
 */
using System;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.UI.PropertyPage;

namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    /// <summary>
    /// Reservation Detail Control
    /// </summary>
    public partial class ReservationDetailControl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
    {
        public ReservationDetailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Current Item Reservation. Return null if no data is present.
        /// </summary>
        ReservationDetail Current
        {
            get
            {
                // Null when the binding source is empty or its current object is not a
                // ReservationDetail, so each handler below checks it before reading keys.
                return this.reservationDetailBindingSource.Current as ReservationDetail;
            }
        }

        #region Control Event Handlers

        /// <summary>
        /// Handle preparations to enable binding
        /// </summary>
        protected override void PrebindControls()
        {
            // load our reference lists
            this.reservationDetailStatusLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.NameValueLists.ReservationDetailStatusList.GetList();
            this.ovrOrderOptionLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.NameValueLists.ReservationOrderOptionList.GetList();
            this.usageTypeLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.NameValueLists.UsageTypeList.GetList();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            //Do we want current?
            if (src.Current is ReservationDetail)
            {
                // Any other current object is ignored, so the previously bound detail stays on
                // screen.
                this.reservationDetailBindingSource.DataSource = src.Current;
            }
        }

        /// <summary>
        /// Item number the bin filter was last built for. Because it starts empty, a change to an
        /// empty item causes no reload, while the first non-empty item does.
        /// </summary>
        String _itemForBinList = String.Empty;
        private void reservationItemNumberPopupGridEdit_EditValueChanged(object sender, EventArgs e)
        {
            // find the current item number specified
            string item = this.reservationItemNumberPopupGridEdit.DisplayText;

            if (!string.Equals(item, _itemForBinList))
            {
                // only apply the filter when we have a something to filter
                if (!string.IsNullOrEmpty(item))
                {
                    // Single quotes are doubled so the item stays one quoted literal. For example,
                    // the item O'RING gives ITEM='O''RING'.
                    this.reservationCribBinPopupGridEdit.Filter = string.Format("ITEM='{0}'", item.Replace("'", "''"));
                }
                else
                {
                    // otherwise just clear out the filter
                    this.reservationCribBinPopupGridEdit.Filter = string.Empty;
                }

                // be sure to reload so the user can't see stale data
                this.reservationCribBinPopupGridEdit.ForceReload();

                // keep track of changes
                _itemForBinList = item;
            }
        }


        private void reservationDetailNoTextEdit_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the combo button opens the parent reservation. Clicks on other buttons are
            // ignored.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            {
                if( Current != null )
                {
                    Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(Reservation), Current.ReservationNo));
                }
            }
        }

        private void reservationItemNumberPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Combo)
            {
                if( Current != null )
                {
                    // Runs before Current.ReservationItemNumber is read, so any write-back it
                    // makes to the bound row is reflected in the key passed to the page.
                    Util.BindingHelper.UpdateDataSource(sender, true);
                    Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), Current.ReservationItemNumber));
                }
            }
        }

        private void reservationCribBinPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Combo)
            {
                if( Current != null )
                {
                    // Same ordering as the item handler: the binding update comes first, and
                    // ReservationCribBin is read afterwards as the STATION key.
                    Util.BindingHelper.UpdateDataSource(sender, true);
                    Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), Current.ReservationCribBin));
                }
            }
        }
        #endregion
    }
}
