/*
 * Lists pending purchase orders in a grid for review, where the user can set or clear suggested
 * quantities, add, delete, print and inspect orders, fill bins to maximum and submit the review.
 * CreatePurchaseItemObject builds a selector whose PendingOrders list becomes AllOrders and the
 * data of ordersBindingSource, which the grid and the lazily built detail panel share, so both
 * follow the same current row. The Auto-Purchased and All Sites toggles rebuild that selector and
 * store their state in local settings. Bulk actions go through DoInBackground, which disables the
 * main toolbar and list change events, runs a BackgroundTask on backgroundWorker1, shows progress
 * in the status bar and restores everything in RunWorkerCompleted. PrebindControls has to run
 * before the toolbar is used, because it creates the selector behind AllOrders and the splitter
 * saver that ShowProperties needs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Controls.PurchasingControls {

public class ReviewItemsToOrderControl : DelayedBindingControl {
    /// <summary>
    /// A unit of bulk work run on the worker thread; it receives the DoWorkEventArgs so it can set
    /// Cancel when the user stops the run.
    /// </summary>
    private delegate void BackgroundTask(DoWorkEventArgs e);
    /// <summary>
    /// The list shown in the grid; background tasks save changed orders through it, and
    /// EnableUIForBackGroundTask switches its change notifications off and on.
    /// </summary>
    private Csla.WORMapper.WORMapperEditableRootList<Data.PendingOrder> AllOrders { get; set; }
    /// <summary>
    /// Replaced by a new instance each time a filter toggle is clicked, so any reference kept from
    /// an earlier instance is out of date.
    /// </summary>
    private BOL.Util.ReviewOrdersSelector purchaseItemObject = null;
    private Data.PendingOrder.SelectionFlags SelectionFlags;
    private PendingOrderDetailControl pendingOrderDetailControl;
    /// <summary>
    /// Mirrors the Auto-Purchased button and is copied into each new selector as
    /// IncludeAutoPurchase.
    /// </summary>
    private bool ShowAutoPurchase { get; set; } = false;
    /// <summary>
    /// Created in PrebindControls; ShowProperties uses it to restore the splitter position before
    /// the detail panel is shown.
    /// </summary>
    private Util.SplitterPositionSaver _splitterSaver;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.Bar toolbarPurchasingReview;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.BarLargeButtonItem addNewItemBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem PropertiesItemBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem deleteBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem printBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem chooseAllBarLargeButtonItem;
    private DevExpress.XtraBars.BarLargeButtonItem clearAllBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem autoPurchasedBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem allSitesBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem searchTableBarButton;
    private DevExpress.XtraBars.BarLargeButtonItem clearSearchBarButton;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    private BindingSource ordersBindingSource;
    private DevExpress.XtraEditors.SplitContainerControl mainSplitterControl;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private WxGrid allItemsOrderGrid;
    private WxGridView wxGridView1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private PropertyPageControl pendingOrderPageControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
    private DevExpress.XtraBars.BarLargeButtonItem barItemPurchase;
    private DevExpress.XtraBars.BarLargeButtonItem barItemUsage;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private DevExpress.XtraBars.BarStaticItem barItemText;
    private DevExpress.XtraBars.BarEditItem barProgress;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
    private DevExpress.XtraBars.BarButtonItem barItemCancel;
    private DevExpress.XtraBars.BarLargeButtonItem barItemFillToMax;

    public ReviewItemsToOrderControl() {
        this.InitializeComponent();
        // The control starts with only the grid panel visible; the detail panel is shown later
        // through ShowProperties.
        this.mainSplitterControl.PanelVisibility = SplitPanelVisibility.Panel1;
        // Settings are read only at run time, so the designer never touches the settings caches.
        if (!this.DesignMode) {
            Util.BarManagerHelper.SetDefaultTooltips(barManager1);
            this.wxGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            // Restores the Auto-Purchased toggle and sets both the button and the flag, because
            // CreatePurchaseItemObject reads the flag rather than the button.
            if (Data.Util.LocalSettingsCache.Get("ReviewOrders", "AutoPurchased", false)) {
                this.autoPurchasedBarButton.Down = ShowAutoPurchase = true;
            }
            // For All Sites only the button state is restored, because CreatePurchaseItemObject
            // reads allSitesBarButton.Down directly.
            if (Data.Util.LocalSettingsCache.Get("ReviewOrders", "AllCribs", false)) {
                this.allSitesBarButton.Down = true;
            }
        }
    }

    /// <summary>
    /// Builds the detail tab only once; it is bound to the same ordersBindingSource, so it always
    /// shows the row that is current in the grid.
    /// </summary>
    private void CreatePendingOrderDetailControl() {
        if (pendingOrderDetailControl == null) {
            pendingOrderDetailControl = new PendingOrderDetailControl();
            pendingOrderDetailControl.SetBindingSource(this.ordersBindingSource, true);
            this.pendingOrderPageControl.AddControlTabPage(pendingOrderDetailControl, "Pending Order Detail");
            this.pendingOrderPageControl.SetControlNavigator(allItemsOrderGrid);
            ControlFactory.SetBindingSource(this.pendingOrderPageControl, ordersBindingSource);
        }
    }

    /// <summary>
    /// Loads the order list before the grid is registered and its columns are set up; the grid's
    /// DataGenerator reloads the same selector's list whenever the grid asks for fresh data.
    /// </summary>
    protected override void PrebindControls() {
        this.CreatePurchaseItemObject();
        Util.EditManager.Register(allItemsOrderGrid);
        this.wxGridView1.SetColumnEdits();
        allItemsOrderGrid.DataGenerator = () => {
            purchaseItemObject.ResetPendingOrderList();
            return purchaseItemObject.PendingOrders;
        };
        // The Submit button is hidden unless the global purchasing setting is on, and a missing
        // setting counts as off.
        if (!Data.Util.GlobalSettingsCache.Get("Purchasing", "AutoPurchaseReviewedItems", false)) {
            this.barItemPurchase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }
        this._splitterSaver = new UI.Util.SplitterPositionSaver(this.mainSplitterControl, "SPLITTER_REVIEWORDERS");
        // New rows created by the binding source get the defaults from
        // ordersBindingSource_AddingNew, and the row filter hook keeps such a row visible while it
        // is being edited.
        this.ordersBindingSource.AddingNew += ordersBindingSource_AddingNew;
        this.wxGridView1.CustomRowFilter += wxGridView1_CustomRowFilter;
    }

    /// <summary>
    /// Supplies the object for a new grid row, which starts with suggested and need quantities of 1
    /// and belongs to the current crib.
    /// </summary>
    private void ordersBindingSource_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e) {
        var po = Csla.WORMapper.WORMapperBusinessBase<Data.PendingOrder>.Create();
        po.SuggestedQuantity = 1;
        po.NeedQuantity = 1;
        po.Crib = (short)Data.Crib.CurrentCribNo;
        e.NewObject = po;
    }

    /// <summary>
    /// Null when there is no current row or the current item is not a PendingOrder; the toolbar
    /// handlers check for this before they act.
    /// </summary>
    public Data.PendingOrder CurrentOrder {
        get { return ordersBindingSource.Current as Data.PendingOrder; }
    }

    private void CreatePurchaseItemObject() {
        CreatePurchaseItemObject(BOL.Util.PurchaseActionType.ItemAmounts);
    }

    /// <summary>
    /// The selection flags come from the All Sites button as it stands at this moment, either this
    /// crib and integration orders or all orders. Rebinding ordersBindingSource replaces whatever
    /// the grid showed before.
    /// </summary>
    private void CreatePurchaseItemObject(BOL.Util.PurchaseActionType ActionTypeRequest) {
        purchaseItemObject = new BOL.Util.ReviewOrdersSelector(ActionTypeRequest);
        purchaseItemObject.IncludeAutoPurchase = ShowAutoPurchase;
        if (!allSitesBarButton.Down) {
            purchaseItemObject.SelectionFlags = Data.PendingOrder.SelectionFlags.ThisCribOrIntegration;
        } else {
            purchaseItemObject.SelectionFlags = Data.PendingOrder.SelectionFlags.AllOrders;
        }
        AllOrders = purchaseItemObject.PendingOrders;
        this.ordersBindingSource.DataSource = AllOrders;
    }

    /// <summary>
    /// Binds the grid to the underlying list rather than to the BindingSource itself; a missing
    /// source or list leaves the grid as it is.
    /// </summary>
    protected override void UpdateBindingSource(BindingSource src) {
        if ((src == null) || (src.DataSource == null)) {
            return;
        }
        this.allItemsOrderGrid.DataSource = src.DataSource;
    }

    private void deleteBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        Data.PendingOrder currentOrder = CurrentOrder;
        // Only a Yes answer removes the order; No and Cancel both leave it in place. The prompt is
        // filled with the item number and the need quantity.
        if (currentOrder != null &&
            WxMessageBox.Show(BOL.Properties.Resources.IDS_MSG_REMOVEORDER, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, currentOrder.ItemNumber, currentOrder.NeedQuantity) == DialogResult.Yes) {
            ordersBindingSource.RemoveCurrent();
        }
    }

    private void printBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        var Order = CurrentOrder;
        if (Order != null) {
            // The order Id is passed as the value for the PENDINGORDER.ID key of the one-record
            // report.
            int id = Order.Id;
            int EverestId = 512;
            Crystal.CmCrystal.PrintOneRecordReport("OnePendingOrder.rpt", "PENDINGORDER.ID", id, (ValviVik.Crystal.Interface.PrintCode)EverestId);
        }
    }

    /// <summary>
    /// Fills an empty suggested quantity from the need quantity and keeps a value that is already
    /// there; for example need 5 and suggested null gives suggested 5.
    /// </summary>
    private void SetPurchaseAmount(Data.PendingOrder orderData) {
        if (!orderData.SuggestedQuantity.HasValue) {
            orderData.SuggestedQuantity = orderData.NeedQuantity;
        }
    }

    private void autoPurchasedBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // Flips the flag and sets the button from it so the two cannot drift apart, then reloads
        // the list so the change takes effect at once.
        ShowAutoPurchase = !ShowAutoPurchase;
        autoPurchasedBarButton.Down = ShowAutoPurchase;
        this.CreatePurchaseItemObject();
        if (this.autoPurchasedBarButton.Down) {
            Data.Util.LocalSettingsCache.Write("ReviewOrders", "AutoPurchased", true);
        } else {
            Data.Util.LocalSettingsCache.Write("ReviewOrders", "AutoPurchased", false);
        }
    }

    private void allSitesBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // Reloads using the button's own check state, then stores that state so the next session
        // opens with the same scope.
        this.CreatePurchaseItemObject();
        if (this.allSitesBarButton.Down) {
            Data.Util.LocalSettingsCache.Write("ReviewOrders", "AllCribs", true);
        } else {
            Data.Util.LocalSettingsCache.Write("ReviewOrders", "AllCribs", false);
        }
    }

    private void searchTableBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // Opens the grid's filter editor starting on the first column; clearSearchBarButton
        // removes the whole filter by setting an empty filter string.
        wxGridView1.ShowFilterEditor(wxGridView1.Columns[0]);
    }

    private void clearSearchBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        wxGridView1.ActiveFilterString = string.Empty;
    }

    private void examineBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        Data.PendingOrder currentOrder = CurrentOrder;
        if (currentOrder != null) {
            var itemObject = currentOrder.ItemObject;
            if (itemObject != null) {
                // The ExamineItem command is sent only when the order has a linked item object.
                UI.Commands.Dispatcher.ExecuteCommand("ExamineItem", sender, itemObject);
            }
        }
    }

    private void addNewItemBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // Adding rows requires the Add Items purchasing permission; without it the click does
        // nothing. The properties panel opens so the new row can be filled in.
        if (Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Purchasing:Review Requirements (Add Items)")) {
            wxGridView1.AddNewRow();
            ShowProperties(true);
        }
    }

    /// <summary>
    /// While the focused row is the grid's new-item row, that row is forced visible so an active
    /// filter cannot hide a row that is still being entered; every other row is filtered as usual.
    /// </summary>
    private void wxGridView1_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e) {
        if (wxGridView1.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle) {
            e.Visible = true;
            e.Handled = true;
        }
    }

    private void PropertiesItemBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // The Properties check button toggles the panel. Opening it with no current order beeps
        // and un-presses the button instead, while closing is always allowed.
        var open = (mainSplitterControl.PanelVisibility == SplitPanelVisibility.Both);
        if (CurrentOrder != null || open) {
            ShowProperties(!open);
        } else {
            System.Media.SystemSounds.Beep.Play();
            PropertiesItemBarButton.Down = false;
        }
    }

    /// <summary>
    /// When showing, the splitter position is restored and the detail control is created before
    /// Panel2 becomes visible. The button state is set from bShow so it matches even when the
    /// method is called from code.
    /// </summary>
    private void ShowProperties(bool bShow) {
        if (bShow) {
            this._splitterSaver.RestoreSplitterPosition();
            CreatePendingOrderDetailControl();
            mainSplitterControl.PanelVisibility = SplitPanelVisibility.Both;
        } else {
            mainSplitterControl.PanelVisibility = SplitPanelVisibility.Panel1;
        }
        PropertiesItemBarButton.Down = bShow;
    }

    /// <summary>
    /// Double-clicking a row toggles its suggested quantity: with need 5, a null value becomes 5
    /// and the next double-click clears it back to null.
    /// </summary>
    private void wxGridView1_DoubleClick(object sender, EventArgs e) {
        var orderData = wxGridView1.GetFocusedRow() as Data.PendingOrder;
        if (orderData != null) {
            if (orderData.SuggestedQuantity == null) {
                SetPurchaseAmount(orderData);
            } else {
                orderData.SuggestedQuantity = null;
            }
        }
    }

    private void wxGridView1_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e) {
        ResetWxGridViewColumnSettings();
    }

    /// <summary>
    /// Each column is looked up by field name and skipped when it is absent. SuggestedQuantity and
    /// TotalSuggestedCost get footer sums, Cost shows four currency decimals and the total shows
    /// two.
    /// </summary>
    private void ResetWxGridViewColumnSettings() {
        DevExpress.XtraGrid.Columns.GridColumn column = this.wxGridView1.Columns.ColumnByFieldName("SuggestedQuantity");
        if (column != null) {
            column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            column.SummaryItem.FieldName = column.FieldName;
        }

        column = this.wxGridView1.Columns.ColumnByFieldName("Cost");
        if (column != null) {
            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            column.DisplayFormat.FormatString = "C4";
        }

        column = this.wxGridView1.Columns.ColumnByFieldName("TotalSuggestedCost");
        if (column != null) {
            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            column.DisplayFormat.FormatString = "C2";
            column.SummaryItem.DisplayFormat = "{0:C2}";
            column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            column.SummaryItem.FieldName = column.FieldName;
        }
    }

    /// <summary>
    /// Every column except SuggestedQuantity becomes read-only and takes the read-only look, so
    /// suggested quantity is the only value that can be edited in the grid.
    /// </summary>
    private void SetReadOnlyColumns() {
        foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.wxGridView1.Columns) {
            if (column.FieldName != "SuggestedQuantity") {
                column.OptionsColumn.ReadOnly = true;
                column.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
            }
        }
    }

    private void barItemPurchase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // Marks purchasing processing as needed for the current crib, then closes the hosting
        // form; when the control has no parent form, only the marking happens.
        if (Data.Util.GlobalSettingsCache.Get("Purchasing", "AutoPurchaseReviewedItems", true)) {
            Data.Util.MarkProcessingNeededFunctions.MarkProcessingNeeded(Data.Util.ProcessingCodes.Purchasing, 2, Data.Crib.CurrentCribNo);
        }

        Form frm = ControlFactory.FindParentControl<Form>(this);
        if (frm != null) {
            frm.Close();
        }
    }

    private void barItemUsage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        var current = this.ordersBindingSource.Current as Data.PendingOrder;
        if (current != null) {
            BOL.WxUser.SecurityManager securityMgr = BOL.WxUser.SecurityManager.Global;
            // An order with no crib is checked against crib 1 for the usage permission.
            var cribNo = current.Crib ?? 1;
            if (securityMgr.CurrentUserHasAccessTo("Crib/Bin:Usage Information", cribNo)) {
                // A bin key is needed to open the bin's property page; BinProperties_FormCreated
                // then switches the new form to its usage tab.
                if (current != null && !string.IsNullOrEmpty(current.CribBin)) {
                    Commands.PropertyPageViewByKeyCommand.CommandArgs cargs = new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(Data.STATION), current.CribBin);
                    cargs.FormCreated += new ObjectEventHandler<Form>(BinProperties_FormCreated);
                    try {
                        Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this, cargs);
                    } finally {
                        cargs.FormCreated += new ObjectEventHandler<Form>(BinProperties_FormCreated);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expects the form's first child control to be the property page; any other layout, or a page
    /// without the usage control, leaves the form on its default tab.
    /// </summary>
    private void BinProperties_FormCreated(object sender, ObjectEventArgs<Form> args) {
        // Jump to the Usage Tab
        var pageControl = args.EventObject.Controls[0] as PropertyPageControl;
        if (pageControl != null) {
            var usageControl = pageControl.Find(typeof(UI.PropertyPage.BinControls.BinUsageInfoControl));
            if (usageControl != null) {
                pageControl.SelectPageWithControl(usageControl);
            }
        }
    }

    /// <summary>
    /// Applies this control's read-only rules and reports the event as handled.
    /// </summary>
    private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e) {
        this.SetReadOnlyColumns();
        e.Handled = true;
    }

    /// <summary>
    /// On a background thread, each visible order with no suggested quantity gets its need
    /// quantity, and every changed order is saved right away.
    /// </summary>
    private void chooseAllBarLargeButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        this.DoInBackground(args => {
            this.DoForAllItemsInBackground(args, pendingOrder => {
                if (pendingOrder.SuggestedQuantity == null) {
                    this.SetPurchaseAmount(pendingOrder);
                    AllOrders.SaveItem(pendingOrder);
                }
            });
        });
    }

    /// <summary>
    /// Works on the rows the grid's filter leaves visible when the task starts. Cancellation is
    /// checked only after an item is done, so the item being processed always finishes. Progress is
    /// the share of items done before the current one, so with 4 items it reports 0, 25, 50 and 75.
    /// </summary>
    private void DoForAllItemsInBackground(DoWorkEventArgs e, Action<Data.PendingOrder> action) {
        List<Data.PendingOrder> pendingOrders = Util.FilterHelpers.GetVisibleItems<Data.PendingOrder>(this.wxGridView1);
        for (int iPendingOrder = 0; iPendingOrder < pendingOrders.Count; iPendingOrder++) {
            Data.PendingOrder pendingOrder = pendingOrders[iPendingOrder];
            action(pendingOrder);

            if (this.backgroundWorker1.CancellationPending) {
                e.Cancel = true;
                return;
            }
            string progressMessage = string.Format(BOL.Properties.Resources.IDS_SETTINGQUANTITYFORITEMDOFD, iPendingOrder + 1, pendingOrders.Count);
            this.backgroundWorker1.ReportProgress(iPendingOrder * 100 / pendingOrders.Count, progressMessage);
        }
    }

    private void clearAllBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // After the user confirms, suggested quantities are cleared on all visible rows. Only
        // orders that are still valid after clearing are saved; the rest keep the cleared value in
        // memory without being saved.
        if (WxMessageBox.Show(BOL.Properties.Resources.IDS_CLEARSUGGESTEDQUANTITYFORALL, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes) {
            this.DoInBackground(args => {
                this.DoForAllItemsInBackground(args, pendingOrder => {
                    if (pendingOrder.SuggestedQuantity != null) {
                        pendingOrder.SuggestedQuantity = null;
                        if (pendingOrder.IsValid) {
                            AllOrders.SaveItem(pendingOrder);
                        }
                    }
                });
            });
        }
    }

    /// <summary>
    /// A request made while the worker is busy is ignored. The UI is disabled before the worker
    /// starts, and the task travels to DoWork as the worker argument.
    /// </summary>
    private void DoInBackground(BackgroundTask task) {
        if (!this.backgroundWorker1.IsBusy) {
            this.EnableUIForBackGroundTask(false);
            this.backgroundWorker1.RunWorkerAsync(task);
        }
    }

    /// <summary>
    /// Goes only through the bar's visible links and skips links that have no item.
    /// </summary>
    private void DoForEachItem(DevExpress.XtraBars.Bar bar, Action<DevExpress.XtraBars.BarItem> action) {
        foreach (DevExpress.XtraBars.BarItemLink link in bar.VisibleLinks) {
            if (link.Item != null) {
                action(link.Item);
            }
        }
    }

    private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
        BackgroundTask task = (BackgroundTask)e.Argument;
        // An exception thrown by the task ends the run and reaches RunWorkerCompleted as e.Error.
        task(e);
    }

    /// <summary>
    /// BackgroundWorker raises this on the UI thread, so the bar items can be updated directly; a
    /// user state that is not a string leaves the caption unchanged.
    /// </summary>
    private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
        this.barProgress.EditValue = e.ProgressPercentage;
        if (e.UserState is string) this.barItemText.Caption = (string)e.UserState;
    }

    /// <summary>
    /// The status text reports whether the run failed or was cancelled. An exception from the task
    /// is shown to the user.
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
        // The UI is re-enabled before the result is checked, so the grid and toolbar come back
        // after a failure or a cancel as well.
        this.EnableUIForBackGroundTask(true);
        if (e.Error != null) {
            this.barItemText.Caption = e.Error.Message;
            XtraMessageBox.Show(e.Error.Message);
        } else if (e.Cancelled) {
            this.barItemText.Caption = "Cancelled";
        } else {
            this.barItemText.Caption = "Ready";
        }
    }

    /// <summary>
    /// While a task runs, the grid is disabled and list change events are switched off so the many
    /// saves do not refresh the grid one by one; on re-enable the grid reloads once. Only the items
    /// on bar2 are toggled, so the Cancel item on the status bar stays usable.
    /// </summary>
    private void EnableUIForBackGroundTask(bool bEnable) {
        if (bEnable) {
            this.Cursor = Cursors.Default;
            this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        } else {
            //Enable the wait cursor
            this.Cursor = Cursors.AppStarting;
            this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }

        this.AllOrders.RaiseListChangedEvents = bEnable;
        this.ordersBindingSource.RaiseListChangedEvents = bEnable;
        allItemsOrderGrid.Enabled = bEnable;
        if (bEnable) {
            this.wxGridView1.RefreshData();
        }

        DoForEachItem(bar2, x => { x.Enabled = bEnable; });
    }

    /// <summary>
    /// CancelAsync only sets CancellationPending; the running loop stops at its next check.
    /// </summary>
    private void barItemCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        if (this.backgroundWorker1 != null) {
            this.backgroundWorker1.CancelAsync();
        }
    }

    private void barItemFillToMax_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // With All Sites pressed the filler gets no crib number, otherwise it gets the current
        // crib.
        var orderBin = Data.Crib.CurrentCrib.SiteID;
        var cribNo = allSitesBarButton.Down
            ? (int?)null : Data.Crib.CurrentCribNo;
        var filler = BOL.Util.FillCribToMax.Create(orderBin, cribNo);
        var control = new FillBinToMaxControl();
        var size = control.Size;
        ControlFactory.SetBindingSource(control, new BindingSource(filler, string.Empty), false);

        // The saved dialog size is used when one exists; otherwise the size comes from the
        // control's designed size. The form is disposed after the dialog closes, while the filler
        // lives on in the background task's closure.
        using (var f = ControlFactory.CreateControlForm("Fill Crib To Maximum", control, true)) {
            // restore or set the size
            if (!ControlFactory.RestoreAndSaveFormSize("FormSize", "FillCribToMax", f)) {
                f.Size = ControlFactory.GetFormSizeByClientSize(f, size);
            }

            if (f.ShowDialog() == DialogResult.OK) {
                DoInBackground(args => {
                    DoFillCribToMax(args, filler);
                });
            }
        }
    }

    /// <summary>
    /// Only bins with a positive suggested quantity are filled. Cancel leaves the loop with break
    /// rather than return, so the list is still reloaded after a partial fill.
    /// </summary>
    private void DoFillCribToMax(DoWorkEventArgs e, BOL.Util.FillCribToMax argument) {

        var argumentBinList = argument.BinList;
        for (int x = 0; x < argumentBinList.Count; x++) {
            if (argumentBinList[x].SuggestedQuantity > 0) { argumentBinList[x].DoFill(); }

            if (this.backgroundWorker1.CancellationPending) {
                e.Cancel = true;
                break;
            }
            var progressMessage = string.Format(BOL.Properties.Resources.IDS_SETTINGQUANTITYFORITEMDOFD, x + 1, argumentBinList.Count);
            this.backgroundWorker1.ReportProgress((x * 100) / argumentBinList.Count, progressMessage);
        }
        //wait for below to run after background work ends
        this.BeginInvoke(new Action(() => { CreatePurchaseItemObject(BOL.Util.PurchaseActionType.ItemAmounts); }));
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout. bar2 is the main toolbar and bar3 the status bar with the text,
    /// progress and Cancel items. The grid is bound to ordersBindingSource, whose DataSource is
    /// only a PendingOrder type until CreatePurchaseItemObject sets the real list, and the worker
    /// is set up to report progress and support cancellation.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        ordersBindingSource = new BindingSource(components);
        toolbarPurchasingReview = new DevExpress.XtraBars.Bar();
        bar1 = new DevExpress.XtraBars.Bar();
        barManager1 = new DevExpress.XtraBars.BarManager(components);
        bar2 = new DevExpress.XtraBars.Bar();
        barItemPurchase = new DevExpress.XtraBars.BarLargeButtonItem();
        addNewItemBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        PropertiesItemBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        deleteBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        printBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        barItemUsage = new DevExpress.XtraBars.BarLargeButtonItem();
        chooseAllBarLargeButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
        clearAllBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        autoPurchasedBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        allSitesBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        searchTableBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        clearSearchBarButton = new DevExpress.XtraBars.BarLargeButtonItem();
        bar3 = new DevExpress.XtraBars.Bar();
        barItemText = new DevExpress.XtraBars.BarStaticItem();
        barProgress = new DevExpress.XtraBars.BarEditItem();
        repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        barItemCancel = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        mainSplitterControl = new DevExpress.XtraEditors.SplitContainerControl();
        layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        allItemsOrderGrid = new WxGrid();
        wxGridView1 = new WxGridView();
        layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        pendingOrderPageControl = new PropertyPageControl();
        layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
        backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        barItemFillToMax = new DevExpress.XtraBars.BarLargeButtonItem();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ordersBindingSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)mainSplitterControl).BeginInit();
        mainSplitterControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
        layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)allItemsOrderGrid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)wxGridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
        SuspendLayout();
        // 
        // repositoryItemSpinEdit1
        // 
        repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        repositoryItemSpinEdit1.Mask.EditMask = "d";
        repositoryItemSpinEdit1.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
        repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
        // 
        // ordersBindingSource
        // 
        ordersBindingSource.AllowNew = true;
        ordersBindingSource.DataSource = typeof(Data.PendingOrder);
        // 
        // toolbarPurchasingReview
        // 
        toolbarPurchasingReview.BarName = "Main menu";
        toolbarPurchasingReview.DockCol = 0;
        toolbarPurchasingReview.DockRow = 0;
        toolbarPurchasingReview.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        toolbarPurchasingReview.OptionsBar.MultiLine = true;
        toolbarPurchasingReview.OptionsBar.UseWholeRow = true;
        toolbarPurchasingReview.Text = "Main menu";
        // 
        // bar1
        // 
        bar1.BarName = "Main menu";
        bar1.DockCol = 0;
        bar1.DockRow = 0;
        bar1.OptionsBar.DrawDragBorder = false;
        bar1.OptionsBar.MultiLine = true;
        bar1.OptionsBar.UseWholeRow = true;
        bar1.Text = "Main menu";
        // 
        // barManager1
        // 
        barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2, bar3 });
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { addNewItemBarButton, PropertiesItemBarButton, deleteBarButton, printBarButton, chooseAllBarLargeButtonItem, clearAllBarButton, autoPurchasedBarButton, allSitesBarButton, searchTableBarButton, clearSearchBarButton, barItemPurchase, barItemUsage, barItemText, barProgress, barItemCancel, barItemFillToMax });
        barManager1.MainMenu = bar2;
        barManager1.MaxItemId = 23;
        barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemTextEdit1, repositoryItemProgressBar1, repositoryItemProgressBar2 });
        barManager1.StatusBar = bar3;
        // 
        // bar2
        // 
        bar2.BarName = "Main menu";
        bar2.DockCol = 0;
        bar2.DockRow = 0;
        bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        bar2.FloatSize = new System.Drawing.Size(967, 60);
        bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemPurchase), new DevExpress.XtraBars.LinkPersistInfo(addNewItemBarButton, true), new DevExpress.XtraBars.LinkPersistInfo(PropertiesItemBarButton), new DevExpress.XtraBars.LinkPersistInfo(deleteBarButton), new DevExpress.XtraBars.LinkPersistInfo(printBarButton, true), new DevExpress.XtraBars.LinkPersistInfo(barItemUsage), new DevExpress.XtraBars.LinkPersistInfo(barItemFillToMax), new DevExpress.XtraBars.LinkPersistInfo(chooseAllBarLargeButtonItem, true), new DevExpress.XtraBars.LinkPersistInfo(clearAllBarButton), new DevExpress.XtraBars.LinkPersistInfo(autoPurchasedBarButton), new DevExpress.XtraBars.LinkPersistInfo(allSitesBarButton, true), new DevExpress.XtraBars.LinkPersistInfo(searchTableBarButton, true), new DevExpress.XtraBars.LinkPersistInfo(clearSearchBarButton) });
        bar2.OptionsBar.MultiLine = true;
        bar2.OptionsBar.UseWholeRow = true;
        bar2.Text = "Main menu";
        // 
        // barItemPurchase
        // 
        barItemPurchase.Caption = "Submit";
        barItemPurchase.Glyph = Properties.Resources.sign_dollar_ok_32;
        barItemPurchase.Hint = "Submit for purchase";
        barItemPurchase.Id = 17;
        barItemPurchase.Name = "barItemPurchase";
        barItemPurchase.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        barItemPurchase.ItemClick += barItemPurchase_ItemClick;
        // 
        // addNewItemBarButton
        // 
        addNewItemBarButton.Caption = "Add";
        addNewItemBarButton.Glyph = Properties.Resources.sign_dollar_add_32;
        addNewItemBarButton.Id = 2;
        addNewItemBarButton.Name = "addNewItemBarButton";
        addNewItemBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        addNewItemBarButton.ItemClick += addNewItemBarButton_ItemClick;
        // 
        // PropertiesItemBarButton
        // 
        PropertiesItemBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        PropertiesItemBarButton.Caption = "Properties";
        PropertiesItemBarButton.Glyph = Properties.Resources.sign_dollar_info_32;
        PropertiesItemBarButton.Id = 3;
        PropertiesItemBarButton.Name = "PropertiesItemBarButton";
        PropertiesItemBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        PropertiesItemBarButton.ItemClick += PropertiesItemBarButton_ItemClick;
        // 
        // deleteBarButton
        // 
        deleteBarButton.Caption = "Delete";
        deleteBarButton.Glyph = Properties.Resources.sign_dollar_close_32;
        deleteBarButton.Id = 5;
        deleteBarButton.Name = "deleteBarButton";
        deleteBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        deleteBarButton.ItemClick += deleteBarLargeButton_ItemClick;
        // 
        // printBarButton
        // 
        printBarButton.Caption = "Print";
        printBarButton.Glyph = Properties.Resources.printer_321;
        printBarButton.Id = 6;
        printBarButton.Name = "printBarButton";
        printBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        printBarButton.ItemClick += printBarLargeButton_ItemClick;
        // 
        // barItemUsage
        // 
        barItemUsage.Caption = "Usage";
        barItemUsage.Glyph = Properties.Resources.cabinet_zoom_32;
        barItemUsage.Id = 18;
        barItemUsage.Name = "barItemUsage";
        barItemUsage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        barItemUsage.ItemClick += barItemUsage_ItemClick;
        // 
        // chooseAllBarLargeButtonItem
        // 
        chooseAllBarLargeButtonItem.Caption = "Choose All";
        chooseAllBarLargeButtonItem.Glyph = Properties.Resources.group_data_write_32;
        chooseAllBarLargeButtonItem.Id = 8;
        chooseAllBarLargeButtonItem.Name = "chooseAllBarLargeButtonItem";
        chooseAllBarLargeButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        chooseAllBarLargeButtonItem.ItemClick += chooseAllBarLargeButtonItem_ItemClick;
        // 
        // clearAllBarButton
        // 
        clearAllBarButton.Caption = "Clear All";
        clearAllBarButton.Glyph = Properties.Resources.group_data_cancel_32;
        clearAllBarButton.Id = 9;
        clearAllBarButton.Name = "clearAllBarButton";
        clearAllBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        clearAllBarButton.ItemClick += clearAllBarLargeButton_ItemClick;
        // 
        // autoPurchasedBarButton
        // 
        autoPurchasedBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        autoPurchasedBarButton.Caption = "Auto-Purchased";
        autoPurchasedBarButton.Glyph = Properties.Resources.sign_dollar_config_32;
        autoPurchasedBarButton.Id = 10;
        autoPurchasedBarButton.Name = "autoPurchasedBarButton";
        autoPurchasedBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        autoPurchasedBarButton.ItemClick += autoPurchasedBarButton_ItemClick;
        // 
        // allSitesBarButton
        // 
        allSitesBarButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        allSitesBarButton.Caption = "All Sites";
        allSitesBarButton.Glyph = Properties.Resources.cabinet_32_allBins;
        allSitesBarButton.Id = 11;
        allSitesBarButton.Name = "allSitesBarButton";
        allSitesBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        allSitesBarButton.ItemClick += allSitesBarButton_ItemClick;
        // 
        // searchTableBarButton
        // 
        searchTableBarButton.Caption = "Search";
        searchTableBarButton.Glyph = Properties.Resources.table_zoom_32;
        searchTableBarButton.Id = 12;
        searchTableBarButton.Name = "searchTableBarButton";
        searchTableBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        searchTableBarButton.ItemClick += searchTableBarButton_ItemClick;
        // 
        // clearSearchBarButton
        // 
        clearSearchBarButton.Caption = "Clear Search";
        clearSearchBarButton.Glyph = Properties.Resources.table_close_32;
        clearSearchBarButton.Id = 13;
        clearSearchBarButton.Name = "clearSearchBarButton";
        clearSearchBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        clearSearchBarButton.ItemClick += clearSearchBarButton_ItemClick;
        // 
        // bar3
        // 
        bar3.BarName = "purchasingStatusBar";
        bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        bar3.DockCol = 0;
        bar3.DockRow = 0;
        bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemText), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, barProgress, "", false, true, true, 440), new DevExpress.XtraBars.LinkPersistInfo(barItemCancel) });
        bar3.OptionsBar.AllowQuickCustomization = false;
        bar3.OptionsBar.DrawDragBorder = false;
        bar3.OptionsBar.UseWholeRow = true;
        bar3.Text = "purchasingStatusBar";
        // 
        // barItemText
        // 
        barItemText.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
        barItemText.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        barItemText.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        barItemText.Caption = "Ready";
        barItemText.Id = 19;
        barItemText.Name = "barItemText";
        barItemText.TextAlignment = System.Drawing.StringAlignment.Near;
        barItemText.Width = 32;
        // 
        // barProgress
        // 
        barProgress.Caption = "barItemProgress";
        barProgress.Edit = repositoryItemProgressBar2;
        barProgress.EditWidth = 300;
        barProgress.Id = 20;
        barProgress.Name = "barProgress";
        // 
        // repositoryItemProgressBar2
        // 
        repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
        // 
        // barItemCancel
        // 
        barItemCancel.Caption = "Cancel";
        barItemCancel.Glyph = Properties.Resources.cancel_16;
        barItemCancel.Id = 21;
        barItemCancel.Name = "barItemCancel";
        barItemCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        barItemCancel.ItemClick += barItemCancel_ItemClick;
        // 
        // barDockControlTop
        // 
        barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        // 
        // barDockControlRight
        // 
        barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        // 
        // repositoryItemProgressBar1
        // 
        repositoryItemProgressBar1.Maximum = 52;
        repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
        repositoryItemProgressBar1.PercentView = false;
        repositoryItemProgressBar1.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
        repositoryItemProgressBar1.ShowTitle = true;
        // 
        // repositoryItemTextEdit1
        // 
        repositoryItemTextEdit1.AutoHeight = false;
        repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // mainSplitterControl
        // 
        mainSplitterControl.Dock = System.Windows.Forms.DockStyle.Fill;
        mainSplitterControl.Location = new System.Drawing.Point(0, 60);
        mainSplitterControl.Name = "mainSplitterControl";
        // 
        // mainSplitterControl.Panel1
        // 
        mainSplitterControl.Panel1.Controls.Add(layoutControl1);
        mainSplitterControl.Panel1.Text = "Panel1";
        // 
        // mainSplitterControl.Panel2
        // 
        mainSplitterControl.Panel2.Controls.Add(pendingOrderPageControl);
        mainSplitterControl.Panel2.Text = "Panel2";
        mainSplitterControl.Size = new System.Drawing.Size(1133, 648);
        mainSplitterControl.SplitterPosition = 579;
        mainSplitterControl.TabIndex = 5;
        mainSplitterControl.Text = "splitContainerControl1";
        // 
        // layoutControl1
        // 
        layoutControl1.Controls.Add(allItemsOrderGrid);
        layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(0, 0);
        layoutControl1.Name = "layoutControl1";
        layoutControl1.Root = layoutControlGroup1;
        layoutControl1.Size = new System.Drawing.Size(579, 648);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = "layoutControl1";
        // 
        // allItemsOrderGrid
        // 
        allItemsOrderGrid.DataSource = ordersBindingSource;
        allItemsOrderGrid.Location = new System.Drawing.Point(12, 12);
        allItemsOrderGrid.MainView = wxGridView1;
        allItemsOrderGrid.MasterDetailMode = false;
        allItemsOrderGrid.MenuManager = barManager1;
        allItemsOrderGrid.Name = "allItemsOrderGrid";
        allItemsOrderGrid.Size = new System.Drawing.Size(555, 624);
        allItemsOrderGrid.TabIndex = 13;
        allItemsOrderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { wxGridView1 });
        allItemsOrderGrid.ViewName = "PENDINGORDER";
        // 
        // wxGridView1
        // 
        wxGridView1.BestFitMaxRowCount = 50;
        wxGridView1.ColumnProfileKey = null;
        wxGridView1.GridControl = allItemsOrderGrid;
        wxGridView1.Name = "wxGridView1";
        wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
        wxGridView1.OptionsDetail.EnableMasterViewMode = false;
        wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
        wxGridView1.OptionsHint.ShowCellHints = false;
        wxGridView1.OptionsView.ColumnAutoWidth = false;
        wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        wxGridView1.OptionsView.ShowFooter = true;
        wxGridView1.TableName = "PendingOrder";
        wxGridView1.OnSetColumnEdits += wxGridView1_OnSetColumnEdits;
        wxGridView1.OnSetReadOnlyColumns += wxGridView1_OnSetReadOnlyColumns;
        wxGridView1.DoubleClick += wxGridView1_DoubleClick;
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
        layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
        layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.Size = new System.Drawing.Size(579, 648);
        layoutControlGroup1.Text = "Root";
        layoutControlGroup1.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = allItemsOrderGrid;
        layoutControlItem1.CustomizationFormText = "layoutControlItem1";
        layoutControlItem1.Location = new System.Drawing.Point(0, 0);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Size = new System.Drawing.Size(559, 628);
        layoutControlItem1.Text = "layoutControlItem1";
        layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem1.TextToControlDistance = 0;
        layoutControlItem1.TextVisible = false;
        // 
        // pendingOrderPageControl
        // 
        pendingOrderPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
        pendingOrderPageControl.Location = new System.Drawing.Point(0, 0);
        pendingOrderPageControl.MainLayoutControl = null;
        pendingOrderPageControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        pendingOrderPageControl.Name = "pendingOrderPageControl";
        pendingOrderPageControl.SingleRecordReportName = null;
        pendingOrderPageControl.Size = new System.Drawing.Size(548, 648);
        pendingOrderPageControl.TabIndex = 12;
        pendingOrderPageControl.VisibilityIndex = 0;
        // 
        // layoutControlGroup3
        // 
        layoutControlGroup3.CustomizationFormText = "Bill To Address:";
        layoutControlGroup3.Location = new System.Drawing.Point(485, 175);
        layoutControlGroup3.Name = "layoutControlGroup3";
        layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
        layoutControlGroup3.Size = new System.Drawing.Size(235, 148);
        layoutControlGroup3.Text = "Bill To Address:";
        // 
        // layoutControlGroup2
        // 
        layoutControlGroup2.CustomizationFormText = "Mail PO To:";
        layoutControlGroup2.Location = new System.Drawing.Point(0, 175);
        layoutControlGroup2.Name = "layoutControlGroup2";
        layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
        layoutControlGroup2.Size = new System.Drawing.Size(246, 148);
        layoutControlGroup2.Text = "Mail PO To:";
        // 
        // backgroundWorker1
        // 
        backgroundWorker1.WorkerReportsProgress = true;
        backgroundWorker1.WorkerSupportsCancellation = true;
        backgroundWorker1.DoWork += backgroundWorker1_DoWork;
        backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
        backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        // 
        // barItemFillToMax
        // 
        barItemFillToMax.Caption = "Fill To Max";
        barItemFillToMax.Glyph = Properties.Resources.shoppingcart_add_32;
        barItemFillToMax.Hint = "Fill all bins to maximum or capacity";
        barItemFillToMax.Id = 22;
        barItemFillToMax.Name = "barItemFillToMax";
        barItemFillToMax.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        barItemFillToMax.ItemClick += barItemFillToMax_ItemClick;
        // 
        // ReviewItemsToOrderControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainSplitterControl);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        Name = "ReviewItemsToOrderControl";
        Size = new System.Drawing.Size(1133, 734);
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)ordersBindingSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar2).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)mainSplitterControl).EndInit();
        mainSplitterControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
        layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)allItemsOrderGrid).EndInit();
        ((System.ComponentModel.ISupportInitialize)wxGridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
        ResumeLayout(false);
    }
}
}
