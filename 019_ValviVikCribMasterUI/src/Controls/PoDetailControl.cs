/*
 * Edits one purchase order line (PODETAIL) in a DevExpress form bound through
 * pODETAILBindingSource. UpdateBindingSource takes the outer source's current PODETAIL and binds
 * it. It subscribes to that object's property changes and loads the alternate-vendor/blanket PO
 * list, then sets which editors are read-only. A change to Item re-syncs item data, reloads that
 * list and recomputes the read-only states. The Plus button creates a new INVENTRY and watches its
 * Saved event, so the line can be switched to the new item once the user confirms. The selected
 * tab index is saved when the handle is destroyed and restored in PrebindControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Csla;
using Csla.Core;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;


namespace ValviVik.CribMaster.UI.Controls
{
	public partial class PoDetailControl : DelayedBindingControl
	{
		/// <summary>
		/// Instance id of the INVENTRY created through the Plus button; UpdateFromItem applies a
		/// saved item only when its id matches this one.
		/// </summary>
		private Guid _hookedItemId = Guid.Empty;
		private ReadOnlyControlCollection _controls;
		/// <summary>
		/// The single PODETAIL whose PropertyChanged is subscribed; HookPODetail always unhooks
		/// first, so at most one object is hooked.
		/// </summary>
		private PODETAIL _hookedPODetail;
		/// <summary>
		/// Item number the crib bin lookup was last loaded for;
		/// cribBinPopupGridEdit_OnGetForceReload compares it with the current Item.
		/// </summary>
		private string _lastItemNumberForCribBin;
		/// <summary>
		/// Filter behind the current blanket PO list; an equal filter skips the query, and null
		/// forces the next load.
		/// </summary>
		private SQLFilterBuilder _prevAltVendorFilter;

		public PoDetailControl()
		{
			// This call is required by the designer.
			InitializeComponent();

			// Added for Dev Ex Controls
			wONoPopupGridEdit.UseNullForEmptyString = true;
		}

		public PODETAIL CurrentOrder
		{
			// Null when the binding source has no current object or it is not a PODETAIL.
			get { return pODETAILBindingSource.Current as PODETAIL; }
		}

		private ReadOnlyControlCollection ROControls
		{
			get
			{
				if (_controls == null)
				{
					_controls = new ReadOnlyControlCollection();
				}
				return _controls;
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Unhooking here stops the order from calling into a control whose handle is gone; the
			// tab index is written under the keys PrebindControls reads back.
			UnhookPODetail();
			LocalSettingsCache.Write("Purchasing", "CostCenterTabIndex", this.tabbedControlGroup1.SelectedTabPageIndex);
			base.OnHandleDestroyed(e);
		}

		private void HookPODetail(PODETAIL p)
		{
			// Unhooking first means hooking the same object twice still leaves one subscription.
			UnhookPODetail();
			if (p != null)
			{
				p.PropertyChanged += _hookedPODetail_PropertyChanged;
				_hookedPODetail = p;
			}
		}

		private void UnhookPODetail()
		{
			if (_hookedPODetail != null)
			{
				_hookedPODetail.PropertyChanged -= _hookedPODetail_PropertyChanged;
				_hookedPODetail = null;
			}
		}

		void _hookedPODetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Names are matched case-insensitively; any other property change is ignored.
			if ("Item".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
			{
				OnItemChanged();
			}
			else if ("CribBin".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
			{
				OnCribBinChanged();
			}
		}

		private void OnCribBinChanged()
		{
		}

		private void OnItemChanged()
		{
			// Uses CurrentOrder rather than the sender, so it relies on the hooked object being
			// the bound one. The list and enabled states depend on Item and InventoryItem, so they
			// are refreshed after the sync.
			CurrentOrder.SyncItemData(
				BOL.Managers.EachOrderData.GetStationFilter(GetPurchaseAction(), CurrentOrder.Item, CurrentOrder.InventoryItem));
			LoadAltVendorList(this.CurrentOrder);
			CheckControlEnabledStates();
		}

		private void HookForAddNew(INVENTRY item)
		{
			_hookedItemId = item.GetInstanceId();
			item.Saved += item_Saved;
		}

		void item_Saved(object sender, SavedEventArgs e)
		{
			INVENTRY item = (INVENTRY)sender;
			// The handler removes itself on the first save; UpdateFromItem hooks the saved copy
			// again if the user accepts it.
			item.Saved -= item_Saved;
			if (item.IsDirty)
			{
				// IsDirty is read from the sender, the pre-save object, while the saved copy comes
				// from e.NewObject.
				UpdateFromItem((INVENTRY)e.NewObject, this.CurrentOrder);
			}
		}

		private void UpdateFromItem(INVENTRY item, PODETAIL CurrentOrder)
		{
			// All three must hold: same instance id, equal vendor numbers (ordinal, with null
			// equal to null), and a Yes answer to the prompt showing the item number.
			if (item.GetInstanceId() == _hookedItemId && string.Equals(item.VendorNumber, CurrentOrder.VendorNumber) &&
				WxMessageBox.Show(BOL.Properties.Resources.IDS_MSG_USEITEMFORTHISPO, MessageBoxButtons.YesNo, item.ItemNumber) == DialogResult.Yes)
			{
				// Compared as references; the old object is unhooked only if it is the hooked one,
				// because the saved replacement is hooked below.
				if ((object)CurrentOrder == _hookedPODetail)
				{
					UnhookPODetail();
				}

				// The parameter is reassigned to the refreshed and then the saved copy. The
				// saved copy is then bound and hooked in place of the old object.
				CurrentOrder = CurrentOrder.Refresh();
				CurrentOrder.Item = item.ItemNumber;
				CurrentOrder.CopyFromItem(item, true);
				CurrentOrder = CurrentOrder.Save();
				this.pODETAILBindingSource.DataSource = CurrentOrder;
				HookPODetail(CurrentOrder);
				// Hooks the saved item, so its id becomes the tracked id and a later save prompts
				// again.
				HookForAddNew(item);
			}
		}

		#region Overrides

		protected override void PrebindControls()
		{
			bool hasAccessForAdd = SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Add Item");
			// Without add rights the Plus button on the item editor is hidden, so a new item
			// cannot be started from here.
			if (!hasAccessForAdd)
			{
				ButtonEditHelper.ShowEditorButton(this.itemPopupGridEdit.Properties, DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, false);
			}
			bool hasAccessForCost = SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Cost Information");
			if (!hasAccessForCost)
			{
				ControlHelper.ProtectEditField(costButtonEdit, true);
			}

			//perform the following only when the purchase detail has custom field(s)
			if (BOL.ContextHelper.CustomFieldManager.HasCustomFields(typeof(PODETAIL)))
				this.tabbedControlGroup1.SelectedTabPageIndex = LocalSettingsCache.Get("Purchasing", "CostCenterTabIndex", 0);

			// Shows the editor's NullText whenever the selected value yields empty display text.
			blanketPOLookUpEdit.CustomDisplayText += blanketPOLookUpEdit_CustomDisplayText;
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			if (src.Current is PODETAIL)
			{
				this.pODETAILBindingSource.DataSource = src.Current;
				// If the item field is null then it is impossible to link INVENTRY to PODETAIL
				this.examineButton.Enabled = this.CurrentOrder.InventoryItem != null;
				this.readOnlyExtenderControl1.ResetControlAuthorization();
				HookPODetail(this.CurrentOrder);
				// ReqDetNo null or 0 hides the request detail field; 42 shows it.
				// reqDetNoButtonEdit_ButtonClick applies the same nonzero check.
				this.layoutControlItem24.Visibility = CurrentOrder.ReqDetNo.GetValueOrDefault() == 0 ?
					DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				LoadAltVendorList(this.CurrentOrder);
				CheckControlEnabledStates();
			}
		}

		private PurchaseActionType GetPurchaseAction()
		{
			// Purchase and any unlisted PO type give Sourcing; Repair gives WO. CurrentOrder and
			// its PO must be non-null.
			PurchaseActionType pat = PurchaseActionType.Sourcing;
			if (CurrentOrder.PO.IsPOType(PoType.Types.Purchase))
			{
				pat = PurchaseActionType.Sourcing;
			}
			else if (CurrentOrder.PO.IsPOType(PoType.Types.Repair))
			{
				pat = PurchaseActionType.WO;
			}
			return pat;
		}

		#endregion Overrides

		public void CheckControlEnabledStates()
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				// Item can be chosen only on a new order in an editable control. Crib bin is
				// read-only without an INVENTRY, and Plus is enabled only while Item is empty.
				bool isROBindable = this.IsReadOnly || !order.IsNew;
				ROControls.SetReadOnly(itemPopupGridEdit, isROBindable);
				ROControls.SetReadOnly(cribBinPopupGridEdit, IsReadOnly || order.InventoryItem == null);
				ButtonEditHelper.EnableEditorButton(itemPopupGridEdit.Properties, ButtonPredefines.Plus, string.IsNullOrEmpty(order.Item));
				int count = 0;
				IList additionalPOs = blanketPOLookUpEdit.Properties.DataSource as IList;
				if (additionalPOs != null)
				{
					count = additionalPOs.Count;
				}
				// A blanket PO list of 0 or 1 entries leaves nothing to choose, so the lookup is
				// read-only; a null DataSource counts as 0.
				ROControls.SetReadOnly(blanketPOLookUpEdit, isROBindable || count <= 1);
			}
		}

		#region UI Event Handlers

		private void cribBinLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				// Delete clears the crib bin only when the editor is editable; Glyph opens the
				// station page only for a bin that exists.
				if ((e.Button.Kind == ButtonPredefines.Delete) && !this.cribBinPopupGridEdit.Properties.ReadOnly)
				{
					order.CribBin = null;
				}
				else if ((e.Button.Kind == ButtonPredefines.Glyph) && !string.IsNullOrEmpty(order.CribBin)
					&& STATION.Exists(order.CribBin))
				{
					Dispatcher.ExecuteCommand(
						"PropertyPageByKey",
						this,
						new PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), order.CribBin));
				}
			}
		}

		private void examineButton_Click(object sender, EventArgs e)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				INVENTRY item = order.InventoryItem;
				if (item != null)
				{
					Dispatcher.ExecuteCommand("ExamineItem", sender, item);
				}
			}
		}

		private void itemPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				PO po = order.PO;

				args.DataSource = BOL.Util.ObjectListFactory.GetLookupList(typeof(INVENTRY), po.GetItemFilter());
			}
		}

		private void cribBinPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				// The station list uses the same filter that OnItemChanged passes to SyncItemData.
				args.DataSource = BOL.Util.ObjectListFactory.GetLookupList(typeof(STATION),
					BOL.Managers.EachOrderData.GetStationFilter(GetPurchaseAction(), order.Item, order.InventoryItem));
				_lastItemNumberForCribBin = order.Item;
			}
		}

		private void cribBinPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				// Loaded for item "A" while the order now has "B" gives true and forces a reload;
				// with no order, Result is left unchanged.
				args.Result = !string.Equals(_lastItemNumberForCribBin, order.Item);
			}
		}

		private void vendorNumberButtonEdit_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			PODETAIL order = CurrentOrder;
			if (order != null && e.Button.Kind == ButtonPredefines.Glyph)
			{
				Dispatcher.ExecuteCommand(
					"PropertyPageByKey",
					this,
					new PropertyPageViewByKeyCommand.CommandArgs(typeof(VENDOR), order.VendorNumber));
			}
		}

		private void itemPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				if (e.Button.Kind == ButtonPredefines.Glyph)
				{
					if (!string.IsNullOrEmpty(order.Item))
					{
						Dispatcher.ExecuteCommand(
							"PropertyPageByKey",
							this,
							new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), order.Item));
					}
				}
				else if (e.Button.Kind == ButtonPredefines.Plus)
				{
					// Validation lets editor values not yet committed reach the order before the
					// new item is copied from it.
					this.ValidateChildren();
					INVENTRY itemData = PODETAIL.CreateInventoryItem(order);
					HookForAddNew(itemData);
					// SuspendAutoSave is set only while the property page command runs inside this
					// using block.
					using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
					{
						Dispatcher.ExecuteCommand("PropertyPage", this, itemData);
					}
				}
			}
		}

		private void costButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			PODETAIL order = CurrentOrder;
			if (order != null)
			{
				order.ComputeCost();
			}
		}

		private void wONoPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
		{
			args.DataSource = ObjectListFactory.GetLookupList(typeof(WO), "NOT WO.WOSTATUSNO={0}", string.Empty, 5);
		}
		
		private void reqDetNoButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			PODETAIL order = CurrentOrder;
			// Opens the request detail only for a nonzero ReqDetNo and the Glyph button.
			if (order != null && order.ReqDetNo.GetValueOrDefault() != 0 && e.Button.Kind == ButtonPredefines.Glyph)
			{
				Dispatcher.ExecuteCommand(
					"PropertyPageByKey",
					this,
					new PropertyPageViewByKeyCommand.CommandArgs(typeof(RequestDetail), order.ReqDetNo));
			}
		}

		private void LoadAltVendorList(PODETAIL orderData)
		{
			if (orderData != null)
			{
				//determine alt vendor filter
				if (!string.IsNullOrEmpty(orderData.VendorNumber) && !string.IsNullOrEmpty(orderData.Item))
				{
					SQLFilterBuilder filter;
					int itemAltVendorNo = 0;
					// A new order builds a filter from vendor, item, its own and the item's alt
					// vendor numbers. An existing order with an alt vendor filters to that record,
					// and one without clears the list and the cached filter.
					if (orderData.IsNew)
					{
						if (!string.IsNullOrEmpty(orderData.Item) && (orderData.InventoryItem != null))
						{
							itemAltVendorNo = orderData.InventoryItem.AltVendorNo.GetValueOrDefault();
						}
						filter = AltVendor.GetAltVendorListFilter(orderData.VendorNumber, orderData.Item, false, orderData.AltVendorNo.GetValueOrDefault(), itemAltVendorNo);
					}
					else if (orderData.AltVendorNo.GetValueOrDefault() != 0)
					{
						filter = new SQLFilterBuilder();
						filter.AppendFormat("RECNUMBER={0}", orderData.AltVendorNo);
					}
					else
					{
						blanketPOLookUpEdit.Properties.DataSource = null;
						_prevAltVendorFilter = null;
						return;
					}

					// The query runs only when the filter differs from the cached one, so repeated
					// Item or binding events with the same data reuse the list.
					if (!filter.Equals(_prevAltVendorFilter))
					{
						//setup the lookup datasource
						WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> list = VAltVendorWithBlanketPO.GetReadOnlyList(filter.GetFilterString(), "BLANKETNUMBER, RECNUMBER", filter.Parameters);
						blanketPOLookUpEdit.Properties.DataSource = list;
						_prevAltVendorFilter = filter;

						//verify the alt-vendor still exists, renove it if it doesn't or attach the corresponding object
						if (orderData.AltVendorNo.GetValueOrDefault() == 0 || list.FindKey(orderData.AltVendorNo) == null)
						{
							VAltVendorWithBlanketPO item;

							//try to find default
							if (itemAltVendorNo != 0 && ((item = list.FindKey(itemAltVendorNo)) != null))
							{
								//default exists, set it
								orderData.VAltVendorObject = item;
							}
							else if (list.Count > 0)
							{
								//first one is the default
								orderData.VAltVendorObject = list[0];
							}
							else
							{
								orderData.VAltVendorObject = null;
							}
						}
					}
				}
				else
				{
					// Without both a vendor and an item there is no filter. The cached filter is
					// cleared, so re-selecting the same pair reloads the list.
					blanketPOLookUpEdit.Properties.DataSource = null;
					_prevAltVendorFilter = null;
				}
			}
		}

		void blanketPOLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// Without this, an empty display text would show blank instead of the NullText prompt.
			if (string.IsNullOrEmpty(e.DisplayText))
			{
				e.DisplayText = blanketPOLookUpEdit.Properties.NullText;
			}
		}

		#endregion UI Event Handlers
	}
}
