/*
 * Runs a walk-in weigh station. When an issue begins, a worker thread unlocks the door, waits for
 * the door switch to show someone entering, and monitors the scales while they are inside. When
 * they leave, it turns the recorded weight changes into passive issue records and raises EndIssue.
 * Door switch events drive a small state machine and signal two AutoResetEvents that the issue
 * thread waits on. The constructor registers a screen-flow customizer that rewires UI transitions
 * into this flow. Initialize must run before any issue, because it loads crib settings, subscribes
 * to the door switch and creates the Helper that OnEndIssue requires.
 */
using AccuDrawerCAHardware;
using CommonResources;
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Controls;
using static ValviVik.ATR.Controls.UIController;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace WeighStationMachine
{
    [FriendlyName("WIWS")]
    public class WalkInWeighStation :
        IWeighStation,
        IPassiveIssue,
        IMachine,
        IDisposable,
        ICount,
        IAdjust,
        IReceive,
        ISupplyMachineUserInterface,
        IAnalyzeScalePerformance
    {
        /// <summary>
        /// Magnetic door lock with automatic relocking. Unlock opens the lock and arms a one-shot
        /// timer, the timer callback calls Lock, and Lock cancels any pending timer before locking
        /// through the COM port.
        /// </summary>
        public class WIWSMagneticLock : ILockable, IMachineHardwareInterface, IShowCheckoutItems, IDisposable, IHaveComPort
        {
            public event Action<LockState> LockStateChanged;

            Timer _lockTimer;

            public WIWSMagneticLock()
            {
                // The timer is built with only a callback and no due time, so it stays dormant
                // until Unlock arms it with Change.
                _lockTimer = new Timer(new TimerCallback(TimerCallBack));
            }

            public void Lock()
            {
                // Change(-1, -1) disables the timer, so a relock left pending from an earlier
                // Unlock does not fire after a manual Lock.
                _lockTimer.Change(-1, -1);
                MagneticLock.Lock(this.ComPort);
            }

            public void Unlock()
            {
                MagneticLock.Unlock(this.ComPort);
                // A period of -1 makes this fire once. For example, UnlockTime 5000 relocks the
                // door 5 seconds after unlocking, and UnlockTime 0 relocks almost at once.
                _lockTimer.Change(UnlockTime, -1);
            }

            void TimerCallBack(object state)
            {
                // Runs on a thread-pool thread, not on the thread that called Unlock.
                Lock();
            }

            /// <summary>
            /// Milliseconds, because the value is passed straight to Timer.Change and also used as
            /// the door-entry wait in the issue flow.
            /// </summary>
            public int UnlockTime { get; set; }

            #region IMachineHardwareInterface Members

            public event HardwareEventHandler ReportStatus;

            public void Initialize()
            {
            }

            public HardwareStatus QueryStatus(string cribBin)
            {
                // Reports Free for every bin, whatever cribBin is passed.
                return HardwareStatus.Free;
            }

            #endregion

            #region IShowCheckoutItems Members

            public void Dispose()
            {
            }

            #endregion

            #region IHaveComPort Members

            public string ComPort { get; set; }

            #endregion
        }

        /// <summary>
        /// Door-driven progress of one entry: Enter after unlocking, DoorOpen on the first opening,
        /// EmployeeInside after it closes, then back to Idle when it closes again.
        /// </summary>
        public enum CurrentState
        {
            Idle,
            Enter,
            DoorOpen,
            EmployeeInside
        }

        WeighStationMachineInterface _machineInterface;

        /// <summary>
        /// Is used to make it so that custom screen flow logic is only set once
        /// </summary>
        static bool _alreadyCustomized;

        public event Action<string, double> WeightAdded;

        /// <summary>
        /// Always true for this machine.
        /// </summary>
        public bool CreateTransOnAllWeightChange { get { return true; } }

        /// <summary>
        /// Raises the WeightAdded event when weight is added to a bin.
        /// </summary>
        /// <param name="cribBin"></param>
        /// <param name="weight"></param>
        public void OnWeightAdded(string cribBin, double weight)
        {
            if (WeightAdded != null)
                WeightAdded(cribBin, weight);
        }

        public int GetMeasuredBinQuantity(string cribBin)
        {
            // Passed straight to the hardware interface.
            return _machineInterface.GetMeasuredBinQuantity(cribBin);
        }

        public bool BeginIssue()
        {
            // The return value only says whether the work item was queued, not whether the issue
            // succeeded. The real work runs later on a pool thread.
            return ThreadPool.QueueUserWorkItem(new WaitCallback(BeginIssue), null);
        }

        private void BeginIssue(object state)
        {
            // Resets the state and clears both events, so the waits below need fresh door events
            // rather than signals left over from an earlier visit.
            _currentState = CurrentState.Idle;

            _lockReset.Reset();
            _pollingReset.Reset();

            // In admin screens the admin entry flow runs in place of the normal one, and the
            // normal unlock is skipped.
            if (CurrentStateIsAdminMode())
            {
                AdminModeEmployeeEntry();
                return;
            }

            _machineInterface.Unlock();

            _currentState = CurrentState.Enter;
            // Wakes early when the door handler sees the door open in the Enter state. Otherwise
            // it gives up after UnlockTime milliseconds.
            _lockReset.WaitOne(_machineInterface.UnlockTime);

            //  If door never came open, we assume there was no issue
            if (!_machineInterface.IsDoorOpen())
            {
                //  If we're still on the WIWSEnterTransStop2 screen, giving the cust the unlock time to enter the WS (but nobody did), and the timeout is up, then move onto the main screen.
                if (UIController.Global.CurrentState == States.WIWSEnterTransStopping2
                    || UIController.Global.CurrentState == States.WIWSEnterEmptyOut)
                {
                    // Only returns to the main screen when nobody entered and the UI is still on
                    // one of the two entry screens.
                    UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ShowScreen));
                }
            }
            else
            {
                // If the door opened but the UI has moved to another screen, this thread does
                // nothing more and OnEndIssue is not called here.
                if (UIController.Global.CurrentState == States.WIWSEnterTransStopping2)
                {
                    _machineInterface.StartMonitoring();
                    // Keeps calling StopMonitoring(false) until the door handler sets the state
                    // back to Idle. The loop ends only after the employee closes the door on the
                    // way out.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object s)
                    {
                        while (_currentState != CurrentState.Idle)
                        {
                            _machineInterface.StopMonitoring(false);
                        }
                    }));
                    // Blocks until the door handler sets _pollingReset, which happens on the
                    // closing that moves EmployeeInside to Idle.
                    _pollingReset.WaitOne();

                    OnEndIssue();
                }
            }
        }

        public WalkInWeighStation()
        {
            // Registered before the hardware is created, so the screen flow is in place as soon as
            // the machine exists.
            UIController.Global.CustomScreenFlowDelegate = CustomScreenFlow;
            _machineInterface = new WeighStationMachineInterface();
            _machineInterface.LockMechanism = new WIWSMagneticLock();
            // No COM port is set on the lock or the switch here.
            _machineInterface.Switch = new SerialPortDoorSwitch();
        }

        /// <summary>
        /// Example sequence: after Unlock the state is Enter. Opening moves it to DoorOpen and
        /// wakes BeginIssue. Closing moves it to EmployeeInside. Opening again changes nothing.
        /// Closing again moves it to Idle and wakes the polling wait. An opening while Idle goes to
        /// DoorOpen without signalling anyone.
        /// </summary>
        void _machineInterface_DoorSwitch(SwitchState obj)
        {
            if (obj == SwitchState.Open)
            {
                if (_currentState == CurrentState.Enter)
                {
                    _currentState = CurrentState.DoorOpen;
                    _lockReset.Set();
                }
                else if (_currentState == CurrentState.Idle)
                {
                    _currentState = CurrentState.DoorOpen;
                }
            }
            else
            {
                if (_currentState == CurrentState.DoorOpen)
                    _currentState = CurrentState.EmployeeInside;
                else if (_currentState == CurrentState.EmployeeInside)
                {
                    // Signalled before the state changes to Idle. The waiting thread is released,
                    // and the monitoring loop exits once it sees Idle.
                    _pollingReset.Set();
                    _currentState = CurrentState.Idle;
                }
            }
        }

        /// <summary>
        /// Edits the shared transition table in place. Each rewrite applies to every state that
        /// already has that transition.
        /// </summary>
        void CustomScreenFlow(ref Dictionary<States, Dictionary<Transitions, Action>> transitionTable)
        {
            //  If this method was already invoked once, then return to effectively do nothing.
            //  This method should only be invoked once when the WWS application is started.
            if (_alreadyCustomized)
            {
                return;
            }
            // The flag is static, so only the first call made by any instance changes the table.
            _alreadyCustomized = true;

            Log("Adding custom screen flow logic");

            //  First change every "login accepted" transition to the "login accepted wiws" action.
            var fromLoginAccepted = transitionTable
                .Where(o => o.Value.ContainsKey(Transitions.LoginAccepted))
                .Select(o => o.Key)
                .ToList();

            foreach (var state in fromLoginAccepted)
            {
                // Replaces the existing action under a key that is already present, so no states
                // or transitions are added.
                transitionTable[state][Transitions.LoginAccepted] = LoginAccepted;
            }

            //  Change every transaction accepted to employee inside screen
            var fromTransactionAccepted = transitionTable
                .Where(o => o.Value.ContainsKey(Transitions.TransactionAccepted))
                .Select(o => o.Key)
                .ToList();
            foreach (var state in fromTransactionAccepted)
            {
                // The admin-mode check runs when the transition fires, not when the table is
                // edited.
                transitionTable[state][Transitions.TransactionAccepted] =
                    () =>
                    {
                        if (_machineInterface != null)
                        {
                            if (CurrentStateIsAdminMode())
                            {
                                AdminModeEmployeeEntry();
                            }
                            else
                            {
                                ShowEmployeeInsideScreen();
                            }
                        }
                    };
            }

            //  Change every Cancel to weigh station flow to return to login
            var weighStationCancelStates = transitionTable
                .Where(o => o.Value.ContainsKey(Transitions.CancelInWeighStation))
                .Select(o => o.Key)
                .ToList();
            foreach (var state in weighStationCancelStates)
            {
                // Cancel returns straight to the main screen without ending an issue.
                transitionTable[state][Transitions.CancelInWeighStation] = () => UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ShowScreen));
            }

            //  Change every go back in WIWS to employee inside screen
            var weighStationGoBackWS = transitionTable
                .Where(o => o.Value.ContainsKey(Transitions.GoBackInWeighStation))
                .Select(o => o.Key)
                .ToList();
            foreach (var state in weighStationGoBackWS)
            {
                if (transitionTable[state].ContainsKey(Transitions.GoBackInWeighStation))
                {
                    // Going back re-enters the employee-inside flow, and that starts another
                    // BeginIssue.
                    transitionTable[state][Transitions.GoBackInWeighStation] = ShowEmployeeInsideScreen;
                }
            }

            //  Also change the transaction accepted from the CostCenterAdminScreen to EmployeeInsideScreen
            transitionTable[States.WIWSCostCenterAdmin][Transitions.TransactionAccepted] = () => { ShowEmployeeInsideScreen(); };

            //  Change the issue accepted to home screen...this allows the customer to complete transactions after a restock if they
            //  must take items out of the WIWS
            transitionTable[States.WIWSEnterTransStopping2][Transitions.IssueAccepted] = () => UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ShowScreen));
        }

        /// <summary>
        /// This method is used to determine whether or not the WIWS application is in some mode that requires the WIWS to open for an unlimited amount 
        /// of time until someone decides to manually close it.
        /// </summary>
        /// <returns></returns>
        private bool CurrentStateIsAdminMode()
        {
            // Read once, so every comparison below uses the same snapshot of the UI state.
            var state = UIController.Global.CurrentState;

            return
                state == States.CostCentersAdministrator
                || state == States.AdministratorMenu
                || state == States.AdministratorAction
                || state == States.CommonAdministrator
                || state == States.AdministratorItemList
                || state == States.MaintenanceShuffleStop
                || state == States.MaintenanceMenu;
        }

        /// <summary>
        /// Runs on the caller's thread and blocks it. The wait is up to UnlockTime for entry, and
        /// then unbounded until the employee leaves.
        /// </summary>
        private void AdminModeEmployeeEntry()
        {
            _lockReset.Reset();
            _pollingReset.Reset();
            _machineInterface.Unlock();

            _currentState = CurrentState.Enter;

            ProgressBarForm.ShowIndefinite("Enter");

            // Returns early when the door handler reports the door opening in the Enter state.
            _lockReset.WaitOne(_machineInterface.UnlockTime);

            //  User has entered the WIWS
            if (_machineInterface.IsDoorOpen())
            {
                ProgressBarForm.ShowIndefinite("Employee Inside");

                _machineInterface.StartMonitoring();
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object s)
                {
                    while (_currentState != CurrentState.Idle)
                    {
                        _machineInterface.StopMonitoring(false);
                    }
                }));
                // Released only by the second door closing, when the state goes from
                // EmployeeInside to Idle.
                _pollingReset.WaitOne();
            }

            ProgressBarForm.StopIndefinite();

            // Called whether or not the door was ever opened.
            OnEndIssue();
        }

        /// <summary>
        /// This method is invoked when the login is accepted with custom WIWS flow, and is in charge of re-writing what 
        /// happens.
        /// </summary>
        void LoginAccepted()
        {
            //  Show trans history if it is set
            if (Settings.Default.TransHistoryFirst)
            {
                // TransHistoryFirst takes priority over every other login route.
                Log("Login accepted: showing trans *history* based on TransHistoryFirst option");
                WeightStationSwitchScreens(typeof(ValviVik.ATR.Controls.Screens.TransactionScreen));
            }

            //  Otherwise, if cost centers are not required first and the employee has access, show the employee inside screen
            else if (!Settings.Default.CostCentersFirst && UIController.Global.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(true))
            {
                // Requires all three: cost centers not required first, valid user table values,
                // and trigger access.
                Log("Login accepted: employee inside WIWS");
                ShowEmployeeInsideScreen();
            }
            //  Otherwise, switch to cost centers
            else
            {
                Log("Login accepted: showing cost centers");
                // The extra true is passed through to the cost centers screen as a screen
                // argument.
                WeightStationSwitchScreens(typeof(ValviVik.ATR.Controls.Screens.CostCentersGridScreen), true);
            }
        }

        /// <summary>
        /// This method improves on the flow of screen switching by checking if the current employee is null first.  If the employee equals null, then the customer is taken back to 
        /// the login screen.
        /// </summary>
        private void WeightStationSwitchScreens(Type screenType, params object[] args)
        {
            //  Make sure an employee is logged in (most likely an idle timeout occured)
            if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                Log("Attempting to switch screens when no employee is logged in...going back to login screen");
                // Fires a Logout transition from the current state instead of switching screens.
                UIController.Global.TransitionState(UIController.Global.CurrentState, Transitions.Logout);
            }
            else
            {
                UIController.Global.SwitchScreens(screenType, args);
            }
        }

        private void ShowEmployeeInsideScreen()
        {
            // BeginIssue below still runs even if this call logged the user out for lack of an
            // employee.
            WeightStationSwitchScreens(typeof(ValviVik.ATR.Controls.Screens.EmployeeInsideScreen));
            BeginIssue();
        }

        public string GetCribBin(string id, int ch)
        {
            return WeighStation.GetCribBin(id, ch, Crib);
        }

        /// <summary>
        /// Requires Helper, which Initialize creates. Errors in CreateIssues are logged and
        /// swallowed, and EndIssue then receives whatever was added to the list, possibly nothing.
        /// </summary>
        public void OnEndIssue()
        {
            if (Helper == null)
                throw new Exception(ATRMessage.Unable_to_complete_Weigh_Station_issue);

            var passiveIssues = new List<PassiveIssueObject>();

            try
            {
                WeighStation.CreateIssues(this, passiveIssues, _settings);
            }
            catch (Exception e)
            {
                Log("Weigh Station Error: {0}\r\n{1}", e.Message, e.StackTrace);
            }
            finally
            {
                // Cleared on success and on failure, so the next visit starts with no recorded
                // changes.
                _machineInterface.WeightChanges.Clear();
            }

            if (EndIssue != null)
                EndIssue(this, passiveIssues);
        }

        public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;

        public event Action<IPassiveIssue, TimeSpan> Scan;

        public void Initialize()
        {
            // The as cast yields null if the crib settings are of another type.
            _settings = (WeighStationMachine.Properties.Settings.Default.GetCribSettings(Crib, typeof(WalkInWeighStation)) as WeighStationMachine.Properties.Settings);

            // Subscribed before the hardware initializes, so door events during startup reach the
            // state machine.
            _machineInterface.DoorSwitch += _machineInterface_DoorSwitch;
            _machineInterface.Initialize();
            Helper = WeighStation.InstantiateHelper(this);
            Helper.Initialize();
        }

        public IWeighStationHelper Helper
        {
            // Stored on the hardware interface, so replacing HardwareInterface also replaces the
            // Helper.
            get { return _machineInterface.Helper; }
            set { _machineInterface.Helper = value; }
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _machineInterface; }
            // Throws InvalidCastException for any other implementation type.
            set { _machineInterface = (WeighStationMachineInterface)value; }
        }

        /// <summary>
        /// Auto-reset: each Set releases a single wait and then clears itself. That is why
        /// BeginIssue resets both events before waiting.
        /// </summary>
        AutoResetEvent _lockReset = new AutoResetEvent(false);
        AutoResetEvent _pollingReset = new AutoResetEvent(false);

        WeighStationMachine.Properties.Settings _settings;
        public int Crib
        {
            get { return _machineInterface.Crib; }
            set { _machineInterface.Crib = value; }
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.PostTransaction; }
        }

        public int CribType
        {
            get { return 26; }
        }


        internal static void Log(string msg)
        {
            // Each message is prefixed and tagged with the managed thread id, which separates the
            // UI thread from the issue pool threads.
            MachineManager.OnLogEvent("Walk-In WeighStation", String.Format("Walk-In WeighStation: {0} on thread {1}", msg, Thread.CurrentThread.ManagedThreadId));
        }

        internal static void Log(string format, params object[] args)
        {
            try
            {
                // A bad format string or arguments are caught, and the raw format is logged with
                // the error.
                Log(string.Format(format, args));
            }
            catch (Exception ex)
            {
                Log("Error logging: " + format + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        private CurrentState _currentState;
        #region IDisposable Members

        public void Dispose()
        {
            _machineInterface.Dispose();
        }

        #endregion

        #region IAdjust Members

        /// <summary>
        /// After the Helper adjusts the quantity, the current weight is read again and stored as
        /// the cached weight for that bin's channel. The cache is only updated for bins it already
        /// holds. Without a Helper this returns false.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            if (Helper != null)
            {
                bool res = Helper.Adjust(cribBin, newQuantity);

                double wt = _machineInterface.GetWeight(cribBin, false);

                string bin;
                int ch;
                // Splits the crib bin id into the bin key and the channel index that the weight
                // cache uses.
                WeighStationMachineInterface.ParseCribBin(cribBin, out bin, out ch);
                if (_machineInterface._allWeights.ContainsKey(bin))
                {
                    _machineInterface._allWeights[bin][ch] = wt;
                }

                return res;
            }

            return false;
        }

        #endregion

        #region IReceive Members

        public void Receive(List<string> bins, ReceiveModes mode)
        {
            if (Helper != null)
            {
                // Subscribed only for the length of this call, so per-bin results from it are
                // forwarded through Received. Removal works because delegates compare equal by
                // target and method.
                Helper.Received += new ReceiveReporter(Helper_Received);
                Helper.Receive(bins, mode);
                Helper.Received -= new ReceiveReporter(Helper_Received);
            }
        }

        void Helper_Received(string cribBin, bool successful)
        {
            // Forwards each result unchanged to this machine's subscribers.
            if (Received != null)
                Received(cribBin, successful);
        }

        public event ReceiveReporter Received;
        #endregion

        public IMachineHardwareInterface GetWeighStationMachineInterface()
        {
            return HardwareInterface;
        }

        #region ISupplyMachineUserInterface Members

        public string ConfigTitle
        {
            get { return "WeighStation Diagnostics"; }
        }

        public string ConfigDescription
        {
            get { return "Calibrate and Test Scales"; }
        }

        public Type ControlType
        {
            // The diagnostics control offered for calibrating and testing the scales.
            get { return typeof(ScaleDiagnostics.ScaleUtilities); }
        }

        #endregion

        #region IAnalyzeScalePerformance Members

        public string GetScalePerformance(string cribbin, double UnitWeight)
        {
            // Delegated entirely to the hardware interface.
            return _machineInterface.GetScalePerformance(cribbin, UnitWeight);
        }

        #endregion

        public string ZeroAllScales()
        {
            return _machineInterface.ZeroAllScales();
        }
    }
}
