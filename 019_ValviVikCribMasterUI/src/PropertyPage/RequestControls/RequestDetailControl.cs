/*
 * Shows and edits one request detail line and its newest remark. When a record arrives through
 * UpdateBindingSource it is bound to the editors and its PropertyChanged event is hooked. It sets
 * which editors are read-only and which groups are visible, loads the reason codes for its status,
 * and fills the blanket PO list. Later property changes on the record run the same refresh steps:
 * alternate vendor selection, vendor fields, inventory field locks and the release button state.
 * The popup editors load vendor and item lookup lists on demand and reload them when the item
 * number or the item filter has changed since the last load.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraLayout.Utils;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.RequestControls
{
    public partial class RequestDetailControl : DelayedBindingControl
    {
        #region Constructor

        public RequestDetailControl() : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets up the editors before any record is bound: status list, read-only collection, null
        /// date, cost protection, and columns for the blanket PO lookup.
        /// </summary>
        protected override void PrebindControls()
        {
            reqDetStatusNoLookUpEdit.Properties.DataSource = RequestDetailStatusList.GetList();
            
            // Builds the read-only collection now, so the remark editors are already left out of
            // it before any record is bound.
            InitReadOnlyControls();
            // A remark date equal to DateTime.MinValue is treated as the editor's null value.
            reqRemDateDateEdit.Properties.NullDate = System.DateTime.MinValue;

            // some users cannot see the item cost
            if (!SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Cost Information"))
            {
                ControlHelper.ProtectEditField(reqDetCostNullableTextEdit, true);
            }

            if (!DesignMode)
            {
                // The "include all inventory items" check box is hidden when the global
                // Purchasing/RequestFilter setting is empty or the user lacks the research
                // permission.
                if (String.IsNullOrEmpty(GlobalSettingsCache.Get("Purchasing", "RequestFilter", String.Empty)) ||
                    !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Research Requests"))
                {
                    layoutControlItem26.Visibility = LayoutVisibility.Never;
                }

                // load the blanket PO lookup columns from cache
                CachedColumnList alterVendorsList = null;
                CachedColumnList temp = new CachedColumnList();
                // Reads the cached or default column layout for BlanketPO grids.
                GridViewManager.GetCachedOrDefaultColumns(typeof(BlanketPO), typeof(BlanketPO).Name, out alterVendorsList);
                foreach (var c in alterVendorsList)
                {
                    // Keeps only the columns whose FieldName is a property of
                    // VAltVendorWithBlanketPO, the row type the lookup shows, so a BlanketPO
                    // column with no matching row property is dropped.
                    if (typeof(VAltVendorWithBlanketPO).GetProperty(c.FieldName) != null) temp.Add(c);
                }

                GridViewManager.SetColumns(blanketPOLookUpEdit.Properties.View, temp);
                // Column editors are taken from the BlanketPO type, even though the rows are
                // VAltVendorWithBlanketPO.
                WxGridView.SetColumnEdits(typeof(BlanketPO), blanketPOLookUpEdit.Properties.View.Columns, blanketPOLookUpEdit.Properties.View.GridControl.RepositoryItems);
            }
        }

        ValviVik.CribMaster.UI.Util.ReadOnlyControlCollection _controls = null;
        /// <summary>
        /// Builds the read-only collection on first use if PrebindControls has not built it yet.
        /// </summary>
        ValviVik.CribMaster.UI.Util.ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    InitReadOnlyControls();
                }
                return _controls;
            }
        }
        void InitReadOnlyControls()
        {
            _controls = new ValviVik.CribMaster.UI.Util.ReadOnlyControlCollection();
            // Every control except the four remark editors goes into the collection; BindRemarks
            // sets the state of those four by itself.
            _controls.Fill(this, new Func<Control, bool>(delegate(Control x)
            {
                return
                    x != addRemarkButton &&
                    x != clearRemarkButton &&
                    x != reqRemarkTextMemoEdit &&
                    x != reqRemPrivateOptionCheckEdit
                    ;
            }));
        }

        /// <summary>
        /// Null until the first record has been checked; after that the custom fields visibility
        /// rule is not run again.
        /// </summary>
        Boolean? _bShowCustomFields = null;

        /// <summary>
        /// The order matters: the record is hooked before LoadAltVendorList runs, so an alternate
        /// vendor number set there goes through the PropertyChanged handler. Inputs that are not a
        /// RequestDetail are ignored.
        /// </summary>
        override protected void UpdateBindingSource(BindingSource src)
        {
            var p = src.Current as RequestDetail;
            if (p != null)
            {
                _current = p;

                requestDetailBindingSource.DataSource = _current;
                HookRequestDetail(_current);
                // Makes every editor except the remark editors read-only when the parent request
                // cannot be edited.
                ROControls.SetReadOnly(!_current.RequestObject.CanEdit);
                CheckInventoryFields();
                BindRemarks();

                var req = p.RequestObject;
                if (req != null && !req.CanResearch)
                {
                    // The Purchasing Information group is only ever hidden here and nothing in
                    // this control shows it again.
                    layoutControlGroup1.Visibility = LayoutVisibility.Never;
                }

                LoadReasonCodeList(_current.ReqDetStatusNo);
                CheckCanRelease();

                // execute the visibility rule to determine whether the panel should be invisible
                if (!_bShowCustomFields.HasValue)
                {
                    _bShowCustomFields = customFieldsPanel1.VisibilityRule(_current);
                    if (!_bShowCustomFields.Value)
                    {
                        layoutControlItem1.Visibility = LayoutVisibility.Never;
                    }
                }

                LoadAltVendorList(_current);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Status whose reason codes are loaded now; -1 makes sure the first call loads.
        /// </summary>
        int nLastStatus = -1;

        void LoadReasonCodeList(int nStatus)
        {
            //Reason codes live on the request detail status record, can load when record loaded or when the status
            // is changed.
            if (nStatus != nLastStatus)
            {
                var standardCode = VRequestDetailStatus.VRequestDetailStatusCache.ReadCache(nStatus);
                if (standardCode != null)
                {
                    reqDetReasonCodeLookUpEdit.Properties.DataSource = standardCode.ReqDetReasonCodes;
                    // Reason codes stay read-only when the status defines none or the request
                    // cannot be edited.
                    reqDetReasonCodeLookUpEdit.Properties.ReadOnly = standardCode.ReqDetReasonCodes.Count == 0 || !_current.RequestObject.CanEdit;
                }
                else
                {
                    reqDetReasonCodeLookUpEdit.Properties.DataSource = null;
                    // An unknown status leaves the reason code editor empty and locked.
                    reqDetReasonCodeLookUpEdit.Properties.ReadOnly = true;
                }
                nLastStatus = nStatus;
            }
        }

        private RequestDetail _current;
        private RequestDetail Current
        {
            get { return _current; }
        }

        #endregion

        #region RequestDetail Event Management

        RequestDetail _hookedRequestDetail;

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Detaches from the record so that record's event no longer points to a control whose
            // handle is gone.
            UnhookRequestDetail();
            base.OnHandleDestroyed(e);
        }

        void HookRequestDetail(RequestDetail p)
        {
            // Detaching first means only one record is subscribed at a time, and binding the same
            // record again does not subscribe it twice.
            UnhookRequestDetail();
            if (p != null)
            {
                p.PropertyChanged += new PropertyChangedEventHandler(_hookedRequestDetail_PropertyChanged);
                _hookedRequestDetail = p;
            }
        }

        private void UnhookRequestDetail()
        {
            if (_hookedRequestDetail != null)
            {
                // Removing a new delegate works because delegates compare equal when they have the
                // same target and method.
                _hookedRequestDetail.PropertyChanged -= new PropertyChangedEventHandler(_hookedRequestDetail_PropertyChanged);
                _hookedRequestDetail = null;
            }
        }

        /// <summary>
        /// Property names are compared without regard to case. The release button is checked again
        /// after every property change, whichever property it was.
        /// </summary>
        void _hookedRequestDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.Equals(e.PropertyName, "ReqDetItemNumber", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(e.PropertyName, "ReqDetVendorNumber", StringComparison.OrdinalIgnoreCase))
            {
                VendorOrItemChanged();
            }
            else if (String.Equals(e.PropertyName, "ReqDetAltVendorNo", StringComparison.OrdinalIgnoreCase))
            {
                OnAltVendorNoChanged();
            }
            CheckCanRelease();
        }
        private void CheckCanRelease()
        {
            // The button is enabled only when both the detail line and its request allow release.
            releaseButton.Enabled = _hookedRequestDetail.CanRelease() && _hookedRequestDetail.RequestObject.CanReleaseRequest();
        }

        private void OnAltVendorNoChanged()
        {
            Current.SetVendorFields(Current.AltVendor);
        }

        private void VendorOrItemChanged()
        {
            LoadAltVendorList(Current);
            CheckInventoryFields();
        }

        private void CheckInventoryFields()
        {
            if (Current.RequestObject.CanEdit)
            {
                // The UOM, manufacturer and manufacturer number fields are locked when the line
                // refers to an existing inventory item other than the contract item. When the
                // request is not editable, nothing changes here, because ROControls has already
                // locked these fields.
                var b = Current.ItemObject != null && !String.Equals(Current.ReqDetItemNumber, RequestDetail.GetContractItemNumber());
                reqDetUOMTextEdit.Properties.ReadOnly = b;
                reqDetManufacturerTextEdit.Properties.ReadOnly = b;
                reqDetMfrNumberTextEdit.Properties.ReadOnly = b;
            }
        }

        /// <summary>
        /// Chooses the alternate vendor for the line and fills the blanket PO list. An existing
        /// choice that is still in the list is kept. Otherwise the inventory item's alternate
        /// vendor is used if it is in the list. Otherwise the first entry that is active and not
        /// expired is used, and failing that the choice is 0.
        /// </summary>
        private void LoadAltVendorList(RequestDetail orderData)
        {
            if (orderData != null)
            {
                if (!String.IsNullOrEmpty(orderData.ReqDetVendorNumber) &&
                    !String.IsNullOrEmpty(orderData.ReqDetItemNumber))
                {
                    var invAltVendorNo = 0;
                    if (!String.IsNullOrEmpty(orderData.ReqDetItemNumber) &&
                        orderData.ItemObject != null)
                    {
                        invAltVendorNo = orderData.ItemObject.AltVendorNo.GetValueOrDefault();
                    }

                    // Both the line's current alternate vendor number and the item's own number
                    // are passed along with the vendor and item numbers, with null treated as 0.
                    var list = AltVendor.GetAltVendorList(
                        orderData.ReqDetVendorNumber,
                        orderData.ReqDetItemNumber,
                        false,
                        orderData.ReqDetAltVendorNo.GetValueOrDefault(),
                        invAltVendorNo);


                    // Example: the line's alternate vendor is 0 and the item's is 12. If 12 is in
                    // the list, the line gets 12. If 12 is not in the list, the first usable
                    // entry's RecNumber is used.
                    if (orderData.ReqDetAltVendorNo.GetValueOrDefault() == 0
                        || list.FindKey(orderData.ReqDetAltVendorNo) == null)
                    {
                        if (invAltVendorNo != 0 && list.FindKey(invAltVendorNo) != null)
                        {
                            orderData.ReqDetAltVendorNo = invAltVendorNo;
                        }
                        else if (list.Count > 0)
                        {
                            // A null BlanketPOInactive counts as active, and a null price or
                            // expiration date counts as never expiring.
                            var bestOption = list.FirstOrDefault(x =>
                                x.BlanketPOInactive != true &&
                                (x.PriceExpiration == null ||
                                x.PriceExpiration > DateTimeHelper.Now) &&
                                (x.ExpirationDate == null ||
                                x.ExpirationDate > DateTimeHelper.Now));

                            if (bestOption != null)
                            {
                                orderData.ReqDetAltVendorNo = bestOption.RecNumber;
                            }
                            else
                            {
                                orderData.ReqDetAltVendorNo = 0;
                            }
                        }
                        else
                        {
                            orderData.ReqDetAltVendorNo = 0;
                        }
                    }
                    // With zero or one entries there is nothing to choose between, so the lookup
                    // is read-only.
                    blanketPOLookUpEdit.Properties.ReadOnly = list.Count <= 1;
                    vAltVendorWithBlanketPOBindingSource.DataSource = list;
                }
                else
                {
                    // Without both a vendor and an item number, the alternate vendor is reset to 0
                    // and the lookup is emptied and locked.
                    orderData.ReqDetAltVendorNo = 0;
                    vAltVendorWithBlanketPOBindingSource.DataSource = null;
                    blanketPOLookUpEdit.Properties.ReadOnly = true;
                }
            }
        }

        #endregion

        #region RequestRemark handling

        // This RequestRemarkHistory is used to display empty data
        // when remarks are not available to clear the data from the bindings
        RequestRemarkHistory _nullRemark;
        /// <summary>
        /// Created once through GetNullEntry and then compared with ==, to tell "no remark" apart
        /// from a real remark.
        /// </summary>
        RequestRemarkHistory NullRemark
        {
            get
            {
                if (_nullRemark == null)
                {
                    _nullRemark = RequestRemarkHistory.GetNullEntry();
                }
                return _nullRemark;
            }
        }

        /// <summary>
        /// Binds the last remark in the history list that belongs to this detail line. When the
        /// request does not allow research, only remarks that pass CanViewIfPrivateRestricted are
        /// considered. If none is found, the empty placeholder is bound.
        /// </summary>
        void BindRemarks()
        {
            RequestRemarkHistory remark = null;
            var req = Current.RequestObject;
            if (req != null)
            {
                if (req.CanResearch)
                {
                    remark = Current.RequestRemarkHistoryList.LastOrDefault(x => x.ReqDetNo == Current.ReqDetNo);
                }
                else
                {
                    remark = Current.RequestRemarkHistoryList.LastOrDefault(x => x.ReqDetNo == Current.ReqDetNo && x.CanViewIfPrivateRestricted);
                }
            }
            if (remark == null)
            {
                BindRemarks(NullRemark);
            }
            else
            {
                BindRemarks(remark);
            }
        }

        private void BindRemarks(RequestRemarkHistory remark)
        {
            requestRemarkHistoryBindingSource.DataSource = remark;

            // current user can edit if a new remark or remark from current user
            var bCanEdit = remark != NullRemark && remark.ReqRemEmployeeID == EMPLOYEE.GetCurrentUserId();

            reqRemarkTextMemoEdit.Properties.ReadOnly = !bCanEdit;
            reqRemPrivateOptionCheckEdit.Enabled = bCanEdit;
            clearRemarkButton.Enabled = bCanEdit;
            // Add is disabled while an unsaved new remark is shown, so only one new remark is
            // pending at a time.
            addRemarkButton.Enabled = Current.GetRequestObject().CanAddRemarks && (remark == NullRemark || !remark.IsNew);
        }

        private void addRemarkButton_Click(object sender, EventArgs e)
        {
            var remark = requestRemarkHistoryBindingSource.DataSource as RequestRemarkHistory;
            // Repeats the button's rule, so a new remark is added only when the placeholder or a
            // saved remark is shown.
            if (remark == NullRemark || !remark.IsNew)
            {
                remark = _current.RequestRemarkHistoryList.AddNew();
                BindRemarks(remark);
            }
        }

        /// <summary>
        /// Removes the shown remark from the history list itself, not just its text, then binds the
        /// newest remark left or the placeholder.
        /// </summary>
        private void clearRemarkButton_Click(object sender, EventArgs e)
        {
            var remark = requestRemarkHistoryBindingSource.DataSource as RequestRemarkHistory;
            if (remark != null && remark != NullRemark)
            {
                _current.RequestRemarkHistoryList.Remove(remark);
                BindRemarks();
            }
        }

        #endregion

        #region PopupGridEdit Handlers

        /// <summary>
        /// The Plus button opens the vendor's property page if the vendor exists. The Up button,
        /// shown as "Set to primary supplier", resets the line to the inventory item's alternate
        /// vendor and copies the vendor fields from it again.
        /// </summary>
        private void vendorNumberPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var record = Current;
            if (record != null && e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                if (!String.IsNullOrEmpty(record.ReqDetVendorNumber) && VENDOR.Exists(record.ReqDetVendorNumber))
                {
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(VENDOR), record.ReqDetVendorNumber));
                }
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Up && record.ItemObject != null )
            {
                INVENTRY.Refresh(record.ItemObject);
                // Clearing the remembered item number makes the vendor popup reload the next time
                // it opens.
                _lastItemNumberForVendor = String.Empty;
                if (record.ReqDetAltVendorNo != record.ItemObject.AltVendorNo)
                {
                    // Setting a different alternate vendor number reaches OnAltVendorNoChanged
                    // through the hooked PropertyChanged handler; an unchanged number only
                    // refreshes the alternate vendor record.
                    record.ReqDetAltVendorNo = record.ItemObject.AltVendorNo;
                }
                else if(record.AltVendor != null)
                {
                    AltVendor.Refresh(record.AltVendor);
                }
                record.SetVendorFields(record.AltVendor);
            }
        }

        String _lastItemNumberForVendor = String.Empty;

        /// <summary>
        /// With no item number, every vendor is offered. With an item number, only vendors that
        /// have an ALTVENDOR row for that item are offered, with the item number passed as the {0}
        /// parameter.
        /// </summary>
        private void vendorNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            var record = Current;
            if (Current != null)
            {
                if (String.IsNullOrEmpty(record.ReqDetItemNumber))
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(VENDOR), String.Empty);
                }
                else
                {
                    args.DataSource = ObjectListFactory.GetLookupList(
                        typeof(VENDOR),
                        "VENDORNUMBER IN (SELECT VENDORNUMBER FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = {0})",
                        "VENDORNUMBER",
                        new object[] { record.ReqDetItemNumber });
                }
                // Remembers which item the vendor list was built for, so OnGetForceReload can
                // detect a change.
                _lastItemNumberForVendor = record.ReqDetItemNumber;
            }
        }

        private void vendorNumberPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            var record = Current;
            if (record != null)
            {
                // Example: the list was loaded for item "A" and the line now has item "B", so the
                // result is true and the popup reloads.
                args.Result = !String.Equals(_lastItemNumberForVendor, record.ReqDetItemNumber);
            }
        }

        private void reqDetItemNumberPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            // Forces a reload when the filter built now is not equal to the one used for the last
            // load, for example after the all-items box is toggled.
            if (!GetItemFilter().Equals(_itemFilter))
            {
                args.Result = true;
            }
        }

        SQLFilterBuilder _itemFilter = null;
        private void reqDetItemNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            // The filter is stored before it is used, so later reload checks compare against the
            // filter that produced the current list.
            _itemFilter = GetItemFilter();
            args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), _itemFilter.GetFilterString(), "ITEMNUMBER", _itemFilter.Parameters);
        }

        private SQLFilterBuilder GetItemFilter()
        {
            return RequestDetail.GetItemFilter(allItemsCheckEdit.Checked);
        }

        private void reqDetItemNumberPopupGridEdit_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var record = Current;
            if (record != null && e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                if (!String.IsNullOrEmpty(record.ReqDetItemNumber) && INVENTRY.Exists(record.ReqDetItemNumber))
                {
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), record.ReqDetItemNumber));
                }
            }
        }

        #endregion

        #region Other Event Handlers

        private void reqRemDateDateEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // use custom display text for the datetimepicker/editor because we might be bound to a column with DBNull.Value
            if (e.Value == null)
            {
                e.DisplayText = string.Empty;
            }
        }

        private void reqNoTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                // Opens the property page of the parent request.
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Request), _current.ReqNo));
                
            }
        }

        private void reqDetStatusNoLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Only int values reload the reason codes; null and other types are ignored.
            if (reqDetStatusNoLookUpEdit.EditValue is int)
            {
                LoadReasonCodeList((int)reqDetStatusNoLookUpEdit.EditValue);
            }
        }
        private void reqDetOrderTypeCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Received quantity can be edited only for external orders on an editable request.
            reqDetReceiveQtySpinEdit.Properties.ReadOnly = !reqDetOrderTypeCheckEdit.Checked || !_current.RequestObject.CanEdit;
        }

        private void allItemsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Asks the item popup to reload so its list follows the new all-items setting.
            reqDetItemNumberPopupGridEdit.ForceReload();
        }

        /// <summary>
        /// Saves the page first if it has unsaved changes and stops if the save fails. It then
        /// reads the page's current object again, finds the line with the same ReqDetNo in its
        /// request and marks it Selected. It asks the request whether it can release, and releases
        /// only when the user answers Yes to the confirmation.
        /// </summary>
        private void releaseButton_Click(object sender, EventArgs e)
        {
            var page = ControlFactory.FindParentControl<PropertyPageControl>(this);
            if (page != null)
            {
                if (page.GetCurrentObject().IsDirty)
                {
                    if (!page.SaveCurrentObjectWithErrorDisplay(true))
                    {
                        return;
                    }
                }
                var current = page.GetCurrentObject() as RequestDetail;
                if (current != null)
                {
                    var request = current.GetRequestObject();
                    if (request != null)
                    {
                        var newCurrent = request.RequestDetailList.FirstOrDefault(x => x.ReqDetNo == current.ReqDetNo);
                        if (newCurrent != null)
                        {
                            newCurrent.Selected = true;

                            string message;
                            if (!request.CanRelease(out message, true))
                            {
                                WxMessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // The confirmation names the vendor item number, or the inventory
                                // item number when no vendor item number is set.
                                var item = String.IsNullOrEmpty(current.ReqDetVendorItemNumber) ? current.ReqDetItemNumber : current.ReqDetVendorItemNumber;

                                if (DialogResult.Yes == WxMessageBox.Show("Press Yes to confirm release of {0} items '{1}' for purchase from supplier '{2}'", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, current.ReqDetOrderQty, item, current.ReqDetVendorNumber))
                                {
                                    request.Release(true);
                                    // Refreshes the current MDI page after the release so it shows
                                    // the new state.
                                    UIController.RefreshCurrentMDIPage();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void reqDetCostNullableTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Up)
            {
                var record = Current;
                if (record.AltVendor != null)
                {
                    AltVendor.Refresh(record.AltVendor);
                    // Recalculates cost for the order quantity from the refreshed alternate
                    // vendor, with a null quantity treated as 0.
                    record.ReqDetCost = record.AltVendor.GetCost(record.ReqDetOrderQty.GetValueOrDefault(0));
                }
            }
        }

        private void blanketPOLookUpEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var row = blanketPOLookUpEdit.Properties.View.GetFocusedRow() as VAltVendorWithBlanketPO;
            if (row == null || (row != null && row.BlanketPONo.GetValueOrDefault(0) == 0))
            {
                e.DisplayText = blanketPOLookUpEdit.Properties.NullText;
            }
        }

        #endregion
    }
}
