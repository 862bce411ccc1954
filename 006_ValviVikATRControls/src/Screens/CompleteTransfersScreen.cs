/*
 * Shows the pending transfers the current user may act on, lets the operator set per-row
 * quantities or target bins by touch, barcode or RFID scan, and then receives the chosen rows
 * through the machine hardware and saves them. Loading runs on a background worker, wraps each
 * transfer in an XferDisplayObject bound through xferBindingSource, and sends grid updates back
 * through the SynchronizationContext captured at construction. Quantities the operator sets are
 * kept in _rememberedSelections so a reload puts them back. A receive runs in three stages:
 * receiveBackgroundWorker's DoWork checks the rows and asks the hardware to receive into their
 * bins, the ReceiveReporter callback records each bin's outcome, and RunWorkerCompleted saves only
 * rows whose bins were reported before reloading. While the screen exists, constant polling is
 * stopped and port machines hold this screen as their admin visitor.
 */
using CommonResources;
using Csla.WORMapper;
using DevExpress.Data.Access;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.Util;
using static ValviVik.ATR.Controls.UIController;
using static ValviVik.ATR.Hardware.MachineManager;

namespace ValviVik.ATR.Controls.Screens
{
    public partial class CompleteTransfersScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar, ATR.Hardware.MachineSpecificBL.IPortAdminVisitor
    {
        /// <summary>
        /// The path is relative, so it resolves against the process's current directory; it is read
        /// in the constructor and rewritten on every grid layout change unless column layouts are
        /// locked down.
        /// </summary>
        internal static readonly string layoutFile = "CompleteTransfersScreenLayout.xml";
        /// <summary>
        /// Shared by all instances and filled lazily by the BarCodesIWant property on first access.
        /// </summary>
        private static List<string> _barCodesIWant = new List<string>();


        /// <summary>
        /// The row the action buttons work on. It is set by focus changes, clicks and barcode
        /// matches, and it is reset to null whenever the data source is rebound or a search runs,
        /// which makes EnableButtons disable the row buttons.
        /// </summary>
        private XferDisplayObject _selectedItem;

        /// <summary>
        /// Counts presses of the RFID transfer button since the last reset or receive. 0 is normal
        /// mode, 1 loads only outgoing transfers, and values above 1 also match scanned serialized
        /// tags against rows already shown. Any non-zero value switches rows to per-type colours
        /// and tooltips.
        /// </summary>
        private int _rfidXferMode;
        /// <summary>
        /// Captured when the control is built; every Send below relies on it being the UI thread's
        /// context, because it is how the background workers touch controls.
        /// </summary>
        private SynchronizationContext _context = SynchronizationContext.Current;
        /// <summary>
        /// Bins the hardware has reported on during the current receive, whether the report was a
        /// success or a failure. Only rows whose target bin appears here are saved; positive rows
        /// missing from it are zeroed as unreported.
        /// </summary>
        private List<string> _reportedReceives = new List<string>();

        public CompleteTransfersScreen()
        {
            InitializeComponent();
            // Starts false; it is true only from a receive click until RunWorkerCompleted
            // finishes.
            TransfersProcessing = false;

            // The RFID transfer button is shown only when an RFID machine is configured.
            rfidXferButton.Visibility = GlobalManager.HaveRFIDMachine() ? DevExpress.XtraBars.BarItemVisibility.Always :
                                                                    DevExpress.XtraBars.BarItemVisibility.Never;

            // Polling stays paused for the whole life of the screen; only the Disposed handler on
            // the next line restarts it, so the screen must be disposed for polling to resume.
            GlobalManager.StopConstantPolling();

            Disposed += (o, e) => { GlobalManager.StartConstantPolling(); };


            // Translation is skipped in the designer, where the localisation helpers would run
            // against design-time controls.
            if (!DesignMode)
            { 
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }
            UIController.Global.ConfigureToolTip(toolTipController1);
            gridView1.Appearance.Row.Font = BOL.Properties.Settings.Default.ListFont;

            UIController.Global.CustomizeBinColumns(gridView1, true);

            // A missing or unreadable saved layout leaves the designer layout in place, because
            // any restore error is swallowed.
            if (File.Exists(layoutFile))
            {
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch { }
            }

            // gridColumn10 is the unbound column that gridView1_CustomUnboundColumnData fills with
            // the item's preferred description.
            UIController.Global.CustomizeColumns(gridColumn10);

            // Clears any column filter that came back with the restored layout, so every loaded
            // row is visible at first.
            ClearSearch();

            // When layouts are locked down no save handler is attached, so column changes last
            // only as long as this instance.
            if (!ATRLiteOptions.LockDownColumnLayouts())
            {
                gridView1.Layout += (s, e) => { gridView1.SaveLayoutToXml(layoutFile); };
            }
            // The tag-assignment button appears only when a port or RFID machine exists; its click
            // moves the UI to the assign-tag state.
            if (GlobalManager.HavePort() || GlobalManager.HaveRFIDMachine())
            {
                assignmentButton.Visibility = BarItemVisibility.Always;
            }
            else
            {
                assignmentButton.Visibility = BarItemVisibility.Never;
            }

            gridView1.Appearance.Row.Font = BOL.Properties.Settings.Default.ListFont;
            gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(gridView1_RowClick);
            Load += new System.EventHandler(CompleteTransfersScreen_Load);

            UIController.Global.UseTimeout = false;
            Disposed += new System.EventHandler(CompleteTransfersScreen_Disposed);

            // Each port machine enters admin state with this screen as its visitor; the
            // IPortAdminVisitor members further down have empty bodies, so those hardware
            // notifications do nothing here.
            if (GlobalManager.HavePort())
            {
                foreach (var machine in GlobalManager.Machines.Where(p => p is IPortMachine).
                                                Select(p => p as IPortMachine))
                {
                    machine.EnterAdminState(this);
                }
            }

        }

        /// <summary>
        /// Reverses the constructor's admin handoff: each port machine leaves admin state for this
        /// screen and re-enters it with whatever is held in PreviousVisitor, which may be null if
        /// nothing assigned it.
        /// </summary>
        void CompleteTransfersScreen_Disposed(object sender, System.EventArgs e)
        {
            if (GlobalManager.HavePort())
            {
                foreach (var machine in GlobalManager.Machines.Where(p => p is IPortMachine).
                                                Select(p => p as IPortMachine))
                {
                    machine.LeaveAdminState(this);
                    machine.EnterAdminState(PreviousVisitor);
                }
            }
            // Removing a newly built delegate works because delegates compare equal when their
            // target and method match.
            Load -= new System.EventHandler(CompleteTransfersScreen_Load);
        }


        /// <summary>
        /// Enables or disables the whole screen synchronously on the UI thread and then recomputes
        /// the button states from the current selection; the screen and the flag travel in the
        /// state array.
        /// </summary>
        private void ToggleEnabled(bool enabled)
        {
            object[] args = new object[] { this, enabled };
            _context.Send((state) =>
            {
                var data = (object[])state;
                var screen = (CompleteTransfersScreen)data[0];
                var toggle = (bool)data[1];
                screen.Enabled = toggle;
                screen.EnableButtons();
            }, args);
        }

        /// <summary>
        /// Yields the TransferRequest of every row that has one, skipping builder-only and
        /// local-transaction rows. The query is lazy, so it reflects the bound list as it is when
        /// enumerated.
        /// </summary>
        public IEnumerable<TransferRequest> GetTransfers()
        {
            return (xferBindingSource.DataSource as List<XferDisplayObject>).Where(x => x.XferRequest != null).Select(x => x.XferRequest);
        }

        /// <summary>
        /// The list is read before Send, so the new rows go into whichever list was bound at call
        /// time, and they are appended on the UI thread as request-backed rows.
        /// </summary>
        public void AddTransfers(IEnumerable<TransferRequest> transfers)
        {
            var trlist = xferBindingSource.DataSource as List<XferDisplayObject>;
            _context.Send((state) =>
            {
                trlist.AddRange(transfers.Select(tr => new XferDisplayObject(tr)));
            }, null);
        }


        /// <summary>
        /// Shows the wait cursor and reloads incoming transfers on a new BackgroundWorker. Only
        /// after GetData succeeds does it restore the cursor, re-enable logout and set the receive
        /// button caption back from the "Confirm" set by the RFID button. Exceptions inside the
        /// worker are caught and discarded, so that closing UI step is skipped when loading fails.
        /// </summary>
        private void CompleteTransfersScreen_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.LoadingRoutineStart();
            BackgroundWorker worker = new BackgroundWorker();
            // Every load creates a new worker and adds one more Disposed handler, so all workers
            // from repeated loads are disposed together with the screen.
            Disposed += (o, ee) => { worker.Dispose(); };
            worker.DoWork += (s, args) =>
            {
                try
                {
                    // GetData runs off the UI thread; it marshals its own grid rebinding through
                    // SetDataSource.
                    GetData(true, false);
                    UIController.Global.LoadingRoutineDone();
                    _context.Send(_ =>
                    {
                        this.Cursor = Cursors.Default;
                        UIController.Global.SetLogoutEnabled(true);
                        // The caption is set before the bar is translated again so the translation
                        // step can localise it.
                        receiveButton.Caption = "Receive";
                        MultiLanguageHelper.Translate(barManager1);
                    }, null);
                }
                catch { }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Refresh is turned into a full data reload on the UI thread rather than a repaint;
        /// RunWorkerCompleted relies on this to show the state after a receive.
        /// </summary>
        public override void Refresh()
        {
            _context.Send((o) =>
            {
                ((CompleteTransfersScreen)o).CompleteTransfersScreen_Load(null, null);
            }, this);
        }



        /// <summary>
        /// Queries transfers matching the permission filter, ordered by COUNTER, wraps each as a
        /// request-backed row, puts remembered quantities back and binds the result. The direction
        /// flags pass straight to GetTransferFilter.
        /// </summary>
        private void GetData(bool incoming, bool outgoing)
        {
            SQLFilterBuilder transferFilter = GetTransferFilter(incoming, outgoing);


            List<XferDisplayObject> xferList = (from tr in TransferRequestList.GetList(transferFilter.GetFilterString(), "COUNTER", transferFilter.Parameters)
                                                select new XferDisplayObject(tr)).ToList();

            // Remembered rows are matched on from bin, to bin and item number, and the first match
            // wins. For example, a remembered row for bin A to bin B, item X, quantity 3 sets
            // TsfQuantity 3 on the first reloaded row with A, B and X; other rows keep their
            // loaded values.
            if (_rememberedSelections != null && _rememberedSelections.Any())
            {
                foreach (var previousSelection in _rememberedSelections)
                {
                    var match = xferList.FirstOrDefault(x => x.CribBinFrom == previousSelection.CribBinFrom &&
                                                         x.CribBinTo == previousSelection.CribBinTo &&
                                                         x.ItemNumber == previousSelection.ItemNumber);
                    if (match != null)
                    {
                        match.TsfQuantity = previousSelection.TsfQuantity;
                    }
                }
            }

            SetDataSource(xferList);
        }

        /// <summary>
        /// Builds the WHERE text from the cribs where the current user holds transferPermissions.
        /// For cribs 1 and 4 with both flags set the text is "(CRIBTO IN (1,4)) OR (CRIBFROM IN
        /// (1,4) AND TRANSFERSTATUS = 0)"; incoming alone gives only the first group and outgoing
        /// alone only the second. Crib ids are written into the text itself rather than added as
        /// parameters.
        /// </summary>
        private static SQLFilterBuilder GetTransferFilter(bool incoming, bool outgoing)
        {
            List<int> allowableCribs = PermissionChecker.CheckAllCribsPermissions(transferPermissions);

            SQLFilterBuilder retVal = new SQLFilterBuilder();
            if (incoming)
            {
                retVal.Append("(CRIBTO IN (");

                foreach (int i in allowableCribs)
                {
                    retVal.AppendFormat("{0},", i);
                }
                // Drops the comma that follows the last crib id.
                retVal.Remove(retVal.Length - 1, 1);
                retVal.Append("))");
                if (outgoing)
                {
                    retVal.Append(" OR ");
                }

            }
            if (outgoing)
            {
                retVal.Append("(CRIBFROM IN (");
                foreach (int i in allowableCribs)
                {
                    retVal.AppendFormat("{0},", i);
                }
                retVal.Remove(retVal.Length - 1, 1);
                // Outgoing rows are limited to TRANSFERSTATUS 0, while incoming rows take any
                // status.
                retVal.Append(") AND TRANSFERSTATUS = 0)");
            }
            return retVal;
        }

        /// <summary>
        /// Rebinds on the UI thread and resets the selection state. Search, clear-search and paging
        /// buttons are enabled only when the new list has at least one row; a null or empty list
        /// disables them.
        /// </summary>
        private void SetDataSource(List<XferDisplayObject> data)
        {
            _context.Send(_ =>
            {
                _selectedItem = null;
                xferBindingSource.DataSource = data;

                EnableButtons();
                bool any = data != null && data.Count != 0;
                clearSearchButton.Enabled = pageUpButton.Enabled = pageDownButton.Enabled = searchButton.Enabled = any;
                // Unselects rows left highlighted from the previous list so that selection does
                // not carry over onto different rows at the same positions.
                foreach (var i in gridView1.GetSelectedRows())
                {
                    gridView1.UnselectRow(i);
                }


                // Re-enables the screen that CompleteTransfers disabled before the receive.
                ToggleEnabled(true);
                this.Cursor = Cursors.Default;
            }, null);
        }

        #region IHaveState Members

        public UIController.States MyState
        {
            get { return UIController.States.CompleteTransfers; }
        }

        #endregion

        /// <summary>
        /// Without a port and in passive issue mode, starts a passive issue and keeps the open
        /// button disabled until EndPassiveIssue fires. With a port, it only unlocks the door.
        /// Otherwise it issues from the selected row's target bin, passing 0 and the row's bin
        /// quantity (0 when that is null); with no selection or no target bin nothing happens.
        /// </summary>
        private void openButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (GlobalManager.IssueMode == IssueMode.Passive || GlobalManager.HavePort())
            {
                if (!GlobalManager.HavePort())
                {
                    openButton.Enabled = false;
                    UIController.Global.SetLogoutEnabled(false);
                    // The end handler is attached before BeginPassiveIssue so the end event cannot
                    // be missed; m_EndIssue detaches itself.
                    UIController.Global.EndPassiveIssue += new System.Action<ValviVik.ATR.BOL.PassiveIssueManager>(m_EndIssue);
                    UIController.Global.BeginPassiveIssue(true, false);
                }
                else
                {
                    GlobalManager.UnlockDoor();
                }
            }
            else
            {
                if (_selectedItem != null)
                {
                    string binTo = _selectedItem.CribBinTo;
                    if (!string.IsNullOrEmpty(binTo))
                    {
                        GlobalManager.Issue(binTo, 0, _selectedItem.BinQuantity.GetValueOrDefault());
                    }
                }

            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself and re-enables the open button when the passive
        /// issue ends.
        /// </summary>
        void m_EndIssue(ValviVik.ATR.BOL.PassiveIssueManager mgr)
        {
            UIController.Global.EndPassiveIssue -= new System.Action<ValviVik.ATR.BOL.PassiveIssueManager>(m_EndIssue);
            openButton.Enabled = true;
        }

        /// <summary>
        /// The getter always returns the fixed caption; the setter stores into base.Text, but this
        /// getter never reads it back.
        /// </summary>
        public override string Text
        {
            get
            {
                return "Complete Transfers";
            }

            set
            {
                base.Text = value;
            }
        }


        /// <summary>
        /// Prompts for a new quantity, starting from the row's current TsfQuantity. If the value
        /// exceeds the requested quantity, the stored transfer record's Quantity is raised to it
        /// first, so receiving more than was requested is persisted. For example, with 5 requested,
        /// entering 8 saves the record with 8 and sets TsfQuantity 8, while entering 3 leaves the
        /// record and sets TsfQuantity 3; either way the row is remembered.
        /// </summary>
        private void adjustButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_selectedItem == null)
                return;
            int newQty = -1;
            if (UiUtilities.GetNewAdjustQuantity(_selectedItem.TsfQuantity, out newQty))
            {
                if (_selectedItem.XferRequest != null)
                {
                    if (newQty > _selectedItem.Quantity)
                    {
                        var dbRecord = Transfers.Get(_selectedItem.XferRequest.Counter);
                        dbRecord.Quantity = newQty;
                        dbRecord.Save();
                    }
                }
                _selectedItem.TsfQuantity = newQty;
                RememberSelection(_selectedItem);
            }
        }


        /// <summary>
        /// Opens a topmost modal form hosting AlternateBinControl for the current row. On OK the
        /// row is retargeted to the chosen bin and takes its full requested quantity; the Done
        /// handler closes and disposes the form whatever the result.
        /// </summary>
        private void newBinButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraEditors.XtraForm binSelForm = new XtraForm();
            binSelForm.TopMost = true;

            AlternateBinControl binSel = new AlternateBinControl(_selectedItem);
            binSel.Dock = DockStyle.Fill;
            binSel.Done += (result, newCrib) =>
            {

                if (result == DialogResult.OK)
                {
                    _selectedItem.CribBinTo = newCrib;
                    _selectedItem.TsfQuantity = _selectedItem.Quantity.GetValueOrDefault(0);
                    RememberSelection(_selectedItem);
                }

                binSelForm.Close();
                binSelForm.Dispose();
            };

            binSelForm.Controls.Add(binSel);
            binSelForm.ShowDialog(UIController.Global.MainForm);
        }

        /// <summary>
        /// Insert-or-replace keyed on from bin, to bin and item number. The stored entry becomes
        /// the current row object itself, so later edits to that row are seen when a reload puts
        /// quantities back.
        /// </summary>
        private void RememberSelection(XferDisplayObject selection)
        {
            if(_rememberedSelections == null)
            {
                _rememberedSelections = new List<XferDisplayObject>();
            } 
            var idx = _rememberedSelections.FindIndex(x => x.CribBinFrom == selection.CribBinFrom &&
                                                         x.CribBinTo == selection.CribBinTo &&
                                                         x.ItemNumber == selection.ItemNumber);
            if (idx >= 0)
            {
                _rememberedSelections[idx] = selection;
            }
            else
            {
                _rememberedSelections.Add(selection);
            }
        }

        /// <summary>
        /// Passing null clears every remembered quantity. Otherwise that exact object is removed by
        /// reference, since XferDisplayObject does not override Equals, so a row rebuilt by a
        /// reload that only matches the keys is not removed.
        /// </summary>
        private void ForgetSelections(XferDisplayObject selection = null)
        {
            if (_rememberedSelections != null)
            { 
                if(selection == null)
                {
                    _rememberedSelections.Clear();
                }
                else
                {
                    _rememberedSelections.Remove(selection);
                }
            }
        }


        /// <summary>
        /// Sets the row to its full requested quantity (0 when the quantity is null). A serialized
        /// request row without a serial ID is refused, the same rule EnableButtons and the row
        /// styling use.
        /// </summary>
        private void selectItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_selectedItem == null || (_selectedItem.XferRequest != null && _selectedItem.XferRequest.Serialized &&
                string.IsNullOrEmpty(_selectedItem.SerialId)))
                return;
            _selectedItem.TsfQuantity = _selectedItem.Quantity.GetValueOrDefault(0);
            RememberSelection(_selectedItem);
            // The row objects raise no change notifications, so the grid has to be told to redraw.
            gridView1.RefreshData();
        }

        /// <summary>
        /// Zeroes the row and drops its remembered quantity so a later reload does not restore it.
        /// </summary>
        private void resetItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_selectedItem == null)
                return;
            ForgetSelections(_selectedItem);

            _selectedItem.TsfQuantity = 0;
            gridView1.RefreshData();
        }

        public bool TransfersProcessing
        {
            get;
            private set;
        }

        /// <summary>
        /// The wait form opened here is closed in the finally block of
        /// receiveBackgroundWorker_RunWorkerCompleted.
        /// </summary>
        private void receiveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TransfersProcessing = true;
            SplashScreenManager.ShowDefaultWaitForm(CribMaster.BOL.Properties.Resources.IDS_COMPLETINGTRANSFERS + "...", ATRMessage.Please_Wait + "...");
            this.CompleteTransfers();
        }

        /// <summary>
        /// Returns to normal mode and drops all remembered quantities before the reload, so GetData
        /// has nothing to put back.
        /// </summary>
        private void resetButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _rfidXferMode = 0;
            ForgetSelections(null);
            CompleteTransfersScreen_Load(null, null);
        }

        /// <summary>
        /// Focus drives the selection; GetRow yields null for handles that are not data rows, which
        /// disables the row buttons.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            _selectedItem = gridView1.GetRow(e.FocusedRowHandle) as XferDisplayObject;
            EnableButtons();
        }

        /// <summary>
        /// Turns all row buttons on or off together and returns hint text. With no usable row the
        /// text explains why the buttons are off; in RFID mode with a usable row it describes what
        /// confirming will do for that row; otherwise it is empty. Open-all visibility is refreshed
        /// on every call from whether an openable machine exists.
        /// </summary>
        private string EnableButtons()
        {
            string tooltip = string.Empty;
            if (_selectedItem == null || (_selectedItem.XferRequest != null && _selectedItem.XferRequest.Serialized &&
                string.IsNullOrEmpty(_selectedItem.SerialId)))
            {
                openAllButton.Enabled = openButton.Enabled = adjustButton.Enabled = receiveButton.Enabled =
                    resetItemButton.Enabled = selectItemButton.Enabled = newBinButton.Enabled = false;
                tooltip = _selectedItem == null ? ATRMessage.No_Item_Selected : ATRMessage.Unable_to_transfer_a_serialized_item_without_a_serial_id;
            }
            else
            {
                openAllButton.Enabled = openButton.Enabled = adjustButton.Enabled = receiveButton.Enabled =
                    resetItemButton.Enabled = selectItemButton.Enabled = newBinButton.Enabled = true;
                if (_rfidXferMode > 0)
                {
                    tooltip = _selectedItem.GetTooltipText();
                }
            }
            if (GlobalManager.HaveOpenableMachine())
            {
                openAllButton.Visibility = BarItemVisibility.Always;
            }
            else
            {
                openAllButton.Visibility = BarItemVisibility.Never;
            }
            return tooltip;
        }



        /// <summary>
        /// Prepares and starts a receive. It clears remembered quantities, starts a fresh report
        /// list, and disables logout and the whole screen. It also stops list-change events on the
        /// grid's binding source, so the worker's edits to rows do not update the grid mid-run;
        /// RunWorkerCompleted turns them back on.
        /// </summary>
        private void CompleteTransfers()
        {


            ForgetSelections(null);
            // A new list per run keeps reports from an earlier receive from counting as reported
            // for this one.
            _reportedReceives = new List<string>();
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SetLogoutEnabled(false);
            this.ToggleEnabled(false);

            var ds = gridControl1.DataSource as BindingSource;
            if (ds != null)
            {
                ds.RaiseListChangedEvents = false;
            }
            receiveBackgroundWorker.RunWorkerAsync();
        }


        private void LogRecdQtyChanging(TransferRequest u, int oldQty, int newQty)
        {
            var message = string.Format(ATRMessage.Receive_line_item_changing_Transfer_Number_0_CribBinTo_1_Old_Qty_2_New_Qty_3,
                u.Counter, u.CribBinTo, oldQty, newQty);
            ATRLiteManager.Logger.Info(message);
        }

        /// <summary>
        /// Hardware callback, one call per bin. On failure, every row targeting that bin with a
        /// positive quantity is zeroed so the save loop skips it. The bin is recorded either way,
        /// so a bin reported as failed is not also counted as unreported in RunWorkerCompleted.
        /// </summary>
        private void GlobalManager_ReceiveReporter(string cribBin, bool successful)
        {
            if (!successful)
            {
                // The matches are copied into a new list before their quantities are changed; the
                // bin comparison is exact and case-sensitive.
                foreach (var tr in new List<TransferRequest>((xferBindingSource.DataSource as List<XferDisplayObject>)
                                                                .Where(o => o.XferRequest != null && o.TsfQuantity > 0).Where(o => o.CribBinTo.Equals(cribBin)).Select(o => o.XferRequest)))
                {
                    ATRLiteManager.Logger.InfoFormat("Zeroing out Transfer into cribbin {0}  REPORTED UNSUCCESFUL", tr.CribBinTo);
                    tr.TsfQuantity = 0;
                }
            }
            else
            {
                ATRLiteManager.Logger.InfoFormat("Receive into cribbin {0} REPORTED SUCCESS!", cribBin);
            }
            _reportedReceives.Add(cribBin);
        }

        /// <summary>
        /// Dispatches a scan by its prefix id, compared in upper case. Group transfer ids only show
        /// a warning; transfer ids, item numbers and bin codes select the matching rows at full
        /// quantity; "-" commands trigger open or receive. Any other prefix is ignored here, and
        /// QueryBarcode decides which scans reach this method.
        /// </summary>
        public void HandleBarcode(string id, string barCode)
        {
            gridView1.ClearSelection();
            Focus();
            switch (id.ToUpper())
            {
                case "$TG":
                case "$UG":
                    ATRLiteManager.Global.OnWarningMessage(
                        CribMaster.BOL.Properties.Resources.IDS_GROUPTRANSFERSCANNOTBERECEIVEDTRYSCANNINGINDIVIDUALTRANSFERBARCODES,
                        MessageBoxButtons.OK);
                    break;
                case "$T":
                case "$U": SelectTransferWithID(barCode); break;
                case "I": SelectItem(barCode); break;
                case "B": SelectCribBin(barCode); break;
                // The command words are compared ignoring case, and the numeric code exactly.
                case "-":
                    if (barCode.Equals("OPEN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        openButton_ItemClick(null, null);
                    }
                    else if (barCode.Equals("RECEIVE", StringComparison.CurrentCultureIgnoreCase) ||
                             barCode.Equals("32811"))
                    {
                        receiveButton_ItemClick(null, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Every row whose transfer counter, as text, equals the code is set to full quantity and
        /// selected. With several matches all are selected and _selectedItem ends on the last; with
        /// none, no row is selected. Button states are not recomputed here.
        /// </summary>
        private void SelectTransferWithID(string barCode)
        {
            _selectedItem = null;
            foreach (var r in xferBindingSource.DataSource as List<XferDisplayObject>)
            {
                if (r.XferRequest != null)
                {
                    if (r.XferRequest.Counter.ToString().Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        r.TsfQuantity = r.Quantity.GetValueOrDefault(0);
                        FocusRow(r);
                    }
                }
            }
        }

        /// <summary>
        /// Same as SelectTransferWithID but matches the target bin, ignoring case; request, builder
        /// and local-transaction rows all take part.
        /// </summary>
        private void SelectCribBin(string barCode)
        {
            _selectedItem = null;
            foreach (var r in xferBindingSource.DataSource as List<XferDisplayObject>)
            {
                if (r.CribBinTo.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    r.TsfQuantity = r.Quantity.GetValueOrDefault(0);
                    FocusRow(r);
                }
            }

        }

        /// <summary>
        /// Same selection rule, matching the item number while ignoring case.
        /// </summary>
        private void SelectItem(string barCode)
        {
            _selectedItem = null;
            foreach (var r in xferBindingSource.DataSource as List<XferDisplayObject>)
            {
                if (r.ItemNumber.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    r.TsfQuantity = r.Quantity.GetValueOrDefault(0);
                    FocusRow(r);
                }
            }
        }

        /// <summary>
        /// Makes the row current for the buttons and converts it to its position in the bound list.
        /// </summary>
        private void FocusRow(XferDisplayObject item)
        {
            _selectedItem = item;
            var list = xferBindingSource.DataSource as List<XferDisplayObject>;
            FocusRow(list.IndexOf(item));
        }

        /// <summary>
        /// A list index and a grid row handle differ once the grid is sorted or filtered, so the
        /// handle is looked up first; the row is then selected and scrolled into view without
        /// moving focus.
        /// </summary>
        private void FocusRow(int dataSourceIndex)
        {
            var rowHandle = gridView1.GetRowHandle(dataSourceIndex);
            gridView1.SelectRow(rowHandle);
            gridView1.MakeRowVisible(rowHandle, false);
        }

        /// <summary>
        /// Tells the barcode dispatcher whether this screen takes the scan. For "-" only the open
        /// and receive commands are accepted; other ids are checked in upper case against
        /// BarCodesIWant.
        /// </summary>
        public bool QueryBarcode(string id, string barCode)
        {
            string idu = id.ToUpper();

            if (id.Equals("-"))
            {
                StringComparison stringCompare = StringComparison.CurrentCultureIgnoreCase;
                return barCode.Equals("RECEIVE", stringCompare) || barCode.Equals("OPEN", stringCompare)
                    || barCode.Equals("32811");
            }

            return BarCodesIWant.Contains(idu);
        }

        /// <summary>
        /// Fills the static list on first use; it holds exactly the six prefixes that HandleBarcode
        /// acts on.
        /// </summary>
        private static List<string> BarCodesIWant
        {
            get
            {
                if (_barCodesIWant.Count == 0)
                {
                    _barCodesIWant.Add("$TG");
                    _barCodesIWant.Add("$UG");
                    _barCodesIWant.Add("$T");
                    _barCodesIWant.Add("$U");
                    _barCodesIWant.Add("B");
                    _barCodesIWant.Add("I");
                }
                return _barCodesIWant;
            }
        }

        public void PageUp()
        {
            gridView1.MovePrevPage();
        }

        public void PageDown()
        {
            gridView1.MoveNextPage();
        }

        /// <summary>
        /// Reads the search text through the touch keyboard into a throwaway control, then filters
        /// the grid with it. The selection is cleared because the previous row may now be filtered
        /// out.
        /// </summary>
        public void Search()
        {
            Control tempControl = new Control();
            TouchKeyboardControl.ShowAsForm(tempControl, ATRMessage.Search_items_for, false, 0, string.Empty);
            GridSearcher.Search(gridView1, tempControl.Text, null, null);
            _selectedItem = null;
            EnableButtons();
        }

        /// <summary>
        /// Removes every column filter, including the one set by Search.
        /// </summary>
        public void ClearSearch()
        {
            gridView1.ClearColumnsFilter();
        }

        public bool IsSearchable
        {
            get { return true; }
        }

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
            ClearSearch();
        }

        /// <summary>
        /// A double click selects the row at full quantity, using the _selectedItem that the focus
        /// change already set; a single click takes the focused row. The returned hint is shown
        /// only when EnableButtons produced text.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            toolTipController1.HideHint();
            if (e.Clicks >= 2)
            {
                selectItemButton_ItemClick(null, null);
            }
            else
            {
                _selectedItem = gridView1.GetFocusedRow() as XferDisplayObject;
            }
            string toolTipText = EnableButtons();
            if (!string.IsNullOrEmpty(toolTipText))
            {
                toolTipController1.ShowHint(toolTipText, DevExpress.Utils.ToolTipLocation.Default);
            }
        }

        private void openAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            GlobalManager.OpenAllLockers();
        }

        /// <summary>
        /// Rows that cannot be handled (no row, or a serialized request without a serial ID) are
        /// drawn in the ghost colour. In RFID mode other rows take their GetColor colour, and
        /// otherwise the default appearance stays.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {

            XferDisplayObject drv = gridView1.GetRow(e.RowHandle) as XferDisplayObject;
            if (drv == null || (drv.XferRequest != null && drv.XferRequest.Serialized && string.IsNullOrEmpty(drv.SerialId)))
            {
                e.Appearance.ForeColor = Color.FromName(BOL.Properties.Settings.Default.ItemGhostColor);
            }
            else if (_rfidXferMode > 0)
            {
                e.Appearance.ForeColor = drv.GetColor();
            }
        }

        private void assignmentButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            UIController.Global.TransitionState(States.CompleteTransfers, Transitions.ShowAssignTag);
        }

        /// <summary>
        /// Fills the unbound description column from the item number; rows without an item number
        /// leave the value unset.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == gridColumn10)
            {

                XferDisplayObject drv = e.Row as XferDisplayObject;
                if (drv != null)
                {
                    if (!string.IsNullOrEmpty(drv.ItemNumber))
                    {
                        e.Value = AltDescriptionHelper.GetPreferredDescription(drv.ItemNumber);
                    }
                }

            }
        }


        /// <summary>
        /// Quantities kept across reloads. It is created by the first RememberSelection and cleared
        /// at the start of every receive and on reset.
        /// </summary>
        private List<XferDisplayObject> _rememberedSelections { get; set; }


        /// <summary>
        /// Receive stage run off the UI thread, in order: reject rows that exceed the bin quantity,
        /// assign lot numbers, collect the target bins the user may receive into, ask the hardware
        /// to receive, save or convert builder rows, save outgoing transfers, and save pending
        /// local transactions. Any exception is shown as an error and ends this stage;
        /// RunWorkerCompleted still runs.
        /// </summary>
        private void receiveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var selectedItems = xferBindingSource.DataSource as List<XferDisplayObject>;
                // A row is rejected only when its quantity exceeds the bin quantity; shipment
                // receipts are skipped, as are serialized rows whose serial already sits in the
                // from bin. With TsfQuantity 5 and BinQuantity 3 the user sees the message and the
                // row drops to 0; with a null BinQuantity the comparison is false and the row is
                // kept.
                foreach (var item in selectedItems.Where(o => o.TsfQuantity > 0 && o.XferRequest != null &&
                                                          !o.XferRequest.IsFlagSet(TransferFlags.ShipmentReceipt)
                                                          && (string.IsNullOrEmpty(o.SerialId) || o.XferRequest.ItemSerialObject == null ||
                                                              !string.Equals(o.CribBinFrom, o.XferRequest.ItemSerialObject.CribBin))
                                                          && o.TsfQuantity > o.BinQuantity))
                {
                    var sb = new System.Text.StringBuilder();
                    sb.AppendFormat(CribMaster.BOL.Properties.Resources.IDS_DOFITEMSCOULDNOTBETRANSFERREDFROMBINSTO, item.TsfQuantity,
                        item.ItemNumber, item.CribBinFrom, item.CribBinTo, item.BinQuantity);
                    UIController.Global.UserInteractionRequest(sb.ToString(), "", System.Windows.Forms.MessageBoxButtons.OK);
                    item.TsfQuantity = 0;
                }

                // With lot processing on, each positive request row is tested for a lot number
                // against its target station, with the lot activation rule skipped through the
                // local context flag. A generated lot saves the station and stamps the lot on the
                // request; a failed test zeroes the row.
                if (BOL.Properties.Settings.Default.CribBinLotNoProcess)
                {
                    foreach (var item in selectedItems.Where(t => t.XferRequest != null))
                    {
                        if (item.TsfQuantity > 0)
                        {
                            var binTo = item.CribBinTo;
                            if (!string.IsNullOrEmpty(binTo))
                            {
                                var binToObj = CribMaster.Data.STATION.Get(binTo);
                                LotNumber generatedLot = null;
                                if (binToObj != null)
                                {
                                    using (new AutoLocalContext<bool>(true, "SKIPLOTACTIVATIONRULE"))
                                    {
                                        if (ATRLiteManager.Global.TestForLotNumber(binToObj,
                                            item.CribBinFrom, out generatedLot))
                                        {
                                            if (generatedLot != null)
                                            {
                                                binToObj = binToObj.Save();
                                                item.XferRequest.LotNo = generatedLot.LotNo;
                                            }
                                        }
                                        else
                                        {
                                            item.TsfQuantity = 0;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }


                // Only rows the user may edit in the source crib contribute bins; the others get
                // an error message but keep their quantity. Unless another row shares the bin,
                // those bins are never received, so RunWorkerCompleted later zeroes them as
                // unreported.
                var toBins = new List<string>();
                foreach (var item in selectedItems.Where(o => o.XferRequest != null && o.TsfQuantity > 0 && o.XferRequest.IsSavable &&
                    !string.IsNullOrEmpty(o.CribBinTo)))
                {
                    if (!CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Edit Crib/Bin", CribMaster.Data.STATION.CribOf(item.CribBinFrom)))
                    {
                        UIController.Global.UserInteractionRequest(string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_TRANSPERMISSIONREQUIRED, CribMaster.Data.EMPLOYEE.GetCurrentUserId(),
                     "Crib/Bin:Edit Crib/Bin", "TROUT", CribMaster.Data.STATION.CribOf(item.CribBinFrom)), "Error", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        toBins.Add(item.CribBinTo);
                    }
                }

                // Subscribed immediately before Receive so reports raised during it are captured;
                // the finally block of RunWorkerCompleted unsubscribes, and that removal is
                // harmless if this line was never reached.
                GlobalManager.ReceiveReporter += new ReceiveReporter(GlobalManager_ReceiveReporter);
                // The same bin appears once per row targeting it.
                GlobalManager.Receive(toBins, ReceiveModes.LocationsSpecified);


                // Rows backed by a builder are saved when savable, which gives them a request with
                // quantity 1 through SaveBuilder; otherwise they are turned into local RFID
                // transactions.
                foreach (var item in selectedItems.Where(t => t.Builder != null))
                {
                    if (item.IsSavable())
                    {
                        item.SaveBuilder();
                    }
                    else
                    {
                        item.ConvertToTagTrans();
                    }
                }

                // Saves right away every request row whose source crib is one of MyCribs and whose
                // target crib is not, whatever the hardware reported. MyCribs entries are parsed
                // as integers, and a non-numeric entry throws into the catch below.
                XferDisplayObject.SaveXfers(selectedItems.Where(t =>
                {
                    if (t.XferRequest != null && BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(t.XferRequest.CribFrom))
                    {
                        return !BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(t.XferRequest.CribTo);
                    }
                    return false;
                }).ToList());

                // Persists the local transactions queued for the current employee, including any
                // that ConvertToTagTrans created above.
                ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);

            }
            catch (Exception ex)
            {
                ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finishes a receive: rows whose bins were never reported are zeroed and counted as
        /// failures, reported bins get a receipt date, reported positive rows are saved with
        /// retries, failures are alerted, and serial records are merged. The finally block always
        /// undoes the setup of CompleteTransfers and reloads.
        /// </summary>
        private void receiveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Dictionary<XferDisplayObject, Exception> failures = new Dictionary<XferDisplayObject, Exception>();
                ATRLiteManager.Logger.InfoFormat("Receive completed");
                var selectedItems = xferBindingSource.DataSource as List<XferDisplayObject>;
                // For example, with rows into bins A and B and only A reported, each positive B
                // row is logged, zeroed and entered as a failure with a null exception, which the
                // alert later shows as failed during the receive process.
                foreach (var item in selectedItems.Where(x => x.XferRequest != null && x.TsfQuantity > 0
                    && !_reportedReceives.Contains(x.CribBinTo)))
                {
                    if (!failures.ContainsKey(item)) failures.Add(item, null);

                    ATRLiteManager.Logger.InfoFormat("Zeroing out Transfer into cribbin {0} unreported", item.CribBinTo);
                    LogRecdQtyChanging(item.XferRequest, item.XferRequest.TsfQuantity, 0);
                    item.XferRequest.TsfQuantity = 0;
                }


                // Every reported bin gets its receipt date, including bins whose report was a
                // failure.
                foreach (var b in _reportedReceives)
                {
                    var station = ATR.Data.STATION.Get(b);
                    if (station != null)
                    {
                        station.DateLastReceipt = LocalDateTimeHelper.CurrentTime;
                        station.Save();
                    }
                }
                Exception exError = null;
                // A row is saved only if it still has quantity and its bin was reported, so rows
                // zeroed by a failed report, the lot test or the unreported pass drop out here.
                foreach (var item in selectedItems.Where(t => t.XferRequest != null))
                {
                    if (item.TsfQuantity > 0 && _reportedReceives.Contains(item.CribBinTo))
                    {
                        // At most retryAttempts + 1, that is 3, attempts per row, with a new
                        // manager each time. A manager that fails validation is not an exception:
                        // the warning is shown, there is no retry, and the row is not added to
                        // failures.
                        int retry = 0;
                        int retryAttempts = 2;
                        bool failure;

                        while (true)
                        {
                            failure = false;
                            try
                            {
                                var manager = TransferManager.Create();
                                manager.AddTransfer(item.XferRequest);
                                if (manager.IsValid)
                                {
                                    manager.Save();
                                }
                                else
                                {
                                    ATRLiteManager.Global.OnWarningOrError(manager);
                                }
                            }
                            catch (Exception transferEx)
                            {
                                failure = true;
                                ATRLiteManager.Logger.Error("Error saving transfer: " + transferEx.Message, transferEx);
                                // exError is shared across rows, but it is set in the same attempt
                                // whose failure ends the loop, so the failure entry holds this
                                // row's last exception.
                                exError = transferEx;
                            }

                            if (!failure)
                                break;
                            else if (retry >= retryAttempts)
                                break;

                            retry++;
                            ATRLiteManager.Logger.Info($"Automatically retrying Receive of Transfer #{item.XferRequest.Counter} (attempt {retry}) ");
                        }
                        if (failure)
                        {
                            // Cannot collide with entries from the first loop, which covers only
                            // rows whose bins were not reported.
                            failures.Add(item, exError);
                        }
                    }
                }


                // AlertOnFailedTransfers, compared ignoring case: "None" suppresses the message
                // box, "PromptAndEmail" also sends the email, and any other value shows only the
                // message.
                if (failures.Any())
                {
                    bool showError = !BOL.Properties.Settings.Default.AlertOnFailedTransfers.Equals("None", StringComparison.InvariantCultureIgnoreCase);
                    if (BOL.Properties.Settings.Default.AlertOnFailedTransfers.Equals("PromptAndEmail", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            System.Text.StringBuilder emailBody = new System.Text.StringBuilder();
                            emailBody.AppendLine($"{failures.Count()} transfer(s) failed:");
                            foreach (var pair in failures)
                            {
                                string messageText = string.Empty;
                                if (pair.Value == null)
                                {
                                    messageText = "Failed during receive process, see log file for details...";
                                }
                                else if (pair.Value is Csla.DataPortalException)
                                {
                                    var de = pair.Value as Csla.DataPortalException;
                                    var ex = de.BusinessException != null ? de.BusinessException : de;
                                    if (ex.InnerException != null)
                                    {
                                        messageText = ex.Message + " - Details: " + ex.InnerException.Message;
                                    }
                                    else
                                    {
                                        messageText = ex.Message;
                                    }
                                }
                                else
                                {
                                    messageText = pair.Value.Message;
                                }
                                // Rows zeroed in the unreported pass show quantity 0 here, because
                                // they were zeroed before the alert was built.
                                emailBody.AppendLine($"Quantity {pair.Key.TsfQuantity} for Transfer #{pair.Key.XferRequest.Counter}" +
                                                     $" \"{pair.Key.ItemNumber} -" + " " + pair.Key.Description + $"\" to cribbin \"{pair.Key.CribBinTo}\" failed with error:\r\n" + messageText);
                            }
                            AgentSendMailCommand.SendCribAlertMessage(ATRLiteManager.Global.ClientCrib,
                                                                      ATRLiteManager.Global.CurrentEmployee,
                                                                      $"{failures.Count()} transfer(s) failed for Crib {ATRLiteManager.Global.ClientCrib}",
                                                                      emailBody.ToString());
                        }
                        catch (Exception emailEx)
                        {
                            // A failed email is only logged; the message box below is still shown.
                            ATRLiteManager.Logger.Error("Failed Transfer alert failed with error: " + emailEx.Message, emailEx);
                        }
                    }
                    if (showError)
                    {
                        ATRLiteManager.Global.OnErrorMessage(string.Format(ATRMessage._0_transfers_failed_to_close, failures.Count));
                    }

                }

                // Serials to merge: reported serialized rows with a positive quantity, plus every
                // row that has a local transaction, in each case only when the row has a serial
                // ID.
                var xfers2FixSerials = new List<string>(selectedItems.Where(tr => ((tr.XferRequest != null && tr.TsfQuantity > 0 && _reportedReceives.Contains(tr.CribBinTo) && tr.XferRequest.Serialized) || tr.LocalTrans != null)
                                                                                     && !string.IsNullOrEmpty(tr.SerialId)).Select(tr => tr.SerialId));

                if (xfers2FixSerials.Count > 0)
                {
                    new BOL.DataDownloader.SQLItemSerialMerger(xfers2FixSerials).DoMerge();
                }

            }
            catch (Exception ex)
            {
                ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
            }
            finally
            {

                // Runs even after an error. Refresh starts a fresh load on a new worker, the RFID
                // mode returns to normal, stations are fetched again on a thread-pool thread,
                // list-change events are turned back on, and the wait form and processing flag are
                // cleared.
                GlobalManager.ReceiveReporter -= new ReceiveReporter(GlobalManager_ReceiveReporter);
                Refresh();
                _rfidXferMode = 0;
                ThreadPool.QueueUserWorkItem(_ =>
                {
                   BOL.DataDownloader.GetStations();
                });
                var ds = gridControl1.DataSource as BindingSource;
                if (ds != null)
                {
                    ds.RaiseListChangedEvents = true;
                }
                SplashScreenManager.CloseDefaultWaitForm();
                TransfersProcessing = false;
            }
        }


        #region IPortAdminVisitor Members

        /// <summary>
        /// The four visitor callbacks are left empty, so switch, tag-list and status events from
        /// port machines in admin state have no effect on this screen.
        /// </summary>
        public void InsideSwitched(SwitchState state)
        {
        }

        public void OutsideSwitched(SwitchState state)
        {
        }

        public void TagListChanged(IRFIDTagReader reader, List<RFIDTagInfo> tags)
        {
        }

        public void AddStatusMessage(string msg)
        {
        }

        #endregion

        /// <summary>
        /// Handed back to the port machines when this screen is disposed.
        /// </summary>
        public ATR.Hardware.MachineSpecificBL.IPortAdminVisitor PreviousVisitor { get; set; }

        /// <summary>
        /// Each press raises the RFID mode by one; only the first press reloads with outgoing
        /// transfers alone, and later presses keep the current rows. It then starts an RFID passive
        /// issue with a progress-bar scan, and m_EndRfidXfer handles the result. Open and RFID
        /// buttons stay disabled and receive reads "Confirm" until then.
        /// </summary>
        private void rfidXferButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            openButton.Enabled = false;
            rfidXferButton.Enabled = false;
            receiveButton.Caption = "Confirm";
            UIController.Global.SetLogoutEnabled(false);
            _rfidXferMode++;
            if (_rfidXferMode == 1)
            {
                GetData(false, true);
            }
            UIController.Global.BeginPassiveIssue(true, true,
                (mgr, timeout, message) =>
            UIController.Global.ScanWithProgressBar(mgr, timeout, message),
            m_EndRfidXfer);
        }

        /// <summary>
        /// Shows an indefinite progress bar with the open message when the door reports Closed and
        /// the unlock message for any other state.
        /// </summary>
        private void GlobalManager_DoorSwitch(SwitchState obj)
        {
            ProgressBarForm.ShowIndefinite(obj == SwitchState.Closed ? UiUtilities.CabinetOpenMessage() : UiUtilities.CabinetUnlockMessage());
        }

        /// <summary>
        /// Turns the tags seen in an RFID passive issue into grid rows. A positive issue quantity
        /// is treated as a tag leaving and a negative one as a tag coming back. Serialized tags are
        /// matched to shown rows (from the second press on) or to open transfers; those that do not
        /// match become local return transactions or new one-unit builders. Transfers in this
        /// client's cribs are saved at once. Each tag's local status is then written to the cache.
        /// </summary>
        void m_EndRfidXfer(ValviVik.ATR.BOL.PassiveIssueManager mgr)
        {
            if (UIController.Global._showingIndefinite)
            {
                ProgressBarForm.StopIndefinite();
                UIController.Global._showingIndefinite = false;
            }
            // Both directions are queried once up front so a tag added after the scan-out can
            // match any transfer the user may handle.
            var filter = GetTransferFilter(true, true);
            var transfers = TransferRequestList.GetList(filter.GetFilterString(), "COUNTER", filter.Parameters);
            var xferDisplays = xferBindingSource.DataSource as List<XferDisplayObject>;
            var updatedDisplays = new List<XferDisplayObject>();
            foreach (var obj in mgr.Issues)
            {
                // When the local cache has no entry but the database status view does, a cache
                // entry is created and filled from it.
                var local = LocalRFID.GlobalCache.ReadCache(obj.OtherId);
                var tag = RFID.GetFirst("RFID = {0}", "", obj.OtherId);
                // Issues whose id has no RFID record are skipped entirely, including the status
                // write.
                if (tag != null)
                {
                    if (local == null)
                    {
                        var fromDB = VRFIDSTATUS.GetFirst("RFID = {0}", "", obj.OtherId);
                        if (fromDB != null)
                        {
                            local = LocalRFID.GlobalCache.AddNew(obj.OtherId);
                            DBLocalMerger.CopyRfidProperties(local, fromDB, null);
                        }
                    }
                    LocalRFID.RFIDStatus newStatus = LocalRFID.RFIDStatus.None;
                    // Try to find this item as an existing xfer.
                    XferDisplayObject foundDisplay = null;
                    // Tags with no serial and either no bin or a non-serialized bin only get a
                    // status: quantity 2 gives Removed, while -1 and also 0 give Returned, since
                    // only positive counts as removed.
                    if (string.IsNullOrEmpty(tag.SerialID) && (string.IsNullOrEmpty(tag.CribBin) || tag.BinObject.IsSerialized == false))
                    {
                        // Remove quantity. Just a box tag. Do nothing else.
                        newStatus = obj.Quantity > 0 ? LocalRFID.RFIDStatus.Removed : LocalRFID.RFIDStatus.Returned;
                    }
                    else
                    {
                        // Shown rows are searched only from the second press on; on the first
                        // press every serialized tag goes to the "added after scan-out" branch.
                        if (_rfidXferMode > 1)
                        {
                            if (tag.TagType == RFID.TagTypes.SerializedItem || tag.BinObject != null && tag.BinObject.IsSerialized)
                            {
                                // Serial to match: the tag's own, otherwise the first serial
                                // recorded on its bin, otherwise empty.
                                var uId = !string.IsNullOrEmpty(tag.SerialID) ? tag.SerialID : tag.BinObject != null && tag.BinObject.SerialIDCollection.Count > 0 ? tag.BinObject.SerialIDCollection[0].SerialID : string.Empty;
                                foundDisplay = xferDisplays.FirstOrDefault(t => string.Equals(t.SerialId, uId, StringComparison.InvariantCultureIgnoreCase));
                            }
                        }
                        if (foundDisplay != null)
                        {
                            // The matched row leaves the shown list, so it reappears only if added
                            // to updatedDisplays; with an issue quantity of 0 it is dropped and
                            // its status stays None.
                            xferDisplays.Remove(foundDisplay);
                            if (obj.Quantity > 0)
                            {
                                newStatus = LocalRFID.RFIDStatus.Removed;
                                // Outgoing. Process Transfer Immediately.
                                if (foundDisplay.Builder == null && foundDisplay.XferRequest != null &&
                                    BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(foundDisplay.XferRequest.CribFrom))
                                {
                                    // An outgoing request from this client's crib is saved at once
                                    // with zero received quantity and the TagIssue flag, and its
                                    // row leaves the grid; a builder row is deleted through its
                                    // builder and then saved; anything else stays on the grid.
                                    foundDisplay.XferRequest.TsfQuantity = 0;
                                    foundDisplay.XferRequest.Flags = TransferFlags.TagIssue;
                                    var mgr1 = TransferManager.Create();
                                    mgr1.AddTransfer(foundDisplay.XferRequest);
                                    var foundItem = mgr1.Save();
                                }
                                else if (foundDisplay.Builder != null)
                                {
                                    foundDisplay.Builder.Delete();
                                    foundDisplay.SaveBuilder();
                                }
                                else
                                {
                                    updatedDisplays.Add(foundDisplay);
                                }
                            }
                            else if (obj.Quantity < 0)
                            {
                                // A returning tag: a row's pending local transaction with non-zero
                                // mode is withdrawn; otherwise an incoming request into this
                                // client's crib is saved at once with zero quantity and TagIssue;
                                // anything else stays on the grid.
                                newStatus = LocalRFID.RFIDStatus.Returned;
                                if (foundDisplay.LocalTrans != null && foundDisplay.LocalTrans.Mode != 0)
                                {
                                    ATRLiteManager.Global.RemovePendingTransaction(foundDisplay.LocalTrans);
                                }
                                // Incoming Transfer. Process Transfer Immediately.
                                else if (foundDisplay.XferRequest != null &&
                                    BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(foundDisplay.XferRequest.CribTo))
                                {
                                    foundDisplay.XferRequest.TsfQuantity = 0;
                                    foundDisplay.XferRequest.Flags = TransferFlags.TagIssue;
                                    var mgr1 = TransferManager.Create();
                                    mgr1.AddTransfer(foundDisplay.XferRequest);
                                    var foundItem = mgr1.Save();
                                }
                                else
                                {
                                    updatedDisplays.Add(foundDisplay);
                                }
                            }


                        }
                        else // This is a tag added after scan-out.
                        {
                            // For tags not on the grid, the serial is looked up among the
                            // transfers queried at the start.
                            if (tag.TagType == RFID.TagTypes.SerializedItem || tag.BinObject != null && tag.BinObject.IsSerialized)
                            {
                                var uId = !string.IsNullOrEmpty(tag.SerialID) ? tag.SerialID : tag.BinObject != null && tag.BinObject.SerialIDCollection.Count > 0 ? tag.BinObject.SerialIDCollection[0].SerialID : string.Empty;
                                var found = transfers.FirstOrDefault(t => string.Equals(t.SerialId, uId, StringComparison.InvariantCultureIgnoreCase));
                                if (found != null)
                                {
                                    foundDisplay = new XferDisplayObject(found);
                                }
                            }
                            if (foundDisplay != null)
                            {
                                foundDisplay.LocalRfid = local;
                                foundDisplay.BigRfid = tag;
                                // Kick off quantities. This could be an update.
                                updatedDisplays.Add(foundDisplay);
                                // A tag leaving for a transfer into this client's crib adds one to
                                // the row's quantity and is marked Removed.
                                if (obj.Quantity > 0 && foundDisplay.XferRequest != null)
                                {
                                    if (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(foundDisplay.XferRequest.CribTo))
                                    {
                                        // Found item is transfering into the crib. Mark it as new return.
                                        foundDisplay.TsfQuantity++;
                                        newStatus = LocalRFID.RFIDStatus.Removed;
                                    }
                                }
                                if (obj.Quantity < 0 && foundDisplay.XferRequest != null)
                                {
                                    if (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s)).Contains(foundDisplay.XferRequest.CribFrom))
                                    {
                                        newStatus = LocalRFID.RFIDStatus.Returned;
                                        // A tag coming back for a pending transfer out of this
                                        // client's crib sets the row to its full quantity and
                                        // replaces its flags with TransferFlags.Unknown5.
                                        if (foundDisplay.XferRequest.TransferStatus == TransferStatuses.Pending)
                                        {
                                            foundDisplay.XferRequest.TsfQuantity = foundDisplay.XferRequest.Quantity;
                                            foundDisplay.XferRequest.Flags = TransferFlags.Unknown5;
                                        }
                                    }
                                }
                            }
                            else if (obj.Quantity > 0)
                            {
                                // A removed tag that matches no transfer becomes a local return
                                // transaction row when CreateLocalTrans finds the pending
                                // transaction.
                                newStatus = LocalRFID.RFIDStatus.Removed;
                                var local_trans = CreateLocalTrans(ref local, tag, RFIDTransType.Return);
                                if (local_trans != null)
                                {
                                    foundDisplay = new XferDisplayObject(local_trans);
                                    foundDisplay.LocalRfid = local;
                                    foundDisplay.BigRfid = tag;
                                    updatedDisplays.Add(foundDisplay);
                                }
                            }
                            else
                            {
                                // Any other unmatched tag becomes a new builder for one unit from
                                // its serial's current bin with no target bin; the tooltip asks
                                // the user to pick one with New Bin.
                                newStatus = LocalRFID.RFIDStatus.Returned;
                                var item = tag.ItemSerialObject;
                                TransferBuilder newBldr = TransferBuilder.Create();
                                newBldr.CribBinFrom = item.CribBin;
                                newBldr.CribFrom = ATR.MachineManagement.Utilities.CribOf(item.CribBin);
                                newBldr.SerialId = item.SerialID;
                                newBldr.Quantity = 1;
                                newBldr.ItemNumber = item.ItemNumber;
                                foundDisplay = new XferDisplayObject(newBldr);
                                foundDisplay.LocalRfid = local;
                                foundDisplay.BigRfid = tag;
                                updatedDisplays.Add(foundDisplay);
                            }
                        }
                    }
                    // Write local RFID singular. Global System handles the rest.
                    if (local != null)
                    {
                        // The status change uses the current connection flag, and the cache's
                        // returned instance replaces local so later code sees the stored copy.
                        Exception ex = null;
                        bool connected = ATRLiteManager.Connected;
                        local.StatusChange(newStatus, ATRLiteManager.Global.CurrentEmployee, ATRLiteManager.Global.ClientCrib, null, LocalDateTimeHelper.CurrentTime, ref connected, out ex);
                        local = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(local);
                    }
                    // Keeps the row pointing at the cached RFID record rather than the copy it was
                    // built with.
                    if (foundDisplay != null)
                    {
                        foundDisplay.LocalRfid = local;
                    }
                }
            }
            // From the second press on, shown rows that no tag matched are kept after the scanned
            // rows; for example, with three rows shown and one matched and kept, the grid lists
            // that row first and then the other two. After the first press only scanned rows are
            // shown.
            if (_rfidXferMode > 1)
            {
                updatedDisplays.AddRange(xferDisplays);
            }
            // Rebinding clears the selection and re-enables the screen; the receive button is
            // enabled below so the user can confirm.
            SetDataSource(updatedDisplays);
            rfidXferButton.Enabled = true;
            receiveButton.Enabled = true;
            UIController.Global.SetLogoutEnabled(true);
        }

        /// <summary>
        /// Clears StopTransaction for the duration of the create call and then restores its
        /// previous value. The ref parameter receives the RFID record returned by the create call,
        /// and the result is the first in-progress pending transaction for this tag's RFIDNo, or
        /// null if there is none.
        /// </summary>
        private static AtrLiteTrans CreateLocalTrans(ref LocalRFID local, RFID rfid, RFIDTransType mode)
        {
            //Create the Trans with stoptransaction off
            bool prev = ATRLiteRFID.GlobalManager.StopTransaction;
            ATRLiteRFID.GlobalManager.StopTransaction = false;
            if (mode == RFIDTransType.Issue)
            {
                local = ATRLiteRFID.GlobalManager.CreateTagIssue(local, ATRLiteManager.Global.CurrentEmployee,
                    ATRLiteManager.Global.CurrentUser1, ATRLiteManager.Global.CurrentUser2,
                    ATRLiteManager.Global.CurrentUser3, ATRLiteManager.Global.CurrentUser4,
                    ATRLiteManager.Global.CurrentUser5, ATRLiteManager.Global.CurrentUser6);
            }
            else
            {
                local = ATRLiteRFID.GlobalManager.CreateTagReturn(local, ATRLiteManager.Global.CurrentEmployee, true);
            }
            ATRLiteRFID.GlobalManager.StopTransaction = prev;
            //find the local trans now
            return ATRLiteManager.Global.GetPendingTransactionsInProgress().Where(t => t.RFIDNo == rfid.RFIDNo).FirstOrDefault();
        }

        /// <summary>
        /// One grid row backed by a TransferRequest, a TransferBuilder or a local AtrLiteTrans.
        /// Display fields are copied when the row is built; TsfQuantity and CribBinTo instead read
        /// through to whichever backing object is set, so their behaviour depends on which of the
        /// three is non-null.
        /// </summary>
        public class XferDisplayObject
        {
            /// <summary>
            /// Builder rows leave CribBinFrom and BinQuantity null; their target bin comes from the
            /// builder through CribBinTo.
            /// </summary>
            public XferDisplayObject(TransferBuilder tr)
            {
                this.Quantity = tr.Quantity;
                this.CribTo = tr.CribTo;
                this.CribFrom = tr.CribFrom;
                this.Description = tr.Description1;
                this.SerialId = tr.SerialId;
                this.ItemNumber = tr.ItemNumber;
                this.Builder = tr;
            }

            public XferDisplayObject(TransferRequest tr)
            {
                this.Quantity = tr.Quantity;
                this.CribTo = tr.CribTo;
                this.CribBinFrom = tr.CribBinFrom;
                this.CribFrom = tr.CribFrom;
                this.BinQuantity = tr.BinQuantity;
                this.Description = tr.Description1;
                this.SerialId = tr.SerialId;
                this.ItemNumber = tr.ItemNumber;
                this.XferRequest = tr;
            }

            /// <summary>
            /// LocalTrans is assigned before SetTransValues because the CribTo calculation there
            /// reads CribBinTo, which reads LocalTrans.
            /// </summary>
            public XferDisplayObject(AtrLiteTrans trans)
            {
                this.LocalTrans = trans;
                SetTransValues(trans);
            }


            /// <summary>
            /// Mode 0 is treated as leaving from the transaction's bin, so the from fields are
            /// filled; for any other mode they are empty or 0, and CribBinTo reports the
            /// transaction's bin instead. BinQuantity is read for the transaction's bin in both
            /// cases.
            /// </summary>
            private void SetTransValues(AtrLiteTrans trans)
            {
                this.Quantity = trans.Quantity;
                this.CribBinFrom = trans.Mode == 0 ? trans.CribBin : String.Empty;
                this.CribTo = !string.IsNullOrEmpty(this.CribBinTo) ? ATR.MachineManagement.Utilities.CribOf(this.CribBinTo) : (int?)null;
                this.CribFrom = trans.Mode == 0 ? ATR.MachineManagement.Utilities.CribOf(trans.CribBin) : 0;
                this.BinQuantity = WORMapperBusinessBase<ATR.Data.STATION>.GetField<int?>("BinQuantity", trans.CribBin);
                this.Description = trans.Description1;
                this.SerialId = trans.SerialID;
                this.ItemNumber = trans.Item;
            }

            /// <summary>
            /// The setters are private, so only the constructors, SaveXfers, SaveBuilder and
            /// ConvertToTagTrans change which backing object a row has.
            /// </summary>
            public TransferRequest XferRequest { get; private set; }
            public AtrLiteTrans LocalTrans { get; private set; }
            public TransferBuilder Builder { get; private set; }

            public LocalRFID LocalRfid { get; set; }
            public RFID BigRfid { get; set; }

            /// <summary>
            /// Each transfer is saved alone, so one failure is reported without stopping the rest.
            /// Returned transfers replace rows matched by serial ID; one without a serial ID replaces
            /// the row just saved.
            /// </summary>
            public static void SaveXfers(List<CompleteTransfersScreen.XferDisplayObject> xfers)
            {
                foreach (var x in xfers)
                {
                    try
                    {
                        TransferManager mgr1 = TransferManager.Create();
                        mgr1.AddTransfer(x.XferRequest);
                        var xferResult = mgr1.Save();
                        foreach (var xfer in xferResult.TransferList)
                        {
                            // The serial comparison is ordinal and case-sensitive.
                            var foundItem = string.IsNullOrEmpty(xfer.SerialId) ? x : xfers.Where(xx => string.Equals(xx.SerialId, 
                                xfer.SerialId)).FirstOrDefault();
                            if (foundItem != null)
                            {
                                foundItem.XferRequest = xfer;
                            }
                        }
                    }
                    catch (Exception saveEx)
                    {
                        ATRLiteManager.Global.OnErrorMessage(saveEx.Message, true, saveEx);
                    }
                }
            }

            /// <summary>
            /// The builder is replaced by its saved instance. If saving created a transfer, the row
            /// also gets a request for it with received quantity 1, which makes the row visible to
            /// the request-based filters.
            /// </summary>
            public void SaveBuilder()
            {
                if (Builder != null)
                {
                    Builder = Builder.Save();
                    if (Builder.LastCreatedTransfer != null)
                    {
                        XferRequest = TransferRequest.Create(Builder.LastCreatedTransfer,
                            TransferFlags.Unknown5);
                        XferRequest.TsfQuantity = 1;
                    }
                }
            }

            /// <summary>
            /// Turns the row into a local RFID transaction. A builder row becomes an issue, a
            /// request row from one of MyCribs becomes an issue, and any other row a return. The
            /// builder and request are then cleared, so afterwards the row refers only to the local
            /// transaction.
            /// </summary>
            public void ConvertToTagTrans()
            {
                var local = LocalRfid;
                RFIDTransType mode = Builder != null ? RFIDTransType.Issue :
                    this.XferRequest != null ? (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s))
                         .Contains(XferRequest.CribFrom) ? RFIDTransType.Issue : RFIDTransType.Return) : RFIDTransType.Return;
                this.LocalTrans = CreateLocalTrans(ref local, BigRfid, mode);
                this.LocalRfid = local;
                Builder = null;
                XferRequest = null;
                this.SetTransValues(this.LocalTrans);
            }

            public int? Quantity { get; set; }

            /// <summary>
            /// Reads the request's received quantity, otherwise the local transaction's quantity
            /// (null counts as 0), otherwise 0. The setter only affects request rows, so assigning
            /// to a builder or local row changes nothing; selecting a builder row therefore leaves
            /// it showing 0.
            /// </summary>
            public int TsfQuantity
            {
                get
                {
                    if (XferRequest != null)
                    {
                        return XferRequest.TsfQuantity;
                    }
                    if (LocalTrans != null)
                    {
                        return LocalTrans.Quantity.GetValueOrDefault(0);
                    }
                    return 0;
                }
                set
                {
                    if (XferRequest != null)
                        XferRequest.TsfQuantity = value;
                }
            }

            /// <summary>
            /// Request first, then local transactions with non-zero mode, then builder; an empty
            /// string when none applies, including a mode-0 local transaction without a builder.
            /// </summary>
            public string CribBinTo
            {
                get
                {
                    if (XferRequest != null)
                    {
                        return XferRequest.CribBinTo;
                    }
                    if (LocalTrans != null)
                    {
                        if(LocalTrans.Mode != 0)
                        {
                            return LocalTrans.CribBin;
                        }
                    }
                    if(Builder != null)
                    {
                        return Builder.CribBinTo;
                    }
                    return string.Empty;
                }
                // The setter checks the request first, then the builder, then the local
                // transaction, and a local transaction only takes the value when its mode is
                // non-zero.
                set
                {
                    if (XferRequest != null)
                        XferRequest.CribBinTo = value;
                    else if (Builder != null)
                        Builder.CribBinTo = value;
                    else if(LocalTrans != null)
                    {
                        if (LocalTrans.Mode != 0)
                        {
                            LocalTrans.CribBin = value;
                        }
                    }
                }
            }

            public int? CribFrom { get; set; }
            public int? CribTo { get; set; }
            public string CribBinFrom { get; set; }
            public int? BinQuantity { get; set; }
            public string Description { get; set; }
            public string SerialId { get; set; }
            public string ItemNumber { get; set; }

            /// <summary>
            /// Gives the same preferred description that the unbound grid column shows, or empty
            /// without an item number.
            /// </summary>
            public string AltDescription()
            {
                if (!string.IsNullOrEmpty(ItemNumber))
                {
                    return AltDescriptionHelper.GetPreferredDescription(ItemNumber);
                }
                return string.Empty;
            }

            /// <summary>
            /// True when at least one backing object exists and reports itself savable; with all
            /// three absent or unsavable it is false. For example, a savable builder with no
            /// request or local transaction gives true.
            /// </summary>
            public bool IsSavable()
            {
                return (Builder == null || Builder.IsSavable == false) && (XferRequest == null || XferRequest.IsSavable == false) 
                    && (LocalTrans == null || LocalTrans.IsSavable == false) ? false : true;
            }

            /// <summary>
            /// Orange for local transactions. Builder and request rows from one of MyCribs are red
            /// when the target crib is 0 and blue otherwise; rows from other cribs are green.
            /// </summary>
            public Color GetColor()
            {
                if (LocalTrans != null)
                {
                    return Color.Orange;
                }
                if (Builder != null)
                {
                    if (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s))
                           .Contains(Builder.CribFrom))
                    {
                        if (Builder.CribTo == 0)
                        {
                            return Color.Red;
                        }
                        return Color.Blue;
                    }
                    return Color.Green;
                }               
                if (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s))
                    .Contains(XferRequest.CribFrom))
                {
                    if (XferRequest.CribTo == 0)
                    {
                        return Color.Red;
                    }
                    return Color.Blue;
                }
                return Color.Green;
            }

            /// <summary>
            /// Describes what confirming will do, by row kind: a builder asks for a bin or warns of
            /// an issue when it has none, a request from one of MyCribs is initiated, other
            /// requests are completed, and a local transaction names its mode.
            /// </summary>
            public string GetTooltipText()
            {
                string tooltip = string.Empty;
                if (Builder != null)
                {
                    if (string.IsNullOrEmpty(CribBinTo))
                    {
                        tooltip = string.Format("Press the 'New Bin' button to supply a bin to transfer to.\r\nOtherwise, an issue transaction will be created on confirmation for\r\n{0}", this);
                    }
                    else
                    {
                        tooltip = string.Format("An outgoing transfer will be opened and initiated for\r\n{0}", this);
                    }
                }
                else if (XferRequest != null)
                {
                    if (BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(s => int.Parse(s))
                               .Contains(XferRequest.CribFrom))
                    {
                        tooltip = string.Format("The open outgoing transfer will be initiated for\r\n{0}", this);
                    }
                    else
                    {
                        tooltip = string.Format("The incoming transfer will be completed for\r\n{0}", this);
                    }
                }
                else if (LocalTrans != null)
                {
                    tooltip = string.Format("A(n) {0} transaction will be created for\r\n{1}", LocalTrans.ModeDesc, this);
                }
                return tooltip;
            }

            /// <summary>
            /// Used inside the tooltip texts to identify the row by serial, item and description.
            /// </summary>
            public override string ToString()
            {
                return string.Format("Serial Id {0}\r\n{1} - {2}", SerialId, ItemNumber, Description);
            }
        }
    }
}
