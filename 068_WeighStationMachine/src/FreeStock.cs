/*
 * Adapts a weigh-station crib to the machine-management interfaces. Initialize loads crib settings
 * and a helper, then starts polling. Each issue cycle runs BeginIssue, where the hardware
 * interface records per-bin weight changes, then OnEndIssue, which relocks, turns those changes
 * into issue objects, clears them and raises EndIssue. With constant polling a timer repeats the
 * cycle; otherwise one cycle runs each time polling starts. Adjust and Receive stop the timer and
 * hold the lock the timer callback tries, so a tick arriving during them is skipped.
 */
using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;
using System.Threading;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using WeighStationMachine.ScaleDiagnostics;

namespace WeighStationMachine
{
    public class FreeStock : IWeighStation, IPassiveIssue, IMachine, IDisposable, ICount, IAdjust, IReceive, IPollConstantly, IHideTransactions, ISupplyMachineUserInterface, IAnalyzeScalePerformance
    {
        /// <summary>
        /// One placeholder object serves as both lock mechanism and switch. The timer gets no due
        /// time here, so it stays idle until StartPolling arms it.
        /// </summary>
        public FreeStock()
        {
            _machineInterface = new WeighStationMachineInterface();
            AccuDrawerCAHardware.DummyHardware dh = new AccuDrawerCAHardware.DummyHardware();
            _machineInterface.LockMechanism = dh;
            _machineInterface.Switch = dh;

            _timer = new Timer(TimerCallback);
        }
        
        Timer _timer;
        WeighStationMachineInterface _machineInterface;
        /// <summary>
        /// Stays null until Initialize; TimerCallback, StartPolling and HideTransactions all read
        /// it, so Initialize must run first.
        /// </summary>
        WeighStationMachine.Properties.Settings _settings;
        /// <summary>
        /// _issueLock serialises whole issue cycles in BeginIssue; _timerLock keeps timer ticks
        /// from running alongside Adjust, Receive or another tick.
        /// </summary>
        object _issueLock = new object();
        object _timerLock = new object();

        #region IWeighStation Members

        public IWeighStationHelper Helper
        {
            get
            {
                return _machineInterface.Helper;
            }
            set
            {
                _machineInterface.Helper = value;
            }
        }

        /// <summary>
        /// Settings come first because StartPolling at the end reads them; the helper is created
        /// and initialized before polling can trigger the first issue cycle.
        /// </summary>
        public void Initialize()
        {
            _settings = WeighStationMachine.Properties.Settings.Default.GetCribSettings(Crib, GetType()) as WeighStationMachine.Properties.Settings;

            _machineInterface.Initialize();

            Helper = WeighStation.InstantiateHelper(this);
            Helper.Initialize();

            StartPolling();
        }

        private void TimerCallback(object state)
        {
            //need to be sure only one thing tries to access the scales at the same time.
            if (_settings.ConstantPolling && Monitor.TryEnter(_timerLock))
            {
                try
                {
                    BeginIssue();
                }
                finally
                {
                    Monitor.Exit(_timerLock);
                }
            }
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _machineInterface;
            }
            set
            {
                _machineInterface = (WeighStationMachineInterface)value;
            }
        }

        public int Crib
        {
            get
            {
                return _machineInterface.Crib;
            }
            set
            {
                _machineInterface.Crib = value;
            }
        }
        #endregion

        #region IMachine Members

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.PassiveSingleIssue; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Disarming the timer before disposing it stops further cycles from being scheduled.
            StopPolling();
            _timer.Dispose();
            _machineInterface.Dispose();
        }

        #endregion

        #region IAdjust Members

        /// <summary>
        /// Stops the timer and waits for any running tick to finish before handing the adjustment
        /// to the helper; returns false when there is no helper.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            bool retVal = false;
            StopPolling();
            lock (_timerLock)
            {
                if (Helper != null)
                {
                    retVal = (Helper as IAdjust).Adjust(cribBin, newQuantity);
                }
            }
            return retVal;
        }
        #endregion

        #region IMachine Members

        public int CribType
        {
            get 
            {
                return 25;
            }
        }

        #endregion

        #region IWeighStation Members

        /// <summary>
        /// StartMonitoring gathers weight changes, possibly unlocking and waiting on the switch,
        /// then OnEndIssue reports them. Always returns true; build errors are logged in
        /// OnEndIssue, and a missing helper throws from there.
        /// </summary>
        public bool BeginIssue()
        {
            lock (_issueLock)
            {
                _machineInterface.StartMonitoring();
                OnEndIssue();
            }
            return true;
        }

        event Action<IPassiveIssue, IList<PassiveIssueObject>> endIssueEvent;
        public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue
        {
            add { endIssueEvent += value; }
            remove { endIssueEvent -= value; }
        }

        event Action<IPassiveIssue, TimeSpan> scanEvent;
        public event Action<IPassiveIssue, TimeSpan> Scan
        {
            add { scanEvent += value; }
            remove { scanEvent -= value; }
        }

        #endregion

        #region IMachine Members

        /// <summary>
        /// Helper reports are forwarded only for the duration of this call; removing a fresh
        /// delegate works because delegates compare equal by target and method. StartPolling
        /// afterwards either rearms the timer or, without constant polling, runs an immediate issue
        /// cycle.
        /// </summary>
        public void Receive(List<string> bins, ReceiveModes mode)
        {
            StopPolling();
            lock (_timerLock)
            {
                if (Helper != null)
                {
                    Helper.Received += new ReceiveReporter(Helper_Received);
                    Helper.Receive(bins, mode);
                    Helper.Received -= new ReceiveReporter(Helper_Received);
                }
            }
            StartPolling();
        }

        /// <summary>
        /// Relays a helper report to this object's Received subscribers, doing nothing when none
        /// are attached.
        /// </summary>
        private void Helper_Received(string cribBin, bool successful)
        {
            if (receivedEvent != null)
                receivedEvent(cribBin, successful);
        }

        ReceiveReporter receivedEvent;
        public event ReceiveReporter Received
        {
            add { receivedEvent += value; }
            remove { receivedEvent -= value; }
        }
        #endregion

        public string GetCribBin(string id, int ch)
        {
            return WeighStation.GetCribBin(id, ch, Crib);
        }

        public void OnEndIssue()
        {
            // Runs first so the lock is re-engaged even when the helper is missing and the method
            // throws.
            _machineInterface.StopMonitoring(false);

            if (Helper == null)
                throw new Exception(CommonResources.ATRMessage.Unable_to_complete_Weigh_Station_issue);

            List<PassiveIssueObject> issues = new List<PassiveIssueObject>();
            try
            {
                // Errors here are logged, not thrown, so EndIssue still fires, possibly with an
                // empty or partial list.
                WeighStation.CreateIssues(this, issues, _settings);
            }
            catch(Exception ex)
            {
                MachineManager.OnLogEvent(this, "Weigh Station Error: {0}\r\n{1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                // Clearing in finally keeps the same weight changes from being turned into issues
                // twice, even after a failure.
                _machineInterface.WeightChanges.Clear();
            }

            if (endIssueEvent != null)
                endIssueEvent(this, issues);
        }

        event Action<string, double> weightAdded;
        public event Action<string, double> WeightAdded
        {
            add { weightAdded += value; }
            remove { weightAdded -= value; }
        }

        public bool CreateTransOnAllWeightChange
        {
            get { return true; }
        }

        /// <summary>
        /// PollingInterval is in seconds: 5 gives 5000 ms for both the first delay and the period.
        /// Without constant polling a single cycle runs now on the caller's thread.
        /// </summary>
        public void StartPolling()
        {
            if (_settings.ConstantPolling)
            {
                int millis = _settings.PollingInterval * 1000;
                _timer.Change(millis, millis);
            }
            else BeginIssue();
        }

        public void StopPolling()
        {
            // Infinite for both values disarms the timer; a tick already running is not
            // interrupted.
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public bool HideTransactions
        {
            get { return _settings.ConstantPolling; }
        }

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
            get { return typeof(ScaleUtilities); }
        }

        public void OnWeightAdded(string cribBin, double weight)
        {
            if (weightAdded != null)
                weightAdded(cribBin, weight);
        }

        #region IAnalyzeScalePerformance Members

        /// <summary>
        /// Diagnostics calls pass straight through to the hardware interface.
        /// </summary>
        public string GetScalePerformance(string cribbin, double UnitWeight)
        {
            return _machineInterface.GetScalePerformance(cribbin,UnitWeight);
        }
        #endregion

        #region IAnalyzeScalePerformance Members


        public string ZeroAllScales()
        {
            return _machineInterface.ZeroAllScales();
        }
        #endregion

        #region IAnalyzeScalePerformance Members


        public int GetMeasuredBinQuantity(string cribBin)
        {
            return _machineInterface.GetMeasuredBinQuantity(cribBin);
        }
        #endregion



        #region IAnalyzeScalePerformance Members


        /// <summary>
        /// Returns the same object as HardwareInterface.
        /// </summary>
        public IMachineHardwareInterface GetWeighStationMachineInterface()
        {
            return HardwareInterface;
        }

        #endregion
    }
}
