/*
 * Runs a take screen where the user builds rows of AtrLiteTrans withdrawals in a grid, sets their
 * quantities by barcode, toolbar button or dialog, and has Issue book them against bin stock. In
 * shopping-list mode the rows live in _shoppingList, which scans grow one row at a time; otherwise
 * Refresh rebuilds them from stocked bins. Row quantities are pieces, while the grid, dialogs and
 * buttons use whole multiples of each bin's default issue quantity, taken from caches that
 * GetCurrentBinQuantity must fill before any direct lookup. Door-switch and UI-timeout events
 * steer logout, the timeout and discarding of pending rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using DevExpress.Data.Utils;
using ValviVik.CribMaster.Localization;
using View = DevExpress.XtraGrid.Views.Base.BaseView;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using static ValviVik.CribMaster.BOL.Properties.Resources;
using ValviVik.ATR.BOL.Properties;
using static ValviVik.ATR.BOL.DataDownloader;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using CommonResources;
using Csla.WORMapper;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Screen control that acts as the Take state for the UI controller and takes barcode scans
    /// routed to it. Rows, selection, per-bin caches and undo values are instance fields declared
    /// at the end of the class and shared by all handlers below.
    /// </summary>
    public class TakeScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes
    {
        /// <summary>
        /// This is the file which holds the layout for this screen.
        /// </summary>
        internal static readonly string layoutFile = "TakeScreenLayout.xml";
        #region constructor
        /// <summary>
        /// Sets up the screen in a fixed order: translation and saved layout before the data source
        /// is bound, then timeout handling, shopping-list buttons, alarm lookup and door-switch
        /// state. Each step reads global settings and the shared MachineManager, so the result
        /// depends on their state at construction time.
        /// </summary>
        public TakeScreen()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Translation runs only outside the designer, so at design time the captions set
                // in InitializeComponent stay as they are.
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }
            UIController.Global.CustomizeBinColumns(gridView1, false);
            // A saved layout replaces the designer column setup; any exception while restoring is
            // swallowed, which leaves the designer layout in effect for an unreadable or
            // mismatched file.
            if(File.Exists(layoutFile))
            {
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch { }
            }

            // Unless layouts are locked, every layout change rewrites the file, so column moves
            // and resizes carry over to the next construction of this screen.
            if(!ATRLiteOptions.LockDownColumnLayouts())
            {
                gridView1.Layout += (s, e) => gridView1.SaveLayoutToXml(layoutFile);
            }
            UIController.Global.CustomizeColumns(gridColumn5);
            UiUtilities.GridViewDrag(gridView1);

            gridControl1.DataSource = atrLiteTransBindingSource;
            // The timeout is switched off by default and only turned on when a positive
            // TakeScreenTimeout exists. That value is copied into Settings.Timeout, and
            // UndoTimeout later restores SafeTimeout from the value captured in _currentTimeout.
            UIController.Global.UseTimeout = false;
            if (global::ValviVik.ATR.BOL.Properties.Settings.Default.TakeScreenTimeout > 0)
            {
                Settings.Default.Timeout = Settings.Default.TakeScreenTimeout;
                UIController.Global.UseTimeout = true;
                UIController.Global.TimingOut += Global_TimingOut;
            }
            Disposed += TakeScreen_Disposed;

            // In shopping-list mode the reset buttons are hidden, and the Open button, which the
            // designer hides, appears only when some machine can be opened.
            if (Settings.Default.TakeScreenShoppingList)
            {
                resetAllButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                clearButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                if (MachineManager.GlobalManager.HaveOpenableMachine())
                    openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // The alarm is the first machine that itself implements IAlarm; only when none does is
            // the first machine whose hardware interface implements it used. With neither, _alarm
            // stays null, and each PulseAlarm call below checks for that.
            if (MachineManager.GlobalManager.Machines.Any(m => m is IAlarm))
            {
                _alarm = MachineManager.GlobalManager.Machines.First(m => m is IAlarm) as IAlarm;
            }
            else if (MachineManager.GlobalManager.Machines.Any(m => m.HardwareInterface is IAlarm))
            {
                _alarm = MachineManager.GlobalManager.Machines.First(m => m.HardwareInterface is IAlarm).HardwareInterface as IAlarm;
            }

            // The subscription catches later door changes. The direct call below applies the
            // current state at once, so an already open door disables logout and the timeout as
            // soon as the screen exists.
            MachineManager.GlobalManager.DoorSwitch += GlobalManager_DoorSwitch;

            if (MachineManager.GlobalManager.HaveMachineInterfaceType("IDoorSwitch"))
            {
                GlobalManager_DoorSwitch(MachineManager.GlobalManager.IsDoorOpen() ? SwitchState.Open : SwitchState.Closed);
            }

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Posting to the context captured at construction defers the work until the UI thread
            // is free after OnLoad returns, so the dialog opens once the screen is loaded.
            this._context.Post((state) =>
             {
                 if (global::ValviVik.ATR.BOL.Properties.Settings.Default.ForceTakeScreenQtyDialog)
                 {
                     IList<AtrLiteTrans> transes = ATRLiteManager.Global.GetPendingTransactionsInProgress();
                     if (transes.Count > 0)
                     {
                         AtrLiteTrans trans = transes.First();
                         int newQuantity;
                         // Called only for its side effect: it fills the per-bin caches, so the
                         // _defaultIssueQuantities lookup just below finds this bin.
                         this.GetCurrentBinQuantity(trans.CribBin);
                         // The dialog works in issue units. A pending row of 20 pieces with a
                         // default quantity of 10 opens at 2, and an answer of 3 is stored back as
                         // 30 pieces.
                         if (UiUtilities.AskIssueQuantity((trans.Quantity ?? 0) / this._defaultIssueQuantities[trans.CribBin], out newQuantity,
                             string.Format(ATRMessage.Issue_Qty_for_Bin_0_1_remaining, trans.CribBin,
                         this.GetCurrentBinQuantity(trans.CribBin)),
                         this.GetCurrentBinQuantity(trans.CribBin)))
                         {
                             trans.Quantity = newQuantity * this._defaultIssueQuantities[trans.CribBin];
                         }
                     }
                 }
                 // Runs whether or not the dialog was shown, loading the grid rows and setting the
                 // button states.
                 this.Refresh();
             }, null);
        }
        /// <summary>
        /// Restores the timeout settings and detaches from the shared door-switch event, so
        /// MachineManager no longer calls back into a disposed screen.
        /// </summary>
        void TakeScreen_Disposed(object sender, EventArgs e)
        {
            UndoTimeout();
            MachineManager.GlobalManager.DoorSwitch -= GlobalManager_DoorSwitch;
        }
        /// <summary>
        /// Keeps the UI timeout and logout in step with the door: while it is open, neither the
        /// timeout nor logout is active. On a close it can also log that the door cycle produced no
        /// transaction.
        /// </summary>
        void GlobalManager_DoorSwitch(SwitchState obj)
        {
            UIController.Global.UseTimeout = obj == SwitchState.Closed;
            if (obj == SwitchState.Closed && startDoorOpen.HasValue)
            {
                List<AtrLiteTrans> transes = atrLiteTransBindingSource.DataSource as List<AtrLiteTrans>;
                // Counts grid rows stamped between the last switch event and now. For example,
                // with a door opened at 10:00 and closed at 10:02 and no row changed in between,
                // the count is 0 and the warning is logged. Rows get a fresh TransTime whenever
                // their quantity changes.
                if (Settings.Default.LogEmployeeEvent && transes != null && transes.Count(q => q.TransTime >= startDoorOpen && q.TransTime <= LocalDateTimeHelper.CurrentTime) == 0)
                {
                    EventLogger.Log("Crib {0} Employee Enter {0} - No Transaction",
                            EventLogTypes.Warning,
                            "NO ISSUE",
                            ATRLiteManager.Global.CurrentEmployee, ATRLiteManager.Global.ClientCrib, ATRLiteManager.Global.FetchCurrentEmployee().Name);
                }
            }
            // Stamped on every switch event, open or closed, so the window checked on a close
            // starts at the event before it.
            startDoorOpen = LocalDateTimeHelper.CurrentTime;
            if (obj == SwitchState.Open)
            {
                UIController.Global.SetLogoutEnabled(false);
            }
            else
            {
                UIController.Global.SetLogoutEnabled(true);
            }
        }
        /// <summary>
        /// Handles the UI controller's timeout for this screen. Unless TakeScreenBookOnTimeout is
        /// set, pending transactions and the shopping list are discarded and the grid is emptied.
        /// In either case the screen then releases its timeout and door-switch subscriptions.
        /// </summary>
        void Global_TimingOut(object sender, EventArgs e)
        {
            // UndoTimeout runs at the end of this handler, so removing the Disposed handler keeps
            // it from running a second time when the screen is later disposed.
            this.Disposed -= TakeScreen_Disposed;
            if (!Settings.Default.TakeScreenBookOnTimeout)
            {
                ATRLiteManager.Global.ClearPendingTransactions();
                if (Settings.Default.TakeScreenShoppingList && _shoppingList != null)
                {
                    _shoppingList.Clear();
                }
                // Send blocks until the UI thread has swapped in an empty list, so the grid shows
                // no rows before the timeout state is undone below.
                this._context.Send((state) =>
                {
                    ((TakeScreen)state).atrLiteTransBindingSource.DataSource = new List<AtrLiteTrans>();
                }, this);
            }
            UndoTimeout();
            MachineManager.GlobalManager.DoorSwitch -= GlobalManager_DoorSwitch;
        }
        /// <summary>
        /// Detaches the timeout handler and puts SafeTimeout back to the value it held when this
        /// screen was constructed.
        /// </summary>
        void UndoTimeout()
        {
            UIController.Global.TimingOut -= Global_TimingOut;
            Settings.Default.SafeTimeout = this._currentTimeout;
            // When the timeout is active, it is set off and then on again instead of being left
            // alone, so the controller's setter runs twice with the restored setting in place.
            if (UIController.Global.UseTimeout)
            {
                UIController.Global.UseTimeout = false;
                UIController.Global.UseTimeout = true;
            }
        }
        /// <summary>
        /// Derives the button states from the selected row and the bin's stock. Serialized rows
        /// toggle between 0 and one issue unit, so only one of increase or decrease is enabled and
        /// direct entry is off. Issue needs at least one row with a positive quantity.
        /// </summary>
        private void EnableButtons()
        {
            if (this._selectedItem == null)
            {
                this.enterQuantityButton.Enabled = false;
                this.increaseButton.Enabled = false;
                this.decreaseButton.Enabled = false;
                this.clearButton.Enabled = false;
            }
            else
            {
                if (!string.IsNullOrEmpty(this._selectedItem.SerialID))
                {
                    this.increaseButton.Enabled = this._selectedItem.Quantity == 0;
                    this.decreaseButton.Enabled = this._selectedItem.Quantity > 0;
                    this.clearButton.Enabled = true;
                    this.enterQuantityButton.Enabled = false;
                }
                else
                {
                    // Available stock as pieces, rounded down to whole issue units: a bin of 25
                    // with a default of 10 gives 2 units, or 20 pieces, so increase stays enabled
                    // while the row holds fewer than 20.
                    int currQuantity = (this.GetCurrentBinQuantity(this._selectedItem.CribBin) * this._defaultIssueQuantities[this._selectedItem.CribBin]);

                    this.decreaseButton.Enabled = this._selectedItem.Quantity > 0;
                    this.increaseButton.Enabled = this._selectedItem.Quantity < currQuantity;
                    this.clearButton.Enabled = true;
                    this.enterQuantityButton.Enabled = true;
                }
            }
            // The Issue button is left unchanged when the data source is not a List, as it only
            // updates for list sources.
            List<AtrLiteTrans> transes = atrLiteTransBindingSource.DataSource as List<AtrLiteTrans>;
            if (transes != null)
                this.issueButton.Enabled = transes.Any(t => t.Quantity.GetValueOrDefault(0) > 0);
        }
        /// <summary>
        /// Loads the grid rows and then updates the buttons.
        /// </summary>
        public override void Refresh()
        {
            /// First we restore the shopping list if need be
            if (Settings.Default.TakeScreenShoppingList)
            {
                // The shopping list is built once, from take data that already has an item, a bin
                // and a positive quantity; later calls rebind the same list, so rows added or
                // removed by scans survive a refresh.
                if (this._shoppingList == null)
                    this._shoppingList = ATRLiteManager.Global.CreateTakeData()
                        .Where(o => !string.IsNullOrEmpty(o.Item) && !string.IsNullOrEmpty(o.CribBin) && o.Quantity > 0)
                        .ToList();
                atrLiteTransBindingSource.DataSource = this._shoppingList;
            }
            else
            {
                // Outside shopping-list mode the rows are rebuilt on every call, keeping only take
                // data whose station currently reports a bin quantity above zero.
                var issueables = ATRLiteManager.Global.CreateTakeData()
                    .Where(o => !string.IsNullOrEmpty(o.Item) && !string.IsNullOrEmpty(o.CribBin) &&
                        ValviVik.ATR.Data.STATION.GetField<int?>(nameof(ValviVik.ATR.Data.STATION.BinQuantity), o.CribBin).GetValueOrDefault(0) > 0);
                atrLiteTransBindingSource.DataSource = new List<ValviVik.ATR.Data.AtrLiteTrans>(issueables);
            }
            this.EnableButtons();
        }

        #region IHaveState Members 

        /// <summary>
        /// The state this screen represents in the UI controller's transitions; issue, logout and
        /// the timeout all refer to it.
        /// </summary>
        public UIController.States MyState
        {
            get { return UIController.States.Take; }
        }
        #endregion
        #region IHandleBarcodes Members

        /// <summary>
        /// Filled lazily by BarCodesWeWant on first use and shared by every instance.
        /// </summary>
        private static List<string> _barCodesWeWant = new List<string>();

        /// <summary>
        /// The barcode prefixes this screen accepts. The list is filled only when empty, so the
        /// five entries are added once per process.
        /// </summary>
        private static List<string> BarCodesWeWant
        {
            get
            {
                if (_barCodesWeWant.Count == 0)
                {
                    _barCodesWeWant.Add("-"); //commands
                    _barCodesWeWant.Add("B"); //bins
                    _barCodesWeWant.Add("I");
                    _barCodesWeWant.Add("Q");
                    _barCodesWeWant.Add("S");//Serial
                }
                return _barCodesWeWant;
            }
        }

        /// <summary>
        /// Accepts a barcode when its prefix, upper-cased, is one of the wanted ones. Command
        /// barcodes (prefix "-") are accepted only for the issue code, CLEAR, RESET, UNDO or
        /// anything starting with "D". Other prefixes accept any text.
        /// </summary>
        public bool QueryBarcode(string id, string barCode)
        {
            return BarCodesWeWant.Contains(id.ToUpper()) &&
                    (!id.Equals("-") ||
                        barCode.Equals("32820") ||
                        barCode.Equals("CLEAR") ||
                        barCode.Equals("RESET") ||
                        barCode.Equals("UNDO")||
                        barCode.StartsWith("D"));
        }

        /// <summary>
        /// Routes an accepted barcode by its prefix. The switch compares the prefix exactly, while
        /// QueryBarcode compares it upper-cased.
        /// </summary>
        public void HandleBarcode(string id, string barCode)
        {
            switch (id)
            {
                case "B":
                    this.SelectCribBin(barCode);
                    break;
                case "I":
                    this.SelectItem(barCode);
                    break;
                case "Q":
                    // The Q value is taken as a raw piece count and passed straight on, unlike the
                    // dialogs, which multiply by the default issue quantity; int.Parse throws on
                    // text that is not a number.
                    int quantity = int.Parse(barCode);
                    this.ChangeSelectedItemQuantity(quantity);
                    break;
                case "S":
                    this.SelectItemSerial(barCode);
                    break;
                case "-":
                    this.HandleCommandBarCode(barCode);
                    break;
            }
        }

        /// <summary>
        /// Selects the row for a scanned serial ID, adding it first in shopping-list mode. A
        /// serialized row holds either 0 or one issue unit, so selecting a zero row sets it to one
        /// unit, and a row that already holds one unit is left unchanged.
        /// </summary>
        private void SelectItemSerial(string barCode)
        {
            IList<AtrLiteTrans> transes = this.atrLiteTransBindingSource.DataSource as IList<AtrLiteTrans>;

            if (Settings.Default.TakeScreenShoppingList)
            {
                // A serial not yet in the list is looked up locally and passed to
                // AddToShoppingList, which may refuse it for status, crib, certification or expiry
                // reasons; then no row is found below.
                if (!transes.Any(q => q.SerialID != null && q.SerialID.Equals(barCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    LocalSerial ls = LocalSerial.GetFirst("SerialID={0}", string.Empty, barCode);
                    this.AddToShoppingList(ls);
                }
            }
            if (transes != null)
            {
                AtrLiteTrans currentSelectedItem = transes.Where(o => o.SerialID != null && o.SerialID.Equals(barCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                if (currentSelectedItem != null)
                {
                    int index = transes.IndexOf(currentSelectedItem);
                    atrLiteTransBindingSource.Position = index;
                    this.gridView1.FocusedRowHandle = this.gridView1.GetRowHandle(index);
                    this._selectedItem = currentSelectedItem;
                    // Called for its cache side effect, so the default-quantity lookup two lines
                    // down has an entry for this bin.
                    var currQty = this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                    if (this._selectedItem.Quantity.GetValueOrDefault(0) == 0)
                    {
                        this.ChangeSelectedItemQuantity(0, this._defaultIssueQuantities[this._selectedItem.CribBin]);
                    }
                }
                this.gridView1.RefreshData();
            }
        }

        /// <summary>
        /// Handles a bin scan. The scan is ignored when the bin has no station record. Serialized
        /// bins resolve to one serial ID. Other bins get one more issue unit on their row per scan,
        /// so three scans of a bin with a default of 5 give 15 pieces.
        /// </summary>
        private void SelectCribBin(string cribBin)
        {
            IList<AtrLiteTrans> transes = this.atrLiteTransBindingSource.DataSource as IList<AtrLiteTrans>;
            ValviVik.ATR.Data.STATION binStation = ValviVik.ATR.Data.STATION.GetFirst("CribBin={0}", string.Empty, cribBin);
            if (binStation == null)
                return;
            if (binStation.IsSerialized)
            {
                // Candidate serials are in this bin with an Active status, or Inactive too when
                // the setting allows it; otherwise the query repeats Active. Serials already on a
                // row with a positive quantity are left out, so a scan moves on to the next free
                // gauge.
                var list = new List<LocalSerial>(LocalSerial.GetList("CRIBBIN = {0} AND (STATUS = {1} OR STATUS = {2})", "SERIALID",
                            cribBin,
                            GaugeStatuses.Active,
                            global::ValviVik.ATR.BOL.Properties.Settings.Default.AllowIssueInactiveGauge ? GaugeStatuses.Inactive : GaugeStatuses.Active)
                        .Where(ls => !transes.Any(t => string.Equals(t.SerialID, ls.SerialID, StringComparison.InvariantCultureIgnoreCase) && t.Quantity.GetValueOrDefault(0) > 0)));
                // A single candidate is taken without asking, and several bring up the chooser.
                // With none, the alarm pulses, a warning is shown and a stockout is logged for the
                // station.
                if (list.Count == 1)
                {
                    this.SelectItemSerial(list[0].ToString());
                }
                else if (list.Count > 0)
                {
                    string serialId = SerialIdChooser.ShowChooser(list);
                    this.SelectItemSerial(serialId);
                }
                else
                {
                    if (this._alarm != null)
                    {
                        this._alarm.PulseAlarm(1000);
                    }
                    ATRLiteManager.Global.OnWarningMessage(ATRMessage.Unable_to_issue_item_no_quantity_available_in_selected_bin);
                    EventLogger.LogStockout(binStation);
                }
            }
            else
            {
                // In shopping-list mode a bin with no row yet gets a new zero-quantity row, which
                // the increment below then raises to one unit.
                if (Settings.Default.TakeScreenShoppingList)
                {
                    if (!transes.Any(q => q.CribBin.Equals(cribBin, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        if (binStation != null)
                        {
                            this.AddToShoppingList(binStation);
                        }
                    }
                }
                if (transes != null)
                {
                    AtrLiteTrans currentSelectedItem = transes.Where(o => o.CribBin.Equals(cribBin, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    if (currentSelectedItem != null)
                    {
                        int index = transes.IndexOf(currentSelectedItem);
                        atrLiteTransBindingSource.Position = index;
                        this.gridView1.FocusedRowHandle = this.gridView1.GetRowHandle(index);
                        this._selectedItem = currentSelectedItem;
                        var currentBinQuanity = this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                        int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault();
                        // Adds one issue unit with the current value as the undo point; for
                        // example, 10 pieces with a default of 5 become 15.
                        this.ChangeSelectedItemQuantity(currentQuantity, currentQuantity + this._defaultIssueQuantities[this._selectedItem.CribBin]);
                        if (Settings.Default.TakeScreenShoppingList)
                        {
                            // A row can stay at 0 when the user declines the over-issue prompt for
                            // a newly added row. Such a row is dropped again, and the selection
                            // moves to whatever row the grid now focuses.
                            if (this._selectedItem.Quantity.GetValueOrDefault() == 0)
                            {
                                _shoppingList.Remove(_selectedItem);
                                this._selectedItem = this.gridView1.GetFocusedRow() as AtrLiteTrans;
                            }
                        }
                        this.gridView1.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Handles an item scan. An unknown item number is ignored. Serialized items resolve to one
        /// serial ID, much like a bin scan but with an item-level stockout log. Other items pick a
        /// bin with room and add one issue unit there.
        /// </summary>
        private void SelectItem(string itemNumber)
        {
            IList<AtrLiteTrans> transes = this.atrLiteTransBindingSource.DataSource as IList<AtrLiteTrans>;
            string cribBin = string.Empty; ;
            ValviVik.ATR.Data.STATION station1 = null;
            ValviVik.ATR.Data.Inventry currItem = ValviVik.ATR.Data.Inventry.Get(itemNumber);
            if (currItem != null)
            {
                // Serial candidates are matched by item across all bins, with the same status and
                // exclusion rules as in SelectCribBin. Every branch returns, so the bin choice
                // below applies only to items that are not serialized.
                if (currItem.Serialized.GetValueOrDefault() == 1)
                {
                    List<LocalSerial> localSerials = new List<LocalSerial>(ValviVik.ATR.Data.LocalSerial.GetList("ITEMNUMBER = {0} AND (STATUS = {1} OR STATUS = {2})", "SERIALID",
                                itemNumber,
                                GaugeStatuses.Active,
                                global::ValviVik.ATR.BOL.Properties.Settings.Default.AllowIssueInactiveGauge ? GaugeStatuses.Inactive : GaugeStatuses.Active)
                            .Where(ls => !transes.Any(t => string.Equals(t.SerialID, ls.SerialID, StringComparison.InvariantCultureIgnoreCase) && t.Quantity.GetValueOrDefault(0) > 0)));
                    if (localSerials.Count == 1)
                    {
                        this.SelectItemSerial(localSerials[0].ToString());
                        return;
                    }
                    else if (localSerials.Count > 0)
                    {
                        string serialId = SerialIdChooser.ShowChooser(localSerials);
                        this.SelectItemSerial(serialId);
                        return;
                    }
                    else
                    {
                        ATRLiteManager.Global.OnWarningMessage(ATRMessage.Unable_to_issue_item_no_quantity_available_in_selected_bin);
                        EventLogger.Log(Settings.Default.StoreStockoutsInEventLog,
                            EventLogTypes.Error,
                            "Stockout",
                            itemNumber);
                        return;
                    }
                }
                // Only shopping-list mode picks a bin. Outside it cribBin stays empty, so the
                // first row whose item matches is selected.
                if (Settings.Default.TakeScreenShoppingList)
                {
                    Csla.WORMapper.WORMapperReadOnlyListBase<ValviVik.ATR.Data.STATION> materialList =
                        ValviVik.ATR.Data.STATION.GetReadOnlyList("Item={0}", string.Empty, itemNumber);
                    if (materialList.Count > 0)
                    {
                        station1 = materialList[0];
                    }
                    // Takes the first station with room for one more unit on top of what its row
                    // already holds. Example: a bin of 12 with a default of 5 gives 2 units, or 10
                    // pieces; a row holding 10 needs 15, which is more than 10, so the next
                    // station is tried. A station without a row passes with 0 + 5 ≤ 10 and gets a
                    // new row.
                    foreach (global::ValviVik.ATR.Data.STATION station in materialList)
                    {
                        var currBinQuantity = this.GetCurrentBinQuantity(station.CribBin);
                        int currBinPlusTransactionQuantity = 0;
                        AtrLiteTrans trans = transes.FirstOrDefault(q => q.CribBin.Equals(station.CribBin, StringComparison.InvariantCultureIgnoreCase));
                        if (trans != null)
                        {
                            currBinPlusTransactionQuantity = trans.Quantity.GetValueOrDefault();
                        }
                        if (currBinQuantity * this._defaultIssueQuantities[station.CribBin] >= (currBinPlusTransactionQuantity + this._defaultIssueQuantities[station.CribBin]))
                        {
                            cribBin = station.CribBin;
                            if (trans != null)
                            {
                                break;
                            }
                            this.AddToShoppingList(station);
                            break;
                        }
                    }
                    // When no station has room, the first station is used anyway and given a row
                    // if it has none, so the increment below reaches the over-issue prompt instead
                    // of doing nothing.
                    if (station1 != null && string.IsNullOrEmpty(cribBin))
                    {
                        cribBin = station1.CribBin;
                        if (!transes.Any(q => q.CribBin.Equals(cribBin, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            this.AddToShoppingList(station1);
                        }
                    }
                }

                if (transes != null)
                {
                    // An empty cribBin matches any bin, so the item's first row is selected.
                    AtrLiteTrans currentSelectedItem = transes.Where(o => o.Item.Equals(itemNumber, StringComparison.InvariantCultureIgnoreCase) &&
                        (string.IsNullOrEmpty(cribBin) || o.CribBin.Equals(cribBin, StringComparison.InvariantCultureIgnoreCase))).FirstOrDefault();

                    if (currentSelectedItem != null)
                    {
                        int index = transes.IndexOf(currentSelectedItem);
                        atrLiteTransBindingSource.Position = index;
                        this.gridView1.FocusedRowHandle = this.gridView1.GetRowHandle(index);
                        this._selectedItem = currentSelectedItem;
                        var currBinQty = this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                        int currQuantity = this._selectedItem.Quantity.GetValueOrDefault();
                        this.ChangeSelectedItemQuantity(currQuantity, currQuantity + this._defaultIssueQuantities[this._selectedItem.CribBin]);

                        if (Settings.Default.TakeScreenShoppingList)
                        {
                            if (this._selectedItem.Quantity.GetValueOrDefault() == 0)
                            {
                                _shoppingList.Remove(_selectedItem);
                                this._selectedItem = this.gridView1.GetFocusedRow() as AtrLiteTrans;
                            }
                        }
                    }
                    this.gridView1.RefreshData();
                }
            }
        }

        /// <summary>
        /// Puts a bin's station on the shopping list. A serialized station is first narrowed to one
        /// serial ID, and that path never creates a row here. Otherwise a zero-quantity row is
        /// appended for the current employee, user fields, work order and lot, and the bin becomes
        /// MostRecentIssueBin, which the Open button uses.
        /// </summary>
        private void AddToShoppingList(global::ValviVik.ATR.Data.STATION s)
        {
            if (s != null)
            {
                if (s.Serialized == 1)
                {
                    // The serial candidates come from the ItemSerial records when offline return
                    // is not allowed, and from the local LocalSerial table when it is. Both
                    // exclude serials already on the shopping list and use the same status rule as
                    // the scans.
                    if (!Settings.Default.AllowOfflineReturn)
                    {
                        List<global::ValviVik.CribMaster.Data.ItemSerial> serials =
                            new List<global::ValviVik.CribMaster.Data.ItemSerial>(global::ValviVik.CribMaster.Data.ItemSerial.GetList("ItemNumber={0} AND CribBin={1} AND (STATUS = {2} OR STATUS={3})", "SERIALID", s.Item, s.CribBin, (int)GaugeStatuses.Active,
                                global::ValviVik.ATR.BOL.Properties.Settings.Default.AllowIssueInactiveGauge ? (int)GaugeStatuses.Inactive : (int)GaugeStatuses.Active).Where(i => !_shoppingList.Any(tt => string.Equals(tt.SerialID, i.SerialID, StringComparison.CurrentCultureIgnoreCase))));
                        if (serials.Count == 1)
                        {
                            // A single candidate goes through SelectItemSerial, which adds and
                            // selects its row in shopping-list mode and sets it to one unit.
                            SelectItemSerial(serials[0].ToString());
                            return;
                        }
                        else if (serials.Count > 0)
                        {
                            string serial = SerialIdChooser.ShowChooser(serials);
                            // The string overload can merge a chosen serial into the local table
                            // before adding it.
                            AddToShoppingList(serial);
                            return;
                        }
                        else
                        {
                            ATRLiteManager.Global.WarningMessage(ATRMessage.No_serial_ids_available, MessageBoxButtons.OK, true);
                            return;
                        }
                    }
                    else
                    {
                        List<LocalSerial> serials = new List<LocalSerial>(LocalSerial.GetList("ItemNumber={0} AND CribBin={1} AND (STATUS = {2} OR STATUS={3})", "SERIALID", s.Item, s.CribBin, (int)GaugeStatuses.Active,
                                global::ValviVik.ATR.BOL.Properties.Settings.Default.AllowIssueInactiveGauge ? (int)GaugeStatuses.Inactive : (int)GaugeStatuses.Active).Where(i => !_shoppingList.Any(tt => string.Equals(tt.SerialID, i.SerialID, StringComparison.CurrentCultureIgnoreCase))));
                        if (serials.Count == 1)
                        {
                            SelectItemSerial(serials[0].ToString());
                            return;
                        }
                        else if (serials.Count > 0)
                        {
                            string serial = SerialIdChooser.ShowChooser(serials);
                            LocalSerial ls = WORMapperBusinessBase<LocalSerial>.Get(serial);
                            if (ls != null)
                            { 
                            AddToShoppingList(ls);
                            return;
                            }
                            else
                            {
                                ATRLiteManager.Global.WarningMessage(ATRMessage.No_serial_ids_available, MessageBoxButtons.OK, true);
                                return;
                                }
                        }
                        else
                        {
                            ATRLiteManager.Global.WarningMessage(ATRMessage.No_serial_ids_available, MessageBoxButtons.OK, true);
                            return;
                        }
                    }
                }
                // The new row starts at quantity 0 with UpdateStatus 1 and Mode 0; the caller's
                // increment sets the real quantity.
                AtrLiteTrans iht = AtrLiteTrans.Create(s.Crib);
                iht.CribBin = s.CribBin;
                iht.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                iht.Item = s.Item;
                iht.TransTime = LocalDateTimeHelper.CurrentTime;
                iht.Mode = 0;
                iht.Quantity = 0;
                iht.UpdateStatus = 1;
                iht.User1 = ATRLiteManager.Global.CurrentUser1;
                iht.User2 = ATRLiteManager.Global.CurrentUser2;
                iht.User3 = ATRLiteManager.Global.CurrentUser3;
                iht.User4 = ATRLiteManager.Global.CurrentUser4;
                iht.User5 = ATRLiteManager.Global.CurrentUser5;
                iht.User6 = ATRLiteManager.Global.CurrentUser6;
                iht.WONo = ATRLiteManager.Global.CurrentWO == null ? null : (int?)ATRLiteManager.Global.CurrentWO.WONo;
                iht.LotNo = s.StationLotNo;
                this._shoppingList.Add(iht);
                this.gridView1.RefreshData();
                ATRLiteManager.Global.MostRecentIssueBin = s.CribBin;
            }
        }
        /// <summary>
        /// Adds a serial by ID, pulling it into the local table through SQLItemSerialMerger first
        /// when it is missing and a connection is up. Any exception during the merge marks the
        /// manager disconnected, and a serial still missing afterwards only produces a warning.
        /// </summary>
        private void AddToShoppingList(string serialId)
        {
            LocalSerial ls = WORMapperBusinessBase<LocalSerial>.Get(serialId);

            if (ls == null && ATRLiteManager.Connected)
            {
                try
                {
                    SQLItemSerialMerger merger = new SQLItemSerialMerger(new List<string>() { serialId });
                    if (merger.Mergable)
                    {
                        merger.DoMerge();
                        ls = WORMapperBusinessBase<LocalSerial>.Get(serialId);
                    }
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
            if (ls != null)
            {
                this.AddToShoppingList(ls);
            }
            else
                ATRLiteManager.Global.OnWarningMessage(ATRMessage.No_serial_ids_available);
        }
        /// <summary>
        /// Adds a row for a serial after several checks: its status must allow issue and its bin
        /// must lie in one of MyCribs. When connected, the server-side gauge check decides; when
        /// offline, local certification and expiry dates do. A serial with an allowed status but an
        /// empty bin or a crib outside MyCribs adds nothing and shows no message.
        /// </summary>
        private void AddToShoppingList(LocalSerial s)
        {
            ValviVik.ATR.Data.STATION station;
            if(s != null)
            {
                if (s != null && ATRLiteManager.Global.IsAllowedIssueSerialStatus(s))
                {
                    if (!string.IsNullOrEmpty(s.CribBin) && Settings.Default.MyCribs.Contains(ValviVik.CribMaster.Data.STATION.CribOf(s.CribBin).ToString()))
                    {
                        if (ATRLiteManager.Connected)
                        {
                            try
                            {
                                var lgauge = ValviVik.CribMaster.Data.Gauge.Get(s.SerialID);
                                if (lgauge != null)
                                {
                                    // A reason with issue still allowed only warns and the row is
                                    // added; a reason with issue refused stops here. A failed
                                    // lookup shows the exception message and continues to add the
                                    // row.
                                    bool issue = SerialItemManager.CanIssueGauge(lgauge, out string reason);
                                    if(!string.IsNullOrEmpty(reason))
                                    {
                                        if (this._alarm != null)
                                            this._alarm.PulseAlarm(1000);
                                        ATRLiteManager.Global.OnWarningMessage(reason);
                                        if (!issue)
                                            return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ATRLiteManager.Global.OnWarningMessage(ex.Message);
                            }
                        }
                        else
                        {
                            // Offline, a next-certify or expiration date earlier than the local
                            // clock blocks the issue, with the alarm pulsed and a warning shown.
                            if (s.NextCertifyDate.HasValue && s.NextCertifyDate.Value < DateTime.Now)
                            {
                                if (this._alarm != null)
                                    this._alarm.PulseAlarm(1000);
                                ATRLiteManager.Global.OnWarningMessage(string.Format(ATRMessage.Serial_ID_0_is_past_due_for_Certification_and_cannot_be_issued, s.SerialID));
                                return;
                            }
                            if (s.ExpirationDate.HasValue && s.ExpirationDate.Value < DateTime.Now)
                            {
                                if (this._alarm != null)
                                    this._alarm.PulseAlarm(1000);
                                ATRLiteManager.Global.OnWarningMessage(string.Format(ATRMessage.Serial_ID_0_is_expired_and_cannot_be_issued, s.SerialID));
                                return;
                            }
                        }
                        station = ValviVik.ATR.Data.STATION.GetFirst("CribBin={0}", string.Empty, s.CribBin);
                        // When no station record exists for the bin, the crib is derived from the
                        // bin text, and the lot number stays null.
                        AtrLiteTrans iht = AtrLiteTrans.Create(station != null ? station.Crib : ValviVik.ATR.MachineManagement.Utilities.CribOf(s.CribBin));
                        iht.CribBin = s.CribBin;
                        iht.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                        iht.Item = s.ItemNumber;
                        iht.TransTime = LocalDateTimeHelper.CurrentTime;
                        iht.Mode = 0;
                        iht.Quantity = 0;
                        iht.UpdateStatus = 1;
                        iht.User1 = ATRLiteManager.Global.CurrentUser1;
                        iht.User2 = ATRLiteManager.Global.CurrentUser2;
                        iht.User3 = ATRLiteManager.Global.CurrentUser3;
                        iht.User4 = ATRLiteManager.Global.CurrentUser4;
                        iht.User5 = ATRLiteManager.Global.CurrentUser5;
                        iht.User6 = ATRLiteManager.Global.CurrentUser6;
                        iht.WONo = ATRLiteManager.Global.CurrentWO == null ? null : (int?)ATRLiteManager.Global.CurrentWO.WONo;
                        iht.LotNo = station == null ? null : station.StationLotNo;
                        iht.SerialID = s.SerialID;
                        _shoppingList.Add(iht);
                        gridView1.RefreshData();
                        ATRLiteManager.Global.MostRecentIssueBin = s.CribBin;
                        return;
                    }
                }
                // The status check is repeated here only to report a refused status: the alarm
                // pulses, a warning shows the status, and an error with employee, serial, crib and
                // bin is logged.
                if (s != null && !ATRLiteManager.Global.IsAllowedIssueSerialStatus(s))
                {
                    if (this._alarm != null)
                        this._alarm.PulseAlarm(1000);
                    string mymessage = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_CHECKOUTSERIALIDSTATUS, s.SerialID, (GaugeStatuses)s.Status.Value);
                    ATRLiteManager.Global.OnWarningMessage(mymessage, MessageBoxButtons.OK);
                    string message = "Employee: {0} scanned Serial ID: {1} in {2} status in Crib: {3} and Bin: {4}";
                    EventLogger.Log(string.Format(message, ATRLiteManager.Global.CurrentEmployee, s.SerialID, (GaugeStatuses)s.Status.Value, ATRLiteManager.Global.ClientCrib, s.CribBin), EventLogTypes.Error, ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATR, ATRLiteManager.Global.CurrentEmployee);
                }
            }
        }
        /// <summary>
        /// Books every row with a positive quantity and a bin as a pending transaction, takes the
        /// quantity off the station's bin, saves the station and then saves all pending
        /// transactions for the current employee. Afterwards the undo values are cleared, since
        /// they refer to quantities that have now been booked.
        /// </summary>
        internal void Issue()
        {
            this.atrLiteTransBindingSource.EndEdit();
            // List-change events are off while rows are changed, so the grid does not redraw in
            // the middle of booking; they are turned back on at the end.
            this.atrLiteTransBindingSource.RaiseListChangedEvents = false;
            List<AtrLiteTrans> transes = this.atrLiteTransBindingSource.DataSource as List<AtrLiteTrans>;
            IEnumerable<AtrLiteTrans> realTransses = transes.Cast<AtrLiteTrans>().Where(o => o.Quantity.GetValueOrDefault() > 0 && !string.IsNullOrEmpty(o.CribBin));
            if (realTransses.Count() > 0)
            {
                foreach (AtrLiteTrans transTemp in realTransses)
                {
                    ValviVik.ATR.Data.STATION station = ValviVik.ATR.Data.STATION.Get(transTemp.CribBin);
                    // A request above stock is split. With a bin of 4 and a row of 7, the extra is
                    // 3: the row is cut to 4, and a second transaction of 3 is created and logged
                    // as taken from an empty bin. The bin then ends at 4 − 4 = 0 and two pending
                    // transactions, of 4 and 3, are booked.
                    if (transTemp.Quantity > station.BinQuantity.GetValueOrDefault(0))
                    {
                        /// If the quantity to be withdrawn is greater than what the 
                        /// the station has then we need to issue the bins quantity and 
                        /// record a process error.
                        int extraAmount = transTemp.Quantity.GetValueOrDefault(0) - station.BinQuantity.GetValueOrDefault(0);// Expected - bin contents
                        // removeEmpty refers to the same row object, so setting its quantity also
                        // changes the transTemp that is subtracted and booked below.
                        AtrLiteTrans removeEmpty = transTemp;
                        removeEmpty.Quantity = station.BinQuantity.GetValueOrDefault(0);
                        AtrLiteTrans trans = AtrLiteTrans.Create(transTemp.Crib);
                        trans.CribBin = transTemp.CribBin;
                        trans.EmployeeID = transTemp.EmployeeID;
                        trans.Item = transTemp.Item;
                        trans.Mode = transTemp.Mode;
                        trans.Quantity = extraAmount;
                        trans.TypeDescription = transTemp.TypeDescription;
                        trans.User1 = transTemp.User1;
                        trans.User2 = transTemp.User2;
                        trans.User3 = transTemp.User3;
                        trans.User4 = transTemp.User4;
                        trans.User5 = transTemp.User5;
                        trans.User6 = transTemp.User6;
                        trans.WONo = transTemp.WONo;
                        trans.TransTime = LocalDateTimeHelper.CurrentTime;
                        trans.LotNo = transTemp.LotNo;
                        trans.SerialID = transTemp.SerialID;
                        EventLogger.Log(String.Format(ATRMessage.Employee_0_Took_1_From_Empty_Bin_2_, transTemp.EmployeeID, extraAmount, station.CribBin), EventLogTypes.Error, ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATR, "");
                        ATRLiteManager.Global.AddPendingTransaction(trans);
                    }
                    station.BinQuantity = station.BinQuantity.GetValueOrDefault() - transTemp.Quantity;
                    station.Save();
                    ATRLiteManager.Global.AddPendingTransaction(transTemp);
                }
            }
            else if (transes.Count > 0)
            {
                // With rows present but none to book, machines offering ITakeAfterIssue get an
                // error logged that the employee opened a bin without recording any transaction.
                if (MachineManager.GlobalManager.HaveMachineInterfaceType("ITakeAfterIssue"))
                {
                    EventLogger.Log(string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_EMPLOYEESOPENEDBINANDRECORDEDNOTRANSACTIONS, ATRLiteManager.Global.CurrentEmployee, transes[0].CribBin),
                        EventLogTypes.Error, ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATR, "");
                }
            }
            // Pending transactions are saved even when nothing was added in this call, so earlier
            // pending ones, such as door-change records, are written too.
            ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);
            this._qtyChanges.Clear();
            this.atrLiteTransBindingSource.RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Does not book anything itself; it asks the UI controller for the ShowIssue transition
        /// from the Take state, and the issue step follows from there.
        /// </summary>
        private void issueButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowIssue);
        }
        /// <summary>
        /// Acts on command barcodes that QueryBarcode has already accepted, so the default branch
        /// only sees values starting with "D".
        /// </summary>
        private void HandleCommandBarCode(string command)
        {
            switch (command)
            {
                case "32820":
                    this.issueButton_ItemClick(this, null);
                    break;
                case "CLEAR":
                    this.ChangeSelectedItemQuantity(0);
                    break;
                case "RESET":
                    UIController.Global.TransitionState(this.MyState, UIController.Transitions.Logout);
                    break;
                case "UNDO":
                    this.UndoLastCommand();
                    break;
                default:
                    if (command.StartsWith("D"))
                    {
                        // The first two characters are dropped to give the door, so "DX5" gives
                        // door "5".
                        this.ChangeDoor(command.Substring(2));
                    }
                    break;
            }
        }
        /// <summary>
        /// Restores the quantity recorded before the selected row's last change. The restore is
        /// itself a change, so undo twice toggles back: 10 raised to 15 returns to 10, then to 15
        /// again.
        /// </summary>
        private void UndoLastCommand()
        {
            if (this._selectedItem == null || !_qtyChanges.ContainsKey(this._selectedItem.Id))
                return;
            this.ChangeSelectedItemQuantity(this._qtyChanges[this._selectedItem.Id]);
        }
        /// <summary>
        /// Opens a door by issuing its "-00" bin with zero quantities. Outside shopping-list mode,
        /// any current quantities are booked first, and after the door opens a zero-quantity
        /// pending transaction is recorded against the first station in that door and the grid is
        /// reloaded.
        /// </summary>
        private void ChangeDoor(string door)
        {
            ATRLiteManager.Logger.DebugFormat("Changing door on Take Screen");
            if (!Settings.Default.TakeScreenShoppingList)
            {
                this.Issue();
            }
            // Door restrictions are checked only when enforced; otherwise any door can be opened.
            if (!Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsDoorAccessible(door))
            {
                if (MachineManager.GlobalManager.Issue(String.Format("{0}-00", door), 0, 0))
                {
                    if (!Settings.Default.TakeScreenShoppingList)
                    {
                        // The LIKE pattern matches bins made of the door, a dash and any suffix,
                        // so door 5 matches "5-00" or "5-12".
                        ValviVik.ATR.Data.STATION station = ValviVik.ATR.Data.STATION.GetFirst("CRIBBIN LIKE {0}", "CRIBBIN", String.Format("{0}-%", door));

                        if (station != null)
                        {
                            /// Register the transaction.
                            AtrLiteTrans trans = AtrLiteTrans.Create(station.Crib);
                            trans.CribBin = station.CribBin;
                            trans.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                            trans.Item = station.Item;
                            trans.TransTime = LocalDateTimeHelper.CurrentTime;
                            trans.Mode = 0;
                            trans.Quantity = 0;
                            trans.User1 = ATRLiteManager.Global.CurrentUser1;
                            trans.User2 = ATRLiteManager.Global.CurrentUser2;
                            trans.User3 = ATRLiteManager.Global.CurrentUser3;
                            trans.User4 = ATRLiteManager.Global.CurrentUser4;
                            trans.User5 = ATRLiteManager.Global.CurrentUser5;
                            trans.User6 = ATRLiteManager.Global.CurrentUser6;
                            trans.WONo = ATRLiteManager.Global.CurrentWO == null ? null : (int?)ATRLiteManager.Global.CurrentWO.WONo;
                            trans.LotNo = station.StationLotNo;
                            ATRLiteManager.Global.AddPendingTransaction(trans);
                            ATRLiteManager.Global.MostRecentIssueBin = station.CribBin;
                            this.Refresh();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the quantity dialog when the Quantity column of a selected row that is not
        /// serialized is clicked; serialized rows change only by scan or the increase and decrease
        /// buttons.
        /// </summary>
        void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (this._selectedItem != null && string.IsNullOrEmpty(this._selectedItem.SerialID) && e.Column.FieldName.Equals("Quantity", StringComparison.CurrentCultureIgnoreCase))
            {
                int currQuantity = this.GetCurrentBinQuantity(this._selectedItem.CribBin);

                // Quantity holds pieces while the dialog works in issue units, so the value is
                // divided here and the answer is multiplied back below. Example: 30 pieces with a
                // default of 10 shows 3. The first argument passed on is the row quantity in
                // pieces, which is the undo value kept for it.
                int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault(0) / this._defaultIssueQuantities[this._selectedItem.CribBin];
                int quantity = currentQuantity;
                if (UiUtilities.AskIssueQuantity(currentQuantity, out quantity,
                    string.Format(ATRMessage.Issue_Qty_for_Bin_0_1_remaining, this._selectedItem.CribBin, currQuantity), int.MaxValue))
                {
                    this.ChangeSelectedItemQuantity(this._selectedItem.Quantity.GetValueOrDefault(0), quantity * this._defaultIssueQuantities[this._selectedItem.CribBin]);
                }
            }
        }
        /// <summary>
        /// Applies every quantity change, with both values in pieces, and records the old value for
        /// undo. In shopping-list mode a new value of 0 removes the row and its undo entry and
        /// moves the selection to the newly focused row. Otherwise the change may need confirmation
        /// before it is stored with a fresh TransTime. The grid and buttons refresh in every case.
        /// </summary>
        private void ChangeSelectedItemQuantity(int oldQuantity, int newQuantity)
        {
            if (this._selectedItem == null || string.IsNullOrEmpty(this._selectedItem.CribBin))
            {
                ATRLiteManager.Global.OnErrorMessage(ATRMessage.The_selected_item_has_no_associated_bin_record);
                return;
            }

            // Also fills the per-bin caches, which the default-quantity lookups below depend on.
            int currentQuantity = (this.GetCurrentBinQuantity(this._selectedItem.CribBin) * this._defaultIssueQuantities[this._selectedItem.CribBin]);

            if (Settings.Default.TakeScreenShoppingList && newQuantity == 0)
            {
                this._selectedItem.Quantity = 0;
                this._shoppingList.Remove(this._selectedItem);
                _qtyChanges.Remove(this._selectedItem.Id);
                this._selectedItem = this.gridView1.GetFocusedRow() as AtrLiteTrans;
            }
            else
            {
                bool change = true;
                // Confirmation is asked when the new value exceeds the stock in whole units, or is
                // more than one unit on a serialized row. For example, a bin of 23 with a default
                // of 5 gives 4 units, or 20 pieces, so setting 25 prompts. Declining leaves the
                // row as it was.
                if (Settings.Default.TakeScreenConfirmOverIssue && newQuantity >= 0)
                {
                    if (newQuantity > currentQuantity || (!string.IsNullOrEmpty(this._selectedItem.SerialID) && newQuantity > this._defaultIssueQuantities[this._selectedItem.CribBin]))
                    {
                        change = (UIController.Global.UserInteractionRequest(
                            string.Format(ATRMessage.Insufficient_bin_Qty_Bin_0_only_contains_1_Do_you_wish_to_continue, this._selectedItem.CribBin, (currentQuantity)),
                            string.Empty, MessageBoxButtons.YesNo, false)) == DialogResult.Yes;
                    }
                }
                if (change)
                {
                    this._selectedItem.Quantity = newQuantity;
                    this._selectedItem.TransTime = LocalDateTimeHelper.CurrentTime;
                    // Only the value before the latest change is kept, so undo goes back one step.
                    if(!this._qtyChanges.ContainsKey(this._selectedItem.Id))
                        this._qtyChanges.Add(this._selectedItem.Id, oldQuantity);
                    this._qtyChanges[this._selectedItem.Id] = oldQuantity;
                }
            }
            this.gridView1.RefreshData();
            EnableButtons();
        }
        /// <summary>
        /// Sets a piece count from a scan, CLEAR, UNDO or Reset All, with the current quantity as
        /// the undo point. A serialized row that already has a quantity ignores further positive
        /// values, so a gauge is never counted twice.
        /// </summary>
        private void ChangeSelectedItemQuantity(int newQuantity)
        {
            if (this._selectedItem == null)
                return;
            if (string.IsNullOrEmpty(this._selectedItem.CribBin))
            {
                ATRLiteManager.Global.OnErrorMessage(ATRMessage.The_selected_item_has_no_associated_bin_record);
                return;
            }
            if (this._selectedItem.Quantity.GetValueOrDefault(0) > 0 && newQuantity > 0 &&
                !string.IsNullOrEmpty(this._selectedItem.SerialID))
                return;
            int currQuantity = this._selectedItem.Quantity.GetValueOrDefault();
            this.ChangeSelectedItemQuantity(currQuantity, newQuantity);                
        }
        /// <summary>
        /// Tracks the row the user clicks as the target for the buttons and scans that follow.
        /// </summary>
        void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            this._selectedItem = this.gridView1.GetFocusedRow() as AtrLiteTrans;
            this.EnableButtons();
        }
        #endregion

        /// <summary>
        /// Adds one issue unit to the selected row; the bare GetCurrentBinQuantity call only fills
        /// the caches used on the next line.
        /// </summary>
        private void increaseButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this._selectedItem != null)
            {
                int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault(0);
                this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                this.ChangeSelectedItemQuantity(currentQuantity, currentQuantity + this._defaultIssueQuantities[this._selectedItem.CribBin]);
            }
        }

        /// <summary>
        /// Takes one issue unit off the selected row. When the result is 0, a matching local serial
        /// record is set back to Active with the current time and the row's employee, then saved.
        /// In shopping-list mode the zero also removes the row.
        /// </summary>
        private void decreaseButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this._selectedItem != null)
            {
                AtrLiteTrans selected = this._selectedItem;
                int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault(0);
                this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                int newQty = (currentQuantity - this._defaultIssueQuantities[this._selectedItem.CribBin]);
                this.ChangeSelectedItemQuantity(currentQuantity, newQty);
                if (newQty == 0)
                {
                    LocalSerial ls = LocalSerial.Get(selected.SerialID);
                    if (ls != null)
                    {
                        ls.Status = (int)GaugeStatuses.Active;
                        ls.StatusDate = LocalDateTimeHelper.CurrentTime;
                        ls.SerialIDEmployee = selected.EmployeeID;
                        ls = ls.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the selected row to 0 with its current quantity kept for undo; in shopping-list
        /// mode that removes the row.
        /// </summary>
        private void clearButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this._selectedItem != null)
            {
                int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault(0);
                this.ChangeSelectedItemQuantity(currentQuantity, 0);
            }
        }

        /// <summary>
        /// Same unit conversion as the grid click: the dialog shows issue units and the answer is
        /// multiplied back to pieces. EnableButtons keeps this button off for serialized rows.
        /// </summary>
        private void enterQuantityButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this._selectedItem != null)
            {
                int currQuantity = this.GetCurrentBinQuantity(this._selectedItem.CribBin);
                int currentQuantity = this._selectedItem.Quantity.GetValueOrDefault(0) / this._defaultIssueQuantities[this._selectedItem.CribBin];
                int quantity = currentQuantity;
                if (UiUtilities.AskIssueQuantity(currentQuantity, out quantity,
                    string.Format(ATRMessage.Issue_Qty_for_Bin_0_1_remaining, this._selectedItem.CribBin, currQuantity), int.MaxValue))
                {
                    this.ChangeSelectedItemQuantity(this._selectedItem.Quantity.GetValueOrDefault(0), quantity * this._defaultIssueQuantities[this._selectedItem.CribBin]);
                }
            }
        }
        /// <summary>
        /// Returns a bin's stock in whole issue units, caching the default quantity and bin
        /// quantity on the first lookup of each bin. Later calls use the cached values, including
        /// after Issue changes the station's stock.
        /// </summary>
        private int GetCurrentBinQuantity(string cribBin)
        {
            if (!this._defaultIssueQuantities.ContainsKey(cribBin))
            {
                ValviVik.ATR.Data.STATION s = ValviVik.ATR.Data.STATION.Get(cribBin);
                this._defaultIssueQuantities[cribBin] = s.EffectiveDefaultQty;
                this._currentBinQuantities[cribBin] = s.BinQuantity.GetValueOrDefault();
            }
            // Integer division rounds down: 25 pieces with a default of 10 give 2.
            return this._currentBinQuantities[cribBin] / this._defaultIssueQuantities[cribBin];
        }
        /// <summary>
        /// Zeroes every row. The selected row goes through the normal change path, which removes it
        /// in shopping-list mode, while other rows are set to 0 directly. The undo values are then
        /// cleared and the grid reloaded.
        /// </summary>
        private void resetAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this._selectedItem != null)
            {
                this.ChangeSelectedItemQuantity(0);
            }
            // Rows already at 0 or without a bin are skipped, and changing the others directly
            // bypasses the over-issue prompt and undo.
            IEnumerable<AtrLiteTrans> realTransses = (this.atrLiteTransBindingSource.DataSource as List<AtrLiteTrans>).Cast<AtrLiteTrans>().Where(o => o.Quantity.GetValueOrDefault() > 0 && !string.IsNullOrEmpty(o.CribBin));
            foreach (AtrLiteTrans transTemp in realTransses)
            {
                transTemp.Quantity = 0;
            }
            this._qtyChanges.Clear();
            this.Refresh();
        }

        /// <summary>
        /// Supplies values for the unbound columns: quantity in issue units, preferred description,
        /// default issue quantity, bin stock in units, and the station's alternate bin description,
        /// matched by column name.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            AtrLiteTrans s = e.Row as AtrLiteTrans;
            if (e.Column == quantityColumn)
            {
                if (s != null)
                {
                    this.GetCurrentBinQuantity(s.CribBin);
                    // Shows the row in issue units: 30 pieces with a default of 10 show 3, and a
                    // partial unit is dropped.
                    e.Value = s.Quantity.GetValueOrDefault() / this._defaultIssueQuantities[s.CribBin];
                }
            }
            else if (e.Column == gridColumn5)
            {
                if (s != null && s.ItemObject != null)
                {
                    e.Value = AltDescriptionHelper.GetPreferredDescription(s.ItemObject);
                }
            }
            else if (e.Column == defQtyColumn)
            {
                if (s != null)
                {
                    // The cache is filled first, so this does not rely on the quantity column.
                    this.GetCurrentBinQuantity(s.CribBin);
                    e.Value = this._defaultIssueQuantities[s.CribBin];
                }
            }
            else if (e.Column == binQtyColumn)
            {
                if (s != null)
                {
                    // The bin column shows whole units from the cache, not live stock.
                    e.Value = this.GetCurrentBinQuantity(s.CribBin);
                }
            }
            else if (string.Equals(e.Column.Name, nameof(ValviVik.ATR.Data.STATION.AltBinDescription), StringComparison.InvariantCultureIgnoreCase) && s != null && !string.IsNullOrEmpty(s.CribBin))
            {
                // Read per row from the station table by bin, for a column whose name matches the
                // AltBinDescription field.
                e.Value = ValviVik.ATR.Data.STATION.GetField<string>(nameof(ValviVik.ATR.Data.STATION.AltBinDescription), s.CribBin);
            }
        }
        /// <summary>
        /// The caption is fixed; the setter still stores a value on the base control, but this
        /// getter never returns it.
        /// </summary>
        public override string Text
        {
            get
            {
                return "Enter Item Quantities";
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Opens the most recently used bin, falling back to the first grid row's bin and then to
        /// the first station at all.
        /// </summary>
        private void openButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string cribBin = ATRLiteManager.Global.MostRecentIssueBin;
            if (string.IsNullOrEmpty(cribBin))
            {
                AtrLiteTrans first = (this.atrLiteTransBindingSource.DataSource as List<AtrLiteTrans>).FirstOrDefault();
                if (first != null)
                {
                    cribBin = first.CribBin;
                }
                else
                {
                    cribBin = ValviVik.ATR.Data.STATION.GetFirst(string.Empty).CribBin;
                }
            }
            MachineManager.GlobalManager.Issue(cribBin, 0, 0);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer setup of the grid, its columns and the right-docked toolbar. The grid is not
        /// editable, so quantities change only through the handlers above, and the quantity,
        /// description, default-quantity and bin-quantity columns are unbound and filled by
        /// gridView1_CustomUnboundColumnData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.quantityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.defQtyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.atrLiteTransBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.issueButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.resetAllButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.enterQuantityButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.increaseButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.decreaseButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.binQtyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrLiteTransBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(546, 599);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.quantityColumn,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn6,
            this.gridColumn5,
            this.defQtyColumn,
            this.binQtyColumn});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            // 
            // quantityColumn
            // 
            this.quantityColumn.Caption = "Quantity";
            this.quantityColumn.FieldName = "quantityColumn";
            this.quantityColumn.Name = "quantityColumn";
            this.quantityColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.quantityColumn.Visible = true;
            this.quantityColumn.VisibleIndex = 0;
            this.quantityColumn.Width = 79;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Bin";
            this.gridColumn1.FieldName = "CribBin";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 139;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Item";
            this.gridColumn2.FieldName = "Item";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 120;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Description1";
            this.gridColumn3.FieldName = "Description1";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            this.gridColumn3.Width = 383;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Description2";
            this.gridColumn4.FieldName = "Description2";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 5;
            this.gridColumn4.Width = 442;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Serial Id";
            this.gridColumn6.FieldName = "SerialID";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 150;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "gridColumn5";
            this.gridColumn5.FieldName = "gridColumn5";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn5.Width = 383;
            // 
            // defQtyColumn
            // 
            this.defQtyColumn.Caption = "DefQty";
            this.defQtyColumn.FieldName = "defQtyColumn";
            this.defQtyColumn.Name = "defQtyColumn";
            this.defQtyColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.defQtyColumn.Visible = true;
            this.defQtyColumn.VisibleIndex = 7;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.increaseButton,
            this.decreaseButton,
            this.issueButton,
            this.clearButton,
            this.enterQuantityButton,
            this.resetAllButton,
            this.openButton});
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.issueButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.enterQuantityButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.increaseButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.decreaseButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // issueButton
            // 
            this.issueButton.Caption = "Issue Items";
            this.issueButton.Id = 2;
            this.issueButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32;
            this.issueButton.Name = "issueButton";
            this.issueButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.issueButton_ItemClick);
            // 
            // openButton
            // 
            this.openButton.Caption = "Open";
            this.openButton.Id = 6;
            this.openButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.door_32;
            this.openButton.Name = "openButton";
            this.openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openButton_ItemClick);
            // 
            // clearButton
            // 
            this.clearButton.Caption = "Reset Item";
            this.clearButton.Id = 3;
            this.clearButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.reset_item_32;
            this.clearButton.Name = "clearButton";
            this.clearButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearButton_ItemClick);
            // 
            // resetAllButton
            // 
            this.resetAllButton.Caption = "Reset All";
            this.resetAllButton.Id = 5;
            this.resetAllButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.reset_32;
            this.resetAllButton.Name = "resetAllButton";
            this.resetAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetAllButton_ItemClick);
            // 
            // enterQuantityButton
            // 
            this.enterQuantityButton.Caption = "Enter Quantity";
            this.enterQuantityButton.Id = 4;
            this.enterQuantityButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.select_PO_32;
            this.enterQuantityButton.Name = "enterQuantityButton";
            this.enterQuantityButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.enterQuantityButton_ItemClick);
            // 
            // increaseButton
            // 
            this.increaseButton.Caption = "Increase Quantity";
            this.increaseButton.Id = 0;
            this.increaseButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.increaseButton.Name = "increaseButton";
            this.increaseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.increaseButton_ItemClick);
            // 
            // decreaseButton
            // 
            this.decreaseButton.Caption = "Decrease Quantity";
            this.decreaseButton.Id = 1;
            this.decreaseButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.decreaseButton.Name = "decreaseButton";
            this.decreaseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.decreaseButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(660, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 599);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(660, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 599);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(546, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(114, 599);
            // 
            // binQtyColumn
            // 
            this.binQtyColumn.Caption = "Bin Qty";
            this.binQtyColumn.FieldName = "binQtyColumn";
            this.binQtyColumn.Name = "binQtyColumn";
            this.binQtyColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.binQtyColumn.Visible = true;
            this.binQtyColumn.VisibleIndex = 8;
            // 
            // TakeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TakeScreen";
            this.Size = new System.Drawing.Size(660, 599);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrLiteTransBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region designer fields
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource atrLiteTransBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem issueButton;
        private DevExpress.XtraBars.BarLargeButtonItem increaseButton;
        private DevExpress.XtraBars.BarLargeButtonItem decreaseButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearButton;
        private DevExpress.XtraBars.BarLargeButtonItem enterQuantityButton;
        private DevExpress.XtraBars.BarLargeButtonItem resetAllButton;
        private DevExpress.XtraGrid.Columns.GridColumn quantityColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraBars.BarLargeButtonItem openButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn defQtyColumn;
        private DevExpress.XtraGrid.Columns.GridColumn binQtyColumn;
        #endregion

        #region private fields
        /// <summary>
        /// Stays null until the first Refresh in shopping-list mode; later calls reuse the same
        /// list, and the scan and button handlers add and remove its rows.
        /// </summary>
        private List<AtrLiteTrans> _shoppingList = null;
        private IAlarm _alarm;
        /// <summary>
        /// Time of the last door-switch event, used to check whether a door cycle recorded
        /// anything.
        /// </summary>
        private DateTime? startDoorOpen = null;
        /// <summary>
        /// Captured when the control is created, so OnLoad and the timeout handler post their work
        /// to the thread that created it.
        /// </summary>
        private SynchronizationContext _context = SynchronizationContext.Current;
        private AtrLiteTrans _selectedItem = null;
        /// <summary>
        /// The SafeTimeout in effect at construction, which UndoTimeout writes back.
        /// </summary>
        private int _currentTimeout = ValviVik.ATR.BOL.Properties.Settings.Default.SafeTimeout;
        /// <summary>
        /// Default issue quantity per bin, filled only by GetCurrentBinQuantity; direct lookups
        /// need that call first.
        /// </summary>
        private Dictionary<string, int> _defaultIssueQuantities = new Dictionary<string, int>();
        /// <summary>
        /// Bin stock in pieces per bin, read once when the bin is first looked up.
        /// </summary>
        private Dictionary<string, int> _currentBinQuantities = new Dictionary<string, int>();
        /// <summary>
        /// Row Id mapped to the quantity held before that row's last change; UndoLastCommand reads
        /// it and Issue clears it.
        /// </summary>
        private Dictionary<int, int> _qtyChanges = new Dictionary<int, int>();
        #endregion
    }
}
