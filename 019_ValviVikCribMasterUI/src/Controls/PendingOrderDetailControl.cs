/*
 * Provides the edit panel for one pending order, bound through pendingOrderBindingSource, with
 * lookups for item, vendor, crib bin, work order and blanket PO. UpdateBindingSource swaps in each
 * new order, subscribes to its PropertyChanged, rebuilds the alternate vendor list, defaults new
 * orders to the purchase type and then sets which editors are read-only. Later edits to item or
 * vendor rebuild the alternate vendor list, a crib bin change can push a station override into
 * AltVendorNo, and an AltVendorNo change copies vendor fields onto the order. Popup lookups load
 * their lists on demand, and the vendor and crib bin popups reload only when the item number
 * differs from the one their list was last loaded for. The selected tab page is saved to local
 * settings when the handle is destroyed and restored in PrebindControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class PendingOrderDetailControl : UI.Controls.DelayedBindingControl
    {
        /// <summary>
        /// Uses an as-cast, so this is null when the binding source has no PendingOrder current;
        /// the button and lookup handlers check for that before using it.
        /// </summary>
        public ValviVik.CribMaster.Data.PendingOrder CurrentOrder
		{
			get
			{
				return this.pendingOrderBindingSource.Current as Data.PendingOrder;
			}
		}
        /// <summary>
        /// Null when the alternate vendor binding source was cleared by LoadAltVendorList;
        /// CheckControlEnabledStates treats null the same as a list of one or fewer entries.
        /// </summary>
        private IList<Data.VAltVendorWithBlanketPO> AltVendorList
        {
            get
            {
                return (vAltVendorWithBlanketPOBindingSource.DataSource as IList<Data.VAltVendorWithBlanketPO>);
            }
        }
        private ValviVik.CribMaster.UI.Util.ReadOnlyControlCollection _controls;
        /// <summary>
        /// Created on first use and then kept, so every read-only toggle in
        /// CheckControlEnabledStates goes through the same collection.
        /// </summary>
        private ValviVik.CribMaster.UI.Util.ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new Util.ReadOnlyControlCollection();
                }
                return _controls;
            }
        }

		public PendingOrderDetailControl()
        {
            InitializeComponent();
		}

        /// <summary>
        /// Unsubscribes from the order before the handle goes away, and saves the selected tab page
        /// under the Purchasing/CostCenterTabIndex key that PrebindControls reads back.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnhookPendingOrder();

            Data.Util.LocalSettingsCache.Write("Purchasing", "CostCenterTabIndex", tabbedControlGroup1.SelectedTabPageIndex);

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Unhooks any earlier order first, so at most one order is subscribed at a time; a null
        /// argument leaves nothing hooked.
        /// </summary>
        private void HookPendingOrder(Data.PendingOrder p)
        {
            UnhookPendingOrder();

            if (p != null)
            {
                p.PropertyChanged += OnOrderPropertyChanged;
                _hookedPendingOrder = p;
            }
        }
        private void UnhookPendingOrder()
        {
            if (_hookedPendingOrder != null)
            {
                _hookedPendingOrder.PropertyChanged -= OnOrderPropertyChanged;
                _hookedPendingOrder = null;
            }
        }
        /// <summary>
        /// Holds the exact object that was subscribed, so UnhookPendingOrder removes the handler
        /// from that object even after the binding source has moved to another order.
        /// </summary>
        private Data.PendingOrder _hookedPendingOrder;

        /// <summary>
        /// Property names are matched case-insensitively, and changes to any other property are
        /// ignored.
        /// </summary>
        private void OnOrderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "ItemNumber", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(e.PropertyName, "VendorNumber", StringComparison.OrdinalIgnoreCase))
            {
                VendorOrItemChanged();
            }
            else if (string.Equals(e.PropertyName, "AltVendorNo", StringComparison.OrdinalIgnoreCase))
            {
                    OnAltVendorNoChanged();
            }
            else if (string.Equals(e.PropertyName, "CribBin", StringComparison.OrdinalIgnoreCase))
            {
                OnCribBinChanged();
            }
        }

        /// <summary>
        /// Copies the vendor-related fields from the order's AltVendor record onto the order
        /// itself.
        /// </summary>
        private void OnAltVendorNoChanged()
        {
            CurrentOrder.SetVendorFields(CurrentOrder.AltVendor);
        }

        private void VendorOrItemChanged()
        {
            LoadAltVendorList(CurrentOrder);
        }

        /// <summary>
        /// For example, picking a crib bin whose station has OvrAltVendorNo 5 sets AltVendorNo to
        /// 5; a missing station, a null or 0 override, or an empty crib bin leaves AltVendorNo
        /// unchanged.
        /// </summary>
        private void OnCribBinChanged()
        {
            if (!string.IsNullOrEmpty(CurrentOrder.CribBin))
            {
                Data.STATION station = Data.STATION.Get(CurrentOrder.CribBin);
                if (station != null && station.OvrAltVendorNo.GetValueOrDefault() != 0)
                {
                    CurrentOrder.AltVendorNo = station.OvrAltVendorNo;
                }
            }
        }

		/// <summary>
		/// Users without the Inventory:Cost Information right get the cost editor protected before
		/// binding.
		/// </summary>
		protected override void PrebindControls()
		{
            if (!BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Cost Information"))
            {
                UI.Util.ControlHelper.ProtectEditField(this.costSpinEdit, true);
            }

			// The saved tab index is restored only when pending orders have custom fields, falling
			// back to page 0 if nothing was saved.
			if (BOL.ContextHelper.CustomFieldManager.HasCustomFields(typeof(Data.PendingOrder)))
			{
				tabbedControlGroup1.SelectedTabPageIndex = Data.Util.LocalSettingsCache.Get("Purchasing", "CostCenterTabIndex", 0);
			}

			// Subscribing to the parent page's refresh lets ppc_OnRefreshed clear the cached item
			// numbers so the lookups reload afterwards.
			PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>(this);
			if (ppc != null)
			{
                ppc.OnRefreshed += new EventHandler(ppc_OnRefreshed);
			}

			//Allow the WONo to be null
			this.wONoPopupGridEdit.UseNullForEmptyString = true;
		}

        /// <summary>
        /// After this, the force-reload checks compare an empty string with the current item
        /// number, so any order with a non-empty or null item number reloads its vendor and crib
        /// bin lists on the next open.
        /// </summary>
        private void ppc_OnRefreshed(object sender, EventArgs e)
		{
            this._lastItemNumberForCribBin = string.Empty;
            this._lastItemNumberForVendor = string.Empty;
		}

		/// <summary>
		/// Cached answer of AlternateSuppliersExistForItem; null until first queried, which
		/// CanChangeSupplier reads as false.
		/// </summary>
		private bool? _alternateSuppliers;
		private string _itemForAlternateSupplierCheck;
        /// <summary>
        /// Item number that the vendor lookup list was last loaded for, compared in
        /// vendorNumberPopupGridEdit_OnGetForceReload.
        /// </summary>
        private string _lastItemNumberForVendor;
        /// <summary>
        /// Item number that the crib bin lookup list was last loaded for, compared in
        /// cribBinPopupGridEdit_OnGetForceReload.
        /// </summary>
        private string _lastItemNumberForCribBin;

        /// <summary>
        /// True only while UpdateBindingSource runs, so editor value changes raised by rebinding do
        /// not recompute enabled states partway through; UpdateBindingSource does that itself at
        /// the end.
        /// </summary>
        private bool BindingSourceBeingUpdated
        {
            get;
            set;
        }
		protected override void UpdateBindingSource( BindingSource src )
		{
            // The finally block clears the flag on every path, including the early return and any
            // exception.
            try
            {
                BindingSourceBeingUpdated = true;

                // With no current order, a one-item list holding PendingOrder.Empty keeps the
                // bound editors with something to show while the whole control is disabled.
                if (src == null || src.Current == null)
                {
                    UnhookPendingOrder();

                    pendingOrderBindingSource.DataSource = new System.Collections.Generic.List<Data.PendingOrder>() { Data.PendingOrder.Empty };
                    Enabled = false;
                    return;
                }

                if (!Enabled)
                {
                    Enabled = true;
                }

                Data.PendingOrder pdata = (Data.PendingOrder)src.Current;
                // The data source is set before LoadAltVendorList because that call may set
                // AltVendorNo, and the hooked handler reads CurrentOrder, which must already be
                // this order.
                HookPendingOrder(pdata);
                this.customFieldsPanel1.DataSource = pdata;

                // now point to the new stuff
                pendingOrderBindingSource.DataSource = pdata;
                userFieldsControl1.DataSource = pdata;

                LoadAltVendorList(pdata);

                // initialize default type to purchase
                if (pdata.IsNew && pdata.IsPendingOrderType(Data.PendingOrderType.Types.Unspecified))
                {
                    pdata.PendingOrderType = (byte)Data.PendingOrderType.Types.Purchase;
                }

                // Runs after the alternate vendor list is loaded, since the blanket PO rule
                // depends on AltVendorList.
                CheckControlEnabledStates();
            }
            finally
            {
                BindingSourceBeingUpdated = false;
            }
		}

        /// <summary>
        /// Needs both a vendor and an item number; otherwise AltVendorNo is reset to 0 and the list
        /// is cleared. The current AltVendorNo is kept when it is non-zero and FindKey finds it in
        /// the new list. Otherwise the item's AltVendorNo is used if found, then the first entry's
        /// RecNumber, then 0. Example: AltVendorNo 0, item AltVendorNo 7, list holding 3 and 9
        /// gives 3.
        /// </summary>
        private void LoadAltVendorList(Data.PendingOrder orderData)
        {
            if (orderData != null)
            {
                if (!string.IsNullOrEmpty(orderData.VendorNumber) && !string.IsNullOrEmpty(orderData.ItemNumber))
                {
                    // Taken from the item record's AltVendorNo and stays 0 when the item object
                    // cannot be loaded.
                    int stationAltVendor = 0;
                    if (!string.IsNullOrEmpty(orderData.ItemNumber) && orderData.ItemObject != null)
                    {
                        stationAltVendor = orderData.ItemObject.AltVendorNo.GetValueOrDefault();
                    }
                    var newList = Data.AltVendor.GetAltVendorList( orderData.VendorNumber, orderData.ItemNumber, true, orderData.AltVendorNo.GetValueOrDefault(), stationAltVendor);
                    if (
                        (orderData.AltVendorNo.GetValueOrDefault() == 0) ||
                        (newList.FindKey(orderData.AltVendorNo) == null)
                        )
                    {
                        if (stationAltVendor != 0 && newList.FindKey(stationAltVendor) != null)
                        {
                            orderData.AltVendorNo = stationAltVendor;
                        }
                        else if (newList.Count > 0)
                        {
                            orderData.AltVendorNo = newList[0].RecNumber;
                        }
                        else
                        {
                            orderData.AltVendorNo = 0;
                        }
                    }
                    // The list is bound only after AltVendorNo has been settled, so the blanket PO
                    // lookup sees a value that is in the list or 0.
                    vAltVendorWithBlanketPOBindingSource.DataSource = newList;
                }
                else
                {
                    orderData.AltVendorNo = 0;
                    vAltVendorWithBlanketPOBindingSource.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Delete clears the crib bin only when the editor is editable; Plus opens the station
        /// property page only when the bin resolves to a station record.
        /// </summary>
        private void cribBinPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Data.PendingOrder pendingOrderData = CurrentOrder;
            if (pendingOrderData == null)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete && !cribBinPopupGridEdit.Properties.ReadOnly)
            {
                pendingOrderData.CribBin = null;
            }
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                if (!string.IsNullOrEmpty(pendingOrderData.CribBin) && pendingOrderData.BinObject != null)
                {
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey",
                              this,
                              new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.STATION), pendingOrderData.CribBin));
                }
            }
        }

        /// <summary>
        /// Plus opens the inventory property page for a resolvable item, and Delete clears an
        /// editable item number.
        /// </summary>
        private void itemNumberPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Data.PendingOrder pendingOrderData = CurrentOrder;
            if (pendingOrderData == null)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                if (!string.IsNullOrEmpty(pendingOrderData.ItemNumber) && pendingOrderData.ItemObject != null)
                {
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey",
                              this,
                              new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.INVENTRY), pendingOrderData.ItemNumber));
                }
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete && !itemNumberPopupGridEdit.Properties.ReadOnly)
            {
                pendingOrderData.ItemNumber = null;
                // Recomputed right away because clearing the item changes the vendor rule in
                // CheckControlEnabledStates.
                CheckControlEnabledStates();
                return;
            }

        }

        /// <summary>
        /// Only user-driven changes recompute the enabled states; changes raised while rebinding
        /// are skipped.
        /// </summary>
        private void itemNumberPopupGridEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!BindingSourceBeingUpdated)
            {
                CheckControlEnabledStates();
            }
        }

        /// <summary>
        /// With no order, no item object, or the same item as _itemForAlternateSupplierCheck, it
        /// returns the cached answer. Otherwise it queries whether alternate suppliers exist for
        /// the item and caches that.
        /// </summary>
        private bool CanChangeSupplier()
        {
            Data.PendingOrder item = CurrentOrder;
            if (item == null || string.Equals(item.ItemNumber, _itemForAlternateSupplierCheck) || item.ItemObject == null)
            {
                return _alternateSuppliers == true;
            }

            _alternateSuppliers = Data.VENDOR.AlternateSuppliersExistForItem( item.ItemNumber );
            return _alternateSuppliers == true;
        }

        /// <summary>
        /// Item number and work order are editable only on new orders. The vendor is locked when an
        /// item is set and it has no alternate suppliers. The blanket PO needs more than one
        /// alternate vendor entry, and the item detail fields, cost and crib bin follow the order's
        /// own CanChange flags.
        /// </summary>
        public void CheckControlEnabledStates()
		{
            Data.PendingOrder data = pendingOrderBindingSource.Current as Data.PendingOrder;

            ROControls.SetReadOnly(itemNumberPopupGridEdit, !data.IsNew);
            ROControls.SetReadOnly(this.vendorNumberPopupGridEdit, CanChangeSupplier() == false && !string.IsNullOrEmpty(data.ItemNumber));
            ROControls.SetReadOnly(this.blanketPOLookUpEdit, AltVendorList == null || AltVendorList.Count <= 1);

            bool itemFieldsChangeable = data.CanChangeItemFields;
            ROControls.SetReadOnly(this.vendorItemNumberTextEdit, !itemFieldsChangeable);
            ROControls.SetReadOnly(this.itemDescriptionTextEdit, !itemFieldsChangeable);
            ROControls.SetReadOnly(this.itemDescription2TextEdit, !itemFieldsChangeable);
            ROControls.SetReadOnly(this.costSpinEdit, !itemFieldsChangeable);

            ROControls.SetReadOnly( this.cribBinPopupGridEdit, !data.CanChangeCribBin );

            ROControls.SetReadOnly(this.wONoPopupGridEdit, !data.IsNew);
        }

        /// <summary>
        /// Delete clears an editable vendor, Plus opens the vendor property page, and Redo re-reads
        /// the item from the database to pick up a changed alternate vendor.
        /// </summary>
        private void supplierLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
            Data.PendingOrder item = CurrentOrder;
            if (item == null)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                if (!vendorNumberPopupGridEdit.Properties.ReadOnly)
                {
                    item.VendorNumber = null;
                }
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                if (!string.IsNullOrEmpty(item.VendorNumber) && item.VendorObject != null)
                {
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey",
                              this,
                              new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.VENDOR), item.VendorNumber));
                }
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
            {
                //Refresh the item, as its vendor number may have changed.
                Data.INVENTRY inv = item.ItemObject;
                if (inv != null)
                {
                    Data.INVENTRY.Refresh(inv);  //Force refresh from DB
                    // Read after the refresh so the comparison uses the database value, not the
                    // cached one.
                    int? newval = item.ItemObject.AltVendorNo;
                    int? oldval = item.AltVendorNo;
                    if (oldval != newval)
                    {
                        item.AltVendorNo = item.ItemObject.AltVendorNo;
                        
                        // HACK -- For some reason changing the PendingOrder.AltVendorNo does not cause
                        // the header title to update, so I've added this to force it.
                        PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>(this);
                        if (ppc != null)
                        {
                            ppc.SetLabelText(item);
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Work order choices are limited by the filter and parameters the order builds for itself.
        /// </summary>
        private void wONoPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
			Data.PendingOrder item = this.CurrentOrder;
            if (item == null)
                return;

			Csla.WORMapper.SQLFilterBuilder builder = item.GetWOFilterForReview();
			args.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(ValviVik.CribMaster.Data.WO), builder.GetFilterString(), string.Empty, (object[])builder.Parameters);        
		}

        /// <summary>
        /// Suppliers are filtered for the current item and its AltVendorNo; when there is no item
        /// object, an empty-string filter is passed instead.
        /// </summary>
        private void vendorNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
			Data.PendingOrder item = this.CurrentOrder;
            if (item == null)
                return;

            Csla.WORMapper.SQLFilterBuilder builder;

            Data.INVENTRY inv = item.ItemObject;
            if (inv != null)
            {
                builder = Data.VENDOR.GetSuppliersForItem(item.ItemNumber, inv.AltVendorNo.GetValueOrDefault(), true);
            }
            else
            {
                builder = (Csla.WORMapper.SQLFilterBuilder)string.Empty;
            }
			args.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(ValviVik.CribMaster.Data.VENDOR), builder.GetFilterString(), "VENDORNUMBER", (object[])builder.Parameters);
			// Recording the item number here lets the force-reload check skip requerying until the
			// item changes.
			_lastItemNumberForVendor = item.ItemNumber;
        }

        /// <summary>
        /// Without an item number the list is an empty array; otherwise it holds the stations whose
        /// Item matches the order's item number.
        /// </summary>
        private void cribBinPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            Data.PendingOrder item = this.CurrentOrder;
            if (item == null)
                return;

			if (string.IsNullOrEmpty(item.ItemNumber))
            {
				args.DataSource = new Data.STATION[0] { };
            }
            else
            {
				args.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(ValviVik.CribMaster.Data.STATION), "Item = {0}", string.Empty, item.ItemNumber);
            }
			_lastItemNumberForCribBin = item.ItemNumber;
        }

        /// <summary>
        /// Item choices come from the filter the order builds for review.
        /// </summary>
        private void itemNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            Data.PendingOrder item = this.CurrentOrder;
            if (item == null)
                return;

			Csla.WORMapper.SQLFilterBuilder builder = item.GetItemFilterForReview();
			args.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(ValviVik.CribMaster.Data.INVENTRY), builder.GetFilterString(), "ITEMNUMBER", (object[])builder.Parameters);        
		}

		/// <summary>
		/// Reloads when the item changed since the last vendor load; list loaded for item A with
		/// the order now on item B gives true, still on A gives false.
		/// </summary>
		private void vendorNumberPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
		{
            Data.PendingOrder item = this.CurrentOrder;
            if (item == null)
            {
                return;
            }
            args.Result = (!string.Equals(_lastItemNumberForVendor, item.ItemNumber));
		}

        /// <summary>
        /// Same rule as the vendor popup, using the item number cached when the crib bin list was
        /// last loaded.
        /// </summary>
        private void cribBinPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
			Data.PendingOrder item = this.CurrentOrder;
			if (item == null)
			{
				return;
			}
			args.Result = (!string.Equals(_lastItemNumberForCribBin, item.ItemNumber));
        }

		/// <summary>
		/// The cost button asks the order to recompute its own cost; with no current order nothing
		/// happens.
		/// </summary>
		private void costSpinEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			Data.PendingOrder item = this.CurrentOrder;
			if (item != null)
			{
				item.ComputeCost();
			}
		}

	}
}
