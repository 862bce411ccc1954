/*
 * Runs a walk-through RFID portal for one crib: it tracks people crossing two floor pads, a gate
 * or door switch, optional badge readers and a break-beam sensor, and turns RFID tags seen during
 * a crossing into pending return or issue transactions. Pad, door, badge and timer events move
 * CurrentPortState between Arrived, Arriving and Departing through StartEntry/EndEntry/CancelEntry
 * and StartExit/EndExit/CancelExit. Reader callbacks only queue tags, and a 2-second timer pump
 * then looks them up locally or on the server and builds transactions for the logged-in or default
 * employee. The machine also rewrites the UI screen-flow table so logins, unlocks and logouts
 * follow the portal sequence, and it merges employee tag records into the local RFID cache during
 * a full download. Initialize must run before most members, since they read the per-crib _settings
 * it loads.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AccuDrawerCAHardware;
using CommonResources;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using static ValviVik.ATR.BOL.ATRLiteRFID;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using ValviVik.CPPNativeProxy;
using static ValviVik.ATR.BOL.ATRLiteManager;
using Timer = System.Threading.Timer;

namespace AccuportHardware
{
    /// <summary>
    /// Events reach this class on several threads: reader callbacks, serial port events, pad and
    /// door events from the hardware interface, and three System.Threading timers. Only the tag
    /// queue, the tag dictionary and the ignore and deferred lists are guarded by locks. UI work
    /// for authentication is posted to the UI synchronization context.
    /// </summary>
    public class AccuportMachine : IMachine, IDisposable, ISupplyMachineUserInterface,
        IAdjust, ICount, IPortMachine, IPortActiveEmployees, IHaveTagReader, IShowCheckoutItems
    {
        /// <summary>
        /// Tag reader created in Initialize from _settings.TagTagReader's setting; it is null
        /// before then, and EnterAdminState and LeaveAdminState dereference it without a check.
        /// </summary>
        private IRFIDTagReader _reader;
        /// <summary>
        /// Guards _tagQueue, which is filled by _reader_TagListChanged on the reader's thread and
        /// drained by QueuePump on the timer thread.
        /// </summary>
        private readonly object _addTagsLocker = new object();

        /// <summary>
        /// Tags that passed AcceptTag and wait for the next QueuePump tick; nothing here turns them
        /// into transactions directly.
        /// </summary>
        private readonly Queue<RFIDTagInfo> _tagQueue = new Queue<RFIDTagInfo>();

        /// <summary>
        /// Guards _currentTags only; ClearCurrentTags takes this lock and then the separate ignore
        /// and deferred-list locks one after another, never nested.
        /// </summary>
        private readonly object _tagSync = new object();
        /// <summary>
        /// Latest RFIDTagInfo per tag number seen during the current passage; a repeat read
        /// replaces the earlier entry, so each tag number appears once.
        /// </summary>
        private readonly Dictionary<string, RFIDTagInfo> _currentTags = new Dictionary<string, RFIDTagInfo>();
        /// <summary>
        /// People recorded as being inside the crib, added in EndEntry and removed on exit or by
        /// the auto-logout timer; OneAtATime, exit prompting and departing user values all read it.
        /// </summary>
        private readonly List<EmployeeInsidePort> _currentEmployeesInsidePort = new List<EmployeeInsidePort>();
        /// <summary>
        /// Opened only when BadgeReaderDictatesDirection is set and the configured port name is not
        /// "DEBUG"; a scan here starts an exit.
        /// </summary>
        private SerialPort _insideBadgeReader;
        /// <summary>
        /// A scan on this reader starts an entry; null under the same conditions as the inside
        /// reader.
        /// </summary>
        private SerialPort _outsideBadgeReader;
        /// <summary>
        /// Reports Closed when the beam is broken; the door handler reads BeamBroken to decide
        /// between ending and cancelling an exit.
        /// </summary>
        private SerialPortDoorSwitch _breakBeamSensor;
        /// <summary>
        /// Makes CustomScreenLogic run once per instance, so the wrapped Logout and ShowAdminMode
        /// actions are not wrapped a second time.
        /// </summary>
        private bool _alreadyFired;
        /// <summary>
        /// Shared by every instance and by the nested RfidMerger; it stays null when the static
        /// constructor cannot read GlobalManager.LocalRFIDCache.
        /// </summary>
        private static LocalRfidCache _rfidCache;
        private AccuportHardware.Properties.Settings _settings;
        private Timer _autoLogoutTimer;
        private Timer _screenTimeoutTimer;
        private Timer _queueTimer;
        /// <summary>
        /// Last reported state of the inside pad (B); Closed means someone is standing on it.
        /// </summary>
        private SwitchState _currentInsideMat;
        /// <summary>
        /// Last reported state of the outside pad (A); the door handler and the badge-mode pad
        /// logic also read it.
        /// </summary>
        private SwitchState _currentOutsideMat;
        /// <summary>
        /// Starts Closed and, in badge mode, is overwritten in Initialize from the door switch;
        /// every door event updates it, including ones the bounce filter drops.
        /// </summary>
        private SwitchState _gateState = SwitchState.Closed;
        private DateTime _insideChanged = DateTime.MinValue;
        private DateTime _outsideChanged = DateTime.MinValue;
        /// <summary>
        /// One-shot timer created disabled (-1, -1); CheckDoorBounce arms it on each close, and its
        /// callback lifts the door-event pause.
        /// </summary>
        private Timer closedDoorSwitchTimer;
        private object doorSwitchLocker = new object();
        /// <summary>
        /// True between an accepted door close and the end of DoorSensorCloseDelay; while it is
        /// set, further door events are ignored.
        /// </summary>
        private bool _pauseDoorEvents = false;
        /// <summary>
        /// Reset by StartExit and set when the outside pad closes during Departing; with NoRetreat
        /// it turns CancelExit into EndExit.
        /// </summary>
        private bool _exitCancellable = false;
        /// <summary>
        /// Compared with _portStateChanged in badge mode to tell whether the gate moved after the
        /// current entry or exit began.
        /// </summary>
        private DateTime _gateStateChanged = DateTime.MinValue;
        /// <summary>
        /// Set by EndExit; QueuePump keeps late tags only within 2 s of it, and RepairTranses
        /// reassigns default-employee issues only within 3 s of it.
        /// </summary>
        private DateTime _lastExit = DateTime.MinValue;
        /// <summary>
        /// Stamped by ChangePortState only when the state really changes.
        /// </summary>
        private DateTime _portStateChanged = DateTime.MinValue;
        /// <summary>
        /// Record of the last employee removed by RemoveEmployeeInsidePort, or null; RepairTranses
        /// uses it to credit unattributed issues to that person.
        /// </summary>
        private EmployeeInsidePort _lastEmployeeExit;

        /// <summary>
        /// Created in the constructor and reachable through HardwareInterface; it provides Crib,
        /// the pad and door events, pad occupancy and the lock.
        /// </summary>
        protected internal AccuportMachineInterface _machineInterface;

        /// <summary>
        /// Reads the shared RFID cache once per type; any exception is swallowed, which leaves
        /// _rfidCache null.
        /// </summary>
        static AccuportMachine()
        {
            try
            {
                _rfidCache = GlobalManager.LocalRFIDCache;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts idle in Arrived, hooks the sync callback and the screen-flow delegate, and starts
        /// the tag pump at once. The pump therefore runs before Initialize, but it does not touch
        /// _settings.
        /// </summary>
        public AccuportMachine()
        {
            _machineInterface = new AccuportMachineInterface();
            ChangePortState(PortState.Arrived);
            // The sync manager calls Global_Syncing and runs whatever action it returns during an
            // upload or full download.
            ATRLiteManager.Global.Syncing += Global_Syncing;
            // UIController calls CustomScreenLogic with its transition table so this machine can
            // replace the actions for selected transitions.
            UIController.Global.CustomScreenFlowDelegate = CustomScreenLogic;
            // First tick after 2000 ms, then every 2000 ms; QueuePump takes _addTagsLocker, so
            // ticks never overlap a reader callback that is enqueuing.
            _queueTimer = new Timer(QueuePump, null, 2000, 2000);
        }

        /// <summary>
        /// Milliseconds that both pad handlers sleep when both pads read open, before treating the
        /// portal as empty; Initialize overwrites it with VacancyTimeout.
        /// </summary>
        private int _vacancyTimeout = 300;
        

        /// <summary>
        /// Set only by a Closed report from the break-beam sensor and cleared when the door opens
        /// with someone logged in.
        /// </summary>
        private bool BeamBroken { get; set; }

        /// <summary>
        /// Employee id taken from an employee RFID tag in this passage; while it is non-empty, no
        /// further tag-based login is attempted, and each end or cancel clears it.
        /// </summary>
        string _rfidEmployee = string.Empty;

        /// <summary>
        /// RSSI threshold for antenna 1, read by AcceptTag. The setter stores the absolute value,
        /// so 70 and -70 both mean "accept readings above -70". It needs Initialize to have loaded
        /// _settings.
        /// </summary>
        public int Sens1
        {
            get
            {
                return _settings.Sensitivity1;
            }
            set
            {
                _settings.Sensitivity1 = Math.Abs(value);
            }
        }

        /// <summary>
        /// Same as Sens1 for antenna 2.
        /// </summary>
        public int Sens2
        {
            get
            {
                return _settings.Sensitivity2;
            }
            set
            {
                _settings.Sensitivity2 = Math.Abs(value);
            }
        }

        /// <summary>
        /// Same as Sens1 for antenna 3.
        /// </summary>
        public int Sens3
        {
            get
            {
                return _settings.Sensitivity3;
            }
            set
            {
                _settings.Sensitivity3 = Math.Abs(value);
            }
        }

        /// <summary>
        /// Same as Sens1 for antenna 4.
        /// </summary>
        public int Sens4
        {
            get
            {
                return _settings.Sensitivity4;
            }
            set
            {
                _settings.Sensitivity4 = Math.Abs(value);
            }
        }

        /// <summary>
        /// Timer callback that moves queued tags into _currentTags and then into transactions, all
        /// under _addTagsLocker, so a reader callback cannot enqueue halfway through a batch.
        /// </summary>
        private void QueuePump(object o)
        {
            lock (_addTagsLocker)
            {
                // In Arrived, the queue survives only while someone is still logged in and at most
                // 2 s have passed since _lastExit. For example, tags queued 1.5 s after an exit
                // with the employee still set are processed; at 2.5 s they are dropped.
                if (CurrentPortState == PortState.Arrived)
                {
                    if (string.IsNullOrEmpty(Global.CurrentEmployee) || DateTime.Now.Subtract(_lastExit).TotalSeconds > 2)
                    {
                        // We've left, and these tags must be from another crib
                        _tagQueue.Clear();
                        return;
                    }
                }

                if (_tagQueue.Count > 0)
                {

                    // The queue is copied and then cleared so the batch can be processed while new
                    // reads start a fresh queue.
                    var tags = _tagQueue.ToList();
                    _tagQueue.Clear();

                    
                    // AddToCurrentTags is a lazy iterator, so ToList is what actually runs the
                    // dictionary updates before OnTagsAdded builds transactions.
                    AddToCurrentTags(tags).ToList();
                    OnTagsAdded(tags);
                }
            }
        }

        /// <summary>
        /// Rewrites the UI transition table in place, once per machine instance (_alreadyFired).
        /// Only transitions already present in a state are replaced, except LoginAccepted on TransactionDetail (the Show screen),
        /// which is always set.
        /// </summary>
        private void CustomScreenLogic(ref Dictionary<UIController.States, Dictionary<UIController.Transitions, Action>> transitionTable)
        {
            // Later calls return at once, so each action is wrapped only one time even if
            // UIController invokes the delegate repeatedly.
            if (_alreadyFired)
                return;

            _alreadyFired = true;

            Log("Adding custom screen flow logic");
            // Enter authentication successful means save off the current employee and look at transactions
            var logicalStatesThatWillStartExit = transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.LoginAccepted)).Select(o => o.Key).ToList();
            // Every state that already handles LoginAccepted now goes to PortLoginAccepted. The
            // key lists are taken with ToList before the inner dictionaries are written.
            foreach (var st in logicalStatesThatWillStartExit)
            {
                transitionTable[st][UIController.Transitions.LoginAccepted] = PortLoginAccepted;
            }

            // Good to enter
            var logicalStatesThatGrantEntry = transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.NoPendingTransactions)).Select(o => o.Key).ToList();
            foreach (var st in logicalStatesThatGrantEntry)
            {
                // Reaching "no pending transactions" speaks the enter message and unlocks with the
                // UnlockPrompt confirmation, if one is configured.
                transitionTable[st][UIController.Transitions.NoPendingTransactions] = () =>
                {
                    Speecher.Speak(ATRMessage.Speak_Enter);
                    if (_machineInterface != null)
                    {
                        Unlock(true);
                    }
                };
            }

            // States that have either transition are collected, and each of the two is redirected
            // only where that state already has it.
            var logicalStatesThatHaveAuthSuccess = transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.UserAuthenticated) ||
                                                                              o.Value.ContainsKey(UIController.Transitions.OpenDrawer)).Select(o => o.Key).ToList();
            foreach (var st in logicalStatesThatHaveAuthSuccess)
            {
                // Redirect all transitions to authenticated to transaction screen, as long as the employee is authenticated...
                if (transitionTable[st].ContainsKey(UIController.Transitions.UserAuthenticated))
                {
                    // Both UserAuthenticated and OpenDrawer lead to ShowTransactionDetail, which
                    // does its own access, red-flag and unlock checks.
                    transitionTable[st][UIController.Transitions.UserAuthenticated] = ShowTransactionDetail;
                }

                // Skip the unlock and enter ok button
                if (transitionTable[st].ContainsKey(UIController.Transitions.OpenDrawer))
                {
                    transitionTable[st][UIController.Transitions.OpenDrawer] = ShowTransactionDetail;
                }
            }

            // Any states that allow cancel will actually first cancel port entry, exit
            var logicalStatesThatAllowCancel = transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.Logout)).Select(o => o.Key).ToList();
            foreach (var state in logicalStatesThatAllowCancel)
            {
                // The transaction history screen loses its Logout transition entirely; every other
                // state keeps its own Logout action wrapped.
                if (state == UIController.States.TransactionHistory)
                {
                    transitionTable[state].Remove(UIController.Transitions.Logout);
                }
                else
                {
                    // The original action is captured before the entry is replaced, so the wrapper
                    // calls the old behaviour rather than itself.
                    var originalFunction = transitionTable[state][UIController.Transitions.Logout];
                    // The wrapper closes open forms, runs the original logout and then restores
                    // normal pad and tag handling through LeaveAdminState(null), which also works
                    // when admin mode was never entered.
                    var newFunction = new Action(() =>
                    {
                        UIController.Global.CloseAllOpenForms();
                        originalFunction();
                        LeaveAdminState(null);
                    }
                        );

                    transitionTable[state][UIController.Transitions.Logout] = newFunction;
                }
            }

            // Same for hot button 
            var logicalStatesThatHaveHotButtons = transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.ShowAdminMode)).Select(o => o.Key).ToList();
            foreach (var state in logicalStatesThatHaveHotButtons)
            {
                // EnterAdminState(null) runs before the original hot-button action, so the pad
                // handlers are detached and pending transactions cleared before the admin screen
                // appears.
                var originalFunction = transitionTable[state][UIController.Transitions.ShowAdminMode];
                var newFunction = new Action(() =>
                {
                    EnterAdminState(null);
                    originalFunction();
                }
                    );

                transitionTable[state][UIController.Transitions.ShowAdminMode] = newFunction;
            }

            // Add welcome screen exceptions
            if (!transitionTable.ContainsKey(UIController.States.TransactionDetail))
            {
                // TransactionDetail is created if missing so the LoginAccepted override below
                // always has a dictionary to write into.
                transitionTable.Add(UIController.States.TransactionDetail, new Dictionary<UIController.Transitions, Action>());
            }

            // A login arriving while the Show screen (TransactionDetail) shows is only logged and does not move the screen.
            transitionTable[UIController.States.TransactionDetail][UIController.Transitions.LoginAccepted] = () =>
            {
                Log("Login accepted while on Show Screen...that's ok!");
            };
        }

        /// <summary>
        /// Turns "Last,First" into "First Last " for speech by splitting on commas, dropping empty
        /// pieces, reversing them and appending a space after each. "Doe,John" gives "John Doe ",
        /// and a name without a comma is returned as is.
        /// </summary>
        private static string ParseName(string name)
        {
            if (name.Contains(","))
            {
                var list = new List<string>(name.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                list.Reverse();
                var sb = new StringBuilder();
                foreach (var o in list)
                {
                    sb.AppendFormat("{0} ", o);
                }

                return sb.ToString();
            }
            return name;
        }

        /// <summary>
        /// Runs after any successful login, whether by badge or by screen. It does nothing unless
        /// Global.CurrentEmployee is set, speaks the name, then picks the next screen from the port
        /// state and settings.
        /// </summary>
        private void PortLoginAccepted()
        {
            if (!string.IsNullOrEmpty(Global.CurrentEmployee))
            {
                var empName = Employee.GetField<string>("Name", Global.CurrentEmployee);
                if (!string.IsNullOrEmpty(empName))
                {
                    Speecher.Speak(ParseName(empName));
                }
                else
                {
                    Speecher.Speak(ATRMessage.Speak_Enter);
                }

                // Sync is suspended for the rest of the session so a download does not run while
                // the person stands in the portal.
                Global.SuspendSync = true;

                // On exit, the user values saved at entry are restored for this employee, so issue
                // transactions carry the same values the person entered with.
                if (CurrentPortState == PortState.Departing)
                {
                    var emp = _currentEmployeesInsidePort.Where(o => o.Id.Equals(Global.CurrentEmployee)).SingleOrDefault();
                    if (emp != null)
                    {
                        Log(string.Format("Accuport Setting employee default user values on exit:{0}{1}", System.Environment.NewLine, new System.Diagnostics.StackTrace()));
                        Global.CurrentUser1 = emp.User1;
                        Global.CurrentUser2 = emp.User2;
                        Global.CurrentUser3 = emp.User3;
                        Global.CurrentUser4 = emp.User4;
                        Global.CurrentUser5 = emp.User5;
                        Global.CurrentUser6 = emp.User6;
                    }

                    // With RequireOutboundCredentials, StartExit leaves the door locked, and this
                    // login is what opens it.
                    if (_settings.RequireOutboundCredentials)
                    {
                        if (_machineInterface != null)
                        {
                            Unlock(false);
                        }
                    }
                }
                else if (_settings.OneAtATime && _currentEmployeesInsidePort.Count > 0)
                {
                    // In OneAtATime mode, an entry login is allowed only if the employee is
                    // already recorded inside, compared ignoring case; anyone else is warned and
                    // logged out.
                    var emp = _currentEmployeesInsidePort.Any(iae => string.Equals(iae.Id, Global.CurrentEmployee,
                                                                                   StringComparison.CurrentCultureIgnoreCase));
                    if (!emp)
                    {
                        Global.OnWarningMessage(ATRMessage.This_portal_only_allows_one_user_entry_at_a_time,
                                                MessageBoxButtons.OK, true);
                        UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
                        return;
                    }

                }

                // TransHistoryFirst wins over every other choice. Departing always goes to the tag
                // transactions. Otherwise the transaction detail is shown only when
                // CostCentersFirst is off and the user values and trigger access pass; if not, the
                // cost-center grid opens.
                if (ValviVik.ATR.BOL.Properties.Settings.Default.TransHistoryFirst)
                {
                    Log("Login accepted: showing trans *history* based on TransHistoryFirst option");
                    PortSwitchScreens(typeof(TransactionScreen));
                }
                else if (CurrentPortState == PortState.Departing ||
                         (ValviVik.ATR.BOL.Properties.Settings.Default.CostCentersFirst == false &&
                          UIController.Global.UserTableValuesOk() && Global.CheckTriggerAccess(true)))
                {
                    Log("Login accepted: showing current tag transactions");
                    ShowTransactionDetail();
                }
                else
                {
                    Log("Login accepted: showing cost centers");
                    PortSwitchScreens(typeof(CostCentersGridScreen), true);
                }
            }
        }

        /// <summary>
        /// Switches screens only while someone is logged in; with nobody logged in, it falls back
        /// to a Logout transition.
        /// </summary>
        private void PortSwitchScreens(System.Type screenType, params object[] args)
        {
            if (string.IsNullOrEmpty(Global.CurrentEmployee))
            {
                // This would happen in an exit where the employee has left.
                Log("Attempting to switch screens when no employee is logged in...going back to login screen");
                UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
            }
            else
            {
                UIController.Global.SwitchScreens(screenType, args);
            }
        }

        /// <summary>
        /// Shows the current tag transactions once user values and trigger access pass and red-flag
        /// limits allow. Failing red flags logs the user out, and failing user values opens the
        /// cost-center grid instead.
        /// </summary>
        void ShowTransactionDetail()
        {
            if (UIController.Global.UserTableValuesOk() && Global.CheckTriggerAccess(false))
            {
                if (UIController.Global.CheckRedFlagLimits())
                {
                    // Leaving admin state first makes sure the normal pad and tag handlers are
                    // attached before the transaction screen is used.
                    LeaveAdminState(null);

                    UIController.Global.ShowTransactionDetail();

                    // Only an entering or idle port unlocks automatically here, with
                    // OpenOnAuthentication set and, when door restrictions are enforced, only if
                    // the crib is accessible; UnlockPrompt adds a Yes/No confirmation.
                    if ((CurrentPortState == PortState.Arriving || CurrentPortState == PortState.Arrived) &&
                        ValviVik.ATR.BOL.Properties.Settings.Default.OpenOnAuthentication)
                    {
                        if (ValviVik.ATR.BOL.Properties.Settings.Default.EnforceDoorRestrictions == false ||
                            Global.IsCribAccessible())
                        {
                            if (string.IsNullOrEmpty(ValviVik.ATR.BOL.Properties.Settings.Default.UnlockPrompt) ||
                                UIController.Global.UserInteractionRequest(
                                    ValviVik.ATR.BOL.Properties.Settings.Default.UnlockPrompt, "",
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Log("Unlocking automagically!");
                                Speecher.Speak(ATRMessage.Speak_Enter);
                                if (_machineInterface != null)
                                {
                                    Unlock(false);
                                }
                            }
                        }
                    }

                    // On exit, other non-port machines that support passive issue are harvested on
                    // a pool thread so the UI thread is not blocked by the progress display and
                    // the waits.
                    if (CurrentPortState == PortState.Departing)
                    {
                        ThreadPool.QueueUserWorkItem(state =>
                        {
                            // Machines are taken one by one. The caption uses the
                            // FriendlyNameAttribute name when one is present, otherwise the type
                            // name.
                            foreach (var machine in MachineManager.GlobalManager.Machines.Where(m => !(m is IPortMachine) && m is IPassiveIssue))
                            {
                                var attrib = ((IPassiveIssue)machine).GetType().Name;
                                foreach (var custom in ((IPassiveIssue)machine).GetType().GetCustomAttributes(typeof(FriendlyNameAttribute), true))
                                {
                                    attrib = ((FriendlyNameAttribute)custom).Name;
                                }
                                ProgressBarForm.ShowIndefinite(string.Format(ATRMessage.Harvesting_transactions,
                                                           attrib, machine.Crib));
                                // After a 500 ms pause, constantly polling machines are stopped
                                // and restarted, and the others are told to BeginIssue.
                                Thread.Sleep(500);
                                if (machine is IPollConstantly)
                                {
                                    ((IPollConstantly)machine).StopPolling();
                                }
                                if (machine is IPollConstantly)
                                {
                                    ((IPollConstantly)machine).StartPolling();
                                }
                                else
                                {
                                    ((IPassiveIssue)machine).BeginIssue();
                                }
                            }
                            ProgressBarForm.StopIndefinite();
                        }, null);
                        
                    }
                }
                else
                {
                    // Red-flag limits refused the transaction, so the session ends with a Logout.
                    UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
                }
            }
            else
            {
                // User values or trigger access are incomplete, so the cost-center grid is opened
                // to collect them.
                PortSwitchScreens(typeof(CostCentersGridScreen), true);
            }
        }

        /// <summary>
        /// Unlocks through the hardware interface for the current port state; when prompt is true
        /// and UnlockPrompt is set, the user must answer Yes first. Callers check _machineInterface
        /// for null beforehand.
        /// </summary>
        private void Unlock(bool prompt)
        {
            if (prompt == false || string.IsNullOrEmpty(ValviVik.ATR.BOL.Properties.Settings.Default.UnlockPrompt) ||
                UIController.Global.UserInteractionRequest(ValviVik.ATR.BOL.Properties.Settings.Default.UnlockPrompt,
                    "",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _machineInterface.Unlock(this.CurrentPortState);
            }
        }

        /// <summary>
        /// Supplies extra work to the sync run: uploads for Upload, the port's RFID merge for
        /// FullDownload, and nothing for any other sync state.
        /// </summary>
        Action Global_Syncing(ATRLiteManager arg1, ATRLiteManager.SyncState arg2)
        {
            if (arg2 == ATRLiteManager.SyncState.Upload)
            {
                return () => CustomUpload();
            }
            if (arg2 == ATRLiteManager.SyncState.FullDownload)
            {
                return PortRfidMerge;
            }
            
            return null;
        }

        /// <summary>
        /// Uploads pending RFID transactions and then non-RFID ones, with a status message shown
        /// meanwhile and cleared at the end.
        /// </summary>
        private static void CustomUpload()
        {
            Global.OnActionMessage(ATRMessage.Uploading_Accuport_Transactions);

            DataUploader.UploadPendingRfidTransactions(true);
            DataUploader.UploadNonRfidPendingTransactions();

            Global.OnActionMessage("");

        }

        /// <summary>
        /// Uses this machine's crib and its FullTagSync setting, which decides whether the whole
        /// tag list or only employee tags are merged.
        /// </summary>
        private static void DownloadEverything(AccuportMachine machine)
        {
            DownloadEverything(machine.Crib, machine._settings.FullTagSync);
        }

        /// <summary>
        /// Shows a message naming what is merged, runs an RfidMerger for the crib and clears the
        /// message.
        /// </summary>
        public static void DownloadEverything(int crib, bool fullTagSync)
        {

            Global.OnActionMessage(fullTagSync ? ATRMessage.Merging_Domestic_Tag_List_to_Local_Table : ATRMessage.Downloading_Employee_RFIDs);
            var em = new RfidMerger(crib, fullTagSync);
            em.DoMerge();

            Global.OnActionMessage("");
        }

        private static void PortRfidMerge()
        {
            // This is a special download meant for Accuport where employee tags are downloaded even if the
            // GOS setting for "Download Only My Site's Items" is true
            Log("Accuport custom download");

            // Merges once for each port machine the manager holds; each call reads that machine's
            // own settings.
            foreach (var machine in MachineManager.GlobalManager.Machines.Where(m => m is AccuportMachine).Select(m => m as AccuportMachine))
            {
                DownloadEverything(machine);
            }
        }

        /// <summary>
        /// Loads per-crib settings, opens the optional serial devices, initializes the hardware,
        /// subscribes to pad, door and tag events, starts the timers and finally starts the reader.
        /// Harvesting starts last so every handler and timer already exists when the first tags
        /// arrive.
        /// </summary>
        public virtual void Initialize()
        {
            // Settings are looked up per crib and machine type, so Crib must already be set on the
            // hardware interface before this call.
            _settings = (AccuportHardware.Properties.Settings)AccuportHardware.Properties.Settings.Default.GetCribSettings(Crib, this.GetType());
            // Badge mode uses badge scans to tell entry from exit; each serial device is skipped
            // when its port name is "DEBUG", ignoring case.
            if (_settings.BadgeReaderDictatesDirection)
            {
                // Setup serial ports
                if (!String.Equals(_settings.InsideBadgeComPort, "DEBUG", StringComparison.InvariantCultureIgnoreCase))
                {
                    _insideBadgeReader = new SerialPort(_settings.InsideBadgeComPort);
                    _insideBadgeReader.DataReceived += _insideBadgeReader_DataReceived;
                    _insideBadgeReader.Open();
                    // DataReceived raises the badge handlers, which read the whole buffer through
                    // GetBadge.
                    SerialDataEvents.SerialDataPump.Start(_insideBadgeReader);
                }
                if (!String.Equals(_settings.OutsideBadgeComPort, "DEBUG", StringComparison.InvariantCultureIgnoreCase))
                {
                    _outsideBadgeReader = new SerialPort(_settings.OutsideBadgeComPort);
                    _outsideBadgeReader.DataReceived += _outsideBadgeReader_DataReceived;
                    _outsideBadgeReader.Open();
                    SerialDataEvents.SerialDataPump.Start(_outsideBadgeReader);
                }
                if (!String.Equals(_settings.BreakBeamSensorComPort, "DEBUG", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The beam sensor is read as a door switch: Closed means broken, and
                    // _breakBeamSensor_DoorSwitch handles it.
                    _breakBeamSensor = new SerialPortDoorSwitch();
                    _breakBeamSensor.ComPort = _settings.BreakBeamSensorComPort;
                    _breakBeamSensor.Initialize();
                    _breakBeamSensor.DoorSwitch += _breakBeamSensor_DoorSwitch;
                }

                // The gate starts from the real door position rather than the default Closed, so
                // the first outside-pad release is judged correctly. The cast throws if the
                // hardware interface is not an IDoorSwitch.
                _gateState = ((IDoorSwitch)HardwareInterface).IsDoorOpen() ? SwitchState.Open : SwitchState.Closed;
            }
            // Created disabled; CheckDoorBounce arms it.
            closedDoorSwitchTimer = new Timer(CompleteDoorClose, null, -1, -1);

            _vacancyTimeout = _settings.VacancyTimeout;

            if (HardwareInterface != null)
            {
                HardwareInterface.Initialize();
            }

            if (_machineInterface != null)
            {
                _machineInterface.InsideSwitched += _machineInterface_InsideSwitched;
                _machineInterface.DoorSwitch += _machineInterface_DoorSwitch;
                _machineInterface.OutsideSwitched += _machineInterface_OutsideSwitched;
            }


            // The reader type comes from the TagReader setting; the TagListChanged subscription is
            // made before Initialize and StartHarvesting.
            _reader = MachineManager.GlobalManager.InstantiateRfidReader(_settings.TagReader);

            _reader.TagListChanged += _reader_TagListChanged;
            _reader.Initialize();

            // Temperature reports are only shown to an admin controller, which is set while in
            // admin state.
            if (_reader is IReportTemperature)
            {
                ((IReportTemperature)_reader).TemperatureReport += AccuportMachine_TemperatureReport;
            }

            // Checks every second for people inside longer than AutoLogout seconds; 0 or less
            // turns it off.
            if (_settings.AutoLogout > 0)
            {
                _autoLogoutTimer = new Timer(AutoLogoutTimerCallback, null, 1000, 1000);
            }

            // Fires every Timeout × 500 ms, so a Timeout of 60 gives 30000 ms. A value of 0 or
            // less creates no timer.
            var screenTimeout = ValviVik.ATR.BOL.Properties.Settings.Default.Timeout * 500;
            if (screenTimeout > 0)
            {
                _screenTimeoutTimer = new Timer(ScreenTimeoutTimerCallback, null, screenTimeout, screenTimeout);
            }

            _reader.StartHarvesting();
        }

        /// <summary>
        /// A Closed report means the beam was broken and sets BeamBroken; a restored beam only
        /// logs, so BeamBroken stays set until the door opens again.
        /// </summary>
        void _breakBeamSensor_DoorSwitch(SwitchState obj)
        {
            string s = obj == SwitchState.Closed ? "Beam Broken" : "Beam restored";
            Log("BreakBeam switched: " + s);
            if (obj == SwitchState.Closed)
            {
                BeamBroken = true;
            }
        }

        /// <summary>
        /// An outside badge scan means someone wants in: a valid employee badge starts an entry and
        /// then runs the login flow.
        /// </summary>
        void _outsideBadgeReader_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var x = GetBadge(_outsideBadgeReader);
            Log("Badge " + x + " scanned on outside reader");
            if (HandleBadgeBarcode(x))
            {
                StartEntry();
                PortLoginAccepted();
            }
        }

        /// <summary>
        /// An inside badge scan starts an exit before the login flow, so PortLoginAccepted sees
        /// Departing and restores the entry-time user values.
        /// </summary>
        void _insideBadgeReader_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var x = GetBadge(_insideBadgeReader);
            Log("Badge " + x + " scanned on inside reader");
            if (HandleBadgeBarcode(x))
            {
                StartExit();
                PortLoginAccepted();
            }
        }

        /// <summary>
        /// Reads until the port reports no more bytes, then trims whitespace; a scan split across
        /// reads is joined as long as the bytes arrive before the loop finds the buffer empty.
        /// </summary>
        private string GetBadge(SerialPort p)
        {
            var buff = string.Empty;

            while (p.BytesToRead > 0)
            {
                buff += p.ReadExisting();
            }

            return buff.Trim();
        }

        /// <summary>
        /// Accepts only input that starts with "/" and resolves to barcode id "E", ignoring case.
        /// The barcode manager must accept the query and then the barcode, each by returning 1; any
        /// other result gives false.
        /// </summary>
        private bool HandleBadgeBarcode(string x)
        {
            var success = false;

            if (!string.IsNullOrEmpty(x) && x.StartsWith("/"))
            {
                string code;
                if (string.Equals(BarCodeResolver.GetBarCodeID(x, out code), "E", StringComparison.InvariantCultureIgnoreCase))
                {
                    var e = new BarCodeEventArgs(x);
                    if (1 == ATRBarCodeManager.BarCodeParsingManager_OnQueryBarCode(this, e))
                    {
                        success = 1 == ATRBarCodeManager.BarCodeParsingManager_OnBarCode(this, e);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Every second, drops anyone inside longer than AutoLogout seconds. With AutoLogout = 600,
        /// someone who entered 601 s ago is logged and removed.
        /// </summary>
        void AutoLogoutTimerCallback(object state)
        {
            if (_currentEmployeesInsidePort.Count > 0)
            {

                // The matches are copied into a new list first, because entries are removed from
                // the same list in the loop.
                var employees =
                    new List<EmployeeInsidePort>(_currentEmployeesInsidePort.Where(o => DateTime.Now.Subtract(o.TimeEntered).TotalSeconds > _settings.AutoLogout));

                foreach (var employeeInsidePort in employees)
                {
                    EventLogger.Log("Employee Timeout {0}", EventLogTypes.Information, "ACCUPORT",
                                    employeeInsidePort.Id, employeeInsidePort.Name);

                    // Removal ignores case, so a duplicate record of the same id in a different
                    // case goes too.
                    _currentEmployeesInsidePort.RemoveAll(emp => emp.Id.Equals(employeeInsidePort.Id, StringComparison.CurrentCultureIgnoreCase));
                }
            }

        }

        /// <summary>
        /// While someone is on a pad, the UI inactivity timer is reset so the screen does not time
        /// out mid-passage.
        /// </summary>
        private void ScreenTimeoutTimerCallback(object state)
        {
            if (UIController.Global.UseTimeout && _machineInterface.IsSomeoneOnPads())
            {
                UIController.Global.ResetTimeoutTimer(false, string.Empty);
            }
        }

        /// <summary>
        /// Reader callback: only tags that at least one antenna accepts are queued, under the same
        /// lock QueuePump drains with.
        /// </summary>
        void _reader_TagListChanged(IRFIDTagReader arg1, List<RFIDTagInfo> arg2)
        {
            lock (_addTagsLocker)
            {
                // Eliminate tags that aren't going to pass AcceptTag
                var tags = arg2.Where(o => AcceptTag(o).Count > 0);

                // The Where is lazy, so AcceptTag runs inside this loop. An exception from it or
                // from Enqueue is logged, and tags queued before the failure stay queued.
                try
                {
                    foreach (var tag in tags)
                    {
                        _tagQueue.Enqueue(tag);
                    }
                }
                catch (Exception e)
                {
                    Log("Unable to add tags: {0}\r\n{1}", e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Lazy iterator: each tag is inserted or overwritten under _tagSync and then yielded, and
        /// nothing changes until the caller enumerates it.
        /// </summary>
        private IEnumerable<RFIDTagInfo> AddToCurrentTags(IEnumerable<RFIDTagInfo> tags)
        {
            foreach (var rfid in tags)
            {
                lock (_tagSync)
                {
                    var tagValue = rfid.TagNumber;
                    if (_currentTags.ContainsKey(tagValue) == false)
                    {
                        _currentTags.Add(tagValue, rfid);
                    }
                    else
                    {
                        _currentTags[tagValue] = rfid;
                    }
                }
                yield return rfid;
            }
        }

        /// <summary>
        /// Forgets everything about the current passage: visible tags, the list of tags already
        /// turned into transactions, and deferred cache tags. It runs at every start and end of a
        /// passage, so the next passage can create transactions for the same tags again.
        /// </summary>
        private void ClearCurrentTags()
        {
            lock (_tagSync)
            {
                _currentTags.Clear();
            }

            lock (_ignoreForNowLock)
            {
                _ignoreForNow.Clear();
            }

            lock (_laterLock)
            {
                _tagsToProcessLater.Clear();
            }
        }

        /// <summary>
        /// Queues a login on the UI thread, capturing the port state now. With no synchronization
        /// context, nothing is done.
        /// </summary>
        private void Authenticate(string employee, bool requirePassword)
        {
            Log("Authenticating: {0}", employee);

            var o = new object[] { employee, CurrentPortState, requirePassword };

            var rs = UIController.Global.RequestSynchronizationContext();
            if (rs != null)
            {

                rs.Post(AuthenticateCallback, o);
            }
        }

        /// <summary>
        /// UI-thread login for a badge or tag employee. It tolerates a wrong state shape by
        /// returning, and it skips an empty id or the employee already logged in.
        /// </summary>
        void AuthenticateCallback(object state)
        {
            var o = state as object[];
            if (o == null || o.Length < 3) return;

            // A password is asked only if the engine requires one and the caller allowed it, for
            // example not when BadgeGoodAsPIN is set or for a single employee walking out.
            var reqPass = UIController.Global.GetEngine().IsPasswordRequired && (bool)o[2];

            var employee = (string)o[0];
            if (string.IsNullOrEmpty(employee) || employee.Equals(Global.CurrentEmployee)) return;
            // OneAtATime refuses a new login outside Departing when someone is inside, unless
            // Global.CurrentEmployee matches a recorded occupant, ignoring case.
            if (CurrentPortState != PortState.Departing && _settings.OneAtATime && _currentEmployeesInsidePort.Count > 0)
            {
                var emp = _currentEmployeesInsidePort.Any(iae => string.Equals(iae.Id, Global.CurrentEmployee,
                                                                               StringComparison.CurrentCultureIgnoreCase));
                if (!emp)
                {
                    Global.OnWarningMessage(ATRMessage.This_portal_only_allows_one_user_entry_at_a_time,
                                            MessageBoxButtons.OK, true);
                    return;
                }

            }

            var emp1 = Employee.Get(employee);
            var port = (PortState)o[1];

            string password = null;
            // The employee must have a password set for the prompt to appear; the touch keyboard
            // writes the typed text into a throwaway Control, and its Text becomes the password.
            if (reqPass && !ATRPasswordManager.IsPasswordNull(emp1.Id, emp1.EmployeePassword))
            {
                var form = new Control();
                TouchKeyboardControl.ShowAsForm(form, ATRMessage.Enter_Password, true, 0, "");

                password = form.Text;
            }

            var msg = string.Empty;
            // The port state captured in o[1] is read, but the checks below use CurrentPortState
            // as it is when the login succeeds.
            if (UserManager.Global.AttemptLogin(emp1, password, true, out msg, reqPass))
            {
                // port state not yet changed
                Log("Employee {0} authenticated in port state {1}", emp1.Id, CurrentPortState.ToString());
                // With RequireOutboundCredentials, StartExit leaves the door locked, and a
                // successful exit login opens it here.
                if (_machineInterface != null && CurrentPortState == PortState.Departing && _settings.RequireOutboundCredentials)
                {
                    Unlock(false);
                }
            }
            else
            {
                // A refused login shows the reason in a message box owned by the main form.
                XtraMessageBox.Show(UIController.Global.MainForm, msg, ATRMessage.Login_rejected, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Outside pad (A) handler. Closed means someone is standing on it. It first records the
        /// state, then applies either the badge-mode rules or the two-pad rules.
        /// </summary>
        protected void _machineInterface_OutsideSwitched(SwitchState obj)
        {
            var switchChange = DateTime.Now;

            Log("Outside (A) switched: {0} at {1}", obj.ToString(), switchChange);
            _currentOutsideMat = obj;
            _outsideChanged = switchChange;

            if (_settings.BadgeReaderDictatesDirection)
            {
                // In badge mode, stepping onto pad A with nobody logged in starts an entry before
                // any badge is scanned.
                if (obj == SwitchState.Closed)
                {
                    if (string.IsNullOrEmpty(Global.CurrentEmployee))
                    {
                        StartEntry();
                    }
                }
                else
                {
                    // Stepping off pad A with the gate closed ends the passage if the gate moved
                    // after this entry or exit began. For example, it opened and closed behind the
                    // person, giving EndEntry or EndExit. If the gate has not moved since an entry
                    // began, the entry is cancelled.
                    if (_gateState == SwitchState.Closed)
                    {
                        if (_gateStateChanged > _portStateChanged)
                        {
                            if (CurrentPortState == PortState.Arriving)
                            {
                                EndEntry();
                            }
                            else if (CurrentPortState == PortState.Departing)
                            {
                                // The employee has scanned a badge with their item in the portal, and stepped off of the outside pad
                                // We are now assuming (somewhat safely) that they have rethought this transaction and are exiting the portal
                                // completing 
                                EndExit();
                            }
                        }
                        else
                        {
                            if (CurrentPortState == PortState.Arriving)
                            {
                                CancelEntry();
                            }
                        }
                    }
                }
            }
            else
            {
                // Both pads empty can be a foot lifting between pads, so the handler sleeps
                // _vacancyTimeout ms on the event thread and goes on only if both pads are still
                // empty.
                if (_currentInsideMat == SwitchState.Open && _currentOutsideMat == SwitchState.Open)
                {
                    // Wait to see if the outside pads both become switched
                    Thread.Sleep(_vacancyTimeout);

                    // If both mats are still open, bail
                    if (_currentInsideMat != SwitchState.Open || _currentOutsideMat != SwitchState.Open)
                    {
                        return;
                    }
                }

                // Entering with pad A released and pad B empty means the person backed out, so the
                // entry is cancelled. Walking through instead ends at the inside handler, because
                // pad B is released last.
                if (CurrentPortState == PortState.Arriving)
                {
                    if (_currentOutsideMat == SwitchState.Closed)
                    {
                        if (_currentInsideMat == SwitchState.Closed)
                        {
                            Log("User has stepped onto PAD A while standing on PAD B during port ENTRY");
                        }
                        else
                        {
                            Log("STRANGE BEHAVIOR: PAD A has switched from open to closed, while PAD B is vacant, during port ENTRY");
                        }
                    }
                    else /* PAD A OPEN (USER HAS STEPPED OFF) */
                    {
                        if (_currentInsideMat == SwitchState.Closed)
                        {
                            Log("User has stepped off of PAD A while standing on PAD B during port ENTRY");
                        }
                        else
                        {
                            Log("Cancelling Entry: User has stepped off of PAD A during port ENTRY");
                            CancelEntry();
                        }
                    }
                }
                else if (CurrentPortState == PortState.Departing)
                {
                    // Stepping onto pad A during an exit makes the exit non-retreatable under
                    // NoRetreat. Releasing pad A with pad B empty means the person left the crib,
                    // so the exit completes.
                    if (_currentOutsideMat == SwitchState.Closed)
                    {
                        _exitCancellable = true;

                        if (_currentInsideMat == SwitchState.Closed)
                        {
                            Log("User has stepped back onto PAD A while standing on PAD B during port EXIT");
                        }
                        else
                        {
                            Log("STRANGE BEHAVIOR: PAD A has switched from open to closed, while PAD B is vacant, during port EXIT");
                        }
                    }
                    else /* PAD A OPEN (USER HAS STEPPED OFF) */
                    {
                        if (_currentInsideMat == SwitchState.Closed)
                        {
                            Log("User has stepped off of PAD A while standing on PAD B during port EXIT");
                        }
                        else
                        {
                            Log("User has completed port Exit");
                            EndExit();
                        }
                    }
                }
                else // PORT IDLE
                {
                    // From idle, only pad A closing while pad B is empty starts an entry; every
                    // other combination is only logged.
                    if (_currentOutsideMat == SwitchState.Closed)
                    {
                        if (_currentInsideMat == SwitchState.Closed)
                        {
                            Log("STRANGE BEHAVIOR: User stepped on PAD A while standing on PAD B in an IDLE state");
                        }
                        else
                        {
                            Log("User started entry into the portal");
                            StartEntry();
                        }
                    }
                    else /* PAD A OPEN (USER HAS STEPPED OFF) */
                    {
                        Log("STRANGE BEHAVIOR: User has stepped off of PAD A while in an IDLE port state");
                    }
                }

            }
        }

        /// <summary>
        /// Timer callback after DoorSensorCloseDelay: it disarms the timer and accepts door events
        /// again.
        /// </summary>
        private void CompleteDoorClose(object obj)
        {
            lock (doorSwitchLocker)
            {
                closedDoorSwitchTimer.Change(-1, -1);
                _pauseDoorEvents = false;
            }
        }

        /// <summary>
        /// Debounces the door: the first Closed is accepted and starts a pause, and any Closed
        /// during the pause is refused but restarts the DoorSensorCloseDelay timer. An Open during
        /// the pause is refused. With a delay of 500 ms, close, open after 100 ms and close after
        /// 200 ms leave only the first close; events count again 500 ms after the last close.
        /// </summary>
        private bool CheckDoorBounce(SwitchState state)
        {
            lock (doorSwitchLocker)
            {
                var stateOk = true;
                if (state == SwitchState.Closed)
                {
                    if (!_pauseDoorEvents)
                    {
                        _pauseDoorEvents = true;
                        stateOk = true;
                    }
                    else
                    {
                        stateOk = false;
                    }
                    closedDoorSwitchTimer.Change(_settings.DoorSensorCloseDelay, -1);
                }
                else
                {
                    if (_pauseDoorEvents)
                    {
                        stateOk = false;
                    }
                }
                return stateOk;
            }
        }

        private void _machineInterface_DoorSwitch(SwitchState obj)
        {
            // The gate state and its time are stored before the bounce check, so the badge-mode
            // pad logic sees even door events that are ignored here.
            _gateState = obj;
            _gateStateChanged = DateTime.Now;

            if (!CheckDoorBounce(obj))
            {
                MachineManager.OnDebugLogEvent(this, "Ignoring door switch signal - " + obj.ToString());
                return;
            }

            // A door event with nobody logged in is treated as someone leaving without
            // credentials: it is logged and opening is recorded, and an exit is started in either
            // case.
            if (string.IsNullOrEmpty(Global.CurrentEmployee))
            {
                MachineManager.OnLogEvent(this, string.Format("Unauthorized door event for Accuport {0}: {1}", Crib, obj.ToString()));
                if (obj == SwitchState.Open)
                {
                    EventLogger.Log("Accuport door opened without authentication in Crib {0}",
                                    EventLogTypes.Information, "ACCUPORT",
                                    Crib.ToString(), Crib.ToString());
                }
                StartExit();
            }
            else
            {
                // An open door clears BeamBroken so the beam state covers only this door opening.
                if (obj == SwitchState.Open)
                {
                    BeamBroken = false;
                }
                else if (_currentOutsideMat == SwitchState.Open)
                {
                    // The door closing while the outside pad is empty finishes the passage. On
                    // entry this ends the entry. On exit, a beam broken while the door was open
                    // means someone passed and the exit ends; otherwise the exit is cancelled.
                    if (CurrentPortState == PortState.Arriving)
                    {
                        EndEntry();
                    }
                    else if (CurrentPortState == PortState.Departing)
                    {
                        if (!BeamBroken)
                        {
                            CancelExit();
                        }
                        else
                        {
                            EndExit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inside pad (B) handler, always active whatever the mode; it applies the two-pad rules
        /// after the same vacancy wait as the outside handler.
        /// </summary>
        protected void _machineInterface_InsideSwitched(SwitchState obj)
        {
            var switchChange = DateTime.Now;
            Log("Inside (B) switched: {0} at {1}", obj.ToString(), switchChange);
            _currentInsideMat = obj;
            _insideChanged = switchChange;

            // Goes on only if both pads are still empty after _vacancyTimeout ms; any step back
            // onto a pad during the sleep ends this event.
            if (_currentInsideMat == SwitchState.Open && _currentOutsideMat == SwitchState.Open)
            {
                // Wait to see if the outside pads both become switched
                Thread.Sleep(_vacancyTimeout);

                // If both mats are still open, bail
                if (_currentInsideMat != SwitchState.Open || _currentOutsideMat != SwitchState.Open)
                {
                    return;
                }
                
            }

            // Entering and releasing pad B with pad A empty means the person walked off into the
            // crib, so the entry ends.
            if (CurrentPortState == PortState.Arriving)
            {
                if (_currentOutsideMat == SwitchState.Closed)
                {
                    if (_currentInsideMat == SwitchState.Closed)
                    {
                        Log("User is stepping from PAD A to PAD B during port ENTRY");
                    }
                    else
                    {
                        Log("User has stepped off of PAD B while standing on PAD A during port ENTRY");
                    }
                }
                else
                {
                    if (_currentInsideMat == SwitchState.Closed)
                    {
                        Log("STRANGE BEHAVIOR: User has stepped onto PAD B while PAD A is vacant during port ENTRY");
                    }
                    else
                    {
                        Log("User has completed port ENTRY");
                        EndEntry();
                    }
                }
            }
            else if (CurrentPortState == PortState.Departing)
            {
                // Exiting and releasing pad B with pad A empty means the person went back inside,
                // so the exit is cancelled; under NoRetreat with _exitCancellable, CancelExit
                // completes the exit instead.
                if (_currentOutsideMat == SwitchState.Closed)
                {
                    if (_currentInsideMat == SwitchState.Closed)
                    {
                        Log("User has stepped onto PAD B while standing on PAD A during port EXIT");
                    }
                    else
                    {
                        Log("User has stepped off of PAD B while standing on PAD A during port EXIT");
                    }
                }
                else
                {
                    if (_currentInsideMat == SwitchState.Closed)
                    {
                        Log("STRANGE BEHAVIOR: User has stepped onto PAD B while PAD A is vacant during port EXIT");
                    }
                    else
                    {
                        Log("Cancelling Exit: User has stepped off of PAD B while PAD A is vacant during EXIT");
                        CancelExit();
                    }
                }
            }
            else // PORT IDLE
            {
                // From idle, standing on pad B with pad A empty is someone leaving the crib, so an
                // exit starts.
                if (_currentInsideMat == SwitchState.Closed && _currentOutsideMat == SwitchState.Open)
                {
                    Log("Starting Exit: User has stepped on PAD B while PAD A is vacant in IDLE port state");
                    StartExit();
                }
                else
                {
                    Log("STRANGE BEHAVIOR: Pads were not previously vacant in an IDLE port state");
                }
            }
        }

        /// <summary>
        /// Begins an entry from a clean slate, with no tags and pending transactions saved under an
        /// empty key, and asks the person to identify when nobody is logged in and
        /// SayPleaseIdentify is set.
        /// </summary>
        private void StartEntry()
        {
            ClearCurrentTags();

            Global.SavePendingTranses(string.Empty);
            ChangePortState(PortState.Arriving);

            if (string.IsNullOrEmpty(Global.CurrentEmployee) && _settings.SayPleaseIdentify)
            {
                Speecher.Speak(ATRMessage.Speak_Please_Identify_Yourself);
            }

            Log("Start Entry: {0}", Global.CurrentEmployee);
            // Camera capture runs from here until the entry ends or is cancelled.
            CameraManager.Global.StartImageCapture(Crib, "PORTENTRY");
        }

        /// <summary>
        /// Finishes an entry: deferred tags are reported while the state is still Arriving, then
        /// the person is recorded inside with their current user values, and the session is logged
        /// out.
        /// </summary>
        private void EndEntry()
        {
            // Runs before ChangePortState so the deferred lookup sends "Arriving" as the port
            // state and still has the logged-in employee.
            DelayedTagProcessing();
            ChangePortState(PortState.Arrived);
            ClearCurrentTags();

            // Read before the Logout transition below, so the record and log describe the session
            // that is ending.
            var currentEmployee = Global.FetchCurrentEmployee();

            if (currentEmployee != null)
            {
                // An employee already recorded inside is not added again and keeps the original
                // entry time and user values.
                if (_currentEmployeesInsidePort.Any(e => e.Id.Equals(currentEmployee.Id)) == false)
                {
                    _currentEmployeesInsidePort.Add(new EmployeeInsidePort()
                    {
                        Id = currentEmployee.Id,
                        Name = currentEmployee.Name,
                        TimeEntered = DateTime.Now,
                        User1 = Global.CurrentUser1,
                        User2 = Global.CurrentUser2,
                        User3 = Global.CurrentUser3,
                        User4 = Global.CurrentUser4,
                        User5 = Global.CurrentUser5,
                        User6 = Global.CurrentUser6
                    });

                    // The id is copied into a local so the provider lambda keeps returning this
                    // employee after the session logs out; RemoveEmployeeInsidePort restores it.
                    var savedEmp = currentEmployee.Id;
                    if (_settings.OneAtATime)
                    {
                        ValviVik.CribMaster.Data.EMPLOYEE.CurrentUserIDProvider = () => savedEmp;
                    }

                }
            }

            // The count of pending transactions in progress is announced as "N IN" when
            // AnnounceTagMovement is set, for example "2 IN".
            var transesSavedForTransmission = Global.GetPendingTransactionsInProgress().Count;
            if (_settings.AnnounceTagMovement && transesSavedForTransmission > 0)
            {
                Speecher.Speak(string.Format("{0} IN", transesSavedForTransmission));
            }

            if (ValviVik.ATR.BOL.Properties.Settings.Default.RFIDLogEmployees && currentEmployee != null)
            {
                EventLogger.Log("Crib {0} Employee Enter {1}", EventLogTypes.Information, "ACCUPORT",
                                currentEmployee.Id, Global.ClientCrib,
                                currentEmployee.Name);
            }


            // Every entry ends with a Logout, so the next person starts at the login screen.
            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
            _rfidEmployee = string.Empty;
            CameraManager.Global.StopImageCapture(Crib);

            if (currentEmployee != null)
            {
                Log("End Entry : {0}", currentEmployee.Id);
            }
            else
            {
                Log("EMPLOYEE ENTERED WITHOUT AUTHENTICATION");
            }
        }

        /// <summary>
        /// Begins an exit: it unlocks at once unless outbound credentials are required, clears the
        /// passage state and works out who is leaving.
        /// </summary>
        private void StartExit()
        {
            Log("Start exit");
            // Only stepping onto the outside pad during this exit sets it again.
            _exitCancellable = false;

            if (_machineInterface != null)
            {
                if (!_settings.RequireOutboundCredentials)
                {
                    Unlock(false);
                }
            }

            
            ClearCurrentTags();

            Global.SavePendingTranses(string.Empty);

            // Without a tag reader the exit is cancelled at once.
            if (_reader != null)
            {
                ChangePortState(PortState.Departing);

                // With exactly one person inside and no outbound credentials needed, that person
                // is logged in automatically without a password.
                if (_currentEmployeesInsidePort.Count == 1 && _settings.RequireOutboundCredentials == false)
                {
                    // If there is only one employee in the port, and the badge reader dictates exits, then we technically know who is coming out
                    var emp = _currentEmployeesInsidePort.SingleOrDefault();
                    if (emp != null)
                    {
                        var empId = emp.Id;

                        Log("{0} exiting", empId);
                        Authenticate(empId, false);
                    }

                }
                else if (_currentEmployeesInsidePort.Count > 0 && string.IsNullOrEmpty(Global.CurrentEmployee))
                {
                    Speecher.Speak(ATRMessage.Speak_Please_Identify_Yourself);

                    // With several people inside and nobody logged in, the login screen, if shown,
                    // lists only those recorded inside.
                    var initialScreen = UIController.Global.ActiveScreen as InitialScreen;
                    if (initialScreen != null)
                    {
                        initialScreen.FilterEmployees(emp => _currentEmployeesInsidePort.Any(e => e.Id != null && e.Id.Equals(emp.Id)));
                    }
                }
                else if (_currentEmployeesInsidePort.Count == 0 && string.IsNullOrEmpty(Global.CurrentEmployee))
                {
                    Speecher.Speak(ATRMessage.Speak_Please_Identify_Yourself);
                    Log("Exit started, but no employees inside port?");
                }

                CameraManager.Global.StartImageCapture(Crib, "PORTEXIT");
            }
            else
            {
                CancelExit();
            }
        }

        /// <summary>
        /// Completes an exit: deferred tags are reported, the state returns to Arrived, and issue
        /// and return counts are announced. The person is removed from the inside list, and the
        /// finally block always ends the session even if logging fails.
        /// </summary>
        private void EndExit()
        {
            // Runs before the state change so the deferred lookup still reports "Departing".
            DelayedTagProcessing();
            ChangePortState(PortState.Arrived);
            // Starts the 2-second window in which QueuePump keeps late tags and the 3-second
            // window in which RepairTranses credits them to this employee.
            _lastExit = DateTime.Now;

            // Counted before ClearCurrentTags and Logout; every mode other than Issue counts as a
            // return.
            var returns = Global.GetPendingTransactionsInProgress().Where(t => t.Mode != (int)ATRTransType.Issue).Count();
            var issues = Global.GetPendingTransactionsInProgress().Where(t => t.Mode == (int)ATRTransType.Issue).Count();

            try
            {
                ClearCurrentTags();
                var emp = Global.FetchCurrentEmployee();

                Log("Completing exit {0}", emp == null ? "with no employee" : emp.Id);

                if (emp != null)
                {
                    // Also stores the removed record in _lastEmployeeExit for RepairTranses.
                    RemoveEmployeeInsidePort(emp.Id);

                    if (_settings.LogEmployeesOnExit)
                    {
                        var logString = new StringBuilder();
                        logString.AppendFormat("Crib {0} Employee Exit {1}", Global.ClientCrib, emp.Name);
                        if (issues == 0)
                        {
                            logString.Append(" - No Transaction");
                        }
                        EventLogger.Log(logString.ToString(), EventLogTypes.Information, "ACCUPORT",
                                        emp.Id);
                    }
                }
                else
                {
                    // An exit with nobody logged in clears _lastEmployeeExit, so later
                    // default-employee issues are not credited to an earlier person.
                    _lastEmployeeExit = null;
                }
            }
            finally
            {
                // With AnnounceTagMovement, issues are spoken first and returns second, for
                // example 3 issues and 1 return give the OUT message for 3 and then "1 IN".
                if (_settings.AnnounceTagMovement)
                {
                    if (issues > 0)
                    {
                        Speecher.Speak(string.Format(ATRMessage.Speak_0_OUT, issues));
                    }

                    if (returns > 0)
                    {
                        Speecher.Speak(string.Format("{0} IN", returns));
                    }
                }

                if (_settings.SayGoodbye)
                {
                    Speecher.Speak(ATRMessage.Speak_Goodbye);
                }
                UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
                _rfidEmployee = string.Empty;

                CameraManager.Global.StopImageCapture(Crib);
            }
        }

        /// <summary>
        /// Prefixes each message and appends the managed thread id, since handlers here run on
        /// several threads.
        /// </summary>
        internal static void Log(string msg)
        {
            MachineManager.OnLogEvent("Accuport", string.Format("AccuPort: {0} on thread {1}", msg, Thread.CurrentThread.ManagedThreadId));
        }

        /// <summary>
        /// If the format string and arguments do not match, the raw format and the exception are
        /// logged instead of throwing.
        /// </summary>
        internal static void Log(string format, params object[] args)
        {
            try
            {
                Log(string.Format(format, args));
            }
            catch (Exception e)
            {
                Log("Error logging: " + format + "\r\n" + e.Message + "\r\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Abandons an entry: deferred tags are reported, then pending transactions for the crib
        /// are cleared and the session is logged out.
        /// </summary>
        void CancelEntry()
        {
            Log("Cancel entry");

            // Runs before ClearPendingTransactions and ClearCurrentTags, which would otherwise
            // empty the deferred list first.
            DelayedTagProcessing();

            Global.ClearPendingTransactions(Crib, true);
            ChangePortState(PortState.Arrived);
            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
            ClearCurrentTags();

            if (_settings.SayGoodbye)
            {
                Speecher.Speak(ATRMessage.Speak_Goodbye);
            }

            _rfidEmployee = string.Empty;
            CameraManager.Global.StopImageCapture(Crib);
        }

        /// <summary>
        /// Abandons an exit, unless NoRetreat applies, and always stops the camera, including when
        /// EndExit runs instead.
        /// </summary>
        void CancelExit()
        {
            Log("Cancel exit");

            DelayedTagProcessing();

            // With NoRetreat, a user who already stepped back onto the outside pad completes the exit
            if (_settings.NoRetreat && _exitCancellable)
            {
                EndExit();
            }
            else
            {
                // Pending issues from this exit are discarded, so items brought back in are not
                // charged.
                Global.ClearPendingTransactions(Crib, true);
                ChangePortState(PortState.Arrived);
                UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
                ClearCurrentTags();

                Speecher.Speak(ATRMessage.Speak_Going_back_in);
                _rfidEmployee = string.Empty;
            }
            CameraManager.Global.StopImageCapture(Crib);
        }


        #region IPortMachine Members

        /// <summary>
        /// Returns a new list, so callers can enumerate it while the inside list changes.
        /// </summary>
        public IEnumerable<IActiveEmployee> GetEmployeesCurrentlyInsidePort()
        {
            return _currentEmployeesInsidePort.Cast<IActiveEmployee>().ToList();
        }

        /// <summary>
        /// Snapshot of who is inside and the user values current at entry; PortLoginAccepted
        /// restores them on exit.
        /// </summary>
        public class EmployeeInsidePort : IActiveEmployee
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string User1 { get; set; }
            public string User2 { get; set; }
            public string User3 { get; set; }
            public string User4 { get; set; }
            public string User5 { get; set; }
            public string User6 { get; set; }

            public DateTime TimeEntered { get; set; }

            /// <summary>
            /// Computed on each read from TimeEntered.
            /// </summary>
            public TimeSpan TimeInsidePort { get { return DateTime.Now.Subtract(TimeEntered); } }
        }

        /// <summary>
        /// Removes an employee from the inside list and remembers the record for RepairTranses. The
        /// remembered record is the first match ignoring case, and it is null when there is none.
        /// </summary>
        public void RemoveEmployeeInsidePort(string id)
        {
            _lastEmployeeExit = _currentEmployeesInsidePort.Where(iae => string.Equals(iae.Id, id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

            // If something was removed in OneAtATime mode and the provider still returns this id,
            // the provider goes back to returning Global.CurrentEmployee.
            if (_currentEmployeesInsidePort.RemoveAll(e => !string.IsNullOrEmpty(e.Id) && e.Id.Equals(id)) > 0
                && _settings.OneAtATime && id != null && id.Equals(EMPLOYEE.CurrentUserIDProvider()))
            {
                EMPLOYEE.CurrentUserIDProvider = () => Global.CurrentEmployee;
            }
        }

        public virtual IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _machineInterface;
            }
            set
            {
                // The cast throws InvalidCastException for any interface other than
                // AccuportMachineInterface.
                _machineInterface = (AccuportMachineInterface)value;
            }
        }

        /// <summary>
        /// Stored on the hardware interface, so it throws if _machineInterface is null.
        /// </summary>
        public virtual int Crib
        {
            get { return _machineInterface.Crib; }
            set { _machineInterface.Crib = value; }
        }

        /// <summary>
        /// The portal reports itself as return-only to the machine manager, even though it creates
        /// issue transactions on exit.
        /// </summary>
        public ValviVik.ATR.Hardware.IssueMode MachineIssueMode
        {
            get { return IssueMode.ReturnOnly; }
        }

        /// <summary>
        /// This could be called before initialize
        /// </summary>
        public void Dispose()
        {
            // Each resource is checked for null because Dispose may run before Initialize created
            // it.
            if (_reader != null)
            {
                _reader.StopHarvesting();
                _reader.Dispose();
            }

            if (_autoLogoutTimer != null)
            {
                _autoLogoutTimer.Dispose();
            }

            if (_screenTimeoutTimer != null)
            {
                _screenTimeoutTimer.Dispose();
            }

            // The badge readers and beam sensor are disposed only when a hardware interface
            // exists.
            if (_machineInterface != null)
            {
                _machineInterface.InsideSwitched -= _machineInterface_InsideSwitched;
                _machineInterface.DoorSwitch -= _machineInterface_DoorSwitch;
                if (_insideBadgeReader != null)
                {
                    _insideBadgeReader.Dispose();
                }
                if (_outsideBadgeReader != null)
                {
                    _outsideBadgeReader.Dispose();
                }
                if (_breakBeamSensor != null)
                {
                    _breakBeamSensor.Dispose();
                }

                _machineInterface.OutsideSwitched -= _machineInterface_OutsideSwitched;
                _machineInterface.Dispose();
            }
        }

        #endregion


        /// <summary>
        /// Setting it directly skips _portStateChanged and the log; the handlers here go through
        /// ChangePortState.
        /// </summary>
        public PortState CurrentPortState { get; set; }


        /// <summary>
        /// Records a transition only when the state really changes, so the badge-mode gate
        /// comparison sees when the entry or exit began, not when it was last requested.
        /// </summary>
        private void ChangePortState(PortState state)
        {
            if (CurrentPortState != state)
            {
                Log("Port state changing from {0} to {1} : Current Employee: {2}", CurrentPortState.ToString(), state, Global.CurrentEmployee);
                CurrentPortState = state;
                _portStateChanged = DateTime.Now;
            }
        }

        /// <summary>
        /// Copies the current tag numbers.
        /// </summary>
        public IEnumerable<string> GetCurrentlyVisibleTags()
        {
            return new List<string>(_currentTags.Keys);
        }

        /// <summary>
        /// _ontagsaddLock lets only one batch build transactions at a time.
        /// </summary>
        private void OnTagsAdded(IEnumerable<RFIDTagInfo> tags)
        {
            lock (_ontagsaddLock)
            {
                CreateTransFromTags(tags);
            }
        }

        object _ontagsaddLock = new object();

        /// <summary>
        /// Tag numbers already turned into transactions in this passage; CreateTransFromTags skips
        /// them, so a tag read on many pump ticks gives one transaction.
        /// </summary>
        List<string> _ignoreForNow = new List<string>();
        object _ignoreForNowLock = new object();
        /// <summary>
        /// Tag records found in the local cache under FullTagSync that still have to be reported to
        /// the server; DelayedTagProcessing sends them at the end of a passage.
        /// </summary>
        List<TempTagHolder> _tagsToProcessLater = new List<TempTagHolder>();
        object _laterLock = new object();

        /// <summary>
        /// One shape for tag records coming either from the server view or from the local cache.
        /// </summary>
        public class TempTagHolder
        {
            public TempTagHolder(VRFIDSTATUS rfid)
            {
                // The two-way conditional keeps a missing crib as null in the nullable CRIB.
                CRIB = rfid.CRIB == null ? null : (int?)rfid.CRIB;
                CRIBBIN = rfid.CRIBBIN;
                EMPLOYEEID = rfid.EMPLOYEEID;
                ITEMNUMBER = rfid.ITEMNUMBER;
                RFID = rfid.RFID;
                SERIALID = rfid.SERIALID;
                SERIALIDCRIBBIN = rfid.SERIALIDCRIBBIN;
                RFIDNO = rfid.RFIDNO;
                // A missing serial status becomes -1 cast to GaugeStatuses.
                SERIALSTATUS = (GaugeStatuses)(rfid.SERIALSTATUS ?? -1);
            }

            public TempTagHolder(LocalRFID rfid)
            {
                CRIB = rfid.AssignedCrib;
                CRIBBIN = rfid.CribBin;
                EMPLOYEEID = rfid.EmployeeID;
                ITEMNUMBER = rfid.ItemNumber;
                RFID = rfid.RFID;
                SERIALID = rfid.SerialID;
                SERIALIDCRIBBIN = rfid.SerialIdCribBin;
                RFIDNO = rfid.RFIDNo;
                SERIALSTATUS = (GaugeStatuses)(rfid.SerialStatus ?? -1);
            }

            public int? CRIB { get; set; }
            public string EMPLOYEEID { get; set; }
            public string CRIBBIN { get; set; }
            public string SERIALID { get; set; }
            public string ITEMNUMBER { get; set; }
            public int? RFIDNO { get; set; }
            public string SERIALIDCRIBBIN { get; set; }
            public string RFID { get; set; }
            public GaugeStatuses SERIALSTATUS { get; set; }
        }

        /// <summary>
        /// Turns one batch of tag numbers into pending transactions: it skips tags already handled
        /// and logs in an employee found by tag. It then looks up tag records, classifies each tag,
        /// filters foreign and duplicate items and adds what is left in one call.
        /// </summary>
        private void CreateTransFromTags(IEnumerable<RFIDTagInfo> tags)
        {
            // Remove stuff that we've already created transactions for
            var tagsFromTagHarvester = new List<string>();
            lock (_ignoreForNowLock)
            {
                // Each new tag number is marked at once, under the same lock, so a later batch
                // skips it even if no transaction results from it.
                tagsFromTagHarvester.AddRange(tags.Where(o => !_ignoreForNow.Contains(o.TagNumber)).Select(o => o.TagNumber).Distinct());

                foreach (var o in tagsFromTagHarvester)
                {
                    _ignoreForNow.Add(o);
                }
            }
            // Separate out and set employee id if present
            string empId = string.Empty;
            // Logs each employee tag and always returns true, so it only adds logging to the
            // filter.
            Func<string, bool> empTagLogger = t =>
            {
                Log(string.Format("Employee tag found: {0}", t));
                return true;
            };

            // empId is overwritten by every IsEmployeeTag call while the list is built, so it ends
            // with the result of the last tag tested. With tags [E1, X], it ends empty after X.
            var empTags = new List<string>(tagsFromTagHarvester.Where(o => IsEmployeeTag(o, out empId)).Where(o => empTagLogger(o)).Distinct());

            // That case is repaired by re-reading the first employee tag, so empId then belongs to
            // E1.
            if (empTags != null && empTags.Count > 0 && string.IsNullOrEmpty(empId))
            {
                IsEmployeeTag(empTags[0], out empId);
            }

            // Make sure the emp tag is removed from the non emp tags regardless
            tagsFromTagHarvester = new List<string>(tagsFromTagHarvester.Where(o => !empTags.Any(s => o.Equals(s))));

            // Only the first employee tag of a passage logs someone in, only while nobody is
            // logged in, and never in Arrived; _rfidEmployee blocks repeats until the passage
            // ends.
            if (string.IsNullOrEmpty(empId) == false
                && string.IsNullOrEmpty(Global.CurrentEmployee)
                && string.IsNullOrEmpty(_rfidEmployee)
                && CurrentPortState != PortState.Arrived)
            {
                _rfidEmployee = empId;
                Authenticate(empId, !ValviVik.ATR.BOL.Properties.Settings.Default.BadgeGoodAsPIN);
            }
            var filterJson = new SQLFilterBuilder();
            var tagValues = tagsFromTagHarvester.Select(o => o).Distinct();


            IEnumerable<TempTagHolder> localRfids = null;
            if (_settings.FullTagSync)
            {
                // Under FullTagSync, tag records come only from the local cache, with employee and
                // unknown tags left out.
                localRfids = _rfidCache.GetCacheContents(false).Where(r => tagValues.Contains(r.RFID))
                    .Where(r => r.TagType != RFID.TagTypes.Unknown)
                        .Where(r => r.TagType != RFID.TagTypes.Employee).Select(r => new TempTagHolder(r));

                // The matches are also queued so the server hears about them when the passage
                // ends.
                _tagsToProcessLater.AddRange(localRfids);

                
            }
            else if (ATRLiteManager.Connected)
            {
                // Online without FullTagSync, the server looks the tags up for the logged-in
                // employee, or the default employee if nobody is logged in. Any failure marks the
                // manager disconnected and leaves the lookup empty.
                try
                {
                    var employeeId = string.IsNullOrEmpty(Global.CurrentEmployee)
                                         ? ATRLiteManager.DefaultEmployee
                                         : Global.CurrentEmployee;

                    localRfids = CommandWithArg<List<VRFIDSTATUS>, ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusList, ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusListArgs>
                        .Execute(new ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusListArgs(tagValues.ToList(),
                                                                                 employeeId, Crib, Global.ClientCrib,
                                                                  ValviVik.ATR.BOL.Properties.Settings.Default.
                                                                      RFIDReportMyTagsOnly,
                                                                  _settings.UpdateLastSeenHistory,
                                                                  _settings.ReportForeignFugitives,
                                                                  CurrentPortState.ToString()
                                                                  )).Select(r => new TempTagHolder(r));
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }

            // With no lookup, every tag is handled as unmatched below.
            if (localRfids == null)
            {
                localRfids = new List<TempTagHolder>();
            }

            var copy = tagsFromTagHarvester.Select(o => o).Distinct();

            List<AtrLiteTrans> transToBeAdded = new List<AtrLiteTrans> ();

            foreach (var tagNumber in copy)
            {
                Log(string.Format("Processing tag: {0}", tagNumber));

                int? count = -1;
                int rfidNumber = -1;
                string itemNumber = string.Empty;
                string cribBin = string.Empty;
                string serialId = string.Empty;

                // Matching ignores case; with several records for one tag, the first wins.
                var matchingTag = localRfids.Where(o => o.RFID.Equals(tagNumber, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                #region standard tag
                Inventry foundTerm = null;
                if (matchingTag != null)
                {
                    foundTerm = Inventry.Get(matchingTag.ITEMNUMBER); // INVENTORYS table
                }
                var onLine = ATRLiteManager.Connected;
                // && binds tighter than ||, so a tag counts as known when it matched an assigned
                // record, or when offline, or under FullTagSync. Offline, even a tag absent from
                // every list gets a transaction.
                var knownTag = matchingTag != null &&
                               GetTagType(matchingTag) != RFID.TagTypes.Unknown 
                               || !onLine || _settings.FullTagSync;

                if (knownTag == false)
                {
                    Log("Ignoring tag {0} because the tag record doesn't exist or is unassigned", tagNumber);
                }
                else
                {
                    // Check the special FOREIGN LOGIC
                    if (matchingTag != null && matchingTag.CRIB != Crib)
                    {
                        // Foreign tag FODCRIB logic

                        if (matchingTag.SERIALSTATUS == GaugeStatuses.KitCheckIn ||
                            matchingTag.SERIALSTATUS == GaugeStatuses.Returned)
                        {
                            // In this case, the serial item has been sent to another station
                            Log("Ignoring tag {0} because this is a foreign tag inside of a kit", tagNumber);
                            knownTag = false;
                        }
                    }

                    if (knownTag)
                    {
                        // No record, or a record with no crib bin, serial, item or employee, is
                        // stored as a local unknown tag, and its local number becomes OtherRfidNo.
                        if (TagIsUnknown(matchingTag))
                        {
                            Log("Unknown tag '{0}' read. Saving tag locally...", tagNumber);
                            var tag = _rfidCache.ReadCache(tagNumber);

                            if (tag == null)
                            {
                                tag = _rfidCache.AddNew(tagNumber);
                                Log("Tag {0} saved locally", tagNumber);
                            }
                            else
                            {
                                Log("Tag {0} already exists locally...retrieved successfully!", tagNumber);
                            }

                            if (tag != null)
                            {
                                rfidNumber = tag.LocalRFIDNo;
                            }
                        }
                        else if (matchingTag != null && GetTagType(matchingTag) != RFID.TagTypes.Unknown)
                        {
                            // An assigned record supplies the server tag number and the item. The
                            // crib bin comes from CRIBBIN, then SERIALIDCRIBBIN, then the item's
                            // bin in the local table, otherwise empty.
                            count = matchingTag.RFIDNO;
                            itemNumber = matchingTag.ITEMNUMBER;
                            cribBin = !string.IsNullOrEmpty(matchingTag.CRIBBIN)
                                        ? matchingTag.CRIBBIN
                                        : !string.IsNullOrEmpty(matchingTag.SERIALIDCRIBBIN)
                                            ? matchingTag.SERIALIDCRIBBIN
                                            : !string.IsNullOrEmpty(matchingTag.ITEMNUMBER)
                                                ? LocalRFID.FindItemCribBin(matchingTag.ITEMNUMBER)
                                                : string.Empty;
                            serialId = matchingTag.SERIALID;

                            // With RFIDUnassignExpendableOnISSUE, an expendable item is skipped
                            // outside Arriving when a local transaction already exists for its tag
                            // number.
                            if (ValviVik.ATR.BOL.Properties.Settings.Default.RFIDUnassignExpendableOnISSUE
                                && CurrentPortState != PortState.Arriving
                                && AtrLiteTrans.GetFirst("RFIDNo = {0}", string.Empty, count ?? -1) != null
                                && foundTerm != null
                                && foundTerm.ItemType == (int)ItemTypes.Expendable)
                            {
                                knownTag = false;
                                Log("Ignoring tag {0} because it is assigned to an expendable item for which we already have pending transactions, and RFIDUnassignExpendableOnISSUE = TRUE", tagNumber);
                            }
                        }
                        else
                        {
                            Log("???????????????????????????????????????");
                        }
                    }
                }
                #endregion
                if (knownTag)
                {
                    Log("Creating a transaction for tag {0}", tagNumber);

                    var localTransRecord = AtrLiteTrans.Create();
                    localTransRecord.Crib = Crib;
                    // The server tag number is used when set; only a local unknown tag fills
                    // OtherRfidNo.
                    if (count != -1)
                    {
                        localTransRecord.RFIDNo = count;
                    }
                    else if (rfidNumber != -1)
                    {
                        localTransRecord.OtherRfidNo = rfidNumber;
                    }
                    // Stamped with the employee logged in now, or the default; RepairTranses may
                    // later credit a default-employee issue to the person who just left.
                    localTransRecord.EmployeeID = Global.CurrentEmployeeOrDefault;
                    localTransRecord.WONo = Global.CurrentWO == null ? (int?)null : Global.CurrentWO.WONo;
                    localTransRecord.Item = itemNumber;
                    localTransRecord.CribBin = cribBin;
                    localTransRecord.SerialID = serialId;

                    localTransRecord.TransTime = LocalDateTimeHelper.CurrentTime;

                    ATRTransType type;
                    
                    // Every tag seen while Arriving becomes a Return, and in any other state an
                    // Issue.
                    if (CurrentPortState == PortState.Arriving)
                    {
                        if (matchingTag != null && foundTerm != null && foundTerm.ItemType == (int)ItemTypes.Expendable && ValviVik.ATR.BOL.Properties.Settings.Default.FODCrib == false)
                        {
                            type = ATRTransType.Return;
                        }
                        else
                        {
                            type = ATRTransType.Return;
                        }
                    }
                    else
                    {
                        type = ATRTransType.Issue;
                    }

                    // The mode depends only on the port state, so every tag in one batch gets the
                    // same mode, and leaving the method here drops the whole batch.
                    if (type != ATRTransType.Issue)
                    {
                        if (ValviVik.ATR.BOL.Properties.Settings.Default.AllowReturns == false
                            || ValviVik.ATR.BOL.Properties.Settings.Default.SuppressReturns)
                        {
                            Log("Not creating a transaction for tag {0}, because returns are not allowed or are suppressed on this machine", tagNumber);
                            return;
                        }
                    }
                    localTransRecord.Mode = (byte)type;
                    Log("{0} transaction for item {1}", type, localTransRecord.Item);


                    localTransRecord.UpdateStatus = (byte)ValviVik.ATR.StatusCodes.Pending;


                    localTransRecord.User1 = Global.CurrentUser1;
                    localTransRecord.User2 = Global.CurrentUser2;
                    localTransRecord.User3 = Global.CurrentUser3;
                    localTransRecord.User4 = Global.CurrentUser4;
                    localTransRecord.User5 = Global.CurrentUser5;
                    localTransRecord.User6 = Global.CurrentUser6;

                    // Quantity and lot come from the station for the crib bin when one exists;
                    // otherwise the quantity is 1.
                    ValviVik.ATR.Data.STATION stationDefaults = null;
                    if (string.IsNullOrEmpty(cribBin) == false)
                    {
                        stationDefaults = ValviVik.ATR.Data.STATION.Get(cribBin);
                    }
                    if (stationDefaults != null)
                    {
                        localTransRecord.Quantity = stationDefaults.EffectiveDefaultQty;
                        localTransRecord.LotNo = stationDefaults.StationLotNo;
                    }
                    else
                    {
                        localTransRecord.Quantity = 1;
                    }

                    Log("About to add a pending trans: {0}", localTransRecord);
                    transToBeAdded.Add(localTransRecord);
                }
            }


            // Duplicates against default-employee transactions are resolved first, then late
            // issues are credited, and finally the list is added as pending.
            if (transToBeAdded.Count > 0)
            {
                if (CheckTransesToBeAdded(transToBeAdded))
                {
                    if (RepairTranses(transToBeAdded))
                    {
                        Global.AddPendingTransaction(transToBeAdded);

                    }
                }

            }
        }


        /// <summary>
        /// Resolves clashes between new transactions and existing ones for the same tag and mode,
        /// pending or stored. A new default-employee transaction is dropped when one already
        /// exists. A new one for a real employee removes the existing default-employee copies. It
        /// always returns true.
        /// </summary>
        private bool CheckTransesToBeAdded(List<AtrLiteTrans> transToBeAdded)
        {
            // Check for trying to add an actual item to the port when the empoyee is the default employee
            var alreadyExistingData = AtrLiteTrans.GetReadOnlyList(transToBeAdded.Select(t => t.RFIDNo ?? t.OtherRfidNo), "RFIDNO").Where(t => transToBeAdded.Any(tr => t.Mode == tr.Mode));

            AtrLiteTrans[] copy = transToBeAdded.ToArray();   // create a copy so that I can remove items from transToBeAdded
            foreach (var thisOne in copy)
            {
                // Lazy; it is evaluated by each Count and Where below, against the pending list as
                // it is at that moment.
                IEnumerable<AtrLiteTrans> alreadyInPendingBatch = Global.GetPendingTransactionsInProgress().Where(t =>
                                                                                                           thisOne.RFIDNo == (t.RFIDNo ?? t.OtherRfidNo)
                                                                                                           && ((int?)thisOne.Mode == (int?)t.Mode) // make sure comparable even when nulls are involved in compare
                                                                                                            );


                var existingForThis = alreadyExistingData.Where(t => (t.RFIDNo ?? t.OtherRfidNo) == (thisOne.RFIDNo ?? thisOne.OtherRfidNo)
                                                                     && ((int?)thisOne.Mode == (int?)t.Mode));

                // The default employee never duplicates an existing transaction for the same tag
                // and mode.
                if (String.Equals(thisOne.EmployeeID, ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    if (alreadyInPendingBatch.Count() > 0        // EXISTS in the uncommited trans table
                        || existingForThis.Count() > 0)      // Exists in the local trans table
                    {
                        transToBeAdded.Remove(thisOne);
                        continue;
                    }
                }

                // A real employee's transaction replaces default-employee ones, which were
                // probably created before the person identified: pending copies are removed and
                // stored copies deleted, ignoring delete errors.
                if (alreadyInPendingBatch.Count() > 0)
                {
                    // Get all the default employee trans and remove them
                    foreach (var t in alreadyInPendingBatch.Where(tr => String.Equals(tr.EmployeeID, ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee, System.StringComparison.InvariantCultureIgnoreCase)))
                    {
                        Global.RemovePendingTransaction(t);
                    }
                }

                if (existingForThis.Count() > 0)
                {
                    foreach (var t in existingForThis.Where(tr => String.Equals(tr.EmployeeID, ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee, System.StringComparison.InvariantCultureIgnoreCase)))
                    {
                        try
                        {
                            AtrLiteTrans.DeleteByKey(t.Id);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Credits default-employee issues to the last person who left when they are created less
        /// than 3 s after _lastExit. An issue created 2.5 s after the exit gets that person's id
        /// and saved user values, and one at 3.5 s keeps the default employee. It always returns
        /// true.
        /// </summary>
        private bool RepairTranses(List<AtrLiteTrans> transToBeAdded)
        {
            foreach (var trans in transToBeAdded)
            {
                // Check to see if the default employee has a trans, and the last employee out was another similar type of trans, and the 
                // unassociated tag has been taken out within 3 seconds of the last employee read

                if (trans.Mode == (int)ATRTransType.Issue
                    && String.Equals(trans.EmployeeID, ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee, StringComparison.InvariantCultureIgnoreCase)
                    && _lastEmployeeExit != null
                    && !String.Equals(_lastEmployeeExit.Id, ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (DateTime.Now.Subtract(_lastExit).TotalSeconds < 3)
                    {
                        // Assume tag from last employee exited swipes our employee
                        trans.EmployeeID = _lastEmployeeExit.Id;
                        trans.User1 = _lastEmployeeExit.User1;
                        trans.User2 = _lastEmployeeExit.User2;
                        trans.User3 = _lastEmployeeExit.User3;
                        trans.User4 = _lastEmployeeExit.User4;
                        trans.User5 = _lastEmployeeExit.User5;
                        trans.User6 = _lastEmployeeExit.User6;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Counts as unknown when there is no record, or when a record exists but has no crib bin,
        /// serial, item or employee assigned yet.
        /// </summary>
        private bool TagIsUnknown(TempTagHolder tag)
        {
            // This means that the tag is there (known) but none of KEY values are assigned, which means it is not yet importable. Created in mgt GUI, but not assigned yet.
            return tag == null || (string.IsNullOrEmpty(tag.CRIBBIN) && string.IsNullOrEmpty(tag.SERIALID) && string.IsNullOrEmpty(tag.ITEMNUMBER) && string.IsNullOrEmpty(tag.EMPLOYEEID));
        }

        /// <summary>
        /// Sends the tag numbers deferred under FullTagSync to the server with the current employee
        /// and port state. This needs a connection and a logged-in employee; the list is cleared
        /// only on success, and the returned list is not used here.
        /// </summary>
        private void DelayedTagProcessing()
        {
            if (_tagsToProcessLater.Count > 0 && ATRLiteManager.Connected && !string.IsNullOrEmpty(Global.CurrentEmployee))
            {
                try
                {
                    CommandWithArg<List<VRFIDSTATUS>, ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusList, ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusListArgs>
                        .Execute(new ValviVik.CribMaster.BOL.ATR.VRFIDStatusManager.GetVRFIDStatusListArgs(_tagsToProcessLater.Select(t => t.RFID).Distinct().ToList(),
                                                                  Global.CurrentEmployee, Crib, Global.ClientCrib,
                                                                  ValviVik.ATR.BOL.Properties.Settings.Default.RFIDReportMyTagsOnly,
                                                                  _settings.UpdateLastSeenHistory,
                                                                  _settings.ReportForeignFugitives,
                                                                  CurrentPortState.ToString()));
                    _tagsToProcessLater.Clear();
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }
        }

        /// <summary>
        /// Checks only the local cache: a tag is an employee tag when its cached record has a
        /// non-empty employee id, which is returned through empId.
        /// </summary>
        private bool IsEmployeeTag(string tagNumber, out string empId)
        {
            empId = string.Empty;
            var tag = _rfidCache.ReadCache(tagNumber);
            if (tag != null)
            {
                empId = tag.EmployeeID;
            }
            return !string.IsNullOrEmpty(empId);
        }

        /// <summary>
        /// Merges the server's tag records into the local RFID cache. Both lists are ordered by
        /// RFID and walked together: cache entries missing on the server are deleted, new server
        /// entries are added, and matches are overwritten from the server.
        /// </summary>
        public class RfidMerger : ListMergeEngine<LocalRFID, VRFIDSTATUS>
        {
            private IEnumerable<LocalRFID> _leftList;
            private IEnumerable<VRFIDSTATUS> _rightList;

            public RfidMerger(int crib, bool downloadEverything)
            {
                // With site filtering, only employee tags of employees in this site group or the
                // parent site are fetched.
                var siteId = ValviVik.ATR.BOL.Properties.Settings.Default.IsSiteFiltered()
                                 ? DataDownloader.GetMySiteId()
                                 : string.Empty;

                // Snapshot of the cache, sorted by RFID like the server list.
                _leftList = _rfidCache.GetCacheContents(false).OrderBy(x => x.RFID);
                var downloadEverythingClause = string.Empty;
                // downloadEverything widens the filter to tags in or homed in this crib. For crib
                // 5 the filter ends with " OR (VRFIDSTATUS.Crib=5 OR VRFIDSTATUS.HomeCrib = 5)".
                if (downloadEverything)
                {
                    var downloadEverythingBuf = new StringBuilder(" OR ");
                    downloadEverythingBuf.AppendFormat("(VRFIDSTATUS.Crib={0} OR VRFIDSTATUS.HomeCrib = {0})", crib);

                    downloadEverythingClause = downloadEverythingBuf.ToString();
                }
                if (string.IsNullOrEmpty(siteId) == false)
                {
                    // The doubled braces survive string.Format as a {0} placeholder for the
                    // MyParentSite argument passed after the filter.
                    _rightList = VRFIDSTATUS.GetReadOnlyList(string.Format("(EmployeeId IS NOT NULL AND EXISTS(SELECT ID FROM EMPLOYEE WHERE ID = EMPLOYEEID AND (EMPLOYEESITEID {0} OR EMPLOYEESITEID = {{0}}))){1}", DataDownloader.InSiteGroupFilter(), downloadEverythingClause), string.Empty, ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite).OrderBy(x => x.RFID);
                }
                else
                {
                    _rightList = VRFIDSTATUS.GetReadOnlyList(string.Format("(EmployeeId IS NOT NULL){0}", downloadEverythingClause)).OrderBy(x => x.RFID);
                }
            }

            /// <summary>
            /// A cached tag the server no longer returns is deleted from the local table and from
            /// the cache.
            /// </summary>
            protected override AdvanceFlag UnmatchedLeftItem(LocalRFID leftItem)
            {
                leftItem.Delete();
                leftItem.Save();
                _rfidCache.RemoveKey(leftItem.RFID);
                return base.UnmatchedLeftItem(leftItem);
            }

            /// <summary>
            /// A server tag missing locally becomes a new cache entry; AddNew may return null, and
            /// then nothing is stored.
            /// </summary>
            protected override AdvanceFlag UnmatchedRightItem(VRFIDSTATUS rightItem)
            {
                var o = _rfidCache.AddNew(rightItem.RFID);
                if (o != null)
                {
                    o.CribBin = rightItem.CRIBBIN;
                    // The assigned crib falls back to the home crib when the tag has no current
                    // crib.
                    o.AssignedCrib = rightItem.CRIB == null ? rightItem.HOMECRIB : (int?)rightItem.CRIB;
                    o.ItemNumber = rightItem.ITEMNUMBER;
                    o.SerialID = rightItem.SERIALID;
                    o.SerialIdCribBin = rightItem.SERIALIDCRIBBIN;
                    o.EmployeeID = rightItem.EMPLOYEEID;
                    o.RFIDNo = rightItem.RFIDNO;

                    // The lot number is copied only for items that track lot numbers.
                    if (string.IsNullOrEmpty(o.ItemNumber) == false &&
                        Inventry.GetField<bool>("TrackLotNumber", o.ItemNumber))
                    {
                        o.LotNo = RFID.GetField<int>("LOTNO", rightItem.RFIDNO);
                    }
                    try
                    {
                        _rfidCache.WriteCache(o); // The exception is thrown in local cache
                    }
                    catch
                    {

                    }

                }
                return base.UnmatchedRightItem(rightItem);
            }

            /// <summary>
            /// Compares ignoring case, so "ab12" and "AB12" count as one tag.
            /// </summary>
            protected override int Compare(LocalRFID leftItem, VRFIDSTATUS rightItem)
            {
                return string.Compare(leftItem.RFID, rightItem.RFID, true); // ignore case
            }

            protected override IEnumerable<LocalRFID> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<VRFIDSTATUS> GetRightList()
            {
                return _rightList;
            }

            /// <summary>
            /// Overwrites the cached tag with the server's assignment and moves both lists forward.
            /// </summary>
            protected override AdvanceFlag MatchedItem(LocalRFID leftItem, VRFIDSTATUS rightItem)
            {
                leftItem.CribBin = rightItem.CRIBBIN;
                leftItem.AssignedCrib = rightItem.CRIB == null ? rightItem.HOMECRIB : (int?)rightItem.CRIB;

                leftItem.ItemNumber = rightItem.ITEMNUMBER;
                leftItem.SerialID = rightItem.SERIALID;
                leftItem.SerialIdCribBin = rightItem.SERIALIDCRIBBIN;
                leftItem.RFIDNo = rightItem.RFIDNO;
                leftItem.EmployeeID = rightItem.EMPLOYEEID;

                if (string.IsNullOrEmpty(leftItem.ItemNumber) == false &&
                        Inventry.GetField<bool>("TrackLotNumber", leftItem.ItemNumber))
                {

                    leftItem.LotNo = RFID.GetField<int>("LOTNO", rightItem.RFIDNO);
                }

                try
                {
                    _rfidCache.WriteCache(leftItem);  // This call may throw an exception if it can't serialize the IRF object, ignore it
                }
                catch
                {

                }

                return AdvanceFlag.Both;
            }
        }

        /// <summary>
        /// Classifies by the first assigned field in the order employee, crib bin, serial, item; a
        /// tag with both a crib bin and an item is a Bin tag.
        /// </summary>
        public static RFID.TagTypes GetTagType(TempTagHolder rfid)
        {
            if (string.IsNullOrEmpty(rfid.EMPLOYEEID) == false)
            {
                return RFID.TagTypes.Employee;
            }
            if (string.IsNullOrEmpty(rfid.CRIBBIN) == false)
            {
                return RFID.TagTypes.Bin;
            }
            if (string.IsNullOrEmpty(rfid.SERIALID) == false)
            {
                return RFID.TagTypes.SerialID;
            }
            if (string.IsNullOrEmpty(rfid.ITEMNUMBER) == false)
            {
                return RFID.TagTypes.Item;
            }
            return RFID.TagTypes.Unknown;
        }
        /// <summary>
        /// A serial is a foreign fugitive when its status is 1, it has a crib bin, and that bin's
        /// crib is not this crib.
        /// </summary>
        private bool SerialIDIsForeignFugitive(VRFIDSTATUS rfid)
        {
            var foreignFugitive = false;
            if (string.IsNullOrEmpty(rfid.SERIALID) == false)
            {
                var serial = ItemSerial.Get(rfid.SERIALID);
                if (serial != null)
                {
                    foreignFugitive = serial.Status.GetValueOrDefault(0) == 1 && string.IsNullOrEmpty(serial.CribBin) == false && ValviVik.ATR.MachineManagement.Utilities.CribOf(serial.CribBin) != this.Crib;
                }
            }
            return foreignFugitive;
        }

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region IConfigurableMachine Members


        public int CribType
        {
            get { return 6; }
        }

        public string ConfigTitle
        {
            get { return ATRMessage.Accuport_Admin; }
        }

        public string ConfigDescription
        {
            get { return ATRMessage.Configure_the_Accuport; }
        }

        /// <summary>
        /// The admin control type shown for this machine's configuration.
        /// </summary>
        public Type ControlType
        {
            get { return typeof(AdminAllTags); }
        }

        #endregion

        #region IPortAdmin Members

        /// <summary>
        /// The admin controller now receiving pad and tag events, or null; the temperature timer
        /// stops once it becomes null.
        /// </summary>
        IPortAdminVisitor _currentController;

        /// <summary>
        /// Stops normal portal handling: tag and pad handlers are detached, and pending
        /// transactions and passage tags are cleared. With a controller, pad and tag events go to
        /// it instead; with null, only the tag handler is attached again. The door handler stays
        /// attached either way.
        /// </summary>
        public void EnterAdminState(IPortAdminVisitor controller)
        {

            // Disconnect what we are doing now
            Log(string.Format("Entering admin state at {0}", new System.Diagnostics.StackTrace()));
            // Detached first so no tag batch builds transactions while admin state is being set
            // up.
            _reader.TagListChanged -= _reader_TagListChanged;

            Global.ClearPendingTransactions(this.Crib, true);
            ClearCurrentTags();
            // Remove arrival, departure events and subscribe to grid events
            if (_machineInterface != null)
            {
                // Pad handlers stay detached until LeaveAdminState attaches them again, even when
                // the controller is null.
                _machineInterface.InsideSwitched -= _machineInterface_InsideSwitched;
                _machineInterface.OutsideSwitched -= _machineInterface_OutsideSwitched;
            }
            _currentController = controller;
            if (controller != null)
            {
                if (_machineInterface != null)
                {
                    // Removing before adding keeps one subscription per controller handler even if
                    // admin state is entered twice.
                    _machineInterface.InsideSwitched -= controller.InsideSwitched;
                    _machineInterface.InsideSwitched += controller.InsideSwitched;
                    _machineInterface.OutsideSwitched -= controller.OutsideSwitched;
                    _machineInterface.OutsideSwitched += controller.OutsideSwitched;
                    
                }
                _reader.TagListChanged -= controller.TagListChanged;
                _reader.TagListChanged += controller.TagListChanged;
                
                if (_reader is IReportTemperature)
                {
                    // Asks the reader for its temperature every second; each tick checks
                    // _currentController, and the timer disposes itself once it is null.
                    var tempTimer = new System.Timers.Timer(1000);
                    tempTimer.Elapsed += tempTimer_Elapsed;
                    tempTimer.Start();
                }
                
            }
            else
            {
                _reader.TagListChanged += _reader_TagListChanged;
            }

        }

        /// <summary>
        /// Shows the reading in Fahrenheit and Celsius to the admin controller; with no controller
        /// it is dropped.
        /// </summary>
        private void AccuportMachine_TemperatureReport(IReportTemperature arg1, Temperature arg2)
        {
            var message = string.Format(ATRMessage.Current_reader_temperature_0_F_1_C,
                                        arg2.ConvertTo(Temperature.Units.Fahrenheit),
                                        arg2.ConvertTo(Temperature.Units.Celsius));
            if (_currentController != null)
            {
                _currentController.AddStatusMessage(message);
            }
        }

        /// <summary>
        /// Requests a new reading while an admin controller is set; otherwise the timer stops and
        /// disposes itself.
        /// </summary>
        private void tempTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_currentController != null)
            {
                ((IReportTemperature)_reader).RequestTemperature();
                return;
            }

            var timer = sender as System.Timers.Timer;
            timer.Stop();
            timer.Dispose();
        }

        /// <summary>
        /// Restores normal portal handling: the controller's handlers are detached, and this
        /// machine's pad and tag handlers are attached again. Each own handler is removed before it
        /// is added, so repeated calls, such as every Logout through the wrapped action, never
        /// double them.
        /// </summary>
        public void LeaveAdminState(IPortAdminVisitor controller)
        {
            Log(string.Format("Leaving admin state at {0}", new System.Diagnostics.StackTrace()));
            // Clearing the controller also stops the temperature timer on its next tick.
            _currentController = null;
            if (controller != null)
            {
                _reader.TagListChanged -= controller.TagListChanged;
                if (_machineInterface != null)
                {
                    _machineInterface.InsideSwitched -= controller.InsideSwitched;
                    _machineInterface.OutsideSwitched -= controller.OutsideSwitched;
                }
            }

            if (_machineInterface != null)
            {
                _machineInterface.InsideSwitched -= _machineInterface_InsideSwitched;
                _machineInterface.InsideSwitched += _machineInterface_InsideSwitched;
                _machineInterface.OutsideSwitched -= _machineInterface_OutsideSwitched;
                _machineInterface.OutsideSwitched += _machineInterface_OutsideSwitched;
            }

            _reader.TagListChanged -= _reader_TagListChanged;
            _reader.TagListChanged += _reader_TagListChanged;
        }

        #endregion

        /// <summary>
        /// Returns the antennas whose reading passes their threshold: the value must be present,
        /// non-zero and above minus the sensitivity. With Sens2 = 70, -65 passes and -75 fails. An
        /// empty list means the tag is ignored and is logged.
        /// </summary>
        public virtual List<int> AcceptTag(RFIDTagInfo info)
        {
            var antennas = new List<int>();
            if (info.Antenna1.HasValue && info.Antenna1.Value != 0 && info.Antenna1.Value > -Sens1)
            {
                antennas.Add(1);
            }
            if (info.Antenna2.HasValue && info.Antenna2.Value != 0 && info.Antenna2.Value > -Sens2)
            {
                antennas.Add(2);
            }
            if (info.Antenna3.HasValue && info.Antenna3.Value != 0 && info.Antenna3.Value > -Sens3)
            {
                antennas.Add(3);
            }
            if (info.Antenna4.HasValue && info.Antenna4.Value != 0 && info.Antenna4.Value > -Sens4)
            {
                antennas.Add(4);
            }

            if (antennas.Count == 0)
            {
                MachineManager.OnLogEvent(this, string.Format("Tag {0} ignored - below rssi threshold", info));
            }
            return antennas;
        }

        /// <summary>
        /// Stored in the per-crib settings, so it needs Initialize.
        /// </summary>
        public bool DualPort
        {
            get
            {
                return _settings.DualPort;
            }
            set
            {
                _settings.DualPort = value;
            }
        }

        /// <summary>
        /// Replacing the reader here does not move the event subscriptions made in Initialize.
        /// </summary>
        public IRFIDTagReader TagReader
        {
            get
            {
                return _reader;
            }
            set
            {
                _reader = value;
            }
        }

        /// <summary>
        /// False before Initialize loads settings; after that it follows FullTagSync.
        /// </summary>
        public bool SaveTagsLocally
        {
            get
            {
                if (_settings == null)
                {
                    return false;
                }
                return _settings.FullTagSync;
            }
        }

        /// <summary>
        /// Entry point for a badge read from another source: an inside read starts an exit, an
        /// outside read starts an entry, then the login flow runs, exactly as the serial handlers
        /// do.
        /// </summary>
        public void BadgeReader(bool inside, string input)
        {
            if (HandleBadgeBarcode(input))
            {
                if (inside)
                {
                    StartExit();
                }
                else
                {
                    StartEntry();
                }
                PortLoginAccepted();
            }
        }

        /// <summary>
        /// Feeds the door handler, bounce filter included, with open mapped to Open.
        /// </summary>
        public void DoorSwitched(bool open)
        {
            _machineInterface_DoorSwitch(open ? SwitchState.Open : SwitchState.Closed);
        }

        /// <summary>
        /// Broken maps to Closed, matching the beam sensor's convention.
        /// </summary>
        public void BeamSwitched(bool broken)
        {
            _breakBeamSensor_DoorSwitch(broken ? SwitchState.Closed : SwitchState.Open);
        }

        /// <summary>
        /// An active pad maps to Closed and goes through the full outside-pad logic, vacancy wait
        /// included.
        /// </summary>
        public void OutsidePadSwitched(bool active)
        {
            _machineInterface_OutsideSwitched(active ? SwitchState.Closed : SwitchState.Open);
        }
    }
}
