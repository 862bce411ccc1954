/*
 * Edits a reservation and its detail lines. UpdateBindingSource points the header editors at the
 * current reservation and the detail grid at that reservation's ReservationDetailList. The toolbar
 * buttons and grid double-click then add, delete, edit or substitute lines, or expand chosen kits
 * into lines. While a grid cell is being edited, its editor is picked by column, and the crib bin
 * and serial popups reload only when the row's item number differs from the last one loaded.
 * Barcode handlers are subscribed in PrebindControls and removed in OnHandleDestroyed; a scan
 * whose ID is one character with a user table association is written into the matching reservation
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.BOL.Managers;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    public partial class ReservationPropertiesControl : DelayedBindingControl
    {
        /// <summary>
        /// Popup editors created on first use and then shared by every row of the grid; only their
        /// data handlers change between rows.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit _serialLookup, _cribBinLookup;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit _itemLookup;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _readOnlyEditor;
        /// <summary>
        /// Handlers now attached to the crib bin and serial popups, kept so each can be detached
        /// before a replacement is attached.
        /// </summary>
        private GetDataEventHandler _cribBinDataEventHandler;
        private GetDataEventHandler _serialDataEventHandler;
        /// <summary>
        /// Item number used by the last serial or crib bin data load, compared with the edited
        /// row's item number to decide whether the popup must reload.
        /// </summary>
        private string _lastItemNumberForSerial;
        private string _lastItemNumberForCribBin;
        /// <summary>
        /// The one detail row whose PropertyChanged is subscribed while the item lookup is in use;
        /// null when none is.
        /// </summary>
        private ReservationDetail _hookedReservationDetail;

        public ReservationPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the binding source has no current object or it is not a Reservation.
        /// </summary>
        private Reservation Current { get { return reservationBindingSource.Current as Reservation; } }

        public WxGridView DetailView { get { return wxGridView1; } }

        protected override void PrebindControls()
        {
            // The designer binds this editor's EditValue to ReservationStatus, storing the list
            // entry's Key and showing its Value.
            lookUpEdit1.Properties.DataSource = Csla.WORMapper.WORMapperNameValueListBase<
                    byte, string, ReservationStatus, ReservationStatusList>.GetList();

            // These static subscriptions must be matched by the removals in OnHandleDestroyed, or
            // the manager keeps calling into this control.
            BarCodeParsingManager.OnQueryBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
            wxGridView1.EnableInactiveRecordDisplay(true);
            // BeginInvoke defers the reset to a later pass of the UI message loop, after this
            // binding setup has returned.
            BeginInvoke(new Action(delegate()
            {
                // Ensure that Form is not in design mode or may be closing as this could result in an unhandled object access exception.
                if (!DesignMode)
                {
                    reservedForEmployeePopupGridEdit.ResetMaxLength();
                }
            }));
        }

        /// <summary>
        /// Splits the scan into an ID and its payload and tries to store the payload; returns 1
        /// whether or not anything was stored.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string data;
            string id = ValviVik.CribMaster.BOL.Util.BarCodeResolver.GetBarCodeID(e.Data, out data);
            TryUserTableBarCode(data, id);
            return 1;
        }

        /// <summary>
        /// Updates from scanned event.
        /// </summary>
        /// <param name="barcodevalue">The barcodevalue.</param>
        /// <param name="id">The id.</param>
        private bool TryUserTableBarCode(string barcodevalue, string id)
        {
            bool ok = false;
            // Only one-character IDs are looked up as user table associations; longer IDs leave ok
            // false. The target property is "Reservation" plus the field name, so a FieldName of
            // "User1" would set ReservationUser1.
            if (id.Length == 1) // user table
            {
                UserTableInfo info = UserTableInfo.GetBarCodeAssociation(id[0]);
                if (info != null)
                {
                    ok = true;
                    ValviVik.CribMaster.Util.ReflectHelper.SetPropertyValue(Current, "Reservation" + info.FieldName, barcodevalue);
                }
            }
            return ok;
        }

        /// <summary>
        /// Applies the same test as TryUserTableBarCode without storing anything: 1 claims the scan
        /// for this control, 0 declines it.
        /// </summary>
        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            // match data
            string sid = ValviVik.CribMaster.BOL.Util.BarCodeResolver.GetBarCodeID(e.Data);
            if (sid.Length == 1 && UserTableInfo.GetBarCodeAssociation(sid[0]) != null)
                return 1;
            return 0;
        }

        /// <summary>
        /// Updates the data source
        /// </summary>
        /// <param name="src">The new datasource</param>
        protected override void UpdateBindingSource(BindingSource src)
        {
            // With no current object the previous reservation stays bound.
            if (src.Current != null)
            {
                if (!Object.Equals(reservationDetailBindingSource.DataSource, src.Current))
                {
                    wxGridView1.ClearSelection();
                }
                // update the details binding
                reservationBindingSource.DataSource = src.Current;
                // The cast throws if the source's current object is not a Reservation.
                reservationDetailBindingSource.DataSource = ((Reservation)src.Current).ReservationDetailList;
            }
        }

        private void barItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus(); // needed to save the current?
            // Appends a new detail line through the detail binding source.
            wxGridView1.AddNewObject(reservationDetailBindingSource, true);
        }

        private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus();
            // One selected line is confirmed with its quantity, item number and crib bin; several
            // are confirmed with a count and total quantity. For example, lines of 2, 5 and 1 show
            // a count of 3 and a sum of 8.
            var selected =  wxGridView1.GetSelectedRows();
            if (selected.Length > 0)
            {
                if (selected.Length == 1)
                {
                    var p = wxGridView1.GetRow(selected[0]) as ReservationDetail;

                    if (p != null && DialogResult.Yes ==  WxMessageBox.Show(
                        ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRESSYESTOREMOVERESERVATION
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                        , p.ReservationQuantity, p.ReservationItemNumber, p.ReservationCribBin)
                        )
                    {
                        Current.ReservationDetailList.Remove(p);
                    }
                }
                else
                {
                    // Rows are gathered before any removal, so no row handle is read after earlier
                    // removals have shifted the rows.
                    List<ReservationDetail> rows = new List<ReservationDetail>(selected.Length);
                    foreach (var row in selected)
                    {
                        var p = wxGridView1.GetRow(row) as ReservationDetail;
                        if (p != null)
                        {
                            rows.Add(p);
                        }
                    }
                    if (rows.Count > 0)
                    {
                        int sum = rows.Sum<ReservationDetail>(x => x.ReservationQuantity);
                        if (DialogResult.Yes == WxMessageBox.Show(
                            ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRESSYESTOREMOVERESERVATIONMULTI
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                            , rows.Count, sum)
                            )
                        {
                            foreach (var row in rows)
                            {
                                Current.ReservationDetailList.Remove(row);
                            }
                        }
                    }
                }
            }
        }

        private void barItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus();
            EditCurrentReservationDetail();
        }

        /// <summary>
        /// Same path as the Edit button, without the Focus call first.
        /// </summary>
        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            EditCurrentReservationDetail();
        }

        /// <summary>
        /// Opens the property page for the current line by its ReservationDetailNo through the
        /// PropertyPageByKey command; nothing opens when the helper returns null or something other
        /// than a ReservationDetail.
        /// </summary>
        private void EditCurrentReservationDetail()
        {
            var p = PropertyPageControl.SaveIfNewAndGetCurrentListObject(
                this, reservationDetailBindingSource) as ReservationDetail;
            if (p != null)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                    new PropertyPageViewByKeyCommand.CommandArgs(typeof(ReservationDetail), p.ReservationDetailNo));
            }
        }

        /// <summary>
        /// Runs when a grid cell enters editing and replaces the column's editor for that row only;
        /// columns not named here keep their default editor.
        /// </summary>
        private void wxGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName.Equals("ReservationCribBin"))
            {
                var item = wxGridView1.GetRow(e.RowHandle) as ReservationDetail;
                if (item != null)
                {
                    CreateCribBinLookup();
                    // Row A with item X loads bins and records X; row B, also with item X, reuses
                    // that list; row C with item Y swaps the handler and reloads.
                    if (item.ReservationItemNumber != _lastItemNumberForCribBin || _cribBinDataEventHandler == null)
                    {
                        PopupGrid control = (PopupGrid)_cribBinLookup.PopupControl;

                        if (_cribBinDataEventHandler != null)
                        {
                            // Detaching first keeps a single handler, so the popup is filled only
                            // for the row just captured.
                            control.GetDataEvent -= _cribBinDataEventHandler;
                        }
                        _cribBinDataEventHandler = delegate(object s, GetDataEventArgs args)
                        {
                            cribBinPopupGridEdit_DoGetData(args, item);
                        };
                        control.GetDataEvent += _cribBinDataEventHandler;

                        // Makes the popup request data now through GetDataEvent, which runs
                        // cribBinPopupGridEdit_DoGetData and records the item number.
                        control.ForceReload();
                    }
                    e.RepositoryItem = _cribBinLookup;
                }
            }
            else if (e.Column.FieldName.Equals("Item"))
            {
                var item = wxGridView1.GetRow(e.RowHandle) as ReservationDetail;
                // Once a crib bin is set, the item is shown read-only; otherwise the item lookup
                // is offered and the row is hooked for Item changes. A null row reaches the else
                // branch, where hooking only unhooks.
                if (item != null && !string.IsNullOrEmpty(item.ReservationCribBin))
                {
                    UnhookReservationDetail();
                    e.RepositoryItem = GetReadOnlyEditor();
                }
                else
                {
                    HookReservationDetail(item);
                    e.RepositoryItem = CreateItemLookup();
                }
            }
            else if (e.Column.FieldName.Equals("ReservationSerialID"))
            {
                var item = wxGridView1.GetRow(e.RowHandle) as ReservationDetail;
                if (item != null)
                {
                    CreateSerialLookup();

                    // Same reload rule as the crib bin column, keyed on _lastItemNumberForSerial.
                    if (item.ReservationItemNumber != _lastItemNumberForSerial || _serialDataEventHandler == null)
                    {
                        PopupGrid control = (PopupGrid)_serialLookup.PopupControl;

                        if (_serialDataEventHandler != null)
                        {
                            control.GetDataEvent -= _serialDataEventHandler;
                        }
                        _serialDataEventHandler = delegate(object s, GetDataEventArgs args)
                        {
                            itemSerialPopupGridEdit_DoGetData(args, item);
                        };
                        control.GetDataEvent += _serialDataEventHandler;

                        control.ForceReload();
                    }
                    e.RepositoryItem = _serialLookup;
                }
            }
        }

        /// <summary>
        /// Returns one shared read-only text editor, created on the first call.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit GetReadOnlyEditor()
        {
            if (_readOnlyEditor == null)
            {
                _readOnlyEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                _readOnlyEditor.ReadOnly = true;
            }
            return _readOnlyEditor;
        }

        private void CreateCribBinLookup()
        {
            if (_cribBinLookup == null)
            {
                _cribBinLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, _cribBinLookup);
            }
        }
        /// <summary>
        /// The item list does not depend on the row, so its data handler is attached once, at
        /// creation, and never swapped.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit CreateItemLookup()
        {
            if (_itemLookup == null)
            {
                _itemLookup = PopupGrid.CreateRepositoryItem();
                ((PopupGrid)_itemLookup.PopupControl).GetDataEvent += delegate(object sender, GetDataEventArgs args)
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), string.Empty, "ITEMNUMBER");
                };
                PopupGridEdit.SetDefaultPopupMinSize(this, _itemLookup);
            }
            return _itemLookup;
        }
        private void CreateSerialLookup()
        {
            if (_serialLookup == null)
            {
                _serialLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, _serialLookup);
            }
        }

        /// <summary>
        /// With an item number the serial list is limited to that item; without one no condition is
        /// added. The item number is recorded for the reload check in the ReservationSerialID
        /// branch.
        /// </summary>
        private void itemSerialPopupGridEdit_DoGetData(GetDataEventArgs args, ReservationDetail CurrentOrder)
        {
            ReservationDetail rcd = CurrentOrder;
            if (rcd != null)
            {
                SQLFilterBuilder builder = new SQLFilterBuilder();
                if (!string.IsNullOrEmpty(rcd.ReservationItemNumber))
                {
                    builder.AppendFormat("ITEMSERIAL.ITEMNUMBER={0}", rcd.ReservationItemNumber);
                }
                args.DataSource = ObjectListFactory.GetLookupList(typeof(ItemSerial),  builder);
                _lastItemNumberForSerial = rcd.ReservationItemNumber;
            }
        }

        /// <summary>
        /// With an item number only stations for that item are listed; without one, any station
        /// whose ITEM is not null.
        /// </summary>
        private void cribBinPopupGridEdit_DoGetData(GetDataEventArgs args, ReservationDetail CurrentOrder)
        {
            ReservationDetail rcd = CurrentOrder;
            if (rcd != null)
            {
                SQLFilterBuilder builder = new SQLFilterBuilder();
                if (string.IsNullOrEmpty(rcd.ReservationItemNumber))
                {
                    builder.Append("ITEM IS NOT NULL");
                }
                else
                {
                    builder.AppendFormat("ITEM={0}", rcd.ReservationItemNumber);
                }
                args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), builder);
                _lastItemNumberForCribBin = rcd.ReservationItemNumber;
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when target and
        /// method match.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnhookReservationDetail();
            BarCodeParsingManager.OnQueryBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Does nothing for the row already hooked; otherwise releases the old row and, unless p is
        /// null, subscribes the new one.
        /// </summary>
        private void HookReservationDetail(ReservationDetail p)
        {
            if (p != _hookedReservationDetail)
            {
                UnhookReservationDetail();
                if (p != null)
                {
                    p.PropertyChanged += new PropertyChangedEventHandler(_hookedReservationDetail_PropertyChanged);
                    _hookedReservationDetail = p;
                }
            }
        }

        private void UnhookReservationDetail()
        {
            if (_hookedReservationDetail != null)
            {
                _hookedReservationDetail.PropertyChanged -= new PropertyChangedEventHandler(_hookedReservationDetail_PropertyChanged);
                _hookedReservationDetail = null;
            }
        }

        /// <summary>
        /// Only changes to the Item property are passed on to OnItemChanged.
        /// </summary>
        private void _hookedReservationDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("Item".Equals(e.PropertyName))
            {
                OnItemChanged((ReservationDetail)sender);
            }
        }

        private void OnItemChanged(ReservationDetail p)
        {
        }

        /// <summary>
        /// Without a current reservation nothing opens. Each chosen kit's key is read as INVENTRY
        /// and its value passed into the BOM criteria, and each kit is expanded and added on its
        /// own.
        /// </summary>
        private void barItemKitLookup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus(); // needed to save the current?
            if (Current != null)
            {
                var lookup = new KitLookupForm();
                if (lookup.ShowDialog() == DialogResult.OK)
                {
                    foreach (var row in lookup.ValueCache)
                    {
                        var items = KitManager.KitBOM.Get(new KitManager.KitBOM.Criteria(((INVENTRY)row.Key).ItemNumber, string.Empty, row.Value));
                        AddKitItems(items);
                    }
                }
            }
        }

        private void AddKitItems(KitManager.KitBOM bom)
        {
            // Bins are located before the checks below, which read BinQuantities and shortages.
            bom = bom.LocateBins();

            // Warn if some items do not have cribs listed.
            foreach (var item in bom.Components)
            {
                // A component with no bin asks OK or Cancel. Cancel abandons this kit only, since
                // the caller's loop goes on with the next kit.
                if (item.BinQuantities.Count == 0)
                {
                    if (DialogResult.Cancel == WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_NOBINFOUNDFORITEMCANNOTRESERVE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, item.ItemNumber))
                    {
                        WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_KITPROCESSINGCANCELLED);
                        return;
                    }
                }
            }

            // Stays false when there are no shortages; otherwise it takes the shortage dialog's
            // IssueIncompleteItems choice.
            bool bUse0 = false;
            IList<KitManager.KitEssence> shortages = bom.ComputeShortages();
            if (shortages.Count > 0)
            {
                using (var form = new KitShortageDisplay(shortages))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        // otherwise, cancelled, so don't add anything!
                        return;
                    }
                    bUse0 = form.IssueIncompleteItems;
                }
            }

            bom.AddKitItemsToReservation(Current, bUse0);
            // Lines are added directly to the reservation, so the grid is refreshed to show them.
            reservationDetailWxGrid.RefreshDataSource();
        }

        private void barItemSubstitute_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Focus(); // needed to save the current?
            // Commits any pending cell edit before the current line is read.
            wxGridView1.CloseEditor();

            using (var form = new SubstituteItemsForm())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                var current = reservationDetailBindingSource.Current as ReservationDetail;
                // With no current line the form opens without defaults, and null is passed as the
                // line to SubstituteItems.
                if (current != null)
                {
                    form.DefaultItemNumber = current.ReservationItemNumber;
                    form.NeedQty = current.ReservationQuantity;
                    form.LimitQuantity = true;
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ReservationManager.SubstituteItems(this.Current, current, form.ValueCache);
                }
            }
        }
    }
}
