/*
 * A touch-oriented user control that lists bins (STATION rows) in a DevExpress master-detail grid
 * and lets an operator adjust quantities or cycle-count them, in a mode fixed at construction.
 * GetData loads items and stations on a BackgroundWorker, joins each station to its item, filters
 * by crib permission and by the serialized toggle, and hands every grid change back to the UI
 * thread through the captured SynchronizationContext. Serialized bins expand into
 * SerialIDDisplayObject rows cached per CribBin in _childLists; in Count mode each list wraps a
 * count object whose ticked rows CountSelectedSerials saves. Barcode scans select a bin or count a
 * whole drawer, and after a save a SQLStationMerger runs for the touched bins before GetData
 * reloads. Machine polling is stopped in the constructor and restarted when the control is
 * disposed.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls;
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.ATR.Controls
{
    public partial class AdjustCountScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar
    {
        /// <summary>
        /// Station handed over through UIController.Global._tempIssueObject; the constructor uses
        /// its CribBin as the bin to focus when no bin was passed in.
        /// </summary>
        Data.STATION _initalRecord;
        /// <summary>
        /// Station of the focused row, or the station owning the last clicked serial row; most
        /// button handlers return early while it is null, and GetData refocuses it after every
        /// reload.
        /// </summary>
        private Data.STATION _selectedItem;
        /// <summary>
        /// Every station from the last load, not yet filtered by crib permission or by the
        /// serialized toggle; ToggleSerialized and CountSelectedSerials apply those filters again
        /// each time. In Count mode with showCountedButton down it holds only bins that have an
        /// ItemInventory row.
        /// </summary>
        private IList<Data.STATION> _stationList;
        /// <summary>
        /// Cribs the user may adjust or count in, computed on the first load for this instance's
        /// mode and reused after that; it stays null until the first worker run reaches that point.
        /// </summary>
        private List<int> cribsAllowed;
        /// <summary>
        /// Captured when the control is constructed, so Send calls made from worker or thread-pool
        /// threads run their delegates on the thread that built the control and block until those
        /// delegates finish.
        /// </summary>
        private SynchronizationContext _context = SynchronizationContext.Current;
        private UIController.States _myState;
        /// <summary>
        /// Set once CountSelectedSerials saves; while it is false, reloads and disposal take
        /// auto-created count records out of cycle counting.
        /// </summary>
        private bool _counted = false;
         /// <summary>
         /// Items keyed by ItemNumber for the unbound columns; when two items share a number, the
         /// one read last wins.
         /// </summary>
         private Dictionary<string, Inventry> _allItems;
         /// <summary>
         /// Lets the next row click call ClickStation directly; it is cleared after that click and
         /// set again when the serialized toggle changes.
         /// </summary>
         private bool _initialize = true;
         /// <summary>
         /// Static, so one flag is shared by every instance and every status setter; it is reset
         /// before each status dialog and read after the dialog closes.
         /// </summary>
         private static bool _bStatusSetterPropertyChanged = false;
         /// <summary>
         /// Relative path, so the layout file is read and written in the process's current
         /// directory.
         /// </summary>
         internal static readonly string layoutFile = "AdjustCountScreenLayout.xml";
         /// <summary>
         /// Last clicked serial row in the detail view; EnableButtons and ClickStation clear it.
         /// </summary>
         private SerialIDDisplayObject _selectedSerial;
         /// <summary>
         /// True while the grid shows serial search results with gridView2 as its main view;
         /// ClearSearch uses it to put the station view back.
         /// </summary>
         private bool _searchedBySerial = false;
         /// <summary>
         /// When true, scale bins (CribBin containing "-S0") get coloured rows and a performance
         /// tooltip.
         /// </summary>
         private bool _DoWeightAnalysis;
        /// <summary>
        /// Target state for the expand-all button, applied to every row by MasterDetailStuff.
        /// </summary>
        private bool _expanded;

        /// <summary>
        /// state picks Adjust or Count mode; cribBinToSelect names a bin to focus after the first
        /// load, and an empty string means no preselection.
        /// </summary>
        public AdjustCountScreen(UIController.States state , string cribBinToSelect)
        {
            _binToSelect = cribBinToSelect;
            // Polling stays off for as long as this screen exists; the Disposed handler added
            // below turns it back on.
            ValviVik.ATR.Hardware.MachineManager.GlobalManager.StopConstantPolling();
            InitializeComponent();
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }

            UIController.Global.ConfigureToolTip(toolTipController1);

            gridView1.Appearance.Row.Font = ValviVik.ATR.BOL.Properties.Settings.Default.ListFont;
            UIController.Global.CustomizeBinColumns(gridView1, true);
            // A missing layout file leaves the designer columns; a file that fails to restore is
            // ignored by the empty catch.
            if (System.IO.File.Exists(layoutFile))
            {
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch { }
            }
            UIController.Global.CustomizeColumns(gridColumn9);
            ClearSearch();
            // Unless layouts are locked down, every layout change rewrites the file, so column
            // moves and sizes carry over to the next time the screen opens.
            if(!ATRLiteOptions.LockDownColumnLayouts())
                gridView1.Layout += (s, e) => { gridView1.SaveLayoutToXml(layoutFile); };
            UIController.Global.UseTimeout = false;
            // ForceInitialize builds the views before GetData reads gridView1's TopRowIndex and
            // row handles.
            gridControl1.DataSource = stationBindingSource;
            gridControl1.ForceInitialize();
            Disposed += (o, e) => ValviVik.ATR.Hardware.MachineManager.GlobalManager.StartConstantPolling();
            Disposed += AdjustCountScreen_Disposed;

            itemInfoButton.Visibility = ValviVik.ATR.BOL.Properties.Settings.Default.AllowItemInfo ? BarItemVisibility.Always : BarItemVisibility.Never;

            // itemInfoButton_ItemClick stores the current serial or station here before it
            // switches screens, so a station found here is focused again when no bin was passed to
            // the constructor.
            _initalRecord = UIController.Global._tempIssueObject as Data.STATION;
            if (_initalRecord != null && string.IsNullOrEmpty(_binToSelect))
            {
                _binToSelect = _initalRecord.CribBin;
            }

            // GetData only starts the background load and returns, so the mode-specific button
            // setup below runs while the data is still loading.
            GetData();
            _myState = state;
            // Adjust mode hides the counted column and both count buttons; Count mode keeps them
            // and hides the adjust button.
            if (_myState == UIController.States.Adjust)
            {
                gridColumn13.Visible = false;
                countedButton.Visibility = BarItemVisibility.Never;
                showCountedButton.Visibility = BarItemVisibility.Never;
                this.Text = CommonResources.ATRMessage.Adjust_Mode;
            }
            else
            {
                gridColumn13.Visible = true;
                adjustButton.Visibility = BarItemVisibility.Never;
                this.Text = CommonResources.ATRMessage.Count_Mode;
            }
            // With no port, passive issue mode and a door that is already open, a passive issue
            // session starts at once and without its dialog.
            if (!ATR.Hardware.MachineManager.GlobalManager.HavePort() && ATR.Hardware.MachineManager.GlobalManager.IssueMode == IssueMode.Passive
                && ATR.Hardware.MachineManager.GlobalManager.IsDoorOpen())
            {
                BeginPassiveIssue(true);
            }
        }


        /// <summary>
        /// Reloads the data as well as repainting; ShowChangeStatusDialog calls it after saving a
        /// status change.
        /// </summary>
        public override void Refresh()
    {
            GetData();
            base.Refresh();
    }

        /// <summary>
        /// Only lists that carry a count object flagged AutoCreatedRecord are touched, so
        /// Adjust-mode lists built from plain serial collections are skipped.
        /// </summary>
        void AdjustCountScreen_Disposed(object sender, EventArgs e)
        {
            //clear out unused serial tranactions/serials
            if (_myState == UIController.States.Count && !_counted && _childLists != null && _childLists.Count > 0)
            {
                foreach (var childList in _childLists)
                {
                    if (childList.Value.SerialCountObject != null && childList.Value.SerialCountObject.AutoCreatedRecord)
                        childList.Value.SerialCountObject.RemoveFromCycleCounting();
                }
            }
        }

        /// <summary>
        /// Opens in the given mode with no bin preselected.
        /// </summary>
        public AdjustCountScreen(UIController.States state)
            : this(state, string.Empty)
        {
           
        }

        /// <summary>
        /// Parameterless form opens in Adjust mode.
        /// </summary>
        public AdjustCountScreen() : this(UIController.States.Adjust)
        {
        }

        public override string Text
        {
            get { return base.Text; }
            set 	{ base.Text = value; }
        }

       
        /// <summary>
        /// Reloads the grid. It sets the wait cursor and checks machine capabilities on the calling
        /// thread, works out which bin to keep focused, drops the cached child lists, and then does
        /// the loading, filtering, rebinding and refocusing on a BackgroundWorker. Grid and button
        /// changes inside the worker go through _context.Send, and the finally block restores the
        /// cursor and ends the loading routine even when loading fails.
        /// </summary>
        void GetData()
        {
            _context.Send(s =>
            {
                ((AdjustCountScreen)s).Cursor = Cursors.WaitCursor;
            }, this);

            UIController.Global.LoadingRoutineStart();

            // These checks can only hide a button, never show it again, because each one requires
            // the button to be visible already.
            if (homeAllMotorsButton.Visibility == BarItemVisibility.Always && !ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType("IHomeMotors"))
                homeAllMotorsButton.Visibility = BarItemVisibility.Never;

            if (showWeightAnalysisButton.Visibility == BarItemVisibility.Always && !ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType("IAnalyzeScalePerformance"))
                showWeightAnalysisButton.Visibility = BarItemVisibility.Never;

            // Zeroing all scales depends on the same IAnalyzeScalePerformance capability as weight
            // analysis.
            if (zeroAllScalesButton.Visibility == BarItemVisibility.Always && !ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType("IAnalyzeScalePerformance"))
                zeroAllScalesButton.Visibility = BarItemVisibility.Never;

            // The constructor's bin is used once and then cleared, and a current selection takes
            // priority. Example: opened with "A-1-01" and nothing selected, the first load focuses
            // A-1-01; later reloads use _selectedItem.CribBin instead.
            string currentCb = _binToSelect;
            _binToSelect = string.Empty;
            if (_selectedItem != null)
                currentCb = _selectedItem.CribBin;
            // Saved so the scroll position can be restored after the grid is rebound.
            int prevTopRow = gridView1.TopRowIndex;
            // Child lists are rebuilt lazily by MasterRowGetChildList after a reload. Uncounted
            // auto-created count records are taken out of cycle counting before the lists are
            // dropped, and a fresh one is created on the next expand.
            if (_myState == UIController.States.Count && !_counted)
            {
                foreach (var childList in _childLists.Values)
                {
                    if (childList.SerialCountObject != null && childList.SerialCountObject.AutoCreatedRecord)
                        childList.SerialCountObject.RemoveFromCycleCounting();
                }
            }
            _childLists.Clear();
            var worker = new System.ComponentModel.BackgroundWorker();
            // Each GetData call creates its own worker and adds one more Disposed handler to
            // release it.
            Disposed += (o, ee) => worker.Dispose();
            worker.DoWork += (sender, args) =>
            {
                try
                {
                    ATRLiteManager.Logger.DebugFormat("AdjustCountScreen - OnLoad - worker {0}", worker.ToString());
                    // The dictionary is replaced as a whole on each load, and the unbound column
                    // handler reads it on the UI thread.
                    _allItems = new Dictionary<string, Inventry>();
                    foreach (var item in Data.Inventry.GetAll())
                    {
                        _allItems[item.ItemNumber] = item;
                    }
                    _stationList = Data.STATION.GetAll("CRIBBIN");
                    foreach (var station in _stationList)
                    {
                        // A station with no item, or with an item number missing from the
                        // dictionary, gets a null InventryObject.
                        station.InventryObject = string.IsNullOrEmpty(station.Item) || !_allItems.ContainsKey(station.Item) ? null : _allItems[station.Item];
                    }

                    // With showCountedButton down, only stations whose CribBin matches an
                    // ItemInventory row, ignoring case, are kept.
                    if (_myState == UIController.States.Count && showCountedButton.Down)
                    {
                        var itemInventories = CribMaster.Data.ItemInventory.GetReadOnlyList(_stationList.Select(s => s.CribBin), "iteminventory.CRIBBIN");
                        _stationList = new List<Data.STATION>(_stationList.Where(s => itemInventories.Any(itInv => string.Equals(itInv.CribBin, s.CribBin, StringComparison.InvariantCultureIgnoreCase))));
                    }

                    // The permission set follows the mode; since _myState changes only in the
                    // constructor, caching cribsAllowed per instance stays consistent with it.
                    var allowedPermission = _myState == UIController.States.Adjust ? UIController.adjustPermissions : UIController.countPermissions;
                    if (cribsAllowed == null)
                    {
                        cribsAllowed = PermissionChecker.CheckAllCribsPermissions(allowedPermission);
                    }
                    // This binding is a lazy Where over the loaded list; ToggleSerialized, called
                    // further down on the UI thread, replaces it with a materialized list.
                    _context.Send(s =>
                    {
                        ((AdjustCountScreen)s).stationBindingSource.DataSource = _stationList.Where(o => cribsAllowed.Contains(o.Crib)).Where(o => serialCountButton.Down ? o.IsSerialized : !o.IsSerialized);
                    }, this);



                    // The CribBin match is case-sensitive. If the bin is gone after the reload,
                    // _selectedItem becomes null; if two stations share it, SingleOrDefault throws
                    // and the catch below logs the failure.
                    if (!string.IsNullOrEmpty(currentCb))
                    {
                        _selectedItem = _stationList.Where(o => o.CribBin.Equals(currentCb)).SingleOrDefault();
                    }

                    _context.Send(s =>
                    {
                        var m = s as AdjustCountScreen;
                        // All selections are cleared first so that only the refocused station ends
                        // up highlighted.
                        foreach (int rowHandle in m.gridView1.GetSelectedRows())
                        {
                            m.gridView1.UnselectRow(rowHandle);
                        }
                        if ((m._selectedItem != null))
                        {

                            int rowToSelect = m.stationBindingSource.IndexOf(m._selectedItem);
                            int handleToSelect = m.gridView1.GetRowHandle(rowToSelect);
                            m.gridView1.FocusedRowHandle = handleToSelect;
                        }
                        // The serialized view is switched on when every station that has an item
                        // is serialized (including when no station has an item), and this line
                        // never switches it off. Example: three bins with items, all serialized,
                        // gives the serialized view; one non-serialized bin leaves the toggle as
                        // it was.
                        serialCountButton.Down = serialCountButton.Down || _stationList.Where( x=> !string.IsNullOrEmpty( x.Item)).All(st => st.IsSerialized);
                        // EnableButtons resets the button state and the serial selection,
                        // ToggleSerialized rebinds, and the top row is restored last because
                        // rebinding scrolls the grid.
                        m.EnableButtons();
                        m.ToggleSerialized();
                        m.gridView1.TopRowIndex = prevTopRow;
                    }, this);

                }
                catch (Exception ex)
                {
                    // Load failures are only logged, and the grid keeps whatever it showed before.
                    ATRLiteManager.Logger.Error("Adjust Count - Failed to Get Data - " + ex.Message, ex);
                }
                finally
                {
                    UIController.Global.LoadingRoutineDone();
                    _context.Send(s =>
                    {
                        ((AdjustCountScreen)s).Cursor = Cursors.Default;
                    }, this);
                }
            };
            worker.RunWorkerAsync();
        }

        private void MasterDetailStuff()
        {
            foreach (var count in Enumerable.Range(0, _stationList.Count))
            {
                gridView1.SetMasterRowExpanded(gridView1.GetRowHandle(count), _expanded);
            }
        }

        public UIController.States MyState
        {
            get { return _myState; }
        }

        /// <summary>
        /// Claims "B" scans (any case) when no list is bound or a bound station has exactly that
        /// CribBin, and always claims "-" scans; anything else is declined. Only bins in the
        /// current filtered binding count as matches.
        /// </summary>
        public bool QueryBarcode(string id, string barCode)
        {
            if (string.Equals(id, "B", StringComparison.CurrentCultureIgnoreCase))
            {
                return stationBindingSource.List == null || ((System.Collections.IList) stationBindingSource.List).Cast<Data.STATION>().
                    Count(s => string.Equals(s.CribBin, barCode)) > 0;
            }
            else if (string.Equals(id, "-"  ))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A "B" scan focuses the matching bound station and runs ClickStation. A "-" scan of the
        /// form D-x-y counts every permitted bin in that drawer, and only in Count mode.
        /// </summary>
        public void HandleBarcode(string id, string barCode)
        {
            if (string.Equals(id, "B", StringComparison.CurrentCultureIgnoreCase))
            {
                Data.STATION slot = ((System.Collections.IList)stationBindingSource.List).Cast<Data.STATION>().
                    Where(s => string.Equals(s.CribBin, barCode)).FirstOrDefault();
                if (slot != null)
                {
                    int rowToSelect = stationBindingSource.IndexOf(slot);
                    int handleToSelect = gridView1.GetRowHandle(rowToSelect);
                    // ClickStation is called directly so the buttons and tooltip update even when
                    // the scanned row was already focused.
                    gridView1.SelectRow(handleToSelect);
                    gridView1.FocusedRowHandle = handleToSelect;
                    ClickStation(handleToSelect);
                    return;
                }
            }
            else if (string.Equals(id, "-", StringComparison.CurrentCultureIgnoreCase))
            {
                // Example: "D-2-5" splits into D, 2 and 5, so the query pattern is "2-5-%" and the
                // empty-drawer message names drawer 2-5.
                string[] parts= barCode.Split('-');
                if (parts.Length == 3 && string.Equals(parts[0], "D", StringComparison.CurrentCultureIgnoreCase) && _myState == UIController.States.Count)
                {
                    System.Collections.Generic.List<string> binsToRefresh = new System.Collections.Generic.List<string>();
                    System.Collections.Generic.List<string> badSerials = new System.Collections.Generic.List<string>();
                    // A single transaction set holds the whole drawer and is saved once by
                    // CompleteCount.
                    var count = ATRCountTransactionSet.Create();
                    // The third part must parse as an integer, or Convert.ToInt32 throws before
                    // any count is built.
                    int drawerNumber = Convert.ToInt32(parts[2]);
                    string criteria = string.Format("{0}-{1}-%", parts[1], parts[2]);
                    // The LIKE query reads from the database, not from the grid, so bins hidden by
                    // the serialized filter are still counted; bins in cribs without count rights
                    // are skipped.
                    var stations = CribMaster.Data.STATION.GetList("CRIBBIN LIKE {0}", "", criteria).Where(s => cribsAllowed != null && cribsAllowed.Contains(s.Crib)).ToList();
                    if (stations.Count == 0)
                    {
                        UIController.Global.UserInteractionRequest(string.Format("No bins to count in drawer {0}-{1}", parts[1], parts[2]), "", MessageBoxButtons.OK);
                        return;
                    }
                    foreach (var station in stations)
                    {
                        binsToRefresh.Add(station.CribBin);
                        // A serialized bin contributes one transaction per serial and no bin-level
                        // transaction; continue skips the bin transaction added below.
                        if (station.IsSerialized)
                        {
                            foreach (ItemSerial iss in station.SerialIDCollection)
                            {
                                bool okToAdd = true;
                                var atrCount = ATRCountTransaction.Create(iss);
                                // An Outstanding serial needs the operator's confirmation: Yes
                                // adds it as a forced return and No leaves it out. Any other
                                // status except InCrib is reported and still added, and InCrib
                                // serials are added without a prompt.
                                if (iss.Status == (int)GaugeStatuses.Outstanding)
                                {
                                    okToAdd = UIController.Global.UserInteractionRequest( string.Format("{0} [{1}] - {2}", CommonResources.ATRMessage.Confirm_Status_Mismatch, iss.SerialID, iss.Description1), "", MessageBoxButtons.YesNo) == DialogResult.Yes;
                                    atrCount.ForceReturn = okToAdd;
                                }
                                else if (iss.Status != (int)GaugeStatuses.InCrib)
                                {
                                    UIController.Global.UserInteractionRequest(string.Format(CommonResources.ATRMessage.BinwllCountwithDSCRP, iss.SerialID, iss.Description1, iss.Station.CribBin, iss.SerialStatusDescription), string.Empty,
                                                                        MessageBoxButtons.OK);
                                    okToAdd = true;
                                }

                                if (okToAdd)
                                {
                                    badSerials.Add(iss.SerialID);
                                    count.ATRCountTransactionList.Add(atrCount);
                                }
                            }
                            continue;
                        }
                        // A non-serialized bin is counted with one transaction by CribBin.
                        count.ATRCountTransactionList.Add(ATRCountTransaction.Create(station.CribBin));
                    }

                    // The count is saved and its result shown on the current thread before the
                    // refresh is queued.
                    CompleteCount(count);

                    
                    // Merging the drawer's bins and reloading run on a thread-pool thread so the
                    // scanner handler returns right away.
                    System.Threading.ThreadPool.QueueUserWorkItem(state =>
                    {
                        DataDownloader.SQLStationMerger worker = new DataDownloader.SQLStationMerger(binsToRefresh);
                        if (worker.Mergable)
                            worker.DoMerge();
                        this.OnLoad(null);
                    }, null);

                   
                }
            }
        }

        /// <summary>
        /// Homes each machine whose hardware interface implements IHomeMotors, one after another,
        /// on the UI thread.
        /// </summary>
        private void homeAllMotorsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (IMachine machine in MachineManager.GlobalManager.Machines)
            {

                if (machine.HardwareInterface is IHomeMotors)
                {
                     ((IHomeMotors)machine.HardwareInterface).HomeAllMotors();
                }

               

            }

            
        }

        private void openAllLockersButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ATR.Hardware.MachineManager.GlobalManager.OpenAllLockers();
        }

        /// <summary>
        /// In passive mode, or when a port is present, the button starts a passive session (no
        /// port) or unlocks the door (port), and no bin needs to be selected. Otherwise the focused
        /// bin is issued with both numeric arguments set to 0.
        /// </summary>
        private void openButton_ItemClick(object sender, ItemClickEventArgs e)
        {

            _selectedItem = gridView1.GetRow(gridView1.FocusedRowHandle) as Data.STATION;
            if (ATR.Hardware.MachineManager.GlobalManager.IssueMode == IssueMode.Passive || ATR.Hardware.MachineManager.GlobalManager.HavePort() )
            {
                if (!ATR.Hardware.MachineManager.GlobalManager.HavePort())
                    BeginPassiveIssue();
                else
                    ATR.Hardware.MachineManager.GlobalManager.UnlockDoor();
                return;
            }

            if (_selectedItem == null)
            {
                ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.Please_select_a_bin, MessageBoxButtons.OK);
                return;
            }

            
            string cribBin = _selectedItem.CribBin;
            ATR.Hardware.MachineManager.GlobalManager.Issue(cribBin, 0,0);
        }

        /// <summary>
        /// Open and logout stay disabled until Global_EndPassiveIssue runs. noDialog is true only
        /// from the constructor, when the door was already open.
        /// </summary>
        private void BeginPassiveIssue( bool noDialog = false)
        {
            openButton.Enabled = false;
            ValviVik.ATR.Controls.UIController.Global.SetLogoutEnabled(false);
            UIController.Global.EndPassiveIssue += Global_EndPassiveIssue;
            UIController.Global.BeginPassiveIssue(true, noDialog);
        }

        /// <summary>
        /// The handler unsubscribes itself so each session ends only once. It merges the bins of
        /// the recorded issues, if there are any, and reloads either way.
        /// </summary>
        private void Global_EndPassiveIssue(PassiveIssueManager mgr)
        {
            UIController.Global.EndPassiveIssue -= Global_EndPassiveIssue;
            openButton.Enabled = true;
            if (mgr.Issues.Count > 0)
            {
                DataDownloader.SQLStationMerger worker = new DataDownloader.SQLStationMerger(new List<string>(mgr.Issues.Select(p=>p.CribBin )));
                if (worker.Mergable)
                    worker.DoMerge();
            }
                
                
            GetData();
        }

        private void m_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2)
        {
        }

        /// <summary>
        /// Needs a selected bin with an item. A serialized bin with exactly one serial on a scale
        /// machine gets a scale dialog instead of the quantity dialog; every other bin goes to
        /// AdjustQuantity.
        /// </summary>
        private void adjustButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_selectedItem == null)
                return;

            this.Cursor = Cursors.WaitCursor;
            if (string.IsNullOrEmpty(_selectedItem.Item) && !string.IsNullOrEmpty(_selectedItem.CribBin))
            {
                ATRLiteManager.Global.OnErrorMessage(CommonResources.ATRMessage.Selected_bin_does_not_specify_an_item);
                return;
            }

            try
            {
                if (IsSerializedScaleBin())
                {
                    // Yes zeroes the bin's scale (Adjust mode 0); No offers a unit-weight
                    // calculation (Adjust mode 1), and only a successful calculation refreshes the
                    // bin. Both paths return without opening the quantity dialog.
                    if (UIController.Global.UserInteractionRequest(string.Format(CommonResources.ATRMessage.Would_you_like_to_zero_scale_0, _selectedItem.CribBin), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ValviVik.ATR.Hardware.MachineManager.GlobalManager.Adjust(_selectedItem.CribBin, 0);
                    }
                    else if (UIController.Global.UserInteractionRequest(CommonResources.ATRMessage.Would_you_like_to_calculate_Unit_Weight, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (ValviVik.ATR.Hardware.MachineManager.GlobalManager.Adjust(_selectedItem.CribBin, 1))
                        {
                            RefreshSelectedItem();
                        }
                    }
                    return;
                }
                AdjustQuantity();

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// In the serialized view this saves counts for every permitted serialized bin, not only
        /// the selected one; otherwise it opens the count dialog for the selected non-serialized
        /// bin.
        /// </summary>
        private void countedButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_selectedItem == null && _selectedSerial == null)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (serialCountButton.Down)
                    CountSelectedSerials();
                else
                {

                    if (_selectedItem != null)
                    {
                        if (string.IsNullOrEmpty(_selectedItem.Item) && !string.IsNullOrEmpty(_selectedItem.CribBin))
                        {
                            ATRLiteManager.Global.OnErrorMessage(CommonResources.ATRMessage.Selected_bin_does_not_specify_an_item);
                            return;
                        }
                        AdjustQuantity();
                    }
                }

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Marks the session as counted, saves one serial count per serialized bin from the tick
        /// marks in its child list, sends non-empty bin-count validation results to
        /// BinQuantityChangeCommand, and then merges and reloads on a thread-pool thread.
        /// </summary>
        private void CountSelectedSerials()
        {
            _counted = true;
            // Each serialized bin in a permitted crib is saved with every serial ticked as present
            // and every unticked one as absent, including bins that were never expanded. Those get
            // a list built from their current serial collection with nothing ticked.
            foreach (var station in _stationList.Where(s => s.IsSerialized && cribsAllowed.Contains(s.Crib)))
            {
                if (!_childLists.ContainsKey(station.CribBin))
                    _childLists[station.CribBin] = new SerialIDDisplayObject.SerialIDDisplayObjectList(station.SerialIDCollection);
                var childList = _childLists[station.CribBin];
                // A new count object is created for each bin here; the ticks in the cached list
                // decide which serials it adds and which it removes.
                SerialItemManager.SerialItemCountObject counter = SerialItemManager.SerialItemCountObject.Create(station.CribBin);
                 foreach (var iSerial in childList)
                {
                    if (iSerial.Count)
                        counter.AddSerialId(iSerial.SerialIdObject);
                    else
                        counter.RemoveSerialId(iSerial.SerialIdObject);
                }
               
                 counter.MarkVerified = false;
                 // Save returns the saved object, and it replaces the local reference.
                 counter = counter.Save();
                 // The bin's inventory rows are checked after the save, and any result is
                 // dispatched as a quantity-change command.
                 var counts = CribMaster.BOL.Managers.BinCountValidator.ValidateBinCounts(CribMaster.Data.ItemInventory.GetList("ITEMINVENTORY.CRIBBIN = {0}", "CRIBBIN", station.CribBin));

                 if (counts.Count > 0)
                     Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, counts);
            }

            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                // Every serialized bin in the loaded list is merged, whatever its crib, and then
                // serial data and the grid are reloaded.
                DataDownloader.SQLStationMerger worker = new DataDownloader.SQLStationMerger(new System.Collections.Generic.List<string>(_stationList.Where(s => s.IsSerialized).Select(s => s.CribBin)));
                if (worker.Mergable)
                    worker.DoMerge();
                DataDownloader.GetItemSerial();
                GetData();
            }, null);
        }

        /// <summary>
        /// Stamps the employee, using the default employee when nobody is logged in, saves the set,
        /// and reads success and error details from the returned set. Succeeded forced-return
        /// serial transactions update their local serial record. Any failure produces one warning
        /// with a line per failed bin; otherwise a success message is shown.
        /// </summary>
        private static void CompleteCount(CribMaster.BOL.ATR.ATRCountTransactionSet count)
        {

            count.EmployeeID = string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.DefaultEmployee : ATRLiteManager.Global.CurrentEmployee;
            count = count.Save();
            // Deferred query over the saved set, enumerated once by Count() and again by the
            // foreach below.
            IEnumerable<CribMaster.BOL.ATR.ATRCountTransaction> failedCounts = count.ATRCountTransactionList.Where(x => !x.CountSuccess);
            // refresh serial counts

            foreach (var iserial in count.ATRCountTransactionList.Where(iserial => !string.IsNullOrEmpty(iserial.SerialID) && (iserial.ForceReturn && iserial.CountSuccess)))
            {
                Data.LocalSerial.UpdateCount(iserial.SerialID);
            }

            if (failedCounts.Count() != 0)
            {
                var bld = new System.Text.StringBuilder();
                foreach (var item in failedCounts)
                {
                    bld.AppendLine(string.Format(CommonResources.ATRMessage.DrawerCountFailedWithReason, item.CribBin, item.ErrorMessage));
                }

                ATRLiteManager.Global.OnWarningMessage(bld.ToString());
            }
            else
            {
                UIController.Global.UserInteractionRequest(CommonResources.ATRMessage.CountSuccessful, string.Empty, MessageBoxButtons.OK);
            }
        }

        private void resetButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// CollapsePreviousSelection runs before ClickStation so the old detail closes before the
        /// new row toggles its own.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            CollapsePreviousSelection(e.PrevFocusedRowHandle);
            ClickStation(e.FocusedRowHandle);
        }


        

        /// <summary>
        /// Resets the serial selection and the status button, sets the adjust, count and item-info
        /// buttons from the selected station, and returns a hint for ClickStation to show (empty
        /// when there is nothing to say).
        /// </summary>
        private string EnableButtons()
        {
            changeStatusButton.Enabled = false;
            _selectedSerial = null;
            string message = string.Empty;
            if (ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveOpenableMachine())
                openAllLockersButton.Visibility = BarItemVisibility.Always;
            else
                openAllLockersButton.Visibility = BarItemVisibility.Never;

            // No selection, or a bin without an item, disables adjust and count; the message tells
            // the two cases apart.
            if (_selectedItem == null || string.IsNullOrEmpty(_selectedItem.Item))
            {
                message = _selectedItem == null ? CommonResources.ATRMessage.No_bin_selected : CommonResources.ATRMessage.Bin_has_no_item_assignment;
                adjustButton.Enabled = false;
                countedButton.Enabled = false;
            }
            else if (_selectedItem.Serialized.GetValueOrDefault() != 0)
            {
                if (IsSerializedScaleBin())
                    adjustButton.Enabled = true;
                else
                {
                    adjustButton.Enabled = false;
                    message = _myState == UIController.States.Adjust && _selectedItem.SerialIDCollection.Count >0  ? CommonResources.ATRMessage.Unable_to_adjust_serialized_items : string.Empty;
                }

                countedButton.Enabled = true;
            }
            else
            {
                adjustButton.Enabled = true;
                countedButton.Enabled = true;
            }

            itemInfoButton.Enabled = _selectedItem != null && Screens.ItemInfoScreen.ShowItemInfoButton( _selectedItem);
            return message;
        }

        public void PageUp()
        {
            (gridControl1.MainView as GridView).MovePrevPage();
        }

        public void PageDown()
        {
            (gridControl1.MainView as GridView).MoveNextPage();
        }

        /// <summary>
        /// When serial search results are showing, the station view is restored first so
        /// GridSearcher filters gridView1 while it is actually displayed.
        /// </summary>
        public void Search()
        {
            string text = TouchKeyboardControl.ShowAsForm(CommonResources.ATRMessage.Search_items_for, wantAsterisk: false, maxLength: 0);
            if (gridControl1.MainView == gridView2)
                ClearSearch();
            GridSearcher.Search(gridView1, text);
            EnableButtons();
        }

        /// <summary>
        /// Column filters are always cleared; leaving serial search mode also rebinds the stations
        /// and switches the main view back to gridView1 before OnLoad is raised.
        /// </summary>
        public void ClearSearch()
        {
            gridView1.ClearColumnsFilter();
            if (_searchedBySerial)
            {
                gridControl1.DataSource = stationBindingSource;
                gridControl1.MainView = gridView1;
                _searchedBySerial = false;
                OnLoad(null);
            }
        }

        public bool IsSearchable
        {
            get { return true; }
        }

        private void upButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageUp();
        }

        private void downButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageDown();
        }

        /// <summary>
        /// ToggleSerialized rebinds after the search so the serialized filter and column visibility
        /// match the toggle.
        /// </summary>
        private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Search();
            ToggleSerialized();
        }

        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClearSearch();
            ToggleSerialized();
        }

        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
          
        }

        #region Methods
        /// <summary>
        /// Reads a fresh station by CribBin instead of using the grid row. The flag is true in
        /// Adjust mode and false in Count mode, and the bin is refreshed only when the dialog
        /// reports a change.
        /// </summary>
        private void AdjustQuantity()
        {
            CribMaster.Data.STATION toCount = CribMaster.Data.STATION.Get(_selectedItem.CribBin);
            if (ATRLiteManager.Global.AdjustQuantity(toCount, MyState == UIController.States.Adjust))
            {
                RefreshSelectedItem();
            }
        }

        /// <summary>
        /// Merges only the selected bin and then reloads everything on a thread-pool thread;
        /// _selectedItem is read when the queued work runs, not when it is queued.
        /// </summary>
        private void RefreshSelectedItem()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                DataDownloader.SQLStationMerger worker = new DataDownloader.SQLStationMerger(new List<string>() { _selectedItem.CribBin });
                if (worker.Mergable)
                    worker.DoMerge();
                GetData();
            }, null);
        }

        /// <summary>
        /// Only the first click after _initialize is set calls ClickStation; later row changes go
        /// through FocusedRowChanged.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            int rowHandle = e.RowHandle;
            if (_initialize)
            {
                ClickStation(rowHandle);
                _initialize = false;
            }
        }

        /// <summary>
        /// True for a selected station with exactly one serial in a crib where some machine object
        /// itself implements IHaveScales.
        /// </summary>
        private bool IsSerializedScaleBin()
        {
            return _selectedItem != null && _selectedItem.SerialIDCollection.Count == 1 &&
                   ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Any(
                        x => x.Crib == _selectedItem.Crib && x is ValviVik.ATR.Hardware.Hardware.IHaveScales);
        }

        /// <summary>
        /// _selectedItem is read from the focused row, which is already the new row when
        /// FocusedRowChanged calls this; the given previous handle is collapsed only when that
        /// station has Serialized equal to 1.
        /// </summary>
        private void CollapsePreviousSelection(int rowHandle)
        {
            _selectedItem = gridView1.GetRow(gridView1.FocusedRowHandle) as Data.STATION;
            if (_selectedItem != null)
            {
                if (_selectedItem.Serialized == 1)
                    gridView1.SetMasterRowExpanded(rowHandle, false);
            }
        }

        /// <summary>
        /// Selection comes from the focused row, while rowHandle is used only to toggle expansion.
        /// The EnableButtons hint is shown first, and with weight analysis on, a scale bin's
        /// performance text from the first IAnalyzeScalePerformance machine replaces it, with a
        /// missing unit weight passed as 0.
        /// </summary>
        private void ClickStation(int rowHandle)
        {
            _selectedSerial = null;
            toolTipController1.HideHint();
            _selectedItem = gridView1.GetRow(gridView1.FocusedRowHandle) as Data.STATION;
            if (_selectedItem == null)
                return;

            if (_selectedItem.Serialized == 1)
                gridView1.SetMasterRowExpanded(rowHandle, !gridView1.GetMasterRowExpanded(rowHandle));

            string tooltip = EnableButtons();
            if (!string.IsNullOrEmpty(tooltip))
            {
                toolTipController1.ShowHint(tooltip, DevExpress.Utils.ToolTipLocation.RightBottom);
            }

            if (_DoWeightAnalysis && _selectedItem.CribBin.Contains("-S0"))
            {
                // do tip about weight analysis
                ValviVik.ATR.MachineManagement.IMachine machine = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Find(x => x is ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance);
                if(machine != null)
                {
                    string perfTip = (machine as ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance).GetScalePerformance(_selectedItem.CribBin, Convert.ToDouble(_selectedItem.UnitWeight.GetValueOrDefault(0)));
                    if (!string.IsNullOrEmpty(perfTip))
                    {
                        toolTipController1.ShowHint(perfTip, DevExpress.Utils.ToolTipLocation.RightBottom);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills unbound columns from _allItems: preferred description, manufacturer number, the
        /// ItemTypes name and, only while its column is visible, the item class. Stations without a
        /// known item get empty or null values.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            Data.STATION station = e.Row as Data.STATION;
            if (station != null)
            {
                if (e.Column == gridColumn9)
                {
                    if (!string.IsNullOrEmpty(station.Item))
                        e.Value = AltDescriptionHelper.GetPreferredDescription( _allItems, station.Item);

                }
                else if (e.Column == gridColumn14)
                {
                    e.Value = !string.IsNullOrEmpty(station.Item) && _allItems.ContainsKey(station.Item) ? _allItems[station.Item].MfrNumber : string.Empty;
                }
                else if (e.Column == gridColumn15)
                {
                    e.Value = station.ItemType.HasValue ? Enum.GetName(typeof(ItemTypes), station.ItemType) : null;
                }
                else if (e.Column == gridColumn6 && gridColumn6.Visible)
                {
                    e.Value = !string.IsNullOrEmpty(station.Item) && _allItems.ContainsKey(station.Item) ? _allItems[station.Item].ItemClassDescription : null;
                }
            }
            

        }

        /// <summary>
        /// After the dialog, the station's cached serial ids are cleared. In Adjust mode the child
        /// list is rebuilt from the reloaded collection; in Count mode the existing list is kept,
        /// so its ticks and count object remain.
        /// </summary>
        private void changeStatusButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_selectedSerial != null)
            {
                ShowChangeStatusDialog(_selectedSerial.SerialIdObject, false, false, false);
             
                if (_selectedItem != null)
                {
                    _selectedItem.ClearSerialIds();
                    if (_myState != UIController.States.Count)
                        _childLists[_selectedItem.CribBin] = new SerialIDDisplayObject.SerialIDDisplayObjectList(_selectedItem.SerialIDCollection);
                    // IndexOf gives the list position and GetRowHandle turns it into a grid
                    // handle; collapsing and re-expanding makes the grid fetch the child list
                    // again.
                    var rowHandle = stationBindingSource.IndexOf(_selectedItem);
                    var type = gridView1.GetRowHandle(rowHandle);
                    gridView1.SetMasterRowExpanded(type, false);
                    gridView1.SetMasterRowExpanded(type, true);
                }

            }
        }


        /// <summary>
        /// Reuses the serial's pending StatusSetter or creates one seeded from the serial, and only
        /// a new setter gets the change listener. The save path runs only when the dialog returns
        /// Yes or OK and some setter property changed; a validation failure shows the broken rules
        /// and returns with the setter still assigned, while any other result clears it.
        /// </summary>
        public void ShowChangeStatusDialog(ItemSerial p_itemSerial, bool p_bStatusReadOnly, bool p_bCribBinReadOnly, bool p_bReasonCodeReadOnly)
        {
            SerialItemManager.StatusSetter statusSetter = (SerialItemManager.StatusSetter)p_itemSerial.StatusSetter;
            if (statusSetter == null)
            {
                statusSetter = TransactionableObject<SerialItemManager.StatusSetter>.Create();
                statusSetter.SerialId = p_itemSerial.SerialID;
                // A serial without a status seeds the setter with default(GaugeStatuses).
                statusSetter.Status = !p_itemSerial.Status.HasValue ? default(GaugeStatuses) : (GaugeStatuses)p_itemSerial.Status.Value;
                statusSetter.CribBin = p_itemSerial.CribBin;
                statusSetter.StatusReasonCode = p_itemSerial.StatusReasonCode;
                statusSetter.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(statusSetter_PropertyChanged);
                statusSetter.ClearConcurrencyCache();
            }

            _bStatusSetterPropertyChanged = false;

            using (StatusChangeForm statusChangeForm = new StatusChangeForm(statusSetter, p_bStatusReadOnly, p_bCribBinReadOnly, p_bReasonCodeReadOnly))
            {
                // The form is made 200 pixels taller and its font 3 points larger than designed.
                statusChangeForm.Size = new System.Drawing.Size(statusChangeForm.Width, statusChangeForm.Height + 200);
                statusChangeForm.Font = new System.Drawing.Font(statusChangeForm.Font.FontFamily, statusChangeForm.Font.Size + 3);
                System.Windows.Forms.DialogResult dialogResult = statusChangeForm.ShowDialog(UIController.Global.MainForm);
                if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.OK)
                {
                    if (_bStatusSetterPropertyChanged)
                    {
                        if (!statusSetter.IsValid)
                        {
                            ATRLiteManager.Global.OnErrorMessage(CommonResources.ATRMessage.Unable_to_change_serial_status, statusSetter.BrokenRulesCollection.ToString(), MessageBoxButtons.OK, true);
                            return;
                        }
                        // we will only update the current record at the end.
                        p_itemSerial.StatusSetter = statusSetter;
                        if (!p_itemSerial.IsValid)
                        {
                            ATRLiteManager.Global.OnErrorMessage(CommonResources.ATRMessage.Unable_to_change_serial_status, p_itemSerial.BrokenRulesCollection.ToString(), MessageBoxButtons.OK, true);
                            return;
                        }
                        // With no detail data source, the serial is saved directly; otherwise its
                        // entry in the bound list is replaced by a wrapper around the saved
                        // serial, and its tick comes from the list's count object.
                        if (gridView2.DataSource == null)
                            p_itemSerial =  p_itemSerial.Save();
                        else
                        {
                            var slscl = ((BindingSource)gridView2.DataSource).DataSource as SerialIDDisplayObject.SerialIDDisplayObjectList;
                            var index = slscl.IndexOf(_selectedSerial);
                            slscl[index] = new SerialIDDisplayObject(p_itemSerial.Save(), slscl, slscl.SerialCountObject != null && slscl.SerialCountObject.CountedItems.Any( iss=> string.Equals(iss.SerialID, p_itemSerial.SerialID))  );
                            p_itemSerial = slscl[index].SerialIdObject;
                        }
                        // The local copy of the serial, when there is one, gets the new status and
                        // status date so both records agree.
                        LocalSerial localSerial = LocalSerial.Get(p_itemSerial.SerialID);
                        if (localSerial != null)
                        {
                            localSerial.Status = p_itemSerial.Status;
                            localSerial.StatusDate = p_itemSerial.StatusDate;
                            localSerial= localSerial.Save();
                        }
                        this.Refresh();
                        return;
                    }
                }
                else
                {
                    p_itemSerial.StatusSetter = null;
                }
            }
        }


        /// <summary>
        /// Static handler, so a change on any status setter sets the shared flag.
        /// </summary>
        private static void statusSetter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _bStatusSetterPropertyChanged = true;
        }


        /// <summary>
        /// Builds each serialized bin's detail list on its first expand and caches it by CribBin,
        /// so ticks survive collapsing until GetData clears the cache. Count mode wraps a new count
        /// object and pre-ticks its counted serials; Adjust mode wraps the serial collection with
        /// nothing ticked.
        /// </summary>
        private void gridView1_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            Data.STATION station = gridView1.GetRow(e.RowHandle) as Data.STATION;
            if (station != null && station.IsSerialized)
            { 
                if (!_childLists.ContainsKey(station.CribBin))
                {
                    if( _myState == UIController.States.Count)
                    {
                       
                            SerialItemManager.SerialItemCountObject counter;
                            counter = ValviVik.CribMaster.BOL.Managers.SerialItemManager.SerialItemCountObject.Create(station.CribBin);
                            _childLists[station.CribBin] = new SerialIDDisplayObject.SerialIDDisplayObjectList(counter);
                        
                    }
                    else
                        _childLists[station.CribBin] = new SerialIDDisplayObject.SerialIDDisplayObjectList(station.SerialIDCollection); 
                }
                e.ChildList = _childLists[station.CribBin];
            }
        }

        /// <summary>
        /// Only serialized stations show an expandable detail.
        /// </summary>
        private void gridView1_MasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            Data.STATION station = gridView1.GetRow(e.RowHandle) as Data.STATION; 
            e.IsEmpty = station == null || !station.IsSerialized;
        }

        /// <summary>
        /// Every detail level uses gridView2 as its view.
        /// </summary>
        private void gridView1_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            e.DefaultView = gridView2;
        }

        /// <summary>
        /// Each click on a serial row flips its Count tick and looks up the owning station by
        /// CribBin, ignoring case; it enables counting and, when a serial was hit, the status
        /// button.
        /// </summary>
        private void gridView2_RowClick(object sender, RowClickEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv != null)
            {
                object row = gv.GetRow(e.RowHandle);
                _selectedSerial = row   as SerialIDDisplayObject;
                _selectedItem = _selectedSerial == null ? null : _stationList.Where(s => string.Equals(s.CribBin, _selectedSerial.CribBin, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                changeStatusButton.Enabled = _selectedSerial != null;
                _selectedSerial.Count = !_selectedSerial.Count;
                countedButton.Enabled = true;
                SerialIdTooltip();
                itemInfoButton.Enabled = _selectedSerial != null && Screens.ItemInfoScreen.ShowItemInfoButton(_selectedSerial);
            }
        }

        private void SerialIdTooltip()
        {
            var text = SerialTooltipText(_selectedSerial.SerialIdObject);
            toolTipController1.HideHint();
            if (!string.IsNullOrEmpty(text))
                toolTipController1.ShowHint(text);
        }

        /// <summary>
        /// Builds two lines from the status format and the extra-info format, showing "None" when
        /// no RFID row exists for the serial; a null serial gives an empty string.
        /// </summary>
        private static string SerialTooltipText(ItemSerial serial)
        {
            if (serial != null)
            {
                var text = string.Format(CommonResources.ATRMessage.SerialStatusInfo, serial.SerialID, serial.SerialStatusDescription,
                                         serial.StatusDate, serial.HomeCrib, serial.DateLastIssue);
                var rfid = CribMaster.Data.VRFIDSTATUS.GetFirst("SERIALID = {0}", "RFID", serial.SerialID);
                var extraInfoMessage = string.Format(CommonResources.ATRMessage.SerialStatusInfoExtra, rfid == null ? "None" : rfid.RFID, serial.DateLastCount);
                return string.Format("{0}\r\n{1}", text, extraInfoMessage);
            }
            return string.Empty;
        }

        private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            
        }

        /// <summary>
        /// Only the first whitespace-separated term is searched; extra terms trigger a warning, and
        /// the search still runs with the first term.
        /// </summary>
        private void SerialSearch()
        {
            string text = TouchKeyboardControl.ShowAsForm(CommonResources.ATRMessage.SerialSearch_Search_serial_items_for_, wantAsterisk: false, maxLength: 0);
            if (!string.IsNullOrEmpty(text))
            {
                string[] bob = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (bob.Length == 0)
                    return;
                if (bob.Length > 1)
                {
                    ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.Only_one_search_term_is_allowed, bob[0]), MessageBoxButtons.OK);
                }
   
                
                var lastName = new SerialIDDisplayObject.SerialIDDisplayObjectList( DataDownloader.SerialSearch(bob[0]) );
                _searchedBySerial = true;
                // Results are bound through a new BindingSource with gridView2 as the main view,
                // and _searchedBySerial makes Search and ClearSearch restore the station view
                // later.
                gridControl1.MainView = gridView2;
                System.Windows.Forms.BindingSource host = new BindingSource();
                host.DataSource = lastName;
                gridControl1.DataSource = host;
            }
        }

        private void serialSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            SerialSearch();
        }

        /// <summary>
        /// Flips weight analysis and repaints so gridView1_RowStyle recolours the rows.
        /// </summary>
        private void showWeightAnalysisButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_DoWeightAnalysis)
            {
                _DoWeightAnalysis = true;
            }
            else
                _DoWeightAnalysis = false;
            gridView1.InvalidateRows();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Needs two confirmations; the first IAnalyzeScalePerformance machine zeroes the scales,
        /// and its result text is shown.
        /// </summary>
        private void zeroAllScalesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.Are_you_sure_you_want_to_set_all_scales_to_zero, MessageBoxButtons.OKCancel) == DialogResult.OK &&
                ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.Please_ensure_all_scales_are_empty_then_press_OK_to_zero_all_scales, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ValviVik.ATR.MachineManagement.IMachine machine = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Find(x => x is ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance);
                if (machine != null)
                {
                    string zeroResult = (machine as ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance).ZeroAllScales();
                    ATRLiteManager.Global.OnWarningMessage(zeroResult, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Recolours data rows (handle 0 or above) of exact STATION type whose CribBin contains
        /// "-S0", based on how the analysis text starts: Good gives green, Moderate yellow, Poor
        /// dark red, and anything else no colour. The machine is queried for each row each time it
        /// is styled.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (_DoWeightAnalysis && e.RowHandle >= 0)
            {
                object row = gridView1.GetRow(e.RowHandle);

                if (row != null && row.GetType() == typeof(Data.STATION))
                {
                    Data.STATION station = row as Data.STATION;
                    if (station.CribBin.Contains("-S0"))
                    {
                        // do tip about weight analysis
                        ValviVik.ATR.MachineManagement.IMachine machine = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Find(x => x is ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance);
                        if (machine != null)
                        {
                            string scaleAnalysis = (machine as ValviVik.ATR.Hardware.Hardware.IAnalyzeScalePerformance).GetScalePerformance(station.CribBin, Convert.ToDouble(station.UnitWeight.GetValueOrDefault(0)));
                            if (scaleAnalysis.StartsWith("Good"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.Green;
                                e.Appearance.BackColor2 = System.Drawing.Color.GreenYellow;
                            }
                            if (scaleAnalysis.StartsWith("Moderate"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.Yellow;
                                e.Appearance.BackColor2 = System.Drawing.Color.LightYellow;
                            }
                            if (scaleAnalysis.StartsWith("Poor"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.DarkRed;
                                e.Appearance.BackColor2 = System.Drawing.Color.LightPink;
                            }
                        }
                    }
                }
            }
        }

        private void itemInfoButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hands over the selected serial, or else the selected station, or else the focused
            // row; the constructor reads this object back when item info returns to this screen.
            UIController.Global._tempIssueObject = _selectedSerial as object ?? _selectedItem ?? gridView1.GetRow(gridView1.FocusedRowHandle);
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ItemInfoScreen), new object[] { false, MyState == UIController.States.Adjust ? Properties.Resources.cabinet_32_adjust : Properties.Resources.count_32, this.Text, typeof(AdjustCountScreen), _myState});
        }


        private void showCountedButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            // The caption names the opposite choice, and the reload applies the filter only in
            // Count mode.
            showCountedButton.Caption = showCountedButton.Down ? "Show All" : "Show Uncounted";
            ApplyCountedFilter();
        }

        private void ApplyCountedFilter()
        {
            if (_myState == UIController.States.Count)
            {
                GetData();
            }
        }

        /// <summary>
        /// Flips _expanded, applies it to every row, and swaps the glyph and caption to match.
        /// </summary>
        private void expandButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _expanded = !_expanded;
            MasterDetailStuff();
            expandButton.LargeGlyph = (_expanded ? Properties.Resources.tools_close_32 : Properties.Resources.tools_add_32);
            expandButton.Caption = _expanded ? "Collapse All" : "Expand All";
        }

        /// <summary>
        /// _initialize is set again so the next row click in the rebound grid selects a station.
        /// </summary>
        private void serialCountButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            ToggleSerialized();
            this._initialize = true;
        }

        /// <summary>
        /// Rebinds to a materialized list of permitted stations matching the toggle; gridColumn16
        /// and the expand button appear only in the serialized view, where the expand state is
        /// applied again.
        /// </summary>
        private void ToggleSerialized()
        {
            stationBindingSource.DataSource = _stationList.Where(o => cribsAllowed.Contains(o.Crib)).Where(o => serialCountButton.Down ? o.IsSerialized : !o.IsSerialized).ToList();
            gridColumn16.Visible = serialCountButton.Down;
            expandButton.Visibility = serialCountButton.Down ? BarItemVisibility.Always : BarItemVisibility.Never;
            if (serialCountButton.Down)
                MasterDetailStuff();
        }

        private class AdjustCountEventArgs : EventArgs
        {
            public string SearchTerm { get; set; }
        }

        /// <summary>
        /// Set by the constructor and cleared by the first GetData run.
        /// </summary>
        private string _binToSelect = string.Empty;
        /// <summary>
        /// Detail lists keyed by CribBin with case-sensitive matching; GetData clears them after
        /// removing uncounted auto-created records.
        /// </summary>
        private Dictionary<string, SerialIDDisplayObject.SerialIDDisplayObjectList> _childLists = new Dictionary<string, SerialIDDisplayObject.SerialIDDisplayObjectList>();
        /// <summary>
        /// Grid row for one serial. It wraps either an ItemSerial or a LocalSerial, and each
        /// property prefers the ItemSerial, falls back to the LocalSerial, and gives an empty
        /// string when neither is set. The Count tick notifies the owning list so the detail view
        /// repaints.
        /// </summary>
        internal class SerialIDDisplayObject
        {
            LocalSerial _localSerial;
            CribMaster.Data.ItemSerial _serial;
            SerialIDDisplayObjectList _owner;
            bool _count;
            SerialIDDisplayObject(SerialIDDisplayObjectList owner, bool count)
            {
                _owner = owner;
                _count = count;
            }
            public SerialIDDisplayObject(CribMaster.Data.ItemSerial serialId, SerialIDDisplayObjectList owner, bool count)
                : this(owner, count)
            {
                _serial = serialId;
            }
            public SerialIDDisplayObject(LocalSerial serialId, SerialIDDisplayObjectList owner, bool count)
                : this(owner, count)
            {
                _localSerial = serialId;
            }

            public string SerialId
            {
                get { return _serial == null ? _localSerial == null ? string.Empty : _localSerial.SerialID : _serial.SerialID; }
            }
            public string Item
            {
                get { return _serial == null ? _localSerial == null ? string.Empty : _localSerial.ItemNumber : _serial.ItemNumber; }
            }

            public string CribBin
            {
                get { return _serial == null ? _localSerial == null ? string.Empty : _localSerial.CribBin : _serial.CribBin; }
            }

            public string Status
            {
                // A LocalSerial without a status is described as status -1.
                get { return _serial == null ? _localSerial == null ? string.Empty : ItemSerial.GetStatusDescription((GaugeStatuses)_localSerial.Status.GetValueOrDefault(-1)) : _serial.SerialStatusDescription; }
            }



            public ItemSerial SerialIdObject
            {
                get {
                    // The first read for a local-only row loads the ItemSerial by id and keeps it,
                    // so from then on every property reads from the loaded ItemSerial.
                    return _serial == null ? (_localSerial == null ? null : _serial = ItemSerial.Get(_localSerial.SerialID)) : _serial;
                }
            }

            public bool Count
            {
                get { return _count; }
                // Raises ItemChanged at this row's index in its owner; the index is -1 once the
                // row is no longer in that list.
                set
                {
                    _count = value;
                    _owner.FireCountChanged(_owner.IndexOf(this));
                }
            }

            /// <summary>
            /// BindingList of serial rows; only the list built from a count object carries
            /// SerialCountObject.
            /// </summary>
            internal class SerialIDDisplayObjectList : System.ComponentModel.BindingList<SerialIDDisplayObject>
            {
                public SerialIDDisplayObjectList(IEnumerable<ItemSerial> serials)
                {
                    foreach (var serial in serials)
                    {
                       
                        this.Add(new SerialIDDisplayObject(serial, this, false));
                       
                    }
                }
                public SerialIDDisplayObjectList(IEnumerable<LocalSerial> serials)
                {
                    foreach (var serial in serials)
                    {
                       
                        this.Add(new SerialIDDisplayObject(serial, this, false));
                        
                    }
                }
                /// <summary>
                /// A serial is pre-ticked when the counter's CountedItems holds the same SerialID
                /// under case-sensitive comparison.
                /// </summary>
                public SerialIDDisplayObjectList(SerialItemManager.SerialItemCountObject counter)
                {
                    foreach (ItemSerial serial in counter.ItemSerialList)
                    {
                        this.Add(new SerialIDDisplayObject(serial, this, counter.CountedItems.Any( iss=> string.Equals(iss.SerialID, serial.SerialID))));

                    }
                    this.SerialCountObject = counter;

                }

                /// <summary>
                /// Null for lists built from plain serial collections, which is why disposal and
                /// reload check it before removing records from cycle counting.
                /// </summary>
                public SerialItemManager.SerialItemCountObject SerialCountObject { get; private set; }


                internal void FireCountChanged(int index)
                {
                    this.OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemChanged, index));
                }
            }

        }
    }
}
