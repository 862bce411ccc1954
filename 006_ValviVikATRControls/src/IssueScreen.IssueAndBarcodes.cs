using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

using Csla.WORMapper;

using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;

using ResourcesText = CommonResources.ATRMessage;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Implements the main screen for the ATR interface. Supports issuing.
    /// Allows an issue to be initiated either from an inventry item or a given station. Supports both as well.
    /// The screen also supports barcodes to initiate the issue process.
    /// </summary>
    public partial class IssueScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar
    {
        #region Issue-related methods

        /// <summary>
        /// Issues the currently selected item in the grid - either by item or by station - and processes returns, if any.
        /// </summary>
        public void IssueSelectedItems()
        {
            if (!_issuing)
            {
                try
                {
                    _issuing = true;
                    UIController.Global.SetLogoutEnabled(false);

                    // perform the current issue
                    bool oldTimeout = UIController.Global.UseTimeout;
                    // The timeout is suspended while issuing. OnIssued restores the value saved
                    // here and re-enables logout.
                    UIController.Global.UseTimeout = false;

                    if (Properties.Settings.Default.ListByItem)
                    {
                        Inventry item = _itemBindingSource.Current as Inventry;

                        ATRLiteManager.Global.Issue(item);
                    }
                    else
                    {
                        STATION station = _stationBindingSource.Current as STATION;
                        // Same checks as IssueFromBin, but without the door restriction. A non-kit
                        // bin with null BinQuantity counts as 0 and is refused.
                        if (station == null || string.IsNullOrEmpty(station.Item))
                            ATRLiteManager.Global.OnWarningMessage(ResourcesText.Unable_to_issue_from_bin_No_item_specified);
                        else if (station.StopIssue == true)
                            ATRLiteManager.Global.OnWarningMessage(string.Format(ResourcesText.Issue_operations_have_been_disabled_for_bin, station.CribBin));
                        else if (!station.IsKitBin && station.BinQuantity.GetValueOrDefault() == 0)
                            ATRLiteManager.Global.OnWarningMessage(ResourcesText.Unable_to_issue_item_no_quantity_available_in_selected_bin);
                        else
                            ATRLiteManager.Global.Issue(station);
                    }

                    // enable the undo button
                    redoButton.Enabled = true;

                    OnIssued(oldTimeout);
                }
                finally
                {
                    _issuing = false;
                }
            }

            // Now check to see if we need to show the take screen for take after issue
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.MostRecentIssueBin) && MachineManager.GlobalManager.CribIsTakeAfterIssue(ATRLiteManager.Global.MostRecentIssueBin))
            {
                // MostRecentIssueBin is read after the issue. It is also set by a door scan in
                // DoorBarCode.
                UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowTake);
            }
            else
            {
                // Logout takes precedence over refreshing. When leaving the screen, the controls
                // and issue handler are not restored here.
                if (Properties.Settings.Default.LogoutOnIssue)
                    UIController.Global.TransitionState(this.MyState, UIController.Transitions.Logout);
                else
                {
                    // refresh the grid
                    GetGridData(false);

                    // After the refresh, the click on the current row is repeated so the screen
                    // matches the reloaded data.
                    if (Properties.Settings.Default.ListByItem)
                        ClickItem();
                    else
                        ClickStation();


                    // re-enable the controls
                    this.Enabled = true;
                    Cursor = Cursors.Default;

                    // the below was added because it looks like the issue button can issue twice if you click it quickly.
                    issueButton.ItemClick += issueButton_ItemClick;
                }
            }
        }

        /// <summary>
        /// Issues from the specified station/bin. Checks the bin to ensure that quantity is available, and so forth.
        /// </summary>
        /// <param name="station">Station from which to issue.</param>
        public void IssueFromBin(STATION station)
        {
            if (!_issuing)
            {
                // The screen is disabled and the issue handler removed before issuing, so a second
                // tap or scan cannot start another issue. The handler is added back only on the
                // branch that stays on this screen. After ShowTake or Logout it stays removed.
                Cursor = Cursors.WaitCursor;
                this.Enabled = false;
                issueButton.Enabled = addToCartButton.Enabled = false;
                issueButton.ItemClick -= issueButton_ItemClick;
                try
                {
                    // _issuing is set inside the try so the finally always clears it, even when
                    // Issue throws. It covers only the issue block: with an issue already running,
                    // the take, logout or refresh step below still runs.
                    _issuing = true;
                    UIController.Global.SetLogoutEnabled(false);

                    // perform the current issue
                    bool oldTimeout = UIController.Global.UseTimeout;
                    UIController.Global.UseTimeout = false;

                    // Checks run in this order: no item, issue stopped for the bin, no quantity,
                    // then door access (only when EnforceDoorRestrictions is set). Kit bins skip
                    // the quantity check. For other bins a null BinQuantity counts as 0 and is
                    // refused.
                    if (station == null || string.IsNullOrEmpty(station.Item))
                        ATRLiteManager.Global.OnWarningMessage(ResourcesText.Unable_to_issue_from_bin_No_item_specified);
                    else if (station.StopIssue == true)
                        ATRLiteManager.Global.OnWarningMessage(string.Format(ResourcesText.Issue_operations_have_been_disabled_for_bin, station.CribBin));
                    else if (!station.IsKitBin && station.BinQuantity.GetValueOrDefault() == 0)
                        ATRLiteManager.Global.OnWarningMessage(ResourcesText.Unable_to_issue_item_no_quantity_available_in_selected_bin);
                    else if (Properties.Settings.Default.EnforceDoorRestrictions && station != null && !ATRLiteManager.Global.IsDoorAccessible(station))
                        ATRLiteManager.Global.OnWarningMessage(ResourcesText.Access_to_door_denied_due_to_item_restrictions);
                    else
                        ATRLiteManager.Global.Issue(station);

                    OnIssued(oldTimeout);
                }
                finally
                {
                    _issuing = false;
                }
            }

            // Now check to see if we need to show the take screen for take after issue
            if (station != null && MachineManager.GlobalManager.CribIsTakeAfterIssue(station.CribBin))
            {
                // Take-after-issue is decided from the requested station's bin, not from
                // MostRecentIssueBin. So the take screen follows even when a warning above refused
                // the issue.
                UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowTake);
            }
            else
            {
                if (Properties.Settings.Default.LogoutOnIssue)
                    UIController.Global.TransitionState(this.MyState, UIController.Transitions.Logout);
                else
                {
                    // refresh the grid
                    GetGridData(false);

                    if (Properties.Settings.Default.ListByItem)
                        ClickItem();
                    else
                        ClickStation();


                    // re-enable the controls
                    this.Enabled = true;
                    Cursor = Cursors.Default;

                    // the below was added because it looks like the issue button can issue twice if you click it quickly.
                    issueButton.ItemClick += issueButton_ItemClick;
                }
            }
        }


        /// <summary>
        /// Issues from the specified item.  Requies you to have scanned the item to see what the appropriate bin is, based on
        /// the rules.
        /// </summary>
        /// <param name="item">The item we are issuing.</param>
        public void IssueFromItem(Inventry item)
        {
            if (!_issuing)
            {
                Cursor = Cursors.WaitCursor;
                this.Enabled = false;
                issueButton.Enabled = addToCartButton.Enabled = false;
                issueButton.ItemClick -= issueButton_ItemClick;
                try
                {
                    _issuing = true;
                    UIController.Global.SetLogoutEnabled(false);

                    // perform the current issue
                    bool oldTimeout = UIController.Global.UseTimeout;
                    UIController.Global.UseTimeout = false;

                    // Unlike IssueFromBin, no bin checks are made here. The item goes straight to
                    // Issue.
                    ATRLiteManager.Global.Issue(item);

                    OnIssued(oldTimeout);
                }
                finally
                {
                    _issuing = false;
                }
            }

            // Now check to see if we need to show the take screen for take after issue
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.MostRecentIssueBin) && MachineManager.GlobalManager.CribIsTakeAfterIssue(ATRLiteManager.Global.MostRecentIssueBin))
            {
                UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowTake);
            }
            else
            {
                if (Properties.Settings.Default.LogoutOnIssue)
                    UIController.Global.TransitionState(this.MyState, UIController.Transitions.Logout);
                else
                {
                    // refresh the grid
                    GetGridData(false);

                    if (Properties.Settings.Default.ListByItem)
                        ClickItem();
                    else
                        ClickStation();


                    // re-enable the controls
                    this.Enabled = true;
                    Cursor = Cursors.Default;

                    // the below was added because it looks like the issue button can issue twice if you click it quickly.
                    issueButton.ItemClick += issueButton_ItemClick;
                }
            }
        }

        /// <summary>
        /// Performs some operations associated with issued.
        /// </summary>
        /// <param name="usingTimeout">Whether we are using timeout before performing the issue.</param>
        private void OnIssued(bool usingTimeout)
        {
            UIController.Global.UseTimeout = usingTimeout;
            UIController.Global.SetLogoutEnabled(true);
            UIController.Global.MainForm.Focus();
        }
        #endregion

        #region Work-related functions and methods
        /// <summary>
        /// Handles a barcode - we only want to deal with barcodes during the issue process, not the take
        /// or other processes (i.e. for consignment client).
        /// </summary>
        /// <param name="id">Barcode ID.</param>
        /// <param name="barCode">Barcode value.</param>
        public void HandleBarcode(string id, string barCode)
        {
            Cursor = Cursors.WaitCursor;

            if (id.Equals("-"))
            {
                // A "D" value is a door scan. Its first two characters are dropped, so "D:05"
                // passes "05" to DoorBarCode.
                if (barCode.Equals("32820")) // hyphen key
                    issueButton_ItemClick(null, new ItemClickEventArgs(issueButton, null));
                else if (barCode.StartsWith("D"))
                    DoorBarCode(barCode.Substring(2));
            }
            else if (id.Equals("I", StringComparison.CurrentCultureIgnoreCase))
                // item barcode
            {
                // Item barcodes are looked up directly in _allItems. An unknown code shows "not
                // available in this crib".
                Inventry inv = _allItems.ContainsKey(barCode) ? _allItems[barCode] : null;
                if (inv != null && Properties.Settings.Default.ListByItem)
                {
                    SelectItem(inv);
                    // The rapid-scan issue happens only when ClickItem accepts the item. Otherwise
                    // the scan just selects it.
                    if (Properties.Settings.Default.RapidScanNoConfirm && ClickItem(inv))
                        IssueFromItem(inv);
                }
                else if (inv != null && !Properties.Settings.Default.ListByItem)
                    // issuing from a station list...need to pick the appropriate bin for the item
                {
                    // With RapidScanNoConfirm, a station list still issues by item, and only when
                    // ClickItem accepts it.
                    if (Properties.Settings.Default.RapidScanNoConfirm)
                    {
                        if (ClickItem(inv))
                            IssueFromItem(inv);
                    }
                    else
                    {
                        // Without rapid scan, the item's first issue bin is only selected. If none
                        // is returned, the listed stations holding this item number are used
                        // instead.
                        IEnumerable<STATION> bins = ATRLiteManager.Global.GetIssueCribBins(inv, inv.IsKitItem);
                        if (bins == null || bins.Count() == 0)
                        {
                            List<STATION> stations = _stationBindingSource.DataSource as List<STATION>;
                            if (stations != null)
                                bins = stations.Where(o => !string.IsNullOrEmpty(o.Item) && o.Item.Equals(inv.ItemNumber));
                        }

                        if (bins != null && bins.Count() > 0)
                            SelectStation(bins.FirstOrDefault());
                    }
                }
                else if (inv == null)
                    ATRLiteManager.Global.OnErrorMessage(ResourcesText.Item_not_available_in_this_crib, true);
            }
            else if (id.Equals("B", StringComparison.CurrentCultureIgnoreCase)) // bin barcode
            {
                STATION station = STATION.Get(barCode);
                if (station == null)
                    ATRLiteManager.Global.OnErrorMessage(string.Format(ResourcesText.Bin_does_not_exist_in_this_crib, barCode), true);
                else
                {
                    // In the item list, a bin scan selects the bin's item instead. A bin with no
                    // item selects nothing.
                    if (!Properties.Settings.Default.ListByItem)
                        SelectStation(station);
                    else if (!string.IsNullOrEmpty(station.Item) && Properties.Settings.Default.ListByItem)
                    {
                        Inventry inv = _allItems.ContainsKey(station.Item) ? _allItems[station.Item] : null;
                        if (inv != null)
                            SelectItem(inv);
                    }
                }

                // Rapid scan issues from the scanned bin in both list modes, but only when
                // ClickStation accepts it.
                if (station != null && Properties.Settings.Default.RapidScanNoConfirm && ClickStation(station))
                    IssueFromBin(station);
            }
            else if (id.Equals("S", StringComparison.CurrentCultureIgnoreCase))
            // serial number - if they are installed/available, we will issue these items
            {
                // check for a new current serial - if not, we'll use the last one (allows user to scan serial,
                // then bin, and will scan from scaled bins directly, etc.
                if (_currentSerial == null)
                    _currentSerial = LocalSerial.Get(barCode);
                if (_currentSerial != null && !string.IsNullOrEmpty(_currentSerial.CribBin))
                {
                    // communicates to ATRLiteManager what serial to look up during the issue process.
                    Func<IList<LocalSerial>, string> oldBarcodeChooser = ATRLiteManager.Global.SerialIdChooser;
                    // The lambda reads the _currentSerial field when the chooser is called, not
                    // when it is assigned. The nested bin scan below therefore issues that serial.
                    // The previous chooser is put back after the scan.
                    ATRLiteManager.Global.SerialIdChooser = l => _currentSerial.SerialID;

                    // Treat as a bin scan
                    HandleBarcode("B", _currentSerial.CribBin);

                    // restore serial id chooser
                    ATRLiteManager.Global.SerialIdChooser = oldBarcodeChooser;
                }
            }
            else if (id.Equals("W", StringComparison.CurrentCultureIgnoreCase) && Properties.Settings.Default.AllowWorkOrders)
            // work order
            {
                // Work orders are looked up only while connected. Any failure marks the manager
                // disconnected instead of reaching the caller.
                if (ATRLiteManager.Connected)
                    try
                    {
                        // look up by number, then by work order id
                        ValviVik.CribMaster.Data.WO wo = null;
                        int id1 = -1;
                        // A code matching neither a WO number nor a WOID leaves wo null. CurrentWO
                        // is then set to null below, clearing any earlier work order. The WO
                        // number is tried first, then the raw text as WOID.
                        if (int.TryParse(barCode, out id1))
                        {
                            wo = ValviVik.CribMaster.Data.WO.Get(id1);
                        }

                        if (wo == null)
                            wo = ValviVik.CribMaster.Data.WO.GetFirst("WOID={0}", "", barCode);

                        ATRLiteManager.Global.CurrentWO = wo;
                        // The user-table context switches to work orders even when no work order
                        // was found.
                        ATRLiteManager.Global.CurrentUserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.context_WO;

                        if (wo != null)
                        {
                            HandleWoButton();
                            GetGridData(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        ATRLiteManager.SetDisconnected(ex);
                    }
            }
            else if (id.Equals("$TB", StringComparison.CurrentCultureIgnoreCase))
            {
                if (Properties.Settings.Default.RapidScanNoConfirm)
                {
                    // With RapidScanNoConfirm the tool bag is issued on a background thread. It is
                    // issued only if the bag has no employee or belongs to the current employee,
                    // compared ignoring case. Exceptions are caught here, because an unhandled one
                    // on a thread would end the process.
                    new Thread(() =>
                    {
                        try
                        {
                            var toolBag = ToolBag.Get(barCode);
                            if (toolBag != null)
                            {
                                if (string.IsNullOrEmpty(toolBag.EmployeeID) || toolBag.EmployeeID.Equals(ATRLiteManager.Global.CurrentEmployee, StringComparison.CurrentCultureIgnoreCase))
                                    ATRLiteManager.Global.IssueToolBag(toolBag);
                            }
                        }
                        catch { }
                    }) { IsBackground = true }.Start();
                }
                else
                    UIController.Global.SwitchScreens(typeof(ToolbagScreen), UIController.States.Toolbags, barCode);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Selects the specified item, by simulating a keyboard search/token tap (item editor).
        /// </summary>
        /// <param name="item">Item to select.</param>
        public void SelectItem(Inventry item)
        {
            // Nothing is selected while the item grid is hidden.
            if (item == null || !itemGridLayoutItem.Visible)
                return;

            var items = _itemBindingSource.List as IEnumerable<Inventry>;
            if (items != null)
            {
                // Matches by item number ignoring case, so the passed item need not be the same
                // instance as the one in the list.
                Inventry found = items.FirstOrDefault(inv => inv.ItemNumber.Equals(item.ItemNumber, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                {
                    _itemBindingSource.Position = _itemBindingSource.List.IndexOf(found);
                    ClickItem();
                }
            }
        }

        /// <summary>
        /// Selects the specified station, if found, after a bin barcode is scanned or similar, simulating
        /// some keyboard search/token tap (item editor).
        /// </summary>
        /// <param name="station">Station to select.</param>
        public void SelectStation(STATION station)
        {
            // Nothing is selected while the station grid is hidden. Bins are matched by CribBin,
            // ignoring case.
            if (station == null || !stationGridLayoutItem.Visible)
                return;

            var items = _stationBindingSource.DataSource as IList<STATION>;
            if (items != null)
            {
                STATION item = items.FirstOrDefault(s => s.CribBin.Equals(station.CribBin, StringComparison.CurrentCultureIgnoreCase));
                if (item != null)
                {
                    _stationBindingSource.Position = items.IndexOf(item);
                    ClickStation();
                }
            }
        }

        /// <summary>
        /// Barcode IDs that we want.
        /// This list can be static.  You have to be careful trying to use these barcodes, however.
        /// </summary>
        static List<string> BarCodesWeWant
        {
            get
            {
                // Filled on first read. The list is static, so it is shared by all instances.
                if (_barCodesWeWant.Count == 0)
                {
                    _barCodesWeWant.Add("-");
                    _barCodesWeWant.Add("B");
                    _barCodesWeWant.Add("I");
                    _barCodesWeWant.Add("S");
                    _barCodesWeWant.Add("W");
                    _barCodesWeWant.Add("$TB");
                }
                return _barCodesWeWant;
            }
        }

        /// <summary>
        /// Returns whether we should want to arhandle the specified barcode in this class.
        /// </summary>
        /// <param name="id">Barcode ID.</param>
        /// <param name="barCode">Barcode value.</param>
        /// <returns>Whether we want to handle the barcode.</returns>
        public bool QueryBarcode(string id, string barCode)
        {
            // The id is upper-cased for this lookup only. The "-" and "S" checks below compare it
            // exactly.
            if (!BarCodesWeWant.Contains(id.ToUpper()))
                return false;

            // now we need some additional processing for serials, in case we don't want them
            if (id.Equals("-"))
                return barCode.Equals("32820") || barCode.StartsWith("D"); // hyphen key
            else
                if (id.Equals("S")) // serial number
                {
                    // This sets _currentSerial as a side effect, and HandleBarcode then reuses it
                    // for the "S" scan. A serial is accepted only if its status allows issue, it
                    // has a crib bin, and that bin's crib is one of MyCribs.
                    _currentSerial = LocalSerial.Get(barCode);
                    if (_currentSerial != null && ATRLiteManager.Global.IsAllowedIssueSerialStatus(_currentSerial)
                      && !string.IsNullOrEmpty(_currentSerial.CribBin))
                    {
                        return Properties.Settings.Default.MyCribs.Contains(CribMaster.Data.STATION.CribOf(_currentSerial.CribBin).ToString());
                    }

                    return false; // because we can't find the serial in our local cache, so we don't have anywhere to issue it from
                }

            return true;
        }
        #endregion Work-related functions and methods

        #region Mostly Grid-Related Stuff

        // determines the current view
        DevExpress.XtraGrid.Views.Base.ColumnView CurrentView
        {
            get
            {
                // ListByItem shows gridControl2, otherwise gridControl1. Paging and searching act
                // on whichever is shown.
                if (Properties.Settings.Default.ListByItem)
                    return gridControl2.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
                else
                    return gridControl1.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
            }
        }

        // issue
        private void issueButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Avoid calling multiple times i.e. scan multiple issue barcodes that will call the issue code
            if (Monitor.TryEnter(_issueLock))
            {
                bool oldTimeout = UIController.Global.UseTimeout;
                try
                {
                    // Monitor is reentrant on one thread, so a hyphen-key scan handled on the UI
                    // thread during an issue would get _issueLock again. The _issuing flag and
                    // removing this handler are what stop a second issue there. Exceptions from
                    // the issue are caught and reported here, and the screen is restored.
                    Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    issueButton.Enabled = addToCartButton.Enabled = false;
                    issueButton.ItemClick -= issueButton_ItemClick;

                    IssueSelectedItems();
                }
                catch (Exception ex)
                {
                    OnIssued(oldTimeout);
                    this.Enabled = true;
                    Cursor = Cursors.Default;
                    issueButton.ItemClick += issueButton_ItemClick;
                    ATRLiteManager.Global.OnErrorMessage(ex.Message, true);
                }
                finally
                {
                    Monitor.Exit(_issueLock);
                }
            }
        }

        /// <summary>
        /// Move previous page in grid or tile view.
        /// </summary>
        public void PageUp()
        {
            // A horizontal tile view steps one card at a time. Other views move by a page.
            if (this.CurrentView is DevExpress.XtraGrid.Views.Tile.TileView
              && ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).OptionsTiles.Orientation == System.Windows.Forms.Orientation.Horizontal)
                ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).MovePrev();
            else
            {
                int oldRow = this.CurrentView.FocusedRowHandle;
                this.CurrentView.MovePrevPage();//DevExpress gets hung up and doesn't move focused cell up one page/column when you scroll by one

                // When the tile view's focus does not move, it is moved by hand. With
                // NumberOfCards = 4 and focus on row 8, MoveBy(-4) moves it to row 4.
                if (this.CurrentView is DevExpress.XtraGrid.Views.Tile.TileView && this.CurrentView.FocusedRowHandle == oldRow) //this means focused cell did not move up one page/column when you scrolled
                    ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).MoveBy(-1 * Properties.Settings.Default.NumberOfCards); //manually moving back by one page/column restores previous behavior (that is, scroll bar up one plus moves the focused cell up one)
            }
        }

        /// <summary>
        /// Moved next page in grid or tile view.
        /// </summary>
        public void PageDown()
        {
            if (this.CurrentView is DevExpress.XtraGrid.Views.Tile.TileView
              && ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).OptionsTiles.Orientation == System.Windows.Forms.Orientation.Horizontal)
                ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).MoveNext();
            else
            {
                int oldRow = this.CurrentView.FocusedRowHandle;
                this.CurrentView.MoveNextPage();//DevExpress gets hung up and doesn't move focused cell down one page/column when you scroll by one

                if (this.CurrentView is DevExpress.XtraGrid.Views.Tile.TileView && this.CurrentView.FocusedRowHandle == oldRow) //this means focused cell did not move down one page/column when you scrolled
                {
                    ((DevExpress.XtraGrid.Views.Tile.TileView)this.CurrentView).MoveBy(Properties.Settings.Default.NumberOfCards); //manually moving ahead by one page/column restores previous behavior (that is, scroll bar down one plus moves the focused cell down one)
                    // Moving past the last card gives a handle of -1 or less, so focus goes back
                    // to the row it was on.
                    if (this.CurrentView.FocusedRowHandle <= -1)
                        this.CurrentView.FocusedRowHandle = oldRow;
                }
            }
        }

        /// <summary>
        /// Show item search dialog.
        /// </summary>
        public void Search()
        {
            // The bare Control only holds the text typed on the touch keyboard.
            Control ctlSearchTerm = new Control();
            TouchKeyboardControl.ShowAsForm(ctlSearchTerm, ResourcesText.Search_items_for, false, 0, "");

            // An empty result, for example from a cancelled keyboard, leaves the current filter as
            // it is.
            if (!string.IsNullOrEmpty(ctlSearchTerm.Text))
            {
                ApplySearch(ctlSearchTerm.Text);
                if (itemGridLayoutItem.Visible)
                    _itemBindingSource.Position = -1;
                else
                {
                    // Both the currency manager and the binding source are set to -1 so that no
                    // station stays selected after filtering. Issue stays disabled until a row is
                    // picked.
                    _stationBindingSource.CurrencyManager.Position = -1;
                    _stationBindingSource.Position = -1;
                }


                this.issueButton.Enabled = false;
            }
        }

        private string ConvertGridFieldIntoTileField(string gridField)
        {
            // Grid column names are first mapped to the names used in the CardLine settings, e.g.
            // "ItemNumber" becomes "Item". The first card line naming the field wins. The result
            // is "" when no card line shows it.
            switch (gridField)
            {
                case "ItemNumber": gridField = "Item"; break;
                case "CribBin": gridField = "Bin"; break;
                case "PackageQuantity": gridField = "Qty"; break;
                case "ItemClassDescription": gridField = "ItemGroup"; break;
            }

            bool listByItem = Properties.Settings.Default.ListByItem;
            string line = "";
            // The names returned are matched with ==, so their case must match the tile column
            // names exactly.
            if (gridField == Properties.Settings.Default.CardLine1Field1)
                line = listByItem ? "itemLine1Field1" : "line1Field1";
            else if (gridField == Properties.Settings.Default.CardLine1Field2)
                line = listByItem ? "itemLine1Field2" : "line1field2";
            else if (gridField == Properties.Settings.Default.CardLine2)
                line = listByItem ? "itemLine2" : "line2";
            else if (gridField == Properties.Settings.Default.CardLine3)
                line = listByItem ? "itemLine3" : "line3";
            else if (gridField == Properties.Settings.Default.CardLine4)
                line = listByItem ? "itemLine4" : "line4";
            return line;
        }

        private string ConvertTileFieldIntoGridField(string tileField)
        {
            string gridField = "";
            if (tileField == "line1field1" || tileField == "itemLine1Field1")
                gridField = Properties.Settings.Default.CardLine1Field1;
            else if (tileField == "line1field2" || tileField == "itemLine1Field2")
                gridField = Properties.Settings.Default.CardLine1Field2;
            else if (tileField == "line2" || tileField == "itemLine2")
                gridField = Properties.Settings.Default.CardLine2;
            else if (tileField == "line3" || tileField == "itemLine3")
                gridField = Properties.Settings.Default.CardLine3;
            else if (tileField == "line4" || tileField == "itemLine4")
                gridField = Properties.Settings.Default.CardLine4;

            // Settings names are mapped back to grid names, e.g. "Qty" becomes "PackageQuantity".
            // An unknown tile field gives "".
            switch (gridField)
            {
                case "Item": gridField = "ItemNumber"; break;
                case "Bin": gridField = "CribBin"; break;
                case "Qty": gridField = "PackageQuantity"; break;
                case "ItemGroup": gridField = "ItemClassDescription"; break;
            }

            return gridField;
        }

        private void ApplySearch(string term, string columnName = null)
        {
            // The keyword filter of the current view sequence is applied together with the term
            // when one is set.
            if (CurrentViewSequence != null && !string.IsNullOrEmpty(CurrentViewSequence.KeywordItemFilter))
                GridSearcher.Search(this.CurrentView, term, columnName, CurrentViewSequence.KeywordItemFilter);
            else
                GridSearcher.Search(this.CurrentView, term, columnName);

            // The filter panel is hidden so the search filter is not shown to the user.
            this.CurrentView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

            if (CurrentViewSequence != null)
                CurrentViewSequence.SearchTerm = term;

            UIController.Global.MainForm.Refresh();
        }

        private void DoorBarCode(string door)
        {
            if (!Properties.Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsDoorAccessible(door))
            {
                // Pending transactions for the current employee are saved before the door is
                // opened.
                ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);

                // The door's bin is "<door>-00", so door "05" opens "05-00". An empty door does
                // nothing. The take screen follows only when the issue succeeds and a
                // TakeAfterIssue handler is set.
                if (!string.IsNullOrEmpty(door) && MachineManager.GlobalManager.Issue(string.Format("{0}-00", door), 1, 0) && ATRLiteManager.Global.TakeAfterIssue != null)
                {
                    ATRLiteManager.Global.MostRecentIssueBin = string.Format("{0}-{1}", door, "00");

                    //only show screen for door if checked in settings
                    if (Properties.Settings.Default.TakeScreenShoppingList)
                    {
                        UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowTake);
                        return;
                    }

                    // If no shopping-list take screen is used, the first station whose bin starts
                    // with "<door>-" (for "05", e.g. "05-01"), ordered by CRIBBIN, gets a pending
                    // transaction with quantity 0. If no station matches, the screen stays as it
                    // is.
                    STATION station = STATION.GetFirst("CRIBBIN LIKE {0}", "CRIBBIN", string.Format("{0}-%", door));
                    if (station != null)
                    {
                        var trans = AtrLiteTrans.Create(station.Crib);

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

                        UIController.Global.TransitionState(this.MyState, UIController.Transitions.ShowTake);
                        return;
                    }
                }
            }
            else
                ATRLiteManager.Global.OnWarningMessage(ResourcesText.The_current_user_does_not_have_access_to_the_scanned_door, MessageBoxButtons.OK, true);
        }

        /// <summary>
        /// Clear item search filter.
        /// </summary>
        public void ClearSearch()
        {
            if (Properties.Settings.Default.EnableSearchByKeyword)
                keywordTokenEditor.ResetSelections();

            CurrentView.ClearColumnsFilter();

            if (CurrentViewSequence != null)
            {
                CurrentViewSequence.SearchTerm = string.Empty;
                CurrentViewSequence.KeywordItemFilter = string.Empty;
            }


            UIController.Global.MainForm.Refresh();

            // Issue stays disabled until a row is picked again after the filter is cleared.
            this.issueButton.Enabled = false;
        }
        #endregion


        #region ISearchBar Members

        /// <summary>
        /// Get whether IssueScreen is searchable.
        /// </summary>
        public bool IsSearchable
        {
            get { return true; }
        }
        #endregion

        private void pageUpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageUp();
        }

        private void pageDownButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageDown();
        }

        private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Search();
        }

        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            groupByGroupButton.Down = false;
            ClearSearch();
        }

        /// <summary>
        /// Expand or collapse a group row in groupView.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            // Tapping a group row toggles it. Any other row is treated as a station click.
            if (e != null && gridView1.IsGroupRow(e.RowHandle))
            {
                if (gridView1.GetRowExpanded(e.RowHandle))
                    gridView1.CollapseGroupRow(e.RowHandle);
                else
                    gridView1.ExpandGroupRow(e.RowHandle);
            }
            else
                this.ClickStation();
        }

        /// <summary>
        /// Show ItemGhost in different color.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            STATION stn = this.gridView1.GetRow(e.RowHandle) as STATION;
            if (Ghost(stn))
            {
                // Rows for which Ghost returns true use the color named in ItemGhostColor. An
                // unrecognized name gives a color with all ARGB components zero.
                var ghostColor = Color.FromName(Properties.Settings.Default.ItemGhostColor);
                e.Appearance.ForeColor = ghostColor;
            }
        }
    }

}
