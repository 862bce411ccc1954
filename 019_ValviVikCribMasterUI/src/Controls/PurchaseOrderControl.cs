/*
 * Edits one purchase order: header editors bind to a PO held in a BindingSource, and its
 * PODetailList lines appear in a lazily loaded grid with a toolbar to add, edit, remove, unreceive
 * and move lines to another supplier. PrebindControls wires the grid events once, and
 * UpdateBindingSource swaps in each new PO. While a cell is edited, the control picks an editor
 * per row: read-only for saved or received lines, and popup lookups for new lines, with station
 * lists filtered by the line's item and the PO type. At most one new detail at a time is watched
 * so that an Item change resyncs its data. Toolbar buttons follow the selected rows and the PO's
 * per-line rules, and the cost footer sums quantity times cost.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using Csla.Core;
using DevExpress.XtraTreeList;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using Csla.WORMapper;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.UI.Forms;
using System.Linq;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

namespace ValviVik.CribMaster.UI.Controls
{
    public class PurchaseOrderControl : DelayedBindingControl, IReadOnlyControl
    {
        /// <summary>
        /// Cache for ROControls; it stays null until the first SetReadOnly call that changes state
        /// needs it.
        /// </summary>
        private ReadOnlyControlCollection _controls;
        /// <summary>
        /// Builds the collection on first use from this control's children, with a predicate that
        /// accepts every control, so the read-only toggle reaches the whole editor.
        /// </summary>
        private ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new ReadOnlyControlCollection();
                    _controls.Fill(this, (ctl) => { return true; });
                }
                return _controls;
            }
        }
        /// <summary>
        /// The one new detail whose PropertyChanged is subscribed; HookEachOrderData and
        /// UnhookEachOrderData keep this field and the subscription in step.
        /// </summary>
        private ValviVik.CribMaster.Data.PODETAIL _hookedEachOrderData;
        /// <summary>
        /// Shared popup editor for the CribBin column, created on first need and reused for every
        /// row.
        /// </summary>
        private RepositoryItemPopupContainerEdit _cribBinLookup;
        /// <summary>
        /// Shared popup editor for the Item column; its data comes from the current PO's item
        /// filter, so UpdateBindingSource reloads it when the PO changes.
        /// </summary>
        private RepositoryItemPopupContainerEdit _itemLookup;
        /// <summary>
        /// Shared read-only editor for cells that may not be changed, such as saved lines' Item or
        /// received lines' CribBin.
        /// </summary>
        private RepositoryItemTextEdit _readOnlyEditor;
        /// <summary>
        /// Handler now attached to the CribBin popup's GetDataEvent, kept so it can be detached
        /// before a handler for another row replaces it.
        /// </summary>
        private GetDataEventHandler _cribBinDataEventHandler;
        /// <summary>
        /// Running sum filled in by the Calculate steps of the custom cost summary and read at
        /// Finalize.
        /// </summary>
        private decimal _totalCost;
        /// <summary>
        /// Cost column found when the columns are set up; the summary handler compares its
        /// SummaryItem to pick its own summary out of the others.
        /// </summary>
        private GridColumn _costColumn;
        /// <summary>
        /// Item number the CribBin station list was last loaded for; while the next row shares it,
        /// the popup is not reloaded.
        /// </summary>
        private string _lastItemNumberForCribBin;
        /// <summary>
        /// Last value applied by SetReadOnly, so repeated calls with the same value do nothing.
        /// </summary>
        private bool _readOnly;


        /// <summary>
        /// The list property has to be assigned after InitializeComponent, which sets ListProperty
        /// to null; any earlier assignment would be overwritten.
        /// </summary>
        public PurchaseOrderControl()
        {
            InitializeComponent();

            this.lazyChildrenGridControl1.ListProperty = "PODetailList";
        }

        /// <summary>
        /// The PO now bound to the header editors, or null when the binding source holds something
        /// else or nothing.
        /// </summary>
        private PO CurrentPO
        {
            get { return this.pOBindingSource.Current as PO; }
        }

        /// <summary>
        /// Returns Standing only for a Standing PO; Buy and every other type give Actions. The
        /// result feeds the station filter for CribBin lookups and item syncing.
        /// </summary>
        private ValviVik.CribMaster.BOL.Util.PurchaseActionType GetPurchaseAction()
        {
            PurchaseActionType type = PurchaseActionType.Actions;
            if (this.CurrentPO.IsPOType(PoType.Types.Buy))
            {
                type = PurchaseActionType.Actions;
            }
            else if (this.CurrentPO.IsPOType(PoType.Types.Standing))
            {
                type = PurchaseActionType.Standing;
            }
            return type;
        }

        private WxGridView PODetailView
        {
            get { return this.lazyChildrenGridControl1.GridControl.MainGridView; }
        }

        /// <summary>
        /// Runs once before binding and wires every grid handler here, so none is added twice.
        /// ForceInitialize builds the view first so that CheckFocusedRow has rows to select.
        /// </summary>
        protected override void PrebindControls()
        {
            this.pOStatusNoLookUpEdit.Properties.DataSource = POStatusList.GetList();
            WxGridView view = this.PODetailView;
            view.OptionsView.ShowGroupPanel = false;
            view.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(MainGridView_OnSetColumnEdits);
            view.OptionsSelection.MultiSelect = true;
            view.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(detailView_SelectionChanged);
            this.CheckPermissions();
            this.PODetailView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(PODetailView_CustomRowCellEditForEditing);
            this.PODetailView.InitNewRow += new InitNewRowEventHandler(PODetailView_InitNewRow);
            view.DoubleClick += new EventHandler(view_DoubleClick);
            this.lazyChildrenGridControl1.GridControl.ForceInitialize();

            this.CheckFocusedRow();
        }

        /// <summary>
        /// A row added in the grid is hooked at once, so choosing its Item later triggers
        /// OnItemChanged.
        /// </summary>
        private void PODetailView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            PODETAIL detail = this.PODetailView.GetRow(e.RowHandle) as PODETAIL;
            this.HookEachOrderData(detail);
        }

        /// <summary>
        /// One permission gates all five people and status editors together; a user without it
        /// can't change the requestor, approver, creator, buyer or status.
        /// </summary>
        private void CheckPermissions()
        {
            bool isAllowRoPO = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Approve Purchase Orders");
            this.pORequestorIDPopupGridEdit.Properties.ReadOnly = !isAllowRoPO;
            this.pOApproverIDPopupGridEdit.Properties.ReadOnly = !isAllowRoPO;
            this.poCreatedByIDPopupGridEdit.Properties.ReadOnly = !isAllowRoPO;
            this.pOBuyerIDPopupGridEdit.Properties.ReadOnly = !isAllowRoPO;
            this.pOStatusNoLookUpEdit.Properties.ReadOnly = !isAllowRoPO;
        }

        private void detailView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.CheckToolBarState();
        }

        /// <summary>
        /// Each button is first enabled from the read-only state and the selection count, then any
        /// selected line the PO rejects turns that button off. For example, with three lines
        /// selected and one that can't be removed, Remove stays disabled for all three.
        /// </summary>
        private void CheckToolBarState()
        {
            WxGridView view = this.PODetailView;
            PO currentPO = this.CurrentPO;
            int itemCount = view.SelectedRowsCount;

            this.addItemButton.Enabled = !this.IsReadOnly;
            this.removeItemButton.Enabled = !this.IsReadOnly && itemCount > 0;
            this.changeSupplierItemButton.Enabled = !this.IsReadOnly && itemCount > 0;
            this.editItemButton.Enabled = !this.IsReadOnly && itemCount > 0;
            this.unreceiveItemButton.Enabled = !this.IsReadOnly && itemCount > 0;
            if (!this.IsReadOnly)
            {
                // Edit has no per-line rule here; it stays enabled whenever anything is selected.
                foreach (int i in view.GetSelectedRows())
                {
                    PODETAIL pod = view.GetRow(i) as PODETAIL;
                    if (pod is PODETAIL)
                    {
                        if (!currentPO.CanUnreceive(pod))
                        {
                            this.unreceiveItemButton.Enabled = false;
                        }
                        if (!currentPO.CanRemove(pod))
                        {
                            this.removeItemButton.Enabled = false;
                        }
                        if (!currentPO.CanChangeSupplier(pod))
                        {
                            this.changeSupplierItemButton.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The control binds one PO, taken from the outer source's Current, not the whole list.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            this.pOBindingSource.DataSource = src.Current;
            // The item lookup reads CurrentPO.GetItemFilter when it loads, so it must reload for
            // the new PO or it would keep offering the previous PO's items.
            if (this._itemLookup != null)
            {
                ((PopupGrid)this._itemLookup.PopupControl).ForceReload();
            }
        }

        /// <summary>
        /// Drops the PropertyChanged subscription so the hooked detail no longer holds a reference
        /// back to this control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.UnhookEachOrderData();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Does nothing when p is already hooked, which prevents a second subscription and a
        /// doubled OnItemChanged call. Otherwise it releases the old detail first; a null p only
        /// clears the hook.
        /// </summary>
        private void HookEachOrderData(PODETAIL p)
        {
            if (!object.ReferenceEquals(p, this._hookedEachOrderData))
            {
                this.UnhookEachOrderData();

                if (p != null)
                {
                    p.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_hookedEachOrderData_PropertyChanged);
                    this._hookedEachOrderData = p;
                }
            }
        }

        private void UnhookEachOrderData()
        {
            if (this._hookedEachOrderData != null)
            {
                // The new delegate has the same target and method as the one added, so the removal
                // matches it and detaches the handler.
                this._hookedEachOrderData.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_hookedEachOrderData_PropertyChanged);
                this._hookedEachOrderData = null;
            }
        }

        /// <summary>
        /// Only a change to Item matters; every other property change on the hooked detail is
        /// ignored.
        /// </summary>
        private void _hookedEachOrderData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ("Item".Equals(e.PropertyName))
            {
                this.OnItemChanged((PODETAIL)sender);
            }
        }

        /// <summary>
        /// Pushes the station filter for the line's new item and the PO's purchase action into the
        /// detail, so its bin data agrees with the chosen item.
        /// </summary>
        private void OnItemChanged(PODETAIL p)
        {
            p.SyncItemData(ValviVik.CribMaster.BOL.Managers.EachOrderData.GetStationFilter(this.GetPurchaseAction(), p.Item, p.InventoryItem));
        }

        /// <summary>
        /// Picks the editor per row each time a cell enters edit mode. Only CribBin and Item are
        /// handled; every other column keeps its default editor.
        /// </summary>
        private void PODetailView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName.Equals("CribBin"))
            {
                PODETAIL p = this.PODetailView.GetRow(e.RowHandle) as PODETAIL;
                // A bin can be chosen only for a line not yet received that has an inventory item;
                // any other line gets the read-only editor.
                if (p != null && !p.Received.HasValue && p.InventoryItem != null)
                {
                    CreateCribBinLookup();
                    // The station list is reloaded only when this line's item differs from the
                    // item it was last loaded for. Two rows in a row with the same item number
                    // reuse the loaded list.
                    if (p.Item != _lastItemNumberForCribBin)
                    {
                        PopupGrid popup = (PopupGrid)this._cribBinLookup.PopupControl;
                        if (this._cribBinDataEventHandler != null)
                        {
                            popup.GetDataEvent -= this._cribBinDataEventHandler;
                        }
                        // The lambda captures this row's detail, so the reload filters stations by
                        // this line's item; the previous handler is detached first so only one
                        // reacts.
                        this._cribBinDataEventHandler = (s, args) => { this.cribBinPopupGridEdit_DoGetData(args, p); };
                        popup.GetDataEvent += this._cribBinDataEventHandler;
                        popup.ForceReload();
                    }
                    e.RepositoryItem = this._cribBinLookup;
                }
                else
                {
                    e.RepositoryItem = GetReadOnlyEditor();
                }
            }
            else if (e.Column.FieldName.Equals("Item"))
            {
                PODETAIL detail = this.PODetailView.GetRow(e.RowHandle) as PODETAIL;
                if (detail != null && !detail.IsNew)
                {
                    // We don't want to hook into PropertyChanged on any
                    // existing objects.  Only new ones.
                    this.UnhookEachOrderData();

                    e.RepositoryItem = this.GetReadOnlyEditor();
                }
                else
                {
                    // If we are new, hook this item so that we can catch when
                    // the item number changes and update the data source on 
                    // the other grids.
                    this.HookEachOrderData(detail);
                    e.RepositoryItem = this.CreateItemLookup();
                }
            }
        }

        /// <summary>
        /// The ShowFooter setting and the summary setup are applied each time the columns' editors
        /// are set up.
        /// </summary>
        private void MainGridView_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            this.PODetailView.OptionsView.ShowFooter = true;
            // The grid's default sum is replaced by a custom summary because it's
            // unit aware and we need to display the currency in our UOM
            this._costColumn = this.PODetailView.Columns.ColumnByFieldName("Cost");
            if (this._costColumn != null)
            {
                this._costColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                this._costColumn.SummaryItem.DisplayFormat = "{0:C2}";

                // Removing and then adding keeps exactly one summary handler, however many times
                // this runs; removing a handler that isn't attached has no effect.
                this.PODetailView.CustomSummaryCalculate -= new DevExpress.Data.CustomSummaryEventHandler(PODetailView_CustomSummaryCalculate);
                this.PODetailView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(PODetailView_CustomSummaryCalculate);
            }
        }

        /// <summary>
        /// The grid calls this once with Start, once per row with Calculate and once with Finalize.
        /// Each row adds Quantity times Cost, a null counting as zero: quantity 2 at 3.50 plus
        /// quantity 4 with no cost gives 7.00.
        /// </summary>
        private void PODetailView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            if (e.Item == this._costColumn.SummaryItem && e.IsTotalSummary)
            {
                switch (e.SummaryProcess)
                {
                    case DevExpress.Data.CustomSummaryProcess.Start:
                        this._totalCost = 0m;
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Calculate:
                        PODETAIL pod = this.PODetailView.GetRow(e.RowHandle) as PODETAIL;
                        if (pod != null)
                        {
                            this._totalCost += (decimal)(pod.Quantity ?? 0) * (pod.Cost ?? 0m);
                        }
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Finalize:
                        e.TotalValue = this._totalCost;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the shared read-only editor on first call and returns the same instance after
        /// that.
        /// </summary>
        private RepositoryItemTextEdit GetReadOnlyEditor()
        {
            if (this._readOnlyEditor == null)
            {
                this._readOnlyEditor = new RepositoryItemTextEdit();
                this._readOnlyEditor.ReadOnly = true;
            }
            return this._readOnlyEditor;
        }

        /// <summary>
        /// Creates the CribBin popup once; its data handler is attached per row in the edit
        /// handler, not here.
        /// </summary>
        private void CreateCribBinLookup()
        {
            if (this._cribBinLookup == null)
            {
                this._cribBinLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, this._cribBinLookup);
            }
        }

        /// <summary>
        /// Creates the item popup and its data handler once. The handler reads CurrentPO each time
        /// it runs, so one instance serves every PO once it has been reloaded.
        /// </summary>
        private RepositoryItemTextEdit CreateItemLookup()
        {
            if (this._itemLookup == null)
            {
                this._itemLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, this._itemLookup);
                ((PopupGrid)this._itemLookup.PopupControl).GetDataEvent += (sender, args) =>
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), this.CurrentPO.GetItemFilter());
                };
            }
            return this._itemLookup;
        }

        /// <summary>
        /// Loads stations filtered by the line's item and the PO's purchase action, then records
        /// the item so the edit handler can skip reloads for the same item. A null line leaves the
        /// data source unchanged.
        /// </summary>
        private void cribBinPopupGridEdit_DoGetData(GetDataEventArgs args, PODETAIL CurrentOrder)
        {
            PODETAIL pod = CurrentOrder;
            if (pod != null)
            {
                args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), EachOrderData.GetStationFilter(this.GetPurchaseAction(), pod.Item, pod.InventoryItem));
                this._lastItemNumberForCribBin = pod.Item;
            }
        }

        /// <summary>
        /// Return POs take their own dialog; for the other types a new detail is created on the PO
        /// and opened in a property page.
        /// </summary>
        private void addItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PO PO = this.CurrentPO;
            if (PO != null)
            {
                if (PO.IsPOType(PoType.Types.Return))
                {
                    //Record return item
                    AddReturnDetailItem(PO);
                    return;
                }
                PODETAIL PODetail = PODETAIL.Create(PO);
                Dispatcher.ExecuteCommand("PropertyPage", this, PODetail);
            }
            
        }


        /// <summary>
        /// Only after the dialog returns OK does the new return line, identified by its record ID,
        /// open in a property page.
        /// </summary>
        private void AddReturnDetailItem(PO PO)
        {
            //Record return item
            ReturnOneItemForm frm = new ReturnOneItemForm();
            // The using block disposes the dialog when it closes, whatever the result.
            using (frm)
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ReturnOneItemObject = ReturnOneItemExistingPO.Create(PO.PONumber);
                frm.ReturnOneItemObject.VendorNumber = PO.Vendor;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //The new PO detail will get added to existing PO
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.PODETAIL), frm.ReturnOneItemObject.NewRecordID));
                }
            }
        }


        /// <summary>
        /// Asks once for all selected lines; a No answer changes nothing.
        /// </summary>
        private void removeItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_DELETEPOITEM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Focus();
                WxGridView view = this.PODetailView;
                if (view.GetSelectedRows().Length != 0)
                {
                    // The lines are collected before any removal because removing from the list
                    // shifts the rows, and later handles would then point to other lines.
                    List<PODETAIL> toRemove = new List<PODETAIL>(view.GetSelectedRows().Length);
                    foreach (int i in view.GetSelectedRows())
                    {
                        PODETAIL pod = view.GetRow(i) as PODETAIL;
                        if (pod != null)
                        {
                            toRemove.Add(pod);
                        }
                    }
                    foreach (PODETAIL pod in toRemove)
                    {
                        // Each line is marked as removed by hand before it leaves the PO's list.
                        pod.ManuallyRemoved = true;
                        this.CurrentPO.PODetailList.Remove(pod);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a host property page and a PO that passes the warnings check. The PO is saved
        /// first, and a failed save stops the unreceive before the dialog opens.
        /// </summary>
        private void unreceiveItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PropertyPageControl page = ControlFactory.FindParentControl<PropertyPageControl>(this);
            PODETAIL PODETAIL = (PODETAIL)this.lazyChildrenGridControl1.CurrentListObject;
            if (page != null && ExceptionHelper.ShowWarningsOrErrors(this.CurrentPO))
            {
                if (page.SaveCurrentObject(true))
                {
                    UnReceiveOneItem unReceiveOneItemObject = UnReceiveOneItem.Create(PODETAIL);

                    UnReceiveConfirmationForm unReceiveConfirmationForm = new UnReceiveConfirmationForm(unReceiveOneItemObject);
                    unReceiveConfirmationForm.StartPosition = FormStartPosition.CenterParent;

                    using (unReceiveConfirmationForm)
                    {
                        // After a confirmed unreceive, the object tracker and the page are
                        // refreshed so the grid shows the changed line.
                        if (unReceiveConfirmationForm.ShowDialog(this) == DialogResult.OK)
                        {
                            unReceiveOneItemObject.Save();
                            EditManager.RefreshObjectTracker(CurrentPO);
                            page.RefreshCurrentPage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works on the focused line, not on the whole selection. The PO is saved first so the
        /// supplier change works on stored data.
        /// </summary>
        private void changeSupplierItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PropertyPageControl page = ControlFactory.FindParentControl<PropertyPageControl>(this);
            PODETAIL pod = (PODETAIL)this.lazyChildrenGridControl1.CurrentListObject;

            if (page != null && ExceptionHelper.ShowWarningsOrErrors(this.CurrentPO))
            {
                if (page.SaveCurrentObject(true))
                {
                    // Saving can put new objects behind the grid, so the line is found again by
                    // Equals and the grid's own instance is used. int.MinValue means no row
                    // matched, and the method ends without opening the dialog.
                    int handle = this.PODetailView
                        .FindRowHandle(
                        (x) =>
                        {
                            return pod.Equals(x);
                        }
                        );

                    // Set the actual pod object to the focused row,
                    // allowing us to make changes to the actual field
                    if (handle != int.MinValue)
                    {
                        pod = (PODETAIL)this.PODetailView.GetRow(handle);
                    }
                    else
                    {
                        return;
                    }


                    ChangePODetailSupplierForm frm = new ChangePODetailSupplierForm();
                    using (frm)
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.ChangePODetailSupplierObject = ChangePODetailSupplier.Create(pod.Id);
                        // When the move deletes the old PO, a host grid is reloaded, or else the
                        // hosting form is closed after its page is unregistered and the PO's edits
                        // are cancelled. In every OK case the PO that received the line opens by
                        // its number.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            //PO grid
                            if (frm.ChangePODetailSupplierObject.DeleteExistingPO)
                            {
                                //Refresh PO grid
                                GridWithProperties gridWithProperties = ControlFactory.FindParentControl<GridWithProperties>(this);
                                if (gridWithProperties != null)
                                {
                                    gridWithProperties.Grid.MainGridView.ReloadDataSource();
                                }
                                else
                                {
                                    Form formParent = ControlFactory.FindParentControl<Form>(this);
                                    if (frm != null)
                                    {
                                        EditManager.Unregister(ControlFactory.FindParentControl<PropertyPageControl>(this), false);
                                        this.CurrentPO.CancelEdit();
                                        formParent.Close();
                                    }
                                }
                            }

                            Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.PO), frm.ChangePODetailSupplierObject.PONumber));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both the Edit button and a double-click go to the same edit path.
        /// </summary>
        private void editItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.EditCurrentPODetail();
        }

        private void view_DoubleClick(object sender, EventArgs e)
        {
            this.EditCurrentPODetail();
        }

        /// <summary>
        /// Opens the focused line by its ID; nothing happens when no line is focused.
        /// </summary>
        private void EditCurrentPODetail()
        {
            PODETAIL pod = this.lazyChildrenGridControl1.CurrentListObject as PODETAIL;
            if (pod != null)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(PODETAIL), pod.Id));
            }
        }

        /// <summary>
        /// Runs after each lazy load so the newly loaded rows get a selection.
        /// </summary>
        private void lazyChildrenGridControl1_OnListLoaded(object sender, EventArgs e)
        {
            this.CheckFocusedRow();
        }

        /// <summary>
        /// Selects the focused row when nothing is selected, so the buttons that depend on
        /// selection are enabled on the first line without a click.
        /// </summary>
        private void CheckFocusedRow()
        {
            if (PODetailView.SelectedRowsCount == 0)
            {
                PODetailView.SelectFocusedRow();
            }
        }

        #region IReadOnlyControl Members
        /// <summary>
        /// Acts only when the value changes. The whole toolbar dock is disabled while read-only, on
        /// top of what the controls collection sets.
        /// </summary>
        public void SetReadOnly(bool bReadOnly)
        {
            if (bReadOnly != _readOnly)
            {
                this.ROControls.SetReadOnly(bReadOnly);
                this.standaloneBarDockControl1.Enabled = !bReadOnly;
                _readOnly = bReadOnly;
            }
        }

        #endregion



        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Arranges every header editor, the toolbar dock and the detail grid.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit termsTextEdit;
        /// <summary>
        /// Holds the single PO that the header editors bind to; UpdateBindingSource sets its data
        /// source.
        /// </summary>
        private System.Windows.Forms.BindingSource pOBindingSource;
        private DevExpress.XtraEditors.TextEdit pONumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit vendorPOTextEdit;
        private DevExpress.XtraEditors.TextEdit typeTextEdit;
        private DevExpress.XtraEditors.TextEdit freightTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.DateEdit poAdddateDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.TextEdit commentsTextEdit;
        private DevExpress.XtraEditors.TextEdit ediPhoneTextEdit;
        private DevExpress.XtraEditors.TextEdit eMailAddressTextEdit;
        private DevExpress.XtraEditors.TextEdit faxPhoneTextEdit;
        private DevExpress.XtraEditors.TextEdit phoneTextEdit;
        private DevExpress.XtraEditors.TextEdit vendorTextEdit;
        private DevExpress.XtraEditors.TextEdit accountNumberTextEdit;
        private DevExpress.XtraEditors.TextEdit shippingTextEdit;
        private DevExpress.XtraEditors.TextEdit printCountTextEdit;
        private DevExpress.XtraEditors.TextEdit salesTaxPercentTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraEditors.TextEdit deliverToTextEdit;
        private DevExpress.XtraEditors.TextEdit dateRequiredTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraEditors.TextEdit billTo4TextEdit;
        private DevExpress.XtraEditors.TextEdit billTo3TextEdit;
        private DevExpress.XtraEditors.TextEdit billTo2TextEdit;
        private DevExpress.XtraEditors.TextEdit billTo1TextEdit;
        private DevExpress.XtraEditors.TextEdit shipTo4TextEdit;
        private DevExpress.XtraEditors.TextEdit shipTo3TextEdit;
        private DevExpress.XtraEditors.TextEdit shipTo2TextEdit;
        private DevExpress.XtraEditors.TextEdit shipTo1TextEdit;
        private DevExpress.XtraEditors.TextEdit address4TextEdit;
        private DevExpress.XtraEditors.TextEdit address3TextEdit;
        private DevExpress.XtraEditors.TextEdit address2TextEdit;
        private DevExpress.XtraEditors.TextEdit address1TextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        /// <summary>
        /// Shows the PO's detail lines; its list property is set in the constructor and its view is
        /// configured in PrebindControls.
        /// </summary>
        private LazyChildrenGridControl lazyChildrenGridControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        /// <summary>
        /// The four popup editors for people bind their DisplayText to the PO's ID fields, and
        /// CheckPermissions sets them read-only.
        /// </summary>
        private PopupGridEdit poCreatedByIDPopupGridEdit;
        private PopupGridEdit pOApproverIDPopupGridEdit;
        private PopupGridEdit pORequestorIDPopupGridEdit;
        private DevExpress.XtraEditors.TextEdit pORequestorDescriptionTextEdit;
        private DevExpress.XtraEditors.TextEdit pOApproverDescriptionTextEdit;
        private PopupGridEdit pOBuyerIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraEditors.TextEdit pOCreatedByDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraEditors.TextEdit pOBuyerDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        /// <summary>
        /// Its list of statuses is loaded in PrebindControls, not by the designer.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit pOStatusNoLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        /// <summary>
        /// Holds the toolbar; SetReadOnly enables and disables it as a whole.
        /// </summary>
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem addItemButton;
        private DevExpress.XtraBars.BarButtonItem editItemButton;
        private DevExpress.XtraBars.BarButtonItem removeItemButton;
        private DevExpress.XtraBars.BarButtonItem unreceiveItemButton;
        private DevExpress.XtraBars.BarButtonItem changeSupplierItemButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Bound to ApplyDateChangesToLineItems on the PO.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit applyDateChangesToLineItemsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent and holds the binding
            // source and bar manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Bar bar1 = new DevExpress.XtraBars.Bar();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.addItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.editItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.unreceiveItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.changeSupplierItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.applyDateChangesToLineItemsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.pOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pOStatusNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.pOBuyerDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.pOCreatedByDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.pORequestorDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.pOApproverDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.pOBuyerIDPopupGridEdit = new PopupGridEdit();
            this.poCreatedByIDPopupGridEdit = new PopupGridEdit();
            this.pOApproverIDPopupGridEdit = new PopupGridEdit();
            this.pORequestorIDPopupGridEdit = new PopupGridEdit();
            this.lazyChildrenGridControl1 = new LazyChildrenGridControl();
            this.billTo4TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.billTo3TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.billTo2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.billTo1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.shipTo4TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.shipTo3TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.shipTo2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.shipTo1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.address4TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.address3TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.address2TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.address1TextEdit = new DevExpress.XtraEditors.TextEdit();
            this.deliverToTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.dateRequiredTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.commentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ediPhoneTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.eMailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.faxPhoneTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.phoneTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.vendorTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.accountNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.shippingTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.printCountTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.salesTaxPercentTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.poAdddateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.vendorPOTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.typeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.freightTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.termsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.pONumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applyDateChangesToLineItemsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOStatusNoLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOCreatedByDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poCreatedByIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poCreatedByIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo4TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo3TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo4TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo3TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.address4TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.address3TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.address2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.address1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliverToTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ediPhoneTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shippingTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCountTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTaxPercentTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poAdddateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poAdddateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorPOTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freightTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.termsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pONumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar1.FloatLocation = new System.Drawing.Point(10, 10);
            bar1.FloatSize = new System.Drawing.Size(250, 0);
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.editItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.unreceiveItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeSupplierItemButton)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            bar1.Text = "Tools";
            // 
            // addItemButton
            // 
            this.addItemButton.Caption = "Add";
            this.addItemButton.Glyph = ValviVik.CribMaster.UI.Properties.Resources.new_PO_16;
            this.addItemButton.Hint = "Add a line item to this PO";
            this.addItemButton.Id = 0;
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addItemButton_ItemClick);
            // 
            // editItemButton
            // 
            this.editItemButton.Caption = "Edit";
            this.editItemButton.Glyph = ValviVik.CribMaster.UI.Properties.Resources.edit_PO_16;
            this.editItemButton.Hint = "Edit this PO line item";
            this.editItemButton.Id = 1;
            this.editItemButton.Name = "editItemButton";
            this.editItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editItemButton_ItemClick);
            // 
            // removeItemButton
            // 
            this.removeItemButton.Caption = "Remove";
            this.removeItemButton.Glyph = ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_close_16;
            this.removeItemButton.Hint = "Remove this line item from the PO";
            this.removeItemButton.Id = 2;
            this.removeItemButton.Name = "removeItemButton";
            this.removeItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeItemButton_ItemClick);
            // 
            // unreceiveItemButton
            // 
            this.unreceiveItemButton.Caption = "UnReceive";
            this.unreceiveItemButton.Glyph = ValviVik.CribMaster.UI.Properties.Resources.Unreceive_16;
            this.unreceiveItemButton.Hint = "Unreceive this line item";
            this.unreceiveItemButton.Id = 3;
            this.unreceiveItemButton.Name = "unreceiveItemButton";
            this.unreceiveItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unreceiveItemButton_ItemClick);
            // 
            // changeSupplierItemButton
            // 
            this.changeSupplierItemButton.Caption = "Change Supplier/PO";
            this.changeSupplierItemButton.Glyph = ValviVik.CribMaster.UI.Properties.Resources.change_supplier_32;
            this.changeSupplierItemButton.Id = 4;
            this.changeSupplierItemButton.Name = "changeSupplierItemButton";
            toolTipTitleItem1.Text = "Change Supplier/PO";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Move detail item to an existing or new PO of another supplier";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.changeSupplierItemButton.SuperTip = superToolTip1;
            this.changeSupplierItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.changeSupplierItemButton_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(12, 322);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(183, 30);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.applyDateChangesToLineItemsCheckEdit);
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl1);
            this.mainLayoutControl.Controls.Add(this.pOStatusNoLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.pOBuyerDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.pOCreatedByDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.pORequestorDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.pOApproverDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.pOBuyerIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.poCreatedByIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.pOApproverIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.pORequestorIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.lazyChildrenGridControl1);
            this.mainLayoutControl.Controls.Add(this.billTo4TextEdit);
            this.mainLayoutControl.Controls.Add(this.billTo3TextEdit);
            this.mainLayoutControl.Controls.Add(this.billTo2TextEdit);
            this.mainLayoutControl.Controls.Add(this.billTo1TextEdit);
            this.mainLayoutControl.Controls.Add(this.shipTo4TextEdit);
            this.mainLayoutControl.Controls.Add(this.shipTo3TextEdit);
            this.mainLayoutControl.Controls.Add(this.shipTo2TextEdit);
            this.mainLayoutControl.Controls.Add(this.shipTo1TextEdit);
            this.mainLayoutControl.Controls.Add(this.address4TextEdit);
            this.mainLayoutControl.Controls.Add(this.address3TextEdit);
            this.mainLayoutControl.Controls.Add(this.address2TextEdit);
            this.mainLayoutControl.Controls.Add(this.address1TextEdit);
            this.mainLayoutControl.Controls.Add(this.deliverToTextEdit);
            this.mainLayoutControl.Controls.Add(this.dateRequiredTextEdit);
            this.mainLayoutControl.Controls.Add(this.commentsTextEdit);
            this.mainLayoutControl.Controls.Add(this.ediPhoneTextEdit);
            this.mainLayoutControl.Controls.Add(this.eMailAddressTextEdit);
            this.mainLayoutControl.Controls.Add(this.faxPhoneTextEdit);
            this.mainLayoutControl.Controls.Add(this.phoneTextEdit);
            this.mainLayoutControl.Controls.Add(this.vendorTextEdit);
            this.mainLayoutControl.Controls.Add(this.accountNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.shippingTextEdit);
            this.mainLayoutControl.Controls.Add(this.printCountTextEdit);
            this.mainLayoutControl.Controls.Add(this.salesTaxPercentTextEdit);
            this.mainLayoutControl.Controls.Add(this.poAdddateDateEdit);
            this.mainLayoutControl.Controls.Add(this.vendorPOTextEdit);
            this.mainLayoutControl.Controls.Add(this.typeTextEdit);
            this.mainLayoutControl.Controls.Add(this.freightTextEdit);
            this.mainLayoutControl.Controls.Add(this.termsTextEdit);
            this.mainLayoutControl.Controls.Add(this.pONumberTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(758, 574);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // applyDateChangesToLineItemsCheckEdit
            // 
            this.applyDateChangesToLineItemsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "ApplyDateChangesToLineItems", true));
            this.applyDateChangesToLineItemsCheckEdit.Location = new System.Drawing.Point(558, 110);
            this.applyDateChangesToLineItemsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.applyDateChangesToLineItemsCheckEdit.MenuManager = this.barManager1;
            this.applyDateChangesToLineItemsCheckEdit.Name = "applyDateChangesToLineItemsCheckEdit";
            this.applyDateChangesToLineItemsCheckEdit.Properties.Caption = "Apply Date Changes To Line Items";
            this.applyDateChangesToLineItemsCheckEdit.Size = new System.Drawing.Size(188, 19);
            this.applyDateChangesToLineItemsCheckEdit.StyleController = this.mainLayoutControl;
            this.applyDateChangesToLineItemsCheckEdit.TabIndex = 54;
            // 
            // pOBindingSource
            // 
            this.pOBindingSource.AllowNew = true;
            this.pOBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.PO);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addItemButton,
            this.editItemButton,
            this.removeItemButton,
            this.unreceiveItemButton,
            this.changeSupplierItemButton});
            this.barManager1.MaxItemId = 5;
            // 
            // pOStatusNoLookUpEdit
            // 
            this.pOStatusNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "POStatusNo", true));
            this.pOStatusNoLookUpEdit.Location = new System.Drawing.Point(626, 62);
            this.pOStatusNoLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOStatusNoLookUpEdit.Name = "pOStatusNoLookUpEdit";
            this.pOStatusNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pOStatusNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Status", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", 40, "Description")});
            this.pOStatusNoLookUpEdit.Properties.DisplayMember = "Value";
            this.pOStatusNoLookUpEdit.Properties.NullText = "";
            this.pOStatusNoLookUpEdit.Properties.ValueMember = "Key";
            this.pOStatusNoLookUpEdit.Size = new System.Drawing.Size(120, 20);
            this.pOStatusNoLookUpEdit.StyleController = this.mainLayoutControl;
            this.pOStatusNoLookUpEdit.TabIndex = 53;
            // 
            // pOBuyerDescriptionTextEdit
            // 
            this.pOBuyerDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "POBuyerDescription", true));
            this.pOBuyerDescriptionTextEdit.Location = new System.Drawing.Point(213, 110);
            this.pOBuyerDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOBuyerDescriptionTextEdit.Name = "pOBuyerDescriptionTextEdit";
            this.pOBuyerDescriptionTextEdit.Properties.ReadOnly = true;
            this.pOBuyerDescriptionTextEdit.Size = new System.Drawing.Size(164, 20);
            this.pOBuyerDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.pOBuyerDescriptionTextEdit.TabIndex = 52;
            // 
            // pOCreatedByDescriptionTextEdit
            // 
            this.pOCreatedByDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "POCreatedByDescription", true));
            this.pOCreatedByDescriptionTextEdit.Location = new System.Drawing.Point(213, 86);
            this.pOCreatedByDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOCreatedByDescriptionTextEdit.Name = "pOCreatedByDescriptionTextEdit";
            this.pOCreatedByDescriptionTextEdit.Properties.ReadOnly = true;
            this.pOCreatedByDescriptionTextEdit.Size = new System.Drawing.Size(164, 20);
            this.pOCreatedByDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.pOCreatedByDescriptionTextEdit.TabIndex = 51;
            // 
            // pORequestorDescriptionTextEdit
            // 
            this.pORequestorDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "PORequestorDescription", true));
            this.pORequestorDescriptionTextEdit.Location = new System.Drawing.Point(213, 36);
            this.pORequestorDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pORequestorDescriptionTextEdit.Name = "pORequestorDescriptionTextEdit";
            this.pORequestorDescriptionTextEdit.Properties.ReadOnly = true;
            this.pORequestorDescriptionTextEdit.Size = new System.Drawing.Size(164, 20);
            this.pORequestorDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.pORequestorDescriptionTextEdit.TabIndex = 50;
            // 
            // pOApproverDescriptionTextEdit
            // 
            this.pOApproverDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "POApproverDescription", true));
            this.pOApproverDescriptionTextEdit.Location = new System.Drawing.Point(213, 62);
            this.pOApproverDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOApproverDescriptionTextEdit.Name = "pOApproverDescriptionTextEdit";
            this.pOApproverDescriptionTextEdit.Properties.ReadOnly = true;
            this.pOApproverDescriptionTextEdit.Size = new System.Drawing.Size(164, 20);
            this.pOApproverDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.pOApproverDescriptionTextEdit.TabIndex = 49;
            // 
            // pOBuyerIDPopupGridEdit
            // 
            this.pOBuyerIDPopupGridEdit.AutoMinPopupSize = true;
            this.pOBuyerIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.pOBuyerIDPopupGridEdit.ColumnNames = null;
            this.pOBuyerIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.pOBuyerIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pOBindingSource, "POBuyerID", true));
            this.pOBuyerIDPopupGridEdit.DataSource = null;
            this.pOBuyerIDPopupGridEdit.DisplayMember = null;
            this.pOBuyerIDPopupGridEdit.DisplayText = null;
            this.pOBuyerIDPopupGridEdit.EditValue = null;
            this.pOBuyerIDPopupGridEdit.Filter = null;
            this.pOBuyerIDPopupGridEdit.Location = new System.Drawing.Point(88, 110);
            this.pOBuyerIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOBuyerIDPopupGridEdit.Name = "pOBuyerIDPopupGridEdit";
            this.pOBuyerIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pOBuyerIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pOBuyerIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.pOBuyerIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.pOBuyerIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.pOBuyerIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.pOBuyerIDPopupGridEdit.Size = new System.Drawing.Size(121, 20);
            this.pOBuyerIDPopupGridEdit.StyleController = null;
            this.pOBuyerIDPopupGridEdit.TabIndex = 48;
            this.pOBuyerIDPopupGridEdit.TableName = "EMPLOYEE";
            this.pOBuyerIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // poCreatedByIDPopupGridEdit
            // 
            this.poCreatedByIDPopupGridEdit.AutoMinPopupSize = true;
            this.poCreatedByIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.poCreatedByIDPopupGridEdit.ColumnNames = null;
            this.poCreatedByIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.poCreatedByIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pOBindingSource, "PoCreatedByID", true));
            this.poCreatedByIDPopupGridEdit.DataSource = null;
            this.poCreatedByIDPopupGridEdit.DisplayMember = null;
            this.poCreatedByIDPopupGridEdit.DisplayText = null;
            this.poCreatedByIDPopupGridEdit.EditValue = null;
            this.poCreatedByIDPopupGridEdit.Filter = null;
            this.poCreatedByIDPopupGridEdit.Location = new System.Drawing.Point(88, 86);
            this.poCreatedByIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.poCreatedByIDPopupGridEdit.Name = "poCreatedByIDPopupGridEdit";
            this.poCreatedByIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.poCreatedByIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.poCreatedByIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.poCreatedByIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.poCreatedByIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.poCreatedByIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.poCreatedByIDPopupGridEdit.Size = new System.Drawing.Size(121, 20);
            this.poCreatedByIDPopupGridEdit.StyleController = null;
            this.poCreatedByIDPopupGridEdit.TabIndex = 47;
            this.poCreatedByIDPopupGridEdit.TableName = "EMPLOYEE";
            this.poCreatedByIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // pOApproverIDPopupGridEdit
            // 
            this.pOApproverIDPopupGridEdit.AutoMinPopupSize = true;
            this.pOApproverIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.pOApproverIDPopupGridEdit.ColumnNames = null;
            this.pOApproverIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.pOApproverIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pOBindingSource, "POApproverID", true));
            this.pOApproverIDPopupGridEdit.DataSource = null;
            this.pOApproverIDPopupGridEdit.DisplayMember = null;
            this.pOApproverIDPopupGridEdit.DisplayText = null;
            this.pOApproverIDPopupGridEdit.EditValue = null;
            this.pOApproverIDPopupGridEdit.Filter = null;
            this.pOApproverIDPopupGridEdit.Location = new System.Drawing.Point(88, 62);
            this.pOApproverIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pOApproverIDPopupGridEdit.Name = "pOApproverIDPopupGridEdit";
            this.pOApproverIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pOApproverIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pOApproverIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.pOApproverIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.pOApproverIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.pOApproverIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.pOApproverIDPopupGridEdit.Size = new System.Drawing.Size(121, 20);
            this.pOApproverIDPopupGridEdit.StyleController = null;
            this.pOApproverIDPopupGridEdit.TabIndex = 46;
            this.pOApproverIDPopupGridEdit.TableName = "EMPLOYEE";
            this.pOApproverIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // pORequestorIDPopupGridEdit
            // 
            this.pORequestorIDPopupGridEdit.AutoMinPopupSize = true;
            this.pORequestorIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.pORequestorIDPopupGridEdit.ColumnNames = null;
            this.pORequestorIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.pORequestorIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pOBindingSource, "PORequestorID", true));
            this.pORequestorIDPopupGridEdit.DataSource = null;
            this.pORequestorIDPopupGridEdit.DisplayMember = null;
            this.pORequestorIDPopupGridEdit.DisplayText = null;
            this.pORequestorIDPopupGridEdit.EditValue = null;
            this.pORequestorIDPopupGridEdit.Filter = null;
            this.pORequestorIDPopupGridEdit.Location = new System.Drawing.Point(88, 36);
            this.pORequestorIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pORequestorIDPopupGridEdit.Name = "pORequestorIDPopupGridEdit";
            this.pORequestorIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pORequestorIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pORequestorIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.pORequestorIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.pORequestorIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.pORequestorIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.pORequestorIDPopupGridEdit.Size = new System.Drawing.Size(121, 20);
            this.pORequestorIDPopupGridEdit.StyleController = null;
            this.pORequestorIDPopupGridEdit.TabIndex = 45;
            this.pORequestorIDPopupGridEdit.TableName = "EMPLOYEE";
            this.pORequestorIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // lazyChildrenGridControl1
            // 
            this.lazyChildrenGridControl1.AllowNew = true;
            this.lazyChildrenGridControl1.GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lazyChildrenGridControl1.GridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.Location = new System.Drawing.Point(0, 0);
            this.lazyChildrenGridControl1.GridControl.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.MasterDetailMode = false;
            this.lazyChildrenGridControl1.GridControl.Name = "gridControl";
            this.lazyChildrenGridControl1.GridControl.Size = new System.Drawing.Size(734, 206);
            this.lazyChildrenGridControl1.GridControl.TabIndex = 1;
            this.lazyChildrenGridControl1.GridControl.ViewName = null;
            this.lazyChildrenGridControl1.ListProperty = null;
            this.lazyChildrenGridControl1.Location = new System.Drawing.Point(12, 356);
            this.lazyChildrenGridControl1.MainLayoutControl = null;
            this.lazyChildrenGridControl1.Margin = new System.Windows.Forms.Padding(6);
            this.lazyChildrenGridControl1.Name = "lazyChildrenGridControl1";
            this.lazyChildrenGridControl1.ReadOnly = false;
            this.lazyChildrenGridControl1.Size = new System.Drawing.Size(734, 206);
            this.lazyChildrenGridControl1.TabIndex = 40;
            this.lazyChildrenGridControl1.VisibilityIndex = 0;
            this.lazyChildrenGridControl1.OnListLoaded += new System.EventHandler(this.lazyChildrenGridControl1_OnListLoaded);
            // 
            // billTo4TextEdit
            // 
            this.billTo4TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "BillTo4", true));
            this.billTo4TextEdit.Location = new System.Drawing.Point(521, 238);
            this.billTo4TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billTo4TextEdit.Name = "billTo4TextEdit";
            this.billTo4TextEdit.Size = new System.Drawing.Size(213, 20);
            this.billTo4TextEdit.StyleController = this.mainLayoutControl;
            this.billTo4TextEdit.TabIndex = 39;
            // 
            // billTo3TextEdit
            // 
            this.billTo3TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "BillTo3", true));
            this.billTo3TextEdit.Location = new System.Drawing.Point(521, 214);
            this.billTo3TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billTo3TextEdit.Name = "billTo3TextEdit";
            this.billTo3TextEdit.Size = new System.Drawing.Size(213, 20);
            this.billTo3TextEdit.StyleController = this.mainLayoutControl;
            this.billTo3TextEdit.TabIndex = 38;
            // 
            // billTo2TextEdit
            // 
            this.billTo2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "BillTo2", true));
            this.billTo2TextEdit.Location = new System.Drawing.Point(521, 190);
            this.billTo2TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billTo2TextEdit.Name = "billTo2TextEdit";
            this.billTo2TextEdit.Size = new System.Drawing.Size(213, 20);
            this.billTo2TextEdit.StyleController = this.mainLayoutControl;
            this.billTo2TextEdit.TabIndex = 37;
            // 
            // billTo1TextEdit
            // 
            this.billTo1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "BillTo1", true));
            this.billTo1TextEdit.Location = new System.Drawing.Point(521, 166);
            this.billTo1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billTo1TextEdit.Name = "billTo1TextEdit";
            this.billTo1TextEdit.Size = new System.Drawing.Size(213, 20);
            this.billTo1TextEdit.StyleController = this.mainLayoutControl;
            this.billTo1TextEdit.TabIndex = 36;
            // 
            // shipTo4TextEdit
            // 
            this.shipTo4TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "ShipTo4", true));
            this.shipTo4TextEdit.Location = new System.Drawing.Point(276, 238);
            this.shipTo4TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.shipTo4TextEdit.Name = "shipTo4TextEdit";
            this.shipTo4TextEdit.Size = new System.Drawing.Size(217, 20);
            this.shipTo4TextEdit.StyleController = this.mainLayoutControl;
            this.shipTo4TextEdit.TabIndex = 35;
            // 
            // shipTo3TextEdit
            // 
            this.shipTo3TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "ShipTo3", true));
            this.shipTo3TextEdit.Location = new System.Drawing.Point(276, 214);
            this.shipTo3TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.shipTo3TextEdit.Name = "shipTo3TextEdit";
            this.shipTo3TextEdit.Size = new System.Drawing.Size(217, 20);
            this.shipTo3TextEdit.StyleController = this.mainLayoutControl;
            this.shipTo3TextEdit.TabIndex = 34;
            // 
            // shipTo2TextEdit
            // 
            this.shipTo2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "ShipTo2", true));
            this.shipTo2TextEdit.Location = new System.Drawing.Point(276, 190);
            this.shipTo2TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.shipTo2TextEdit.Name = "shipTo2TextEdit";
            this.shipTo2TextEdit.Size = new System.Drawing.Size(217, 20);
            this.shipTo2TextEdit.StyleController = this.mainLayoutControl;
            this.shipTo2TextEdit.TabIndex = 33;
            // 
            // shipTo1TextEdit
            // 
            this.shipTo1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "ShipTo1", true));
            this.shipTo1TextEdit.Location = new System.Drawing.Point(276, 166);
            this.shipTo1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.shipTo1TextEdit.Name = "shipTo1TextEdit";
            this.shipTo1TextEdit.Size = new System.Drawing.Size(217, 20);
            this.shipTo1TextEdit.StyleController = this.mainLayoutControl;
            this.shipTo1TextEdit.TabIndex = 32;
            // 
            // address4TextEdit
            // 
            this.address4TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Address4", true));
            this.address4TextEdit.Location = new System.Drawing.Point(24, 238);
            this.address4TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.address4TextEdit.Name = "address4TextEdit";
            this.address4TextEdit.Size = new System.Drawing.Size(224, 20);
            this.address4TextEdit.StyleController = this.mainLayoutControl;
            this.address4TextEdit.TabIndex = 31;
            // 
            // address3TextEdit
            // 
            this.address3TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Address3", true));
            this.address3TextEdit.Location = new System.Drawing.Point(24, 214);
            this.address3TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.address3TextEdit.Name = "address3TextEdit";
            this.address3TextEdit.Size = new System.Drawing.Size(224, 20);
            this.address3TextEdit.StyleController = this.mainLayoutControl;
            this.address3TextEdit.TabIndex = 30;
            // 
            // address2TextEdit
            // 
            this.address2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Address2", true));
            this.address2TextEdit.Location = new System.Drawing.Point(24, 190);
            this.address2TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.address2TextEdit.Name = "address2TextEdit";
            this.address2TextEdit.Size = new System.Drawing.Size(224, 20);
            this.address2TextEdit.StyleController = this.mainLayoutControl;
            this.address2TextEdit.TabIndex = 29;
            // 
            // address1TextEdit
            // 
            this.address1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Address1", true));
            this.address1TextEdit.Location = new System.Drawing.Point(24, 166);
            this.address1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.address1TextEdit.Name = "address1TextEdit";
            this.address1TextEdit.Size = new System.Drawing.Size(224, 20);
            this.address1TextEdit.StyleController = this.mainLayoutControl;
            this.address1TextEdit.TabIndex = 28;
            // 
            // deliverToTextEdit
            // 
            this.deliverToTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "DeliverTo", true));
            this.deliverToTextEdit.Location = new System.Drawing.Point(457, 86);
            this.deliverToTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.deliverToTextEdit.Name = "deliverToTextEdit";
            this.deliverToTextEdit.Size = new System.Drawing.Size(89, 20);
            this.deliverToTextEdit.StyleController = this.mainLayoutControl;
            this.deliverToTextEdit.TabIndex = 27;
            // 
            // dateRequiredTextEdit
            // 
            this.dateRequiredTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "DateRequired", true));
            this.dateRequiredTextEdit.Location = new System.Drawing.Point(457, 62);
            this.dateRequiredTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateRequiredTextEdit.Name = "dateRequiredTextEdit";
            this.dateRequiredTextEdit.Size = new System.Drawing.Size(89, 20);
            this.dateRequiredTextEdit.StyleController = this.mainLayoutControl;
            this.dateRequiredTextEdit.TabIndex = 25;
            // 
            // commentsTextEdit
            // 
            this.commentsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Comments", true));
            this.commentsTextEdit.Location = new System.Drawing.Point(88, 298);
            this.commentsTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.commentsTextEdit.Name = "commentsTextEdit";
            this.commentsTextEdit.Size = new System.Drawing.Size(658, 20);
            this.commentsTextEdit.StyleController = this.mainLayoutControl;
            this.commentsTextEdit.TabIndex = 24;
            // 
            // ediPhoneTextEdit
            // 
            this.ediPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "EdiPhone", true));
            this.ediPhoneTextEdit.Location = new System.Drawing.Point(665, 274);
            this.ediPhoneTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ediPhoneTextEdit.Name = "ediPhoneTextEdit";
            this.ediPhoneTextEdit.Size = new System.Drawing.Size(81, 20);
            this.ediPhoneTextEdit.StyleController = this.mainLayoutControl;
            this.ediPhoneTextEdit.TabIndex = 23;
            // 
            // eMailAddressTextEdit
            // 
            this.eMailAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "EMailAddress", true));
            this.eMailAddressTextEdit.Location = new System.Drawing.Point(464, 274);
            this.eMailAddressTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.eMailAddressTextEdit.Name = "eMailAddressTextEdit";
            this.eMailAddressTextEdit.Size = new System.Drawing.Size(131, 20);
            this.eMailAddressTextEdit.StyleController = this.mainLayoutControl;
            this.eMailAddressTextEdit.TabIndex = 22;
            // 
            // faxPhoneTextEdit
            // 
            this.faxPhoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "FaxPhone", true));
            this.faxPhoneTextEdit.Location = new System.Drawing.Point(318, 274);
            this.faxPhoneTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.faxPhoneTextEdit.Name = "faxPhoneTextEdit";
            this.faxPhoneTextEdit.Size = new System.Drawing.Size(109, 20);
            this.faxPhoneTextEdit.StyleController = this.mainLayoutControl;
            this.faxPhoneTextEdit.TabIndex = 21;
            // 
            // phoneTextEdit
            // 
            this.phoneTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Phone", true));
            this.phoneTextEdit.Location = new System.Drawing.Point(191, 274);
            this.phoneTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.phoneTextEdit.Name = "phoneTextEdit";
            this.phoneTextEdit.Size = new System.Drawing.Size(96, 20);
            this.phoneTextEdit.StyleController = this.mainLayoutControl;
            this.phoneTextEdit.TabIndex = 20;
            // 
            // vendorTextEdit
            // 
            this.vendorTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Vendor", true));
            this.vendorTextEdit.Location = new System.Drawing.Point(59, 274);
            this.vendorTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vendorTextEdit.Name = "vendorTextEdit";
            this.vendorTextEdit.Properties.ReadOnly = true;
            this.vendorTextEdit.Size = new System.Drawing.Size(89, 20);
            this.vendorTextEdit.StyleController = this.mainLayoutControl;
            this.vendorTextEdit.TabIndex = 19;
            // 
            // accountNumberTextEdit
            // 
            this.accountNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "AccountNumber", true));
            this.accountNumberTextEdit.Location = new System.Drawing.Point(457, 110);
            this.accountNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.accountNumberTextEdit.Name = "accountNumberTextEdit";
            this.accountNumberTextEdit.Size = new System.Drawing.Size(97, 20);
            this.accountNumberTextEdit.StyleController = this.mainLayoutControl;
            this.accountNumberTextEdit.TabIndex = 18;
            // 
            // shippingTextEdit
            // 
            this.shippingTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Shipping", true));
            this.shippingTextEdit.Location = new System.Drawing.Point(626, 86);
            this.shippingTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.shippingTextEdit.Name = "shippingTextEdit";
            this.shippingTextEdit.Size = new System.Drawing.Size(120, 20);
            this.shippingTextEdit.StyleController = this.mainLayoutControl;
            this.shippingTextEdit.TabIndex = 17;
            // 
            // printCountTextEdit
            // 
            this.printCountTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "PrintCount", true));
            this.printCountTextEdit.Location = new System.Drawing.Point(696, 36);
            this.printCountTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.printCountTextEdit.Name = "printCountTextEdit";
            this.printCountTextEdit.Size = new System.Drawing.Size(50, 20);
            this.printCountTextEdit.StyleController = this.mainLayoutControl;
            this.printCountTextEdit.TabIndex = 16;
            // 
            // salesTaxPercentTextEdit
            // 
            this.salesTaxPercentTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "SalesTaxPercent", true));
            this.salesTaxPercentTextEdit.Location = new System.Drawing.Point(591, 36);
            this.salesTaxPercentTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.salesTaxPercentTextEdit.Name = "salesTaxPercentTextEdit";
            this.salesTaxPercentTextEdit.Size = new System.Drawing.Size(63, 20);
            this.salesTaxPercentTextEdit.StyleController = this.mainLayoutControl;
            this.salesTaxPercentTextEdit.TabIndex = 15;
            // 
            // poAdddateDateEdit
            // 
            this.poAdddateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "PODate", true));
            this.poAdddateDateEdit.EditValue = null;
            this.poAdddateDateEdit.Location = new System.Drawing.Point(457, 36);
            this.poAdddateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.poAdddateDateEdit.Name = "poAdddateDateEdit";
            this.poAdddateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.poAdddateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.poAdddateDateEdit.Size = new System.Drawing.Size(65, 20);
            this.poAdddateDateEdit.StyleController = this.mainLayoutControl;
            this.poAdddateDateEdit.TabIndex = 14;
            // 
            // vendorPOTextEdit
            // 
            this.vendorPOTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "VendorPO", true));
            this.vendorPOTextEdit.Location = new System.Drawing.Point(88, 12);
            this.vendorPOTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vendorPOTextEdit.Name = "vendorPOTextEdit";
            this.vendorPOTextEdit.Size = new System.Drawing.Size(91, 20);
            this.vendorPOTextEdit.StyleController = this.mainLayoutControl;
            this.vendorPOTextEdit.TabIndex = 9;
            // 
            // typeTextEdit
            // 
            this.typeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "POTypeDescription", true));
            this.typeTextEdit.Location = new System.Drawing.Point(571, 12);
            this.typeTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.typeTextEdit.Name = "typeTextEdit";
            this.typeTextEdit.Properties.ReadOnly = true;
            this.typeTextEdit.Size = new System.Drawing.Size(89, 20);
            this.typeTextEdit.StyleController = this.mainLayoutControl;
            this.typeTextEdit.TabIndex = 8;
            // 
            // freightTextEdit
            // 
            this.freightTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Freight", true));
            this.freightTextEdit.Location = new System.Drawing.Point(401, 12);
            this.freightTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.freightTextEdit.Name = "freightTextEdit";
            this.freightTextEdit.Size = new System.Drawing.Size(90, 20);
            this.freightTextEdit.StyleController = this.mainLayoutControl;
            this.freightTextEdit.TabIndex = 7;
            // 
            // termsTextEdit
            // 
            this.termsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "Terms", true));
            this.termsTextEdit.Location = new System.Drawing.Point(221, 12);
            this.termsTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.termsTextEdit.Name = "termsTextEdit";
            this.termsTextEdit.Size = new System.Drawing.Size(100, 20);
            this.termsTextEdit.StyleController = this.mainLayoutControl;
            this.termsTextEdit.TabIndex = 6;
            // 
            // pONumberTextEdit
            // 
            this.pONumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pOBindingSource, "PONumber", true));
            this.pONumberTextEdit.Location = new System.Drawing.Point(687, 12);
            this.pONumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pONumberTextEdit.Name = "pONumberTextEdit";
            this.pONumberTextEdit.Properties.ReadOnly = true;
            this.pONumberTextEdit.Size = new System.Drawing.Size(59, 20);
            this.pONumberTextEdit.StyleController = this.mainLayoutControl;
            this.pONumberTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem2,
            this.layoutControlItem16,
            this.layoutControlItem21,
            this.layoutControlItem12,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem1,
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.layoutControlItem11,
            this.layoutControlItem22,
            this.layoutControlItem24,
            this.layoutControlItem15,
            this.layoutControlItem14,
            this.layoutControlItem13,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem39,
            this.layoutControlItem38,
            this.layoutControlItem40,
            this.layoutControlItem41,
            this.layoutControlItem42,
            this.layoutControlItem23,
            this.layoutControlItem43});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(758, 574);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.vendorPOTextEdit;
            this.layoutControlItem6.CustomizationFormText = "PO No.";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(171, 24);
            this.layoutControlItem6.Text = "PO No.";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.termsTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Terms:";
            this.layoutControlItem3.Location = new System.Drawing.Point(171, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItem3.Text = "Terms:";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(33, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.freightTextEdit;
            this.layoutControlItem4.CustomizationFormText = "Freight:";
            this.layoutControlItem4.Location = new System.Drawing.Point(313, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(170, 24);
            this.layoutControlItem4.Text = "Freight:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.typeTextEdit;
            this.layoutControlItem5.CustomizationFormText = "Type:";
            this.layoutControlItem5.Location = new System.Drawing.Point(483, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(169, 24);
            this.layoutControlItem5.Text = "Type:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.pONumberTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Seq";
            this.layoutControlItem2.Location = new System.Drawing.Point(652, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(86, 24);
            this.layoutControlItem2.Text = "Seq";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(18, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.vendorTextEdit;
            this.layoutControlItem16.CustomizationFormText = "Supplier:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 262);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItem16.Text = "Supplier:";
            this.layoutControlItem16.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(42, 13);
            this.layoutControlItem16.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.commentsTextEdit;
            this.layoutControlItem21.CustomizationFormText = "Comments:";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 286);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(738, 24);
            this.layoutControlItem21.Text = "Notes:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.salesTaxPercentTextEdit;
            this.layoutControlItem12.CustomizationFormText = "Sales Tax Percent:";
            this.layoutControlItem12.Location = new System.Drawing.Point(514, 24);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(132, 26);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(132, 26);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(132, 26);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.Text = "Sales Tax %";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.phoneTextEdit;
            this.layoutControlItem17.CustomizationFormText = "Phone:";
            this.layoutControlItem17.Location = new System.Drawing.Point(140, 262);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItem17.Text = "Phone:";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(34, 13);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.faxPhoneTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Fax Phone:";
            this.layoutControlItem18.Location = new System.Drawing.Point(279, 262);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(140, 24);
            this.layoutControlItem18.Text = "Fax:";
            this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(22, 13);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.eMailAddressTextEdit;
            this.layoutControlItem19.CustomizationFormText = "EMail Address:";
            this.layoutControlItem19.Location = new System.Drawing.Point(419, 262);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(168, 24);
            this.layoutControlItem19.Text = "EMail:";
            this.layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(28, 13);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.ediPhoneTextEdit;
            this.layoutControlItem20.CustomizationFormText = "Edi Phone:";
            this.layoutControlItem20.Location = new System.Drawing.Point(587, 262);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(151, 24);
            this.layoutControlItem20.Text = "Edi Address:";
            this.layoutControlItem20.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(61, 16);
            this.layoutControlItem20.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lazyChildrenGridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 344);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(738, 210);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Ship To Address:";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.layoutControlItem31,
            this.layoutControlItem32});
            this.layoutControlGroup1.Location = new System.Drawing.Point(252, 122);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(245, 140);
            this.layoutControlGroup1.Text = "Ship To Address:";
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.shipTo1TextEdit;
            this.layoutControlItem29.CustomizationFormText = "Ship To1:";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(221, 24);
            this.layoutControlItem29.Text = "Ship To1:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.shipTo2TextEdit;
            this.layoutControlItem30.CustomizationFormText = "Ship To2:";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(221, 24);
            this.layoutControlItem30.Text = "Ship To2:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextToControlDistance = 0;
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.shipTo3TextEdit;
            this.layoutControlItem31.CustomizationFormText = "Ship To3:";
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(221, 24);
            this.layoutControlItem31.Text = "Ship To3:";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.shipTo4TextEdit;
            this.layoutControlItem32.CustomizationFormText = "Ship To4:";
            this.layoutControlItem32.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(221, 24);
            this.layoutControlItem32.Text = "Ship To4:";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextToControlDistance = 0;
            this.layoutControlItem32.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Mail PO To:";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.layoutControlItem28});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 122);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(252, 140);
            this.layoutControlGroup2.Text = "Mail PO To:";
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.address1TextEdit;
            this.layoutControlItem25.CustomizationFormText = "Address1:";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(228, 24);
            this.layoutControlItem25.Text = "Address1:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.address2TextEdit;
            this.layoutControlItem26.CustomizationFormText = "Address2:";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(228, 24);
            this.layoutControlItem26.Text = "Address2:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.address3TextEdit;
            this.layoutControlItem27.CustomizationFormText = "Address3:";
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(228, 24);
            this.layoutControlItem27.Text = "Address3:";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.address4TextEdit;
            this.layoutControlItem28.CustomizationFormText = "Address4:";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(228, 24);
            this.layoutControlItem28.Text = "Address4:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextToControlDistance = 0;
            this.layoutControlItem28.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Bill To Address:";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem36});
            this.layoutControlGroup3.Location = new System.Drawing.Point(497, 122);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(241, 140);
            this.layoutControlGroup3.Text = "Bill To Address:";
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.billTo1TextEdit;
            this.layoutControlItem33.CustomizationFormText = "Bill To1:";
            this.layoutControlItem33.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem33.Text = "Bill To1:";
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextToControlDistance = 0;
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.billTo2TextEdit;
            this.layoutControlItem34.CustomizationFormText = "Bill To2:";
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem34.Text = "Bill To2:";
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextToControlDistance = 0;
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.billTo3TextEdit;
            this.layoutControlItem35.CustomizationFormText = "Bill To3:";
            this.layoutControlItem35.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem35.Text = "Bill To3:";
            this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem35.TextToControlDistance = 0;
            this.layoutControlItem35.TextVisible = false;
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.billTo4TextEdit;
            this.layoutControlItem36.CustomizationFormText = "Bill To4:";
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem36.Text = "Bill To4:";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.TextToControlDistance = 0;
            this.layoutControlItem36.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.poAdddateDateEdit;
            this.layoutControlItem11.CustomizationFormText = "Date Ordered";
            this.layoutControlItem11.Location = new System.Drawing.Point(369, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(145, 26);
            this.layoutControlItem11.Text = "Date Ordered:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.dateRequiredTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Date Required:";
            this.layoutControlItem22.Location = new System.Drawing.Point(369, 50);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(169, 24);
            this.layoutControlItem22.Text = "Date Required:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.deliverToTextEdit;
            this.layoutControlItem24.CustomizationFormText = "Deliver To:";
            this.layoutControlItem24.Location = new System.Drawing.Point(369, 74);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(169, 24);
            this.layoutControlItem24.Text = "Deliver To:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.accountNumberTextEdit;
            this.layoutControlItem15.CustomizationFormText = "Account Number:";
            this.layoutControlItem15.Location = new System.Drawing.Point(369, 98);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(177, 24);
            this.layoutControlItem15.Text = "Account:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.shippingTextEdit;
            this.layoutControlItem14.CustomizationFormText = "Shipping:";
            this.layoutControlItem14.Location = new System.Drawing.Point(538, 74);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem14.Text = "Ship Insts:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.printCountTextEdit;
            this.layoutControlItem13.CustomizationFormText = "Print Count:";
            this.layoutControlItem13.Location = new System.Drawing.Point(646, 24);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(92, 26);
            this.layoutControlItem13.Text = "Print #";
            this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(33, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.pORequestorIDPopupGridEdit;
            this.layoutControlItem7.CustomizationFormText = "PORequestor ID:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(201, 26);
            this.layoutControlItem7.Text = "Requestor:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.pOApproverIDPopupGridEdit;
            this.layoutControlItem8.CustomizationFormText = "POApprover ID:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(201, 24);
            this.layoutControlItem8.Text = "Approved By:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.poCreatedByIDPopupGridEdit;
            this.layoutControlItem9.CustomizationFormText = "Po Created By ID:";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(201, 24);
            this.layoutControlItem9.Text = "Created By:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.pOBuyerIDPopupGridEdit;
            this.layoutControlItem10.CustomizationFormText = "POBuyer ID:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(201, 24);
            this.layoutControlItem10.Text = "Buyer:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.pORequestorDescriptionTextEdit;
            this.layoutControlItem39.CustomizationFormText = "PORequestor Description:";
            this.layoutControlItem39.Location = new System.Drawing.Point(201, 24);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(168, 26);
            this.layoutControlItem39.Text = "PORequestor Description:";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem39.TextToControlDistance = 0;
            this.layoutControlItem39.TextVisible = false;
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.pOApproverDescriptionTextEdit;
            this.layoutControlItem38.CustomizationFormText = "POApprover Description:";
            this.layoutControlItem38.Location = new System.Drawing.Point(201, 50);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Size = new System.Drawing.Size(168, 24);
            this.layoutControlItem38.Text = "POApprover Description:";
            this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem38.TextToControlDistance = 0;
            this.layoutControlItem38.TextVisible = false;
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.pOCreatedByDescriptionTextEdit;
            this.layoutControlItem40.CustomizationFormText = "POCreated By Description:";
            this.layoutControlItem40.Location = new System.Drawing.Point(201, 74);
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.Size = new System.Drawing.Size(168, 24);
            this.layoutControlItem40.Text = "POCreated By Description:";
            this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem40.TextToControlDistance = 0;
            this.layoutControlItem40.TextVisible = false;
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.pOBuyerDescriptionTextEdit;
            this.layoutControlItem41.CustomizationFormText = "POBuyer Description:";
            this.layoutControlItem41.Location = new System.Drawing.Point(201, 98);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Size = new System.Drawing.Size(168, 24);
            this.layoutControlItem41.Text = "POBuyer Description:";
            this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.TextToControlDistance = 0;
            this.layoutControlItem41.TextVisible = false;
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.pOStatusNoLookUpEdit;
            this.layoutControlItem42.CustomizationFormText = "Status:";
            this.layoutControlItem42.Location = new System.Drawing.Point(538, 50);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem42.Text = "Status:";
            this.layoutControlItem42.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.standaloneBarDockControl1;
            this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 310);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(738, 34);
            this.layoutControlItem23.Text = "layoutControlItem23";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.Control = this.applyDateChangesToLineItemsCheckEdit;
            this.layoutControlItem43.CustomizationFormText = "Apply Date Changes To Line Items:";
            this.layoutControlItem43.Location = new System.Drawing.Point(546, 98);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(192, 24);
            this.layoutControlItem43.Text = "Apply Date Changes To Line Items:";
            this.layoutControlItem43.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem43.TextToControlDistance = 0;
            this.layoutControlItem43.TextVisible = false;
            // 
            // PurchaseOrderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PurchaseOrderControl";
            this.Size = new System.Drawing.Size(758, 574);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.applyDateChangesToLineItemsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOStatusNoLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOCreatedByDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOBuyerIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poCreatedByIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poCreatedByIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApproverIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pORequestorIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo4TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo3TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billTo1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo4TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo3TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipTo1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.address4TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.address3TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.address2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.address1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliverToTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequiredTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ediPhoneTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMailAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxPhoneTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shippingTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCountTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTaxPercentTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poAdddateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poAdddateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorPOTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freightTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.termsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pONumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
