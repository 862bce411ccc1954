/*
 * Shows the items currently checked out from this station's cribs in a read-only grid and lets
 * scanned barcodes pick rows in it. The constructor sets up the grid, restores any saved column
 * layout and starts a BackgroundWorker. That worker loads the item map, the returnable cribs and
 * the checkout rows, then binds the rows through checkoutBindingSource on the UI thread. When
 * loading finishes, successfully or not, the worker sets _resetEvent. SetSerialId and HandleItem
 * search on pool threads, so they wait on that event before reading the bound list, and they post
 * their row selection back through the captured context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;
using Csla.WORMapper;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.ATR.Controls.Screens
{
    public partial class NonRFIDItemsOut : XtraUserControl, IHaveState, IHandleBarcodes
    {
        /// <summary>
        /// Relative path, so the file resolves against the process working directory; the
        /// constructor reads it at startup and the Layout handler rewrites it.
        /// </summary>
        static readonly string layoutFile = "NonRFIDItemsOutLayout.xml";

        /// <summary>
        /// Starts unset and is set once, in the loader's finally block, and never reset; waits
        /// issued after loading therefore return at once.
        /// </summary>
        ManualResetEvent _resetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Captured when the field initializers run, before the constructor body, so it is the
        /// context of the thread that creates the control; every UI update made from worker or pool
        /// threads goes through it.
        /// </summary>
        SynchronizationContext _context = SynchronizationContext.Current;


        #region Setup

        /// <summary>
        /// Created only outside design mode; GetData relies on it to fetch the checkout rows.
        /// </summary>
        ATRReturnManager _manager;
        bool _loaded = false;
        /// <summary>
        /// Index i-1 holds the column for user table i, which is how UserColumns pairs tables with
        /// columns.
        /// </summary>
        GridColumn[] _userColumns;
        List<int> _returnableCribs;
        /// <summary>
        /// Keyed by item number, so a later item with the same number replaces an earlier one; it
        /// stays null until the worker builds it, and the unbound description column reads it.
        /// </summary>
        Dictionary<string, ValviVik.ATR.Data.Inventry> _allItems;

        public NonRFIDItemsOut()
        {
            {
                InitializeComponent();
                // The order must stay User1 through User6, because UserColumns looks a column up
                // by table number minus one.
                _userColumns = new GridColumn[] { user1Column, user2Column, user3Column, user4Column, user5Column, user6Column };
                Cursor = Cursors.WaitCursor;
                UIController.Global.LoadingRoutineStart();
                UIController.Global.ConfigureToolTip(toolTipController1);

                UiUtilities.GridViewDrag(checkoutChooserGridView);
                UIController.Global.CustomizeBinColumns(checkoutChooserGridView, true);
                // A missing or unreadable layout file is ignored and the designer layout stays,
                // because restore errors are swallowed.
                if (File.Exists(layoutFile))
                {
                    try { checkoutChooserGridView.RestoreLayoutFromXml(layoutFile); }
                    catch
                    {
                    }
                }
                // gridColumn10 is unbound; its text comes from
                // checkoutChooserGridView_CustomUnboundColumnData.
                UIController.Global.CustomizeColumns(gridColumn10);
                // Runs after the layout restore, so user-table visibility and captions replace
                // whatever the saved layout had for those columns.
                UserColumns();
                ClearSearch();
                if (!DesignMode)
                {
                    _manager = new ATRReturnManager();
                    ATRReturnManager.KitVerification = KitInspectionControl.ShowAsForm;
                }
                checkoutChooserGridView.Appearance.Row.Font = ATR.BOL.Properties.Settings.Default.ListFont;

                // Unless layouts are locked down, every layout change is written back at once, so
                // column moves and resizes carry over to the next session.
                if (!ATRLiteOptions.LockDownColumnLayouts())
                {
                    checkoutChooserGridView.Layout += (s, e) => checkoutChooserGridView.SaveLayoutToXml(layoutFile);
                }

                checkoutChooserGrid.DataSource = checkoutBindingSource; // bind to binding source so we can change the data source around w/o affecting the grid.

                var worker = new BackgroundWorker();
                // Ties the worker's lifetime to this control.
                Disposed += (o, ee) => worker.Dispose();

                worker.WorkerReportsProgress = true;
                worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                // Runs on a pool thread, so the cursor changes are posted to the UI context rather
                // than set directly.
                worker.DoWork += (sender, e) =>
                {
                    try
                    {
                        UIController.Global.UseTimeout = false;
                        UIController.Global.LoadingRoutineStart();
                        _context.Post(state => ((NonRFIDItemsOut)state).Cursor = Cursors.WaitCursor, this);

                        // A new dictionary is assigned before it is filled, so the grid can see a
                        // partly built map while this loop runs.
                        _allItems = new Dictionary<string, Data.Inventry>();
                        foreach (var item in ValviVik.ATR.Data.Inventry.GetAll())
                        {
                            _allItems[item.ItemNumber] = item;
                        }

                        // Cribs load before checkouts; GetData then marshals the bound list to the
                        // UI thread with a blocking Send.
                        GetReturnableCribs();
                        GetData();
                    }
                    catch
                    {
                        //Do NOT allow this exception to go unhandled, it will crash the application because
                        //it's coming from a background thread.
                    }
                    finally
                    {
                        _context.Post(state => ((NonRFIDItemsOut)state).Cursor = Cursors.Default, this);
                        UIController.Global.LoadingRoutineDone();

                        // The screen timeout comes back on only when this screen is not the
                        // items-out home screen.
                        UIController.Global.UseTimeout = !ATR.BOL.Properties.Settings.Default.ItemsOutHomeScreen;

                        // Sits in finally so waiting scans are released even when loading throws;
                        // in that case they find no list and do nothing.
                        _resetEvent.Set();
                    }
                };
                // Returns at once; the rest of the constructor runs while data is still loading.
                worker.RunWorkerAsync();
            }

            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }

            ShowEnableButtons();
            // ShowPrintButton can also mark the manager disconnected if its checks throw.
            if (!ShowPrintButton())
            {
                printButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            checkoutChooserGrid.ForceInitialize();
        }

        /// <summary>
        /// Raised after DoWork ends. The background tint applies only when both the home-screen and
        /// high-visibility settings are on: red when CheckItemsOut reports items out, green when it
        /// does not.
        /// </summary>
        void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ATR.BOL.Properties.Settings.Default.ItemsOutHomeScreen && ATR.BOL.Properties.Settings.Default.HighVisibility)
            {
                if (ATRLiteManager.Global.CheckItemsOut())
                {
                    SetBackgroundColor(Color.FromArgb(203, 40, 37));
                }
                else
                {
                    SetBackgroundColor(Color.FromArgb(51, 204, 51));
                }
            }
        }

        /// <summary>
        /// Makes rows transparent and paints the grid's empty area with a vertical gradient from
        /// white at the top to the given colour at the bottom.
        /// </summary>
        void SetBackgroundColor(Color color)
        {
            checkoutChooserGridView.Appearance.Row.BackColor = Color.Transparent;
            checkoutChooserGridView.Appearance.Empty.BackColor2 = color;
            checkoutChooserGridView.Appearance.Empty.BackColor = Color.White;
            checkoutChooserGridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            checkoutChooserGridView.Appearance.Empty.Options.UseBackColor = true;
        }

        /// <summary>
        /// For each of the six user tables, shows its column captioned with the table name when the
        /// table is used in the current context; otherwise, or when the table is not found, the
        /// column is hidden.
        /// </summary>
        void UserColumns()
        {
            UserTableInfoList tables = Data.BinaryImage.GetUserTableInfo();
            for (int i = 1; i <= 6; i++)
            {
                UserTableInfo table = ATRLiteManager.Global.GetUserTableInfo(tables, i);
                GridColumn column = _userColumns[i - 1];
                if (table != null && table.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
                {
                    column.Visible = true;
                    column.Caption = table.Name;
                }
                else
                {
                    column.Visible = false;
                }
            }
        }

        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                // Keeps the layout control's cursor in step, so the wait cursor shows over the
                // grid as well as over the control.
                base.Cursor = layoutControl1.Cursor = value;
            }
        }

        /// <summary>
        /// The getter always builds the title from live data; a value set here is stored in the
        /// base class but not returned.
        /// </summary>
        public override string Text
        {
            get
            {
                return GetText();
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// The title uses the current row count. If the formatted count text begins with the
        /// character '0', for example zero rows giving "0 …", it falls back to the count-free
        /// message. The result is that text, then the all-employees keyword, " - ", and the crib
        /// label.
        /// </summary>
        private string GetText()
        {
            string result = string.Format(CommonResources.ATRMessage._0_Items_Out_,
                checkoutBindingSource.List.Count);
            if (result[0] == '0')
            {
                result = CommonResources.ATRMessage.Items_Out_;
            }

            return string.Format("{0}{1} - {2}",
                result,
                CommonResources.Keywords.AllEmployees,
                string.Format(CommonResources.ATRMessage.Crib_0_, ATRLiteManager.Global.ClientCrib));
        }

        /// <summary>
        /// When disconnected, the list is parsed from the MyCribs setting. When connected, it holds
        /// the crib numbers the database returns for the filter.
        /// </summary>
        void GetReturnableCribs()
        {
            if (!ATRLiteManager.Connected)
            {
                _returnableCribs = new List<int>();
            }

            StringBuilder builder = new StringBuilder();
            foreach (string crib in ATR.BOL.Properties.Settings.Default.MyCribs)
            {
                builder.Append(crib);
                builder.Append(",");

                if (!ATRLiteManager.Connected)
                {
                    _returnableCribs.Add(int.Parse(crib));
                }
            }
            // Drops the trailing comma, so cribs "1" and "2" give "1,2" and the filter reads CRIB
            // IN (1,2) AND RETURNTOCRIB IS NULL.
            builder.Remove(builder.Length - 1, 1);

            string filter = string.Format("CRIB IN ({0}) AND RETURNTOCRIB IS NULL", builder);

            if (ATRLiteManager.Connected)
            {
                //build a list of ids for mapping to crib object
                _returnableCribs = new List<int>(Crib.GetReadOnlyList(filter).Select(o => (int)o.CribMember));
            }
        }

        void GetData()
        {
            try
            {
                // The argument is true when disconnected, so the manager is asked for its offline
                // source in that case.
                List<ATRReturnManager.ATRReturnDisplayObject> checkouts = _manager.GetCheckouts(!ATRLiteManager.Connected);
                // With ShowLostItems on, serials outside the crib and not in transit are appended
                // as extra rows, unless a row with the same serial ID, ignoring case, is already
                // listed.
                if (ATR.BOL.Properties.Settings.Default.ShowLostItems)
                {
                    if (ATRLiteManager.Connected)
                    {
                        StringBuilder builder = new StringBuilder();
                        foreach (string crib in ATR.BOL.Properties.Settings.Default.MyCribs)
                        {
                            builder.Append(crib);
                            builder.Append(",");
                        }
                        builder.Remove(builder.Length - 1, 1);

                        SQLFilterBuilder filter = new SQLFilterBuilder();
                        // The opening parenthesis here closes at the end of the next clause, so
                        // the status test applies to both alternatives: home crib in my cribs, or
                        // the serial's bin is a station bin of one of my cribs.
                        filter.AppendFormat(@"(HOMECRIB IN ({0})", builder.ToString());
                        filter.AppendFormat(@" OR EXISTS(SELECT * FROM STATION WHERE STATION.CRIBBIN = ITEMSERIAL.CRIBBIN AND STATION.CRIB IN ({0})))", builder.ToString());
                        filter.AppendFormat(@" AND STATUS NOT IN ({0},{1})",
                            (int)GaugeStatuses.InCrib,
                            (int)GaugeStatuses.InTransit);

                        foreach (ItemSerial s in ItemSerial.GetReadOnlyList(filter.GetFilterString(), string.Empty, filter.Parameters))
                        {
                            if (checkouts != null && !checkouts.Any(q => q.SerialId != null && q.SerialId.Equals(s.SerialID, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                checkouts.Add(new ATRReturnManager.ATRReturnDisplayObject(Data.LocalSerial.Create(s)));
                            }
                        }
                    }
                    else
                    {
                        // Offline, only the status test is used, against the local serial store.
                        SQLFilterBuilder filter = new SQLFilterBuilder();
                        filter.AppendFormat(@" STATUS NOT IN ({0},{1})",
                            (int)GaugeStatuses.InCrib,
                            (int)GaugeStatuses.InTransit);

                        foreach (Data.LocalSerial s in Data.LocalSerial.GetReadOnlyList(filter.GetFilterString(), string.Empty, filter.Parameters))
                        {
                            if (checkouts != null && !checkouts.Any(q => q.SerialId != null && q.SerialId.Equals(s.SerialID, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                checkouts.Add(new ATRReturnManager.ATRReturnDisplayObject(s));
                            }
                        }
                    }
                }
                // Send blocks this thread until the UI thread has rebound, so the reset event is
                // set only after the new rows are visible. Any exception above is swallowed and
                // the previous data stays bound.
                _context.Send(new SendOrPostCallback(data => checkoutBindingSource.DataSource = data), checkouts);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects the checked-out record that matches the given Serial ID
        /// </summary>
        /// <param name="serialId"></param>
        internal void SetSerialId(string serialId)
        {
            // Runs on a pool thread so a scan arriving during startup can wait for the loader
            // without blocking the UI.
            ThreadPool.QueueUserWorkItem(state =>
            {
                //wait for the screen to load state
                _resetEvent.WaitOne();

                IList<ATRReturnManager.ATRReturnDisplayObject> checkouts = checkoutBindingSource.DataSource as IList<ATRReturnManager.ATRReturnDisplayObject>;
                if (checkouts != null)
                {
                    // Matches serial IDs ignoring case and skips rows that have no serial.
                    ATRReturnManager.ATRReturnDisplayObject obj = checkouts.Where(o => !string.IsNullOrEmpty(o.SerialId) && o.SerialId.Equals(serialId, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                    if (obj != null)
                    {
                        _context.Post(state2 =>
                        {
                            // The binding position is the index in the source list; GetRowHandle
                            // converts it into the grid's row handle, which can differ once the
                            // view is sorted or filtered.
                            checkoutBindingSource.Position = checkouts.IndexOf(obj);
                            checkoutChooserGridView.FocusedRowHandle = checkoutChooserGridView.GetRowHandle(checkoutBindingSource.Position);
                            checkoutChooserGridView.SelectRow(checkoutChooserGridView.FocusedRowHandle);
                            RowClick();
                        }, null);
                    }
                    else
                    {
                        // Raised from the pool thread when no bound row has this serial.
                        ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.Unable_to_return_item_No_checkout_records_exist_for_Serial_ID_0, serialId), MessageBoxButtons.OK);
                    }
                }
            });
        }
        #endregion // setup

        #region IHaveState

        public UIController.States MyState
        {
            get
            {
                return UIController.States.ItemsOut;
            }
        }

        #endregion // IHaveState

        #region UI

        private ATRReturnManager.ATRReturnDisplayObject GetCurrentRecord()
        {
            // Null when no row is focused or the focused row is not a return display object.
            return checkoutChooserGridView.GetFocusedRow() as ATRReturnManager.ATRReturnDisplayObject;
        }

        void checkoutChooserGridView_RowClick(object sender, RowClickEventArgs e)
        {
            RowClick();
        }

        void RowClick()
        {

            // Hides any visible tooltip hint, then refreshes the buttons; SetSerialId and
            // HandleItem call this too after selecting a row.
            toolTipController1.HideHint();

            ShowEnableButtons();
        }

        string ShowEnableButtons()
        {
            // Returns an empty string and changes no button state.
            return string.Empty;
        }

        private void searchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Search();
        }

        private void clearSearchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearSearch();
        }

        private void pageUpButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageUp();
        }

        private void pageDownButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageDown();
        }

        public void PageUp()
        {
            checkoutChooserGridView.MovePrevPage();
        }
        
        public void PageDown()
        {
            checkoutChooserGridView.MoveNextPage();
        }

        public void Search()
        {
            // A throwaway control receives the text typed on the touch keyboard, and that text is
            // handed to GridSearcher.
            Control tempText = new Control();
            TouchKeyboardControl.ShowAsForm(tempText, CommonResources.ATRMessage.Search_items_for, false);
            GridSearcher.Search(checkoutChooserGridView, tempText.Text);
        }

        public void ClearSearch()
        {
            // Removes every column filter on the view.
            checkoutChooserGridView.ClearColumnsFilter();
        }

        public bool IsSearchable
        {
            get { return true; }
        }

        #endregion // UI Event handlers


        #region Buttons

        /// <summary>
        /// Static, so all instances share it; the getter fills it on first use.
        /// </summary>
        static List<string> _barCodesWeWant = new List<string>();
        private static List<string> BarCodesWeWant
        {
            get
            {
                if (_barCodesWeWant.Count == 0)
                {
                    _barCodesWeWant.Add("-"); //serial
                    _barCodesWeWant.Add("B"); //bin
                    _barCodesWeWant.Add("I"); //item
                    _barCodesWeWant.Add("S");
                }
                return _barCodesWeWant;
            }
        }

        public bool QueryBarcode(string id, string barCode)
        {
            // The prefix is upper-cased before lookup, so "s" and "S" are both accepted.
            if (BarCodesWeWant.Contains(id.ToUpper()))
            {
                return true;
            }

            return false;
        }

        public void HandleBarcode(string id, string barCode)
        {
            if (id.Equals("S", StringComparison.CurrentCultureIgnoreCase))
            {
                SetSerialId(barCode);
            }
            else if (id.Equals("I", StringComparison.CurrentCultureIgnoreCase))
            {
                HandleItem(barCode, string.Empty);
            }
            else if (id.Equals("B", StringComparison.CurrentCultureIgnoreCase))
            {
                HandleItem(string.Empty, barCode);
            }
        }

        /// <summary>
        /// The bin is checked first, so when both are given the item is ignored.
        /// </summary>
        private void HandleItem(string item, string cribBin)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                //wait for the screen to load state
                _resetEvent.WaitOne();

                IList<ATRReturnManager.ATRReturnDisplayObject> list =
                    checkoutBindingSource.DataSource as IList<ATRReturnManager.ATRReturnDisplayObject>;
                if (list != null)
                {
                    List<ATRReturnManager.ATRReturnDisplayObject> checkouts = null;
                    if (!string.IsNullOrEmpty(cribBin))
                    {
                        // Ordered by issue date, oldest first, so repeated scans of one bin or
                        // item step through its checkouts from the oldest.
                        checkouts = list
                            .OrderBy(q => q.DateIssued)
                            .Where(o => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(cribBin, StringComparison.CurrentCultureIgnoreCase))
                            .ToList();
                    }
                    else if (!string.IsNullOrEmpty(item))
                    {
                        checkouts = list
                            .OrderBy(q => q.DateIssued)
                            .Where(o => !string.IsNullOrEmpty(o.Item) && o.Item.Equals(item, StringComparison.CurrentCultureIgnoreCase))
                            .ToList();
                    }

                    if (checkouts != null && checkouts.Count > 0)
                    {
                        _context.Post(state2 =>
                        {
                            // Selects the first match not yet selected and stops. With three rows
                            // for a bin, the first scan selects the oldest and the second the
                            // next; once all three are selected, a fourth scan selects nothing
                            // new. The binding position still moves through each skipped row.
                            foreach (ATRReturnManager.ATRReturnDisplayObject obj in checkouts)
                            {
                                checkoutBindingSource.Position = list.IndexOf(obj);
                                int handle = checkoutChooserGridView.GetRowHandle(checkoutBindingSource.Position);
                                if (!checkoutChooserGridView.GetSelectedRows().Contains(handle))
                                {
                                    checkoutChooserGridView.FocusedRowHandle = handle;
                                    checkoutChooserGridView.SelectRow(checkoutChooserGridView.FocusedRowHandle);
                                    RowClick();
                                    break;
                                }
                            }
                        }, null);
                    }
                    else
                    {
                        // The message names the bin when one was scanned, otherwise the item.
                        ATRLiteManager.Global.OnWarningMessage(string.Format(
                            CommonResources.ATRMessage.Unable_to_return_item_No_checkout_records_exist_for_0,
                            string.IsNullOrEmpty(cribBin) ? item : cribBin),
                            MessageBoxButtons.OK);
                    }
                }
            });
        }

        #endregion // buttons

        #region Button Logic

        private void checkoutChooserGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
        }

        #endregion // Button Logic

        private void checkoutChooserGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only the unbound description column is filled here; rows with no item number leave
            // it empty.
            if (e.Column == gridColumn10)
            {
                ATRReturnManager.ATRReturnDisplayObject obj = e.Row as ATRReturnManager.ATRReturnDisplayObject;
                if (obj != null && !string.IsNullOrEmpty(obj.Item))
                {
                    // Looked up by item number in the inventory map built by the loader.
                    e.Value = AltDescriptionHelper.GetPreferredDescription(_allItems, obj.Item);
                }
            }
        }

        private void printButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Printing runs on the UI thread, so the wait cursor stays until it returns.
            Cursor = Cursors.WaitCursor;
            Printing.PrintNonRFIDItemsOutReport();
            Cursor = Cursors.Default;
        }

        bool ShowPrintButton()
        {
            bool show = false;
            try
            {
                // Shown only when connected and the print setting is on, and then only if an
                // employee is signed in or the report does not require credentials. Example:
                // connected, printing on, nobody signed in, credentials required gives false.
                show = ATRLiteManager.Connected
                    && ATR.BOL.Properties.Settings.Default.PrintItemsOut
                    && (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ||
                        !ATR.BOL.Properties.Settings.Default.PrintItemsOutRequiresCredentials);
            }
            catch (Exception ex)
            {
                show = false;
                // A failing check hides the button and puts the manager in its disconnected state.
                ATRLiteManager.SetDisconnected(ex);
            }
            return show;
        }

        private void checkoutChooserGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks outside a data row fall through to the grid's normal handling.
            GridHitInfo hitInfo = checkoutChooserGridView.CalcHitInfo(e.Location);
            if (!hitInfo.InRow)
                return;

            checkoutChooserGridView.FocusedRowHandle = hitInfo.RowHandle;
            checkoutChooserGridView.FocusedColumn = hitInfo.Column;

            // Toggles the clicked row, so a second click on a selected row unselects it instead of
            // resetting the selection.
            if (checkoutChooserGridView.GetSelectedRows().Contains(hitInfo.RowHandle))
            {
                checkoutChooserGridView.UnselectRow(hitInfo.RowHandle);
            }
            else
            {
                checkoutChooserGridView.SelectRow(hitInfo.RowHandle);
            }
            RowClick();
            // Marks the mouse event handled so the grid's own click selection does not override
            // the toggle.
            DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        private void checkoutChooserGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ATRReturnManager.ATRReturnDisplayObject row = checkoutChooserGridView.GetRow(e.RowHandle) as ATRReturnManager.ATRReturnDisplayObject;
            if (row != null)
            {
                // Rows with no serial status keep the default colour; a status other than
                // InTransit draws the row in the colour named by the ItemGhostColor setting.
                if (row.SerialStatus.HasValue)
                {
                    if (!row.SerialStatus.Equals(GaugeStatuses.InTransit))
                    {
                        e.Appearance.ForeColor = Color.FromName(ATR.BOL.Properties.Settings.Default.ItemGhostColor);
                    }
                }
            }
        }
    }
}
