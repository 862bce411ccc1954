/*
 * Serves as the property page editor for one serialized item record (ItemSerial).
 * UpdateBindingSource binds the current record, fetches its StatusSetter, subscribes to the
 * record's PropertyChanged and fills the status and reason-code lists. Status, reason code,
 * sequence and crib bin editors write into that setter rather than into the record. For the chosen
 * status, the flags of the status transition decide whether the crib bin is enabled, cleared,
 * restored from _savedCribBin or looked up as a default. PrebindControls must run first, because
 * it hooks the parent page's AddingNew and OnSave events and the Validated handlers that the bin
 * and reason-code logic rely on.
 */
namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls {
	using System;
	using ValviVik.CribMaster.BOL;
	using Csla.WORMapper;
	using ValviVik.CribMaster.Data;
	using ValviVik.CribMaster.BOL.WxUser;
	using System.Collections.Generic;
	using static ValviVik.CribMaster.BOL.Managers.KitManager;
	using ValviVik.CribMaster.BOL.Managers;
	using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
	using ValviVik.CribMaster.Data.Util;
	using DevExpress.XtraEditors.Controls;
	using Csla;
	using ValviVik.CribMaster.UI.Controls;
	using ValviVik.CribMaster.UI.Util;
	using ValviVik.CribMaster.UI.Forms;

	public class SerialInformation : PropertyPageWithProtectedKeyControl {
		/// <summary>
		/// Last object passed to the parent's OnSave; parent_AddingNew reads it to start the next
		/// new record with the same item.
		/// </summary>
		object _prev;
		/// <summary>
		/// Item number that _binList was loaded for. It starts empty, so the first record with a
		/// non-empty item number forces a reload.
		/// </summary>
		string _lastbinListItemNumber = string.Empty;
		/// <summary>
		/// Crib bin the record held when it was bound. CheckRestoreCribBin puts it back into the
		/// setter when a status allows a bin. It is emptied when the item changes, when the Delete
		/// button is used, or when a different bin is picked.
		/// </summary>
		string _savedCribBin = string.Empty;
		/// <summary>
		/// Setter taken from the current record; statusSetterBindingSource points at it, and every
		/// status and bin decision in this class reads or writes it.
		/// </summary>
		SerialItemManager.StatusSetter _setter;
		/// <summary>
		/// Cached bin rows for the crib bin popup; setting it to null makes LoadBinList query
		/// again.
		/// </summary>
		IList<STATION> _binList;
		/// <summary>
		/// Record whose PropertyChanged is subscribed, kept so the handler can be removed before
		/// another record is hooked or when the handle is destroyed.
		/// </summary>
		ItemSerial _hookedItemSerial;
		/// <summary>
		/// True only while StatusChangeForm is open; it makes LoadDefaultCribBin return false
		/// without any lookup.
		/// </summary>
		bool _defaultBinLockout;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource itemSerialBindingSource;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.CheckEdit lockedCheckEdit;
		private DevExpress.XtraEditors.TextEdit manufacturerTextEdit;
		private DevExpress.XtraEditors.TextEdit serialNumberTextEdit;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraEditors.DateEdit dateInServiceDateEdit;
		private DevExpress.XtraEditors.DateEdit statusDateDateEdit;
		private DevExpress.XtraEditors.TextEdit altScanCodeTextEdit;
		private DevExpress.XtraEditors.TextEdit mfrNumberTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraEditors.DateEdit expirationDateDateEdit;
		private DevExpress.XtraEditors.DateEdit dateLastIssueDateEdit;
		private DevExpress.XtraEditors.TextEdit runUnitsTextEdit;
		private DevExpress.XtraEditors.SpinEdit sequenceSpinEdit;
		private DevExpress.XtraEditors.DateEdit dateLastCountDateEdit;
		private DevExpress.XtraEditors.TextEdit statusReasonCodeTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private CustomFieldsPanel customFieldsPanel1;
		private DevExpress.XtraEditors.MemoEdit commentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraEditors.TextEdit serialIDEmployeeTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraEditors.TextEdit serialIdTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private System.Windows.Forms.BindingSource statusReasonCodeBindingSource;
		private PopupGridEdit itemNumberPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraEditors.ButtonEdit repairCalCycleButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraEditors.ButtonEdit parentIDButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private NullableTextEdit itemSerialCostNullableTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
		private DevExpress.XtraEditors.LookUpEdit statusLookUpEdit;
		private System.Windows.Forms.BindingSource statusSetterBindingSource;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
		private DevExpress.XtraEditors.LookUpEdit statusReasonCodeLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private PopupGridEdit cribBinPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private System.Windows.Forms.BindingSource statusBindingSource;

		public SerialInformation() : base() {
			InitializeComponent();
		}

		/// <summary>
		/// Null when the binding source is empty or its current object is not an ItemSerial.
		/// </summary>
		private ItemSerial CurrentItemSerial { get { return this.itemSerialBindingSource.Current as ItemSerial; } }

		protected override void PrebindControls() {
			// Caps the sequence spinner at 32767, the Int16 maximum.
			sequenceSpinEdit.Properties.MaxValue = Int16.MaxValue;
			#region Check and Protect Fields

			// Cost
			if (!SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Cost Information"))
				ControlHelper.ProtectEditField(this.itemSerialCostNullableTextEdit, true);
			// Cycle Counting --- Date Last Count
            this.dateLastCountDateEdit.Properties.ReadOnly = !SecurityManager.Global.CurrentUserHasAccessTo("Cycle Counting:Count Bins");

			#endregion

            // Events are hooked only when a parent PropertyPageControl is found, so without one
            // there is no save memory, no new-record seeding and no Validated handling.
            PropertyPageControl parent = ControlFactory.FindParentControl<PropertyPageControl>(this);
            if (parent != null) {
                parent.AddingNew += parent_AddingNew;
                parent.OnSave += parent_OnSave;
                statusLookUpEdit.Validated += statusLookUpEdit_Validated;
                cribBinPopupGridEdit.Validated += cribBinPopupGridEdit_Validated;
            }
			KeyField = serialIdTextEdit.Properties;
		}

		void parent_OnSave(object sender, Controls.PropertyPageControl.SaveEventArgs args) {
			// Object.Equals keeps the stored reference when the saved object equals the one
			// already held.
			if (!Object.Equals(_prev, args.CurrentObject))
				_prev = args.CurrentObject;
		}

		void parent_AddingNew(object sender, Controls.PropertyPageControl.AddingNewEventArgs args) {
			// Only a saved record that is still new and has an Item seeds the new object;
			// otherwise args.NewObject is left as the caller set it.
			if (_prev != null) {
				var newObject = _prev as ItemSerial;
				if (newObject != null && newObject.IsNew && newObject.Item != null)
					args.NewObject = ItemSerial.CreateFromItem(newObject.Item);
			}
		}
		/// <summary>
		/// Order matters. The DataSource must be set before GetStatusSetter, which reads
		/// itemSerialBindingSource.Current. _setter must be set before CheckItemNumber and
		/// BindStatusSetter, which read it. A null record only clears the binding and leaves the
		/// earlier hook in place.
		/// </summary>
		protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src) {
			ItemSerial item = src.Current as ItemSerial;
			this.itemSerialBindingSource.DataSource = item;

			if (null != item) {
				// The lock checkbox is enabled only for a kit item that is a certified system, and
				// only when the user also holds the lock/unlock permission.
				bool itemIsLockableKit = (null != item.Item) && item.Item.IsCertifiedSystem && item.Item.IsItemType(ItemTypes.Kit);
				lockedCheckEdit.Enabled = itemIsLockableKit && SecurityManager.Global.CurrentUserHasAccessTo("Kit:Lock/Unlock Assembly");

				this._savedCribBin = item.CribBin;
				ShowOrHideExpirationDateRecalcButton();
				this._setter = GetStatusSetter();
				HookItemSerial(item);
				CheckItemNumber(item);
				BindStatusSetter(item);

				// The bin list for a different item is stale, so the popup is told to reload;
				// LoadBinList fetches the rows when the popup asks for data.
				if (!String.Equals(item.ItemNumber, _lastbinListItemNumber))
					cribBinPopupGridEdit.ForceReload();
			}
		}

		/// <summary>
		/// Reason codes come from the record's current SerialStatus. The dropdown row count equals
		/// the number of available statuses, so with 5 statuses all 5 rows show without scrolling.
		/// </summary>
		void BindStatusSetter(ItemSerial itemSerial) {
			// Bind the controls

			statusSetterBindingSource.DataSource = _setter;

			// Load the ReasonCodes
			SerialStatus serialStatus = itemSerial.SerialStatus;
			statusReasonCodeBindingSource.DataSource = serialStatus.StatusReasonCodes;

			// Load the List of enabled statuses
			List<Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair> available = itemSerial.AvailableStatusNameValueList(false);
			statusBindingSource.DataSource = available;
			statusLookUpEdit.Properties.DropDownRows = available.Count;
		}

		protected override bool CheckAndSetError(System.Windows.Forms.Control control, Csla.Core.BusinessBase obj, string property) {
			bool ret = base.CheckAndSetError(control, obj, property);
			// When the base check returns false for Status, it is repeated for TransReasonCode on
			// the same control, so that property's result is reported on the status editor.
			if (!ret && property == "Status") // try the status reason code
				ret = base.CheckAndSetError(control, obj, "TransReasonCode");
			return ret;
		}

		public override void SetReadOnly(bool bReadOnly) {
			base.SetReadOnly(bReadOnly);
			// Per-record permissions are applied only when the page ends up editable; a read-only
			// page keeps the base settings.
			if (!IsReadOnly)
				CheckPerSerialIDPermissions();
		}

		#region Permission Helper

		void CheckPerSerialIDPermissions() {
			if (_hookedItemSerial != null) {
				// Alt Scan Code
				bool readOnlyAltCodeState = false;
				bool readOnlyItemNumberState = false;
				// Tool items build permission names from their category, so category "X" checks
				// "X:Edit Alt Scan Code" and "X:Reassign Item Number". Every other item type uses
				// the Gauge alt-code permission, and its reassign flag is simply true.
				if (_hookedItemSerial.IsItemType(ItemTypes.TOOL)) {
					string category = _hookedItemSerial.GetPermissionCategory();
					readOnlyAltCodeState = SecurityManager.Global.CurrentUserHasAccessTo(String.Format("{0}:Edit Alt Scan Code", category));
					readOnlyItemNumberState = SecurityManager.Global.CurrentUserHasAccessTo(String.Format("{0}:Reassign Item Number", category));
				} else {
					readOnlyAltCodeState = SecurityManager.Global.CurrentUserHasAccessTo("Gauge:Edit Alt Scan Code");
					readOnlyItemNumberState = true;
				}

                altScanCodeTextEdit.Properties.ReadOnly = !readOnlyAltCodeState;

				// Item Number
				var disabledState = !_hookedItemSerial.IsStatus(GaugeStatuses.Available) || !readOnlyItemNumberState;
                itemNumberPopupGridEdit.Properties.ReadOnly = disabledState;

				// Other things
				bool readWrite = SecurityManager.Global.CurrentUserHasAccessToCrib(((ICribContext)_hookedItemSerial).GetCrib());

                statusLookUpEdit.Properties.ReadOnly = !readWrite;
                statusLookUpEdit.Properties.ReadOnly = !readWrite;
			}
		}

		#endregion

		private void CheckItemNumber(ItemSerial itemSerial) {
			// Without an Item there is nothing to validate status or bin against, so both editors
			// are disabled and the bin rules are skipped.
			if (itemSerial.Item == null) { // Disable Status & Bin
				statusLookUpEdit.Enabled = false;
				this.cribBinPopupGridEdit.Enabled = false;
                return;
			}

            statusLookUpEdit.Enabled = true;
			CheckEnableCribBin(_setter.Status);
		}

		SerialItemManager.StatusSetter GetStatusSetter() {
			// Requires the current binding object to be an ItemSerial; otherwise the as-cast
			// yields null and the member call fails.
			return (SerialItemManager.StatusSetter)(this.itemSerialBindingSource.Current as ItemSerial).GetStatusSetter();
		}

		protected override void OnHandleDestroyed(EventArgs e) {
			// Removes the PropertyChanged handler so the record no longer holds a delegate
			// pointing at this control.
			UnhookItemSerial();
			base.OnHandleDestroyed(e);
		}
		#region _hookedItemSerial
		private void HookItemSerial(ItemSerial p) {
			// Unhooking first keeps at most one record subscribed. A null argument leaves nothing
			// hooked.
			UnhookItemSerial();
			if (p != null) {
				p.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_hookedItemSerial_PropertyChanged);
				_hookedItemSerial = p;
			}
		}

		private void UnhookItemSerial() {
			if (_hookedItemSerial != null) {
				// A new delegate instance still removes the earlier one, because delegates compare
				// equal by target and method.
				_hookedItemSerial.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_hookedItemSerial_PropertyChanged);
				_hookedItemSerial = null;
			}
		}

		private void _hookedItemSerial_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			// Property names match case-insensitively. Changes to other properties are ignored.
			if ("ItemNumber".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase)) {
				OnItemChanged();
			} else if ("StatusSetter".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase)) {
				OnStatusSetterChanged();
			}
		}

		void OnStatusSetterChanged() {
			// Follows the same sequence as UpdateBindingSource: refetch the setter, then recheck
			// enablement, then rebind.
			ItemSerial item = (ItemSerial)this.itemSerialBindingSource.DataSource;
			this._setter = GetStatusSetter();
			CheckItemNumber(item);
			BindStatusSetter(item);
		}

		void OnItemChanged() {
			// The saved bin belonged to the old item, so it is dropped before the popup reloads
			// and a default bin is sought.
			this._savedCribBin = string.Empty;
			this.cribBinPopupGridEdit.ForceReload();
			CheckItemNumber(this._hookedItemSerial);
			SetDefaultCribBin();
		}

		public void SetDefaultCribBin() {
			// Acts only on new records whose setter status is Available or CribBin. Once a default
			// bin is found, it is written to the setter and the status becomes CribBin. Without an
			// item or a default bin, the status becomes Available and the bin is null. Existing
			// records are never touched.
			if (_setter != null) {
				if (_hookedItemSerial.IsNew) {
					if (_setter.Status == GaugeStatuses.Available || _setter.Status == GaugeStatuses.CribBin) {
						if (!String.IsNullOrEmpty(_hookedItemSerial.ItemNumber) && _hookedItemSerial.Item != null) {
							if (LoadDefaultCribBin())
								_setter.Status = GaugeStatuses.CribBin;
							else {
								_setter.Status = GaugeStatuses.Available;
								_setter.CribBin = null;
							}
						} else {
							_setter.Status = GaugeStatuses.Available;
							_setter.CribBin = null;
						}
					}
				}
			}
		}
		#endregion

		protected void ShowOrHideExpirationDateRecalcButton() {
			ItemSerial item = this.CurrentItemSerial;
			if (item != null) {
				if (item.IsItemType(ItemTypes.Kit) == true) {
					// Index 1 is the Redo "Recalculate Expiration Date" button added in
					// InitializeComponent, so it shows only for kits. A null record leaves
					// visibility unchanged.
					this.expirationDateDateEdit.Properties.Buttons[1].Visible = true;
				} else {
					this.expirationDateDateEdit.Properties.Buttons[1].Visible = false;
				}
			}
		}

		private void repairCalCycleButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			ItemSerial serial = this.itemSerialBindingSource.DataSource as ItemSerial;
			if (serial != null) {
				// The recalculated cycle is cast to short to fit RepairCalCycle, and the editor
				// bound to it then shows the new value.
				serial.RepairCalCycle = (short)serial.RecalculateRepairCycle();
			}
		}

		private void expirationDateDateEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			ItemSerial serial = this.itemSerialBindingSource.DataSource as ItemSerial;
			// Loads the kit bill of materials for this serial's item number and serial ID. The
			// recalculated expiration, which may be null, replaces the record's date.
			KitBOM criteria = KitBOM.Get(new KitBOM.Criteria(serial.ItemNumber, string.Empty, 1, serial.SerialID));
			DateTime? RecalculatedExpirationDate = criteria.GetRecalculatedKitExpirationDate(serial.ItemNumber, serial.SerialID);
			serial.ExpirationDate = RecalculatedExpirationDate;
		}

		private void statusLookUpEdit_EditValueChanged(object sender, EventArgs e) {
			// Values that are not a GaugeStatuses, such as null after clearing, are ignored. The
			// setter gets the status first because CheckEnableCribBin compares its Status with
			// PreviousStatus. Enablement is decided before the restore because CheckRestoreCribBin
			// exits when the bin editor is disabled.
			if (statusLookUpEdit.EditValue is GaugeStatuses) {
				GaugeStatuses value = (GaugeStatuses)statusLookUpEdit.EditValue;
				this._setter.Status = value;
				LoadReasonCodeList(value);
				CheckEnableCribBin(value);
				CheckRestoreCribBin(value);
			}
		}

		private void statusLookUpEdit_Validated(object sender, EventArgs e) {
			// If we have reason code available, prepopulate it
			System.Collections.IList list = statusReasonCodeLookUpEdit.Properties.DataSource as System.Collections.IList;
			// A single reason code is filled in automatically; with none or several, the choice is
			// left to the user.
			if (list != null && list.Count == 1)
				_setter.StatusReasonCode = ((StatusReasonCodeExt)list[0]).StatusReasonCode;
		}

		private void cribBinPopupGridEdit_Validated(object sender, EventArgs e) {
			if (!String.IsNullOrEmpty(_setter.CribBin) && !_setter.CribBin.Equals(_savedCribBin))
				this._savedCribBin = string.Empty; // We could load a default here, or we could wait for the user to move focus away from the field.
		}

		private void CheckEnableCribBin(GaugeStatuses nStatus) {
			SerialStatusTransition sst = SerialStatusTransition.GetNullStatusTransition(nStatus);

            // The bin editor is editable only when IsFlagSet is false for the
            // BIN_CLEAR|BIN_LOCKOUT mask and the user has access to the record's crib.
            cribBinPopupGridEdit.Enabled = !sst.IsFlagSet(SerialStatusTransitionFlags.BIN_CLEAR | SerialStatusTransitionFlags.BIN_LOCKOUT) && SecurityManager.Global.CurrentUserHasAccessToCrib(CurrentItemSerial.GetCrib());

			if (sst.IsFlagSet(SerialStatusTransitionFlags.BIN_CLEAR)) { // must clear

				// A real status change clears the bin and marks BIN_CLEAR on the setter. If the
				// status equals PreviousStatus, the record's stored bin is put back and the flag
				// is removed.
				if (this._setter.PreviousStatus != this._setter.Status && sst.IsFlagSet(SerialStatusTransitionFlags.BIN_CLEAR)) {
					this._setter.CribBin = null; // Clear
					this._setter.Flags |= SerialStatusTransitionFlags.BIN_CLEAR;
				} else {
					this._setter.CribBin = this.CurrentItemSerial.CribBin;
					this._setter.Flags &= ~SerialStatusTransitionFlags.BIN_CLEAR;
				}
			} else if (sst.IsFlagSet(SerialStatusTransitionFlags.BIN_REQUIRED) && String.IsNullOrEmpty(this._setter.CribBin)) { // Must exist

				// For a status that needs a bin while the setter has none, the record's own bin is
				// preferred and a default lookup is the fallback.
				if (!String.IsNullOrEmpty(this.CurrentItemSerial.CribBin)) {
					this._setter.CribBin = this.CurrentItemSerial.CribBin; // Restore
				} else {
					LoadDefaultCribBin(); // Load
				}
			}
		}

		private void CheckRestoreCribBin(GaugeStatuses nStatus) {
			// Each guard returns early, so the saved bin comes back only when the editor is
			// enabled, the setter bin is empty, the status does not demand clearing and a saved
			// bin exists.
			if (this.cribBinPopupGridEdit.Enabled == false)
				return;
			if (this._setter.CribBin != null && this._setter.CribBin.Length > 0)
				return;
			if (SerialStatusTransition.GetNullStatusTransition(nStatus).IsFlagSet(SerialStatusTransitionFlags.BIN_CLEAR)) // Must clear bin
				return;
			if (!String.IsNullOrEmpty(this._savedCribBin))
				this._setter.CribBin = this._savedCribBin;
		}

		private bool LoadDefaultCribBin() {
			string cribBin;
			// Looks up a bin in the current crib for the hooked item. On success the bin goes into
			// the setter; on failure the setter is left unchanged.
			if (_defaultBinLockout == false && BinLocator.GetCribBinInArea(out cribBin, Crib.CurrentCribNo, this._hookedItemSerial.ItemNumber, false)) {
				this._setter.CribBin = cribBin;
				return true;
			}
			return false;
		}

		private void LoadBinList() {
			// Queries again only when the cache is empty or the hooked item number has changed;
			// otherwise the cached rows are reused.
			if (_binList == null || !String.Equals(_lastbinListItemNumber, _hookedItemSerial.ItemNumber)) {
				_binList = STATION.GetReadOnlyList("ITEM={0}", "CRIBBIN", _hookedItemSerial.ItemNumber);
				_lastbinListItemNumber = _hookedItemSerial.ItemNumber;
			}
		}

		private void LoadReasonCodeList(GaugeStatuses nStatus) {
			// Reason codes come from the status cache keyed by the status's integer value. The
			// reason editor is read-only when that list is empty or when status itself cannot be
			// edited.
			SerialStatus setter = SerialStatus.SerialStatusCache.ReadCache((int)nStatus);

			statusReasonCodeLookUpEdit.Properties.DataSource = setter.StatusReasonCodes;
            statusReasonCodeLookUpEdit.Properties.ReadOnly = setter.StatusReasonCodes.Count == 0 || statusLookUpEdit.Properties.ReadOnly;
		}

		private void cribBinPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args) {
			this.LoadBinList();
			args.DataSource = this._binList;
		}

		private void cribBinPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			// Right opens the bin's property page and Plus opens the create dialog. Delete clears
			// both the saved bin and the setter bin, then resets to Available any status whose
			// transition requires a bin.
			if (e.Button.Kind == ButtonPredefines.Right) {
				this.ShowBinProperties();
				return;
			} else if (e.Button.Kind == ButtonPredefines.Delete) {
				this._savedCribBin = string.Empty;
				this._setter.CribBin = string.Empty;
				if (SerialStatusTransition.GetNullStatusTransition(this._setter.Status).IsFlagSet(SerialStatusTransitionFlags.BIN_REQUIRED))
					this._setter.Status = GaugeStatuses.Available;
			} else if (e.Button.Kind == ButtonPredefines.Plus) {
				this.ShowCreateBinDialog();
				return;
			}
		}

		private void ShowCreateBinDialog() {
			ItemSerial currentSerial = this.CurrentItemSerial;
			if (currentSerial != null) {
				SerialItemManager.StatusSetter setter = currentSerial.StatusSetter as SerialItemManager.StatusSetter;
				if (setter != null) {
					int cribNo;
					// A new bin defaults to the crib of the setter's current bin, or the current
					// crib when none is set. The record's Item must be non-null here.
					if (!string.IsNullOrEmpty(setter.CribBin))
						cribNo = STATION.CribOf(setter.CribBin);
					else
						cribNo = Crib.CurrentCribNo;

					STATION st = STATION.Create();
					st.Crib = (Int16)cribNo;
					st.Item = currentSerial.Item.ItemNumber;

					Forms.BinInfoForm binInfo = new Forms.BinInfoForm();
					using (binInfo) {
						binInfo.Station = st;
						// After OK the new bin is assigned and the cache is discarded, so the
						// reloaded popup lists it.
						if (binInfo.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
							this._setter.CribBin = binInfo.Station.CribBin;
							this._binList = null;
							this.cribBinPopupGridEdit.ForceReload();
						}
					}
				}
			}
		}

		private void ShowBinProperties() {
            // Opens the STATION property page keyed by the bin text shown in the editor.
            Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this, new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), this.cribBinPopupGridEdit.DisplayText));
		}

		private void itemNumberPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			// Opens the inventory item's property page keyed by the displayed item number.
			if (e.Button.Kind == ButtonPredefines.Right) {
                Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this, new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), this.itemNumberPopupGridEdit.DisplayText));
            }
		}

		private void parentIDButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			// Opens the parent serial's property page keyed by ParentID.
			if (e.Button.Kind == ButtonPredefines.Right)
                Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this, new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), this.parentIDButtonEdit.EditValue));
		}

		private void statusLookUpEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
			if (e.Button.Kind == ButtonPredefines.Ellipsis) {
				// Edits a freshly fetched setter inside BeginEdit. Only a Yes result applies the
				// changes; any other result cancels them. The finally block clears the lockout
				// even if the dialog throws.
				SerialItemManager.StatusSetter setter = this.GetStatusSetter();
				setter.BeginEdit();

				StatusChangeForm form = new StatusChangeForm(setter);
				try {
					this._defaultBinLockout = true;
					if (form.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
						setter.ApplyEdit();
					else
						setter.CancelEdit();
				} finally {
					this._defaultBinLockout = false;
				}
			}
		}

		protected override void Dispose(bool disposing) {
			// components owns the binding sources created in InitializeComponent.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Binds the status, reason code, sequence, reason description and crib bin editors to
		/// statusSetterBindingSource, and the remaining bound editors to itemSerialBindingSource.
		/// It also wires the button, data and value-changed handlers used above.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.cribBinPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
			this.statusSetterBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.statusReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.statusReasonCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.statusLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.statusBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.itemSerialCostNullableTextEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
			this.itemSerialBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.parentIDButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.repairCalCycleButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.itemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
			this.serialIdTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.serialIDEmployeeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
			this.commentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.expirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.dateLastIssueDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.runUnitsTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.sequenceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.dateLastCountDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.statusReasonCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.dateInServiceDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.statusDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
			this.altScanCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.mfrNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.manufacturerTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.serialNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.lockedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusSetterBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSerialCostNullableTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parentIDButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repairCalCycleButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIdTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDEmployeeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runUnitsTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateInServiceDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateInServiceDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.altScanCodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mfrNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.manufacturerTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lockedCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.cribBinPopupGridEdit);
			this.layoutControl1.Controls.Add(this.statusReasonCodeLookUpEdit);
			this.layoutControl1.Controls.Add(this.statusLookUpEdit);
			this.layoutControl1.Controls.Add(this.itemSerialCostNullableTextEdit);
			this.layoutControl1.Controls.Add(this.parentIDButtonEdit);
			this.layoutControl1.Controls.Add(this.repairCalCycleButtonEdit);
			this.layoutControl1.Controls.Add(this.itemNumberPopupGridEdit);
			this.layoutControl1.Controls.Add(this.serialIdTextEdit);
			this.layoutControl1.Controls.Add(this.serialIDEmployeeTextEdit);
			this.layoutControl1.Controls.Add(this.customFieldsPanel1);
			this.layoutControl1.Controls.Add(this.commentsMemoEdit);
			this.layoutControl1.Controls.Add(this.expirationDateDateEdit);
			this.layoutControl1.Controls.Add(this.dateLastIssueDateEdit);
			this.layoutControl1.Controls.Add(this.runUnitsTextEdit);
			this.layoutControl1.Controls.Add(this.sequenceSpinEdit);
			this.layoutControl1.Controls.Add(this.dateLastCountDateEdit);
			this.layoutControl1.Controls.Add(this.statusReasonCodeTextEdit);
			this.layoutControl1.Controls.Add(this.dateInServiceDateEdit);
			this.layoutControl1.Controls.Add(this.statusDateDateEdit);
			this.layoutControl1.Controls.Add(this.popupContainerControl);
			this.layoutControl1.Controls.Add(this.altScanCodeTextEdit);
			this.layoutControl1.Controls.Add(this.mfrNumberTextEdit);
			this.layoutControl1.Controls.Add(this.manufacturerTextEdit);
			this.layoutControl1.Controls.Add(this.serialNumberTextEdit);
			this.layoutControl1.Controls.Add(this.textEdit1);
			this.layoutControl1.Controls.Add(this.lockedCheckEdit);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(538, 580);
			this.layoutControl1.TabIndex = 3;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// cribBinPopupGridEdit
			// 
			this.cribBinPopupGridEdit.AutoMinPopupSize = true;
			this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.cribBinPopupGridEdit.ColumnNames = null;
			this.cribBinPopupGridEdit.ColumnProfileKey = "STATION-POPUPGRIDEDIT";
			this.cribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.statusSetterBindingSource, "CribBin", true));
			this.cribBinPopupGridEdit.DataSource = null;
			this.cribBinPopupGridEdit.DisplayMember = null;
			this.cribBinPopupGridEdit.DisplayText = null;
			this.cribBinPopupGridEdit.EditValue = null;
			this.cribBinPopupGridEdit.Filter = null;
			this.cribBinPopupGridEdit.Location = new System.Drawing.Point(114, 233);
			this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
			this.cribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Crib/Bin properties", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Remove from Crib/Bin", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Add Crib/Bin", null, null, true)});
			this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.cribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.cribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribBinPopupGridEdit.Size = new System.Drawing.Size(395, 25);
			this.cribBinPopupGridEdit.StyleController = null;
			this.cribBinPopupGridEdit.TabIndex = 49;
			this.cribBinPopupGridEdit.TableName = "STATION";
			this.cribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribBinPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.cribBinPopupGridEdit_GetDataEvent);
			this.cribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinPopupGridEdit_ButtonClick);
			// 
			// statusSetterBindingSource
			// 
			this.statusSetterBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.SerialItemManager.StatusSetter);
			// 
			// statusReasonCodeLookUpEdit
			// 
			this.statusReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.statusSetterBindingSource, "StatusReasonCode", true));
			this.statusReasonCodeLookUpEdit.Location = new System.Drawing.Point(114, 209);
			this.statusReasonCodeLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
			this.statusReasonCodeLookUpEdit.Name = "statusReasonCodeLookUpEdit";
			this.statusReasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.statusReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.statusReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonCode", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonDescription", "Description")});
			this.statusReasonCodeLookUpEdit.Properties.DataSource = this.statusReasonCodeBindingSource;
			this.statusReasonCodeLookUpEdit.Properties.DisplayMember = "StatusReasonCode";
			this.statusReasonCodeLookUpEdit.Properties.NullText = "";
			this.statusReasonCodeLookUpEdit.Properties.ValueMember = "StatusReasonCode";
			this.statusReasonCodeLookUpEdit.Size = new System.Drawing.Size(54, 20);
			this.statusReasonCodeLookUpEdit.StyleController = this.layoutControl1;
			this.statusReasonCodeLookUpEdit.TabIndex = 48;
			// 
			// statusReasonCodeBindingSource
			// 
			this.statusReasonCodeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.StatusReasonCode);
			// 
			// statusLookUpEdit
			// 
			this.statusLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.statusSetterBindingSource, "Status", true));
			this.statusLookUpEdit.Location = new System.Drawing.Point(114, 185);
			this.statusLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
			this.statusLookUpEdit.MinimumSize = new System.Drawing.Size(98, 0);
			this.statusLookUpEdit.Name = "statusLookUpEdit";
			this.statusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.statusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Description", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.statusLookUpEdit.Properties.DataSource = this.statusBindingSource;
			this.statusLookUpEdit.Properties.DisplayMember = "Value";
			this.statusLookUpEdit.Properties.NullText = "";
			this.statusLookUpEdit.Properties.ShowHeader = false;
			this.statusLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.statusLookUpEdit.Properties.ValueMember = "Key";
			this.statusLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.statusLookUpEdit_Properties_ButtonClick);
			this.statusLookUpEdit.Size = new System.Drawing.Size(98, 20);
			this.statusLookUpEdit.StyleController = this.layoutControl1;
			this.statusLookUpEdit.TabIndex = 47;
			this.statusLookUpEdit.EditValueChanged += new System.EventHandler(this.statusLookUpEdit_EditValueChanged);
			// 
			// statusBindingSource
			// 
			// Mono throws where the list cannot sort (here its empty list); .NET leaves such a list unsorted.
			if (this.statusBindingSource.SupportsSorting) this.statusBindingSource.Sort = "Value";
			// 
			// itemSerialCostNullableTextEdit
			// 
			this.itemSerialCostNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "ItemSerialCost", true));
			this.itemSerialCostNullableTextEdit.Location = new System.Drawing.Point(114, 334);
			this.itemSerialCostNullableTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.itemSerialCostNullableTextEdit.Name = "itemSerialCostNullableTextEdit";
			this.itemSerialCostNullableTextEdit.Properties.DisplayFormat.FormatString = "c2";
			this.itemSerialCostNullableTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.itemSerialCostNullableTextEdit.Size = new System.Drawing.Size(395, 20);
			this.itemSerialCostNullableTextEdit.StyleController = this.layoutControl1;
			this.itemSerialCostNullableTextEdit.TabIndex = 42;
			// 
			// itemSerialBindingSource
			// 
			this.itemSerialBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ItemSerial);
			// 
			// parentIDButtonEdit
			// 
			this.parentIDButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "ParentID", true));
			this.parentIDButtonEdit.Location = new System.Drawing.Point(318, 185);
			this.parentIDButtonEdit.Margin = new System.Windows.Forms.Padding(2);
			this.parentIDButtonEdit.Name = "parentIDButtonEdit";
			this.parentIDButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.parentIDButtonEdit.Properties.ReadOnly = true;
			this.parentIDButtonEdit.Size = new System.Drawing.Size(191, 20);
			this.parentIDButtonEdit.StyleController = this.layoutControl1;
			this.parentIDButtonEdit.TabIndex = 41;
			this.parentIDButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.parentIDButtonEdit_ButtonClick);
			// 
			// repairCalCycleButtonEdit
			// 
			this.repairCalCycleButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "RepairCalCycle", true));
			this.repairCalCycleButtonEdit.Location = new System.Drawing.Point(335, 310);
			this.repairCalCycleButtonEdit.Margin = new System.Windows.Forms.Padding(2);
			this.repairCalCycleButtonEdit.Name = "repairCalCycleButtonEdit";
			this.repairCalCycleButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
			this.repairCalCycleButtonEdit.Properties.ReadOnly = true;
			this.repairCalCycleButtonEdit.Size = new System.Drawing.Size(174, 20);
			this.repairCalCycleButtonEdit.StyleController = this.layoutControl1;
			this.repairCalCycleButtonEdit.TabIndex = 40;
			this.repairCalCycleButtonEdit.ToolTip = "Recalculate Repair/Calibration";
			this.repairCalCycleButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repairCalCycleButtonEdit_ButtonClick);
			// 
			// itemNumberPopupGridEdit
			// 
			this.itemNumberPopupGridEdit.AutoMinPopupSize = true;
			this.itemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.itemNumberPopupGridEdit.ColumnNames = null;
			this.itemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
			this.itemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.itemSerialBindingSource, "ItemNumber", true));
			this.itemNumberPopupGridEdit.DataSource = null;
			this.itemNumberPopupGridEdit.DisplayMember = "ItemNumber";
			this.itemNumberPopupGridEdit.DisplayText = null;
			this.itemNumberPopupGridEdit.EditValue = null;
			this.itemNumberPopupGridEdit.Filter = "SERIALIZED=1";
			this.itemNumberPopupGridEdit.Location = new System.Drawing.Point(114, 36);
			this.itemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.itemNumberPopupGridEdit.Name = "itemNumberPopupGridEdit";
			this.itemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.itemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.itemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.itemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.itemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemNumberPopupGridEdit.Size = new System.Drawing.Size(160, 25);
			this.itemNumberPopupGridEdit.StyleController = null;
			this.itemNumberPopupGridEdit.TabIndex = 39;
			this.itemNumberPopupGridEdit.TableName = "INVENTRY";
			this.itemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemNumberPopupGridEdit_ButtonClick);
			// 
			// serialIdTextEdit
			// 
			this.serialIdTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "SerialID", true));
			this.serialIdTextEdit.Location = new System.Drawing.Point(114, 12);
			this.serialIdTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.serialIdTextEdit.Name = "serialIdTextEdit";
			this.serialIdTextEdit.Size = new System.Drawing.Size(146, 20);
			this.serialIdTextEdit.StyleController = this.layoutControl1;
			this.serialIdTextEdit.TabIndex = 33;
			// 
			// serialIDEmployeeTextEdit
			// 
			this.serialIDEmployeeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "SerialIDEmployee", true));
			this.serialIDEmployeeTextEdit.Location = new System.Drawing.Point(366, 12);
			this.serialIDEmployeeTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.serialIDEmployeeTextEdit.Name = "serialIDEmployeeTextEdit";
			this.serialIDEmployeeTextEdit.Properties.ReadOnly = true;
			this.serialIDEmployeeTextEdit.Size = new System.Drawing.Size(143, 20);
			this.serialIDEmployeeTextEdit.StyleController = this.layoutControl1;
			this.serialIDEmployeeTextEdit.TabIndex = 32;
			// 
			// customFieldsPanel1
			// 
			this.customFieldsPanel1.AutoUpdateDatasource = true;
			this.customFieldsPanel1.DataSource = null;
			this.customFieldsPanel1.Location = new System.Drawing.Point(12, 419);
			this.customFieldsPanel1.MainLayoutControl = null;
			this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(2);
			this.customFieldsPanel1.MinimumSize = new System.Drawing.Size(0, 150);
			this.customFieldsPanel1.Name = "customFieldsPanel1";
			this.customFieldsPanel1.Size = new System.Drawing.Size(497, 150);
			this.customFieldsPanel1.TabIndex = 29;
			this.customFieldsPanel1.TableName = null;
			this.customFieldsPanel1.VisibilityIndex = 0;
			// 
			// commentsMemoEdit
			// 
			this.commentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "Comments", true));
			this.commentsMemoEdit.Location = new System.Drawing.Point(12, 374);
			this.commentsMemoEdit.MinimumSize = new System.Drawing.Size(0, 41);
			this.commentsMemoEdit.Name = "commentsMemoEdit";
			this.commentsMemoEdit.Size = new System.Drawing.Size(497, 41);
			this.commentsMemoEdit.StyleController = this.layoutControl1;
			this.commentsMemoEdit.TabIndex = 28;
			// 
			// expirationDateDateEdit
			// 
			this.expirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "ExpirationDate", true));
			this.expirationDateDateEdit.EditValue = null;
			this.expirationDateDateEdit.Location = new System.Drawing.Point(335, 286);
			this.expirationDateDateEdit.Name = "expirationDateDateEdit";
			this.expirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Recalculate Expiration Date", null, null, true)});
			this.expirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.expirationDateDateEdit.Size = new System.Drawing.Size(174, 20);
			this.expirationDateDateEdit.StyleController = this.layoutControl1;
			this.expirationDateDateEdit.TabIndex = 25;
			this.expirationDateDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.expirationDateDateEdit_ButtonClick);
			// 
			// dateLastIssueDateEdit
			// 
			this.dateLastIssueDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "DateLastIssue", true));
			this.dateLastIssueDateEdit.EditValue = null;
			this.dateLastIssueDateEdit.Location = new System.Drawing.Point(114, 310);
			this.dateLastIssueDateEdit.Name = "dateLastIssueDateEdit";
			this.dateLastIssueDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateLastIssueDateEdit.Properties.ReadOnly = true;
			this.dateLastIssueDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateLastIssueDateEdit.Size = new System.Drawing.Size(115, 20);
			this.dateLastIssueDateEdit.StyleController = this.layoutControl1;
			this.dateLastIssueDateEdit.TabIndex = 24;
			// 
			// runUnitsTextEdit
			// 
			this.runUnitsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "RunUnits", true));
			this.runUnitsTextEdit.Location = new System.Drawing.Point(114, 286);
			this.runUnitsTextEdit.Name = "runUnitsTextEdit";
			this.runUnitsTextEdit.Size = new System.Drawing.Size(115, 20);
			this.runUnitsTextEdit.StyleController = this.layoutControl1;
			this.runUnitsTextEdit.TabIndex = 23;
			// 
			// sequenceSpinEdit
			// 
			this.sequenceSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.statusSetterBindingSource, "DisplaySequence", true));
			this.sequenceSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.sequenceSpinEdit.Location = new System.Drawing.Point(335, 262);
			this.sequenceSpinEdit.Name = "sequenceSpinEdit";
			this.sequenceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.sequenceSpinEdit.Size = new System.Drawing.Size(174, 20);
			this.sequenceSpinEdit.StyleController = this.layoutControl1;
			this.sequenceSpinEdit.TabIndex = 22;
			// 
			// dateLastCountDateEdit
			// 
			this.dateLastCountDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "DateLastCount", true));
			this.dateLastCountDateEdit.EditValue = null;
			this.dateLastCountDateEdit.Location = new System.Drawing.Point(114, 262);
			this.dateLastCountDateEdit.Name = "dateLastCountDateEdit";
			this.dateLastCountDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateLastCountDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateLastCountDateEdit.Size = new System.Drawing.Size(115, 20);
			this.dateLastCountDateEdit.StyleController = this.layoutControl1;
			this.dateLastCountDateEdit.TabIndex = 21;
			// 
			// statusReasonCodeTextEdit
			// 
			this.statusReasonCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.statusSetterBindingSource, "StatusReasonCodeDescription", true));
			this.statusReasonCodeTextEdit.Location = new System.Drawing.Point(172, 209);
			this.statusReasonCodeTextEdit.Name = "statusReasonCodeTextEdit";
			this.statusReasonCodeTextEdit.Properties.ReadOnly = true;
			this.statusReasonCodeTextEdit.Size = new System.Drawing.Size(337, 20);
			this.statusReasonCodeTextEdit.StyleController = this.layoutControl1;
			this.statusReasonCodeTextEdit.TabIndex = 19;
			// 
			// dateInServiceDateEdit
			// 
			this.dateInServiceDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "DateInService", true));
			this.dateInServiceDateEdit.EditValue = null;
			this.dateInServiceDateEdit.Location = new System.Drawing.Point(335, 161);
			this.dateInServiceDateEdit.Name = "dateInServiceDateEdit";
			this.dateInServiceDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateInServiceDateEdit.Properties.ReadOnly = true;
			this.dateInServiceDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateInServiceDateEdit.Size = new System.Drawing.Size(174, 20);
			this.dateInServiceDateEdit.StyleController = this.layoutControl1;
			this.dateInServiceDateEdit.TabIndex = 15;
			// 
			// statusDateDateEdit
			// 
			this.statusDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "StatusDate", true));
			this.statusDateDateEdit.EditValue = null;
			this.statusDateDateEdit.Location = new System.Drawing.Point(114, 161);
			this.statusDateDateEdit.Name = "statusDateDateEdit";
			this.statusDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.statusDateDateEdit.Properties.ReadOnly = true;
			this.statusDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.statusDateDateEdit.Size = new System.Drawing.Size(115, 20);
			this.statusDateDateEdit.StyleController = this.layoutControl1;
			this.statusDateDateEdit.TabIndex = 14;
			// 
			// popupContainerControl
			// 
			this.popupContainerControl.Location = new System.Drawing.Point(364, 584);
			this.popupContainerControl.Name = "popupContainerControl";
			this.popupContainerControl.Size = new System.Drawing.Size(320, 100);
			this.popupContainerControl.TabIndex = 44;
			// 
			// altScanCodeTextEdit
			// 
			this.altScanCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "AltScanCode", true));
			this.altScanCodeTextEdit.Location = new System.Drawing.Point(114, 137);
			this.altScanCodeTextEdit.Name = "altScanCodeTextEdit";
			this.altScanCodeTextEdit.Size = new System.Drawing.Size(395, 20);
			this.altScanCodeTextEdit.StyleController = this.layoutControl1;
			this.altScanCodeTextEdit.TabIndex = 13;
			// 
			// mfrNumberTextEdit
			// 
			this.mfrNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "MfrNumber", true));
			this.mfrNumberTextEdit.Location = new System.Drawing.Point(114, 113);
			this.mfrNumberTextEdit.Name = "mfrNumberTextEdit";
			this.mfrNumberTextEdit.Size = new System.Drawing.Size(395, 20);
			this.mfrNumberTextEdit.StyleController = this.layoutControl1;
			this.mfrNumberTextEdit.TabIndex = 12;
			// 
			// manufacturerTextEdit
			// 
			this.manufacturerTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "Manufacturer", true));
			this.manufacturerTextEdit.Location = new System.Drawing.Point(114, 89);
			this.manufacturerTextEdit.Name = "manufacturerTextEdit";
			this.manufacturerTextEdit.Size = new System.Drawing.Size(259, 20);
			this.manufacturerTextEdit.StyleController = this.layoutControl1;
			this.manufacturerTextEdit.TabIndex = 10;
			// 
			// serialNumberTextEdit
			// 
			this.serialNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "SerialNumber", true));
			this.serialNumberTextEdit.Location = new System.Drawing.Point(114, 65);
			this.serialNumberTextEdit.Name = "serialNumberTextEdit";
			this.serialNumberTextEdit.Size = new System.Drawing.Size(395, 20);
			this.serialNumberTextEdit.StyleController = this.layoutControl1;
			this.serialNumberTextEdit.TabIndex = 9;
			// 
			// textEdit1
			// 
			this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "ItemDescription1", true));
			this.textEdit1.Location = new System.Drawing.Point(278, 36);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.ReadOnly = true;
			this.textEdit1.Size = new System.Drawing.Size(231, 20);
			this.textEdit1.StyleController = this.layoutControl1;
			this.textEdit1.TabIndex = 8;
			// 
			// lockedCheckEdit
			// 
			this.lockedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemSerialBindingSource, "Locked", true));
			this.lockedCheckEdit.Location = new System.Drawing.Point(377, 89);
			this.lockedCheckEdit.Name = "lockedCheckEdit";
			this.lockedCheckEdit.Properties.Caption = "ID Locked";
			this.lockedCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.lockedCheckEdit.Properties.ValueChecked = ((short)(1));
			this.lockedCheckEdit.Properties.ValueUnchecked = ((short)(0));
			this.lockedCheckEdit.Size = new System.Drawing.Size(132, 19);
			this.lockedCheckEdit.StyleController = this.layoutControl1;
			this.lockedCheckEdit.TabIndex = 11;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem5,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem25,
            this.layoutControlItem16,
            this.layoutControlItem26,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem15,
            this.layoutControlItem14,
            this.layoutControlItem17,
            this.layoutControlItem29,
            this.layoutControlItem28,
            this.layoutControlItem13});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(521, 581);
			this.layoutControlGroup1.Text = "layoutControlGroup1";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.textEdit1;
			this.layoutControlItem1.CustomizationFormText = "Item Description";
			this.layoutControlItem1.Location = new System.Drawing.Point(266, 24);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(235, 29);
			this.layoutControlItem1.Text = "Item Description";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.serialNumberTextEdit;
			this.layoutControlItem6.CustomizationFormText = "Serial Number:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 53);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(501, 24);
			this.layoutControlItem6.Text = "Serial Number:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.manufacturerTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Manufacturer:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 77);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(365, 24);
			this.layoutControlItem7.Text = "Manufacturer:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.lockedCheckEdit;
			this.layoutControlItem8.CustomizationFormText = "Locked:";
			this.layoutControlItem8.Location = new System.Drawing.Point(365, 77);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(136, 24);
			this.layoutControlItem8.Text = "Locked:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.mfrNumberTextEdit;
			this.layoutControlItem9.CustomizationFormText = "Mfr Number:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 101);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(501, 24);
			this.layoutControlItem9.Text = "Mfr #";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.altScanCodeTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Alt Scan Code:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 125);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(501, 24);
			this.layoutControlItem10.Text = "Alternate Scan Code";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.statusDateDateEdit;
			this.layoutControlItem11.CustomizationFormText = "Status Date:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 149);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(221, 24);
			this.layoutControlItem11.Text = "Status Date:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.dateInServiceDateEdit;
			this.layoutControlItem12.CustomizationFormText = "Date In Service:";
			this.layoutControlItem12.Location = new System.Drawing.Point(221, 149);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(280, 24);
			this.layoutControlItem12.Text = "Date In Service:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.statusReasonCodeTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Reason description";
			this.layoutControlItem5.Location = new System.Drawing.Point(160, 197);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(341, 24);
			this.layoutControlItem5.Text = "Reason description";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.dateLastCountDateEdit;
			this.layoutControlItem18.CustomizationFormText = "Date Last Count:";
			this.layoutControlItem18.Location = new System.Drawing.Point(0, 250);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(221, 24);
			this.layoutControlItem18.Text = "Date Last Count:";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.sequenceSpinEdit;
			this.layoutControlItem19.CustomizationFormText = "Sequence:";
			this.layoutControlItem19.Location = new System.Drawing.Point(221, 250);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(280, 24);
			this.layoutControlItem19.Text = "Sequence:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.runUnitsTextEdit;
			this.layoutControlItem20.CustomizationFormText = "Run Units:";
			this.layoutControlItem20.Location = new System.Drawing.Point(0, 274);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(221, 24);
			this.layoutControlItem20.Text = "Run Units:";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.dateLastIssueDateEdit;
			this.layoutControlItem21.CustomizationFormText = "Date Last Issue:";
			this.layoutControlItem21.Location = new System.Drawing.Point(0, 298);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(221, 24);
			this.layoutControlItem21.Text = "Date Last Issue:";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.expirationDateDateEdit;
			this.layoutControlItem22.CustomizationFormText = "Expiration Date:";
			this.layoutControlItem22.Location = new System.Drawing.Point(221, 274);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(280, 24);
			this.layoutControlItem22.Text = "Expiration Date:";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.commentsMemoEdit;
			this.layoutControlItem25.CustomizationFormText = "Comments:";
			this.layoutControlItem25.Location = new System.Drawing.Point(0, 346);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(501, 61);
			this.layoutControlItem25.Text = "Comments:";
			this.layoutControlItem25.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem25.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.customFieldsPanel1;
			this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 407);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(501, 154);
			this.layoutControlItem16.Text = "layoutControlItem16";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.serialIDEmployeeTextEdit;
			this.layoutControlItem26.CustomizationFormText = "Serial IDEmployee:";
			this.layoutControlItem26.Location = new System.Drawing.Point(252, 0);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(249, 24);
			this.layoutControlItem26.Text = "Serial ID Employee";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.serialIdTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Serial Id:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(252, 24);
			this.layoutControlItem3.Text = "Serial Id:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.itemNumberPopupGridEdit;
			this.layoutControlItem2.CustomizationFormText = "Item Number:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(266, 29);
			this.layoutControlItem2.Text = "Item Number:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.repairCalCycleButtonEdit;
			this.layoutControlItem15.CustomizationFormText = "Repair/Cal No.";
			this.layoutControlItem15.Location = new System.Drawing.Point(221, 298);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(280, 24);
			this.layoutControlItem15.Text = "Repair/Cal No.";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.parentIDButtonEdit;
			this.layoutControlItem14.CustomizationFormText = "Kit Serial ID:";
			this.layoutControlItem14.Location = new System.Drawing.Point(204, 173);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(297, 24);
			this.layoutControlItem14.Text = "Kit Serial ID:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.itemSerialCostNullableTextEdit;
			this.layoutControlItem17.CustomizationFormText = "Purchase Cost";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 322);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(501, 24);
			this.layoutControlItem17.Text = "Purchase Cost";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem29
			// 
			this.layoutControlItem29.Control = this.statusLookUpEdit;
			this.layoutControlItem29.CustomizationFormText = "Status:";
			this.layoutControlItem29.Location = new System.Drawing.Point(0, 173);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(204, 24);
			this.layoutControlItem29.Text = "Status:";
			this.layoutControlItem29.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.statusReasonCodeLookUpEdit;
			this.layoutControlItem28.CustomizationFormText = "Reason Code:";
			this.layoutControlItem28.Location = new System.Drawing.Point(0, 197);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(160, 24);
			this.layoutControlItem28.Text = "Reason Code:";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.cribBinPopupGridEdit;
			this.layoutControlItem13.CustomizationFormText = "Crib Bin:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 221);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(501, 29);
			this.layoutControlItem13.Text = "Crib Bin:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(99, 13);
			// 
			// SerialInformation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "SerialInformation";
			this.Size = new System.Drawing.Size(538, 580);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusSetterBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSerialCostNullableTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSerialBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parentIDButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repairCalCycleButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIdTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDEmployeeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastIssueDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runUnitsTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateInServiceDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateInServiceDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.altScanCodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mfrNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.manufacturerTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lockedCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
