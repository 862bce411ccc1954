using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ValviVik.ATR.Hardware
{
    /// <summary>
    /// The hub between the kiosk and its machines. GlobalManager holds the machines the kiosk
    /// loads (one or more per crib), routes issue, return, adjust, receive, open and lock calls to
    /// the machine of the crib that a crib bin ("crib-bin") names, and passes on the door, lock,
    /// receive, log and error events that the drivers raise.
    /// </summary>
    public class MachineManager : IDisposable
    {
        static readonly MachineManager _global = new MachineManager();

        public static MachineManager GlobalManager
        {
            get { return _global; }
        }

        #region Log

        /// <summary>
        /// Raised with the sender and the formatted message of every log line a driver writes.
        /// </summary>
        public static event Action<object, string> LogEvent;

        /// <summary>
        /// Raised for the detailed lines drivers write while debugging hardware.
        /// </summary>
        public static event Action<object, string> DebugLogEvent;

        public static void OnLogEvent(object sender, string format, params object[] args)
        {
            Raise(LogEvent, sender, format, args);
        }

        public static void OnDebugLogEvent(object sender, string format, params object[] args)
        {
            Raise(DebugLogEvent, sender, format, args);
        }

        static void Raise(Action<object, string> handler, object sender, string format, object[] args)
        {
            if (handler == null)
                return;
            string message = format;
            if (args != null && args.Length > 0)
            {
                try
                {
                    message = string.Format(format ?? string.Empty, args);
                }
                catch (FormatException)
                {
                    message = format + " " + string.Join(" ", args.Select(a => Convert.ToString(a)));
                }
            }
            handler(sender, message);
        }

        /// <summary>
        /// An entry for the kiosk's event log.
        /// </summary>
        public class EventLogEventArgs : EventArgs
        {
            public string MsgFormat { get; set; }

            public int EventLogType { get; set; }

            public string Action { get; set; }

            public string Key { get; set; }

            public object[] MsgFormatParams { get; set; }
        }

        /// <summary>
        /// Raised by WriteToEventLog; the kiosk stores the entry.
        /// </summary>
        public event EventHandler<EventLogEventArgs> EventLog;

        public void WriteToEventLog(string msgFormat, string action, string key, params object[] msgFormatParams)
        {
            OnLogEvent(this, msgFormat, msgFormatParams);
            var handler = EventLog;
            if (handler != null)
            {
                handler(this, new EventLogEventArgs
                {
                    MsgFormat = msgFormat,
                    Action = action,
                    Key = key,
                    MsgFormatParams = msgFormatParams
                });
            }
        }

        #endregion

        #region Machine errors

        /// <summary>
        /// Shows a machine error to the user: message, details, buttons and the cause. The handler
        /// returns true when the user acknowledged it (OK).
        /// </summary>
        public event Func<string, string, MessageBoxButtons, Exception, bool> MachineError;

        /// <summary>
        /// Raised when a machine error shown earlier no longer applies.
        /// </summary>
        public event Action MachineErrorRemoval;

        public bool OnMachineError(string message, Exception e)
        {
            return OnMachineError(message, e == null ? string.Empty : e.Message, MessageBoxButtons.OK, e);
        }

        public bool OnMachineError(string message, string details, Exception e)
        {
            return OnMachineError(message, details, MessageBoxButtons.OK, e);
        }

        /// <summary>
        /// Logs the error and hands it to the MachineError handler. Without a handler nobody
        /// acknowledges it, so the result is false.
        /// </summary>
        public bool OnMachineError(string message, string details, MessageBoxButtons buttons, Exception e)
        {
            OnLogEvent(this, "MACHINE ERROR: {0} {1} {2}", message, details, e);
            var handler = MachineError;
            return handler != null && handler(message, details, buttons, e);
        }

        public void RemoveMachineError()
        {
            var handler = MachineErrorRemoval;
            if (handler != null)
                handler();
        }

        #endregion

        #region Machines

        readonly List<IMachine> _machines = new List<IMachine>();

        public List<IMachine> Machines
        {
            get { return _machines; }
        }

        /// <summary>
        /// The machine of this computer's own crib, when the kiosk has one.
        /// </summary>
        public IMachine ClientMachine { get; set; }

        /// <summary>
        /// Gives the crib bins of a crib; set by the kiosk, used by machines that walk their bins.
        /// </summary>
        public Func<int, IEnumerable<string>> CribBinProvider { get; set; }

        /// <summary>
        /// Gives the station (board address) number of a crib; set by the kiosk.
        /// </summary>
        public Func<int, int> StationNumberProvider { get; set; }

        public void AddMachine(IMachine machine, int crib)
        {
            machine.Crib = crib;
            _machines.Add(machine);
        }

        /// <summary>
        /// Initializes every machine, then listens to their receive, door and lock events.
        /// </summary>
        public void Initialize()
        {
            foreach (IMachine machine in _machines.ToList())
            {
                machine.Initialize();
                IReceive receiver = machine as IReceive;
                if (receiver != null)
                {
                    receiver.Received -= OnReceived;
                    receiver.Received += OnReceived;
                }
                foreach (object part in PartsOf(machine))
                {
                    IDoorSwitch doorSwitch = part as IDoorSwitch;
                    if (doorSwitch != null)
                    {
                        doorSwitch.DoorSwitch -= OnDoorSwitch;
                        doorSwitch.DoorSwitch += OnDoorSwitch;
                    }
                    ILockable lockable = part as ILockable;
                    if (lockable != null)
                    {
                        Action<LockState> handler;
                        if (!_lockHandlers.TryGetValue(lockable, out handler))
                        {
                            handler = state => OnLockStateChanged(lockable, state);
                            _lockHandlers[lockable] = handler;
                            lockable.LockStateChanged += handler;
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            foreach (IMachine machine in _machines.ToList())
            {
                try
                {
                    machine.Dispose();
                }
                catch (Exception ex)
                {
                    OnLogEvent(this, "Unable to dispose machine {0}: {1}", machine, ex.Message);
                }
            }
            _machines.Clear();
            _lockHandlers.Clear();
            _lockStates.Clear();
            ClientMachine = null;
        }

        /// <summary>
        /// The machine and its hardware interface: drivers put their interfaces on either.
        /// </summary>
        static IEnumerable<object> PartsOf(IMachine machine)
        {
            yield return machine;
            if (machine.HardwareInterface != null && !ReferenceEquals(machine.HardwareInterface, machine))
                yield return machine.HardwareInterface;
        }

        IEnumerable<object> AllParts()
        {
            return _machines.ToList().SelectMany(PartsOf);
        }

        /// <summary>
        /// The crib a crib bin names; null when it names none.
        /// </summary>
        static int? CribOrNull(string cribBin)
        {
            try
            {
                return Utilities.CribOf(cribBin);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        IMachine MachineOf(string cribBin)
        {
            int? crib = CribOrNull(cribBin);
            return crib == null ? null : _machines.FirstOrDefault(m => m.Crib == crib.Value);
        }

        public bool HaveMachineInterfaceType(Type interfaceType)
        {
            return AllParts().Any(interfaceType.IsInstanceOfType);
        }

        /// <summary>
        /// Same as the Type form, by the interface's simple name (e.g. "IDoorSwitch").
        /// </summary>
        public bool HaveMachineInterfaceType(string interfaceName)
        {
            return AllParts().Any(p => p.GetType().GetInterfaces().Any(i => i.Name == interfaceName));
        }

        public bool HaveRFIDMachine()
        {
            return _machines.Any(m => m is IRFIDMachine);
        }

        public IEnumerable<IRFIDMachine> GetRfidMachines()
        {
            return _machines.OfType<IRFIDMachine>().ToList();
        }

        public IEnumerable<IHandleDomesticTags> GetDomesticTagHandlers()
        {
            return _machines.OfType<IHandleDomesticTags>().ToList();
        }

        public bool HavePort()
        {
            return _machines.Any(m => m is IPortMachine);
        }

        public bool HaveDualPort()
        {
            return _machines.OfType<IPortMachine>().Any(p => p.DualPort);
        }

        public bool HavePassiveIssueMachine()
        {
            return _machines.Any(m => m is IPassiveIssue);
        }

        public bool HaveIssueableMachine()
        {
            return _machines.Any(m => m is IIssue);
        }

        public bool HaveReturnableMachine()
        {
            return _machines.Any(m => m is IReturn);
        }

        public bool HaveOpenableMachine()
        {
            return AllParts().Any(p => p is IOpenable);
        }

        /// <summary>
        /// The issue mode of the machines: Interactive with none, theirs when they all agree,
        /// else Mixed.
        /// </summary>
        public IssueMode IssueMode
        {
            get
            {
                var modes = _machines.Select(m => m.MachineIssueMode).Distinct().ToList();
                if (modes.Count == 0)
                    return IssueMode.Interactive;
                return modes.Count == 1 ? modes[0] : IssueMode.Mixed;
            }
        }

        /// <summary>
        /// Creates an RFID reader from its assembly-qualified type name (as the TagReader
        /// setting holds it); null when the type cannot be found or created.
        /// </summary>
        public IRFIDTagReader InstantiateRfidReader(string readerType)
        {
            if (string.IsNullOrEmpty(readerType))
                return null;
            try
            {
                Type type = Type.GetType(readerType, false)
                    ?? Utilities.FindPluginTypes(typeof(IRFIDTagReader)).FirstOrDefault(t => t.FullName == readerType || t.AssemblyQualifiedName == readerType);
                if (type == null)
                {
                    OnLogEvent(this, "RFID reader type {0} not found", readerType);
                    return null;
                }
                return (IRFIDTagReader)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                OnLogEvent(this, "Unable to create RFID reader {0}: {1}", readerType, ex.Message);
                return null;
            }
        }

        #endregion

        #region Routing

        /// <summary>
        /// Issues from the bin's machine. A crib whose machine does not issue has nothing to
        /// drive, so the issue stands.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            IIssue machine = MachineOf(cribBin) as IIssue;
            return machine == null || machine.Issue(cribBin, quantity, currentBinQty);
        }

        public bool Return(string cribBin, int quantity)
        {
            IReturn machine = MachineOf(cribBin) as IReturn;
            return machine == null || machine.Return(cribBin, quantity);
        }

        public bool Adjust(string cribBin, int newQuantity)
        {
            IMachine machine = MachineOf(cribBin);
            return machine == null || machine.Adjust(cribBin, newQuantity);
        }

        public bool Redo(string cribBin)
        {
            IRedo machine = MachineOf(cribBin) as IRedo;
            return machine == null || machine.Redo(cribBin);
        }

        /// <summary>
        /// The hardware status of the bin's machine; Unknown when no hardware serves the bin.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            IMachine machine = MachineOf(cribBin);
            if (machine == null || machine.HardwareInterface == null)
                return HardwareStatus.Unknown;
            return machine.HardwareInterface.QueryStatus(cribBin);
        }

        /// <summary>
        /// True when the bin's machine lets the user choose how many to take.
        /// </summary>
        public bool AskForIssueQuantity(string cribBin)
        {
            IIssue machine = MachineOf(cribBin) as IIssue;
            return machine != null && machine.UserChoosesIssueQuantity(cribBin);
        }

        public bool CribIsTakeAfterIssue(string cribBin)
        {
            IMachine machine = MachineOf(cribBin);
            return machine != null && PartsOf(machine).Any(part => part is ITakeAfterIssue);
        }

        /// <summary>
        /// True when the bin's machine finds the issued quantity itself (a passive machine).
        /// </summary>
        public bool CribProvidesIssueQty(string cribBin)
        {
            return MachineOf(cribBin) is IPassiveIssue;
        }

        /// <summary>
        /// Lets the bin's machine correct the quantity issued. No machine reports a count of its
        /// own, so the requested quantity stands.
        /// </summary>
        public void ConfirmQuantityIssued(string cribBin, ref int quantity)
        {
        }

        /// <summary>
        /// Raised once per bin as the machines report their receive results.
        /// </summary>
        public event ReceiveReporter ReceiveReporter;

        void OnReceived(string cribBin, bool successful)
        {
            var handler = ReceiveReporter;
            if (handler != null)
                handler(cribBin, successful);
        }

        /// <summary>
        /// Hands each receiving machine the bins of its crib.
        /// </summary>
        public void Receive(List<string> cribBins, ReceiveModes mode)
        {
            foreach (IMachine machine in _machines.ToList())
            {
                IReceive receiver = machine as IReceive;
                if (receiver == null)
                    continue;
                var bins = cribBins.Where(b => MachineOf(b) == machine).ToList();
                if (bins.Count > 0)
                    receiver.Receive(bins, mode);
            }
        }

        /// <summary>
        /// The quantities to put into the crib's bins: the bins of that crib with something to
        /// stock.
        /// </summary>
        public Dictionary<string, int> StandardStock(Dictionary<string, int> binQuantities, int crib)
        {
            return binQuantities.Where(kvp => kvp.Value > 0 && CribOrNull(kvp.Key) == crib)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public void OpenAllLockers()
        {
            foreach (IOpenable openable in AllParts().OfType<IOpenable>().ToList())
                openable.OpenAll();
        }

        public void StartConstantPolling()
        {
            foreach (IPollConstantly poller in AllParts().OfType<IPollConstantly>().ToList())
                poller.StartPolling();
        }

        public void StopConstantPolling()
        {
            foreach (IPollConstantly poller in AllParts().OfType<IPollConstantly>().ToList())
                poller.StopPolling();
        }

        #endregion

        #region Doors and locks

        public event Action<SwitchState> DoorSwitch;

        public event Action<LockState> LockStateChanged;

        readonly Dictionary<ILockable, Action<LockState>> _lockHandlers = new Dictionary<ILockable, Action<LockState>>();
        readonly Dictionary<ILockable, LockState> _lockStates = new Dictionary<ILockable, LockState>();

        void OnDoorSwitch(SwitchState state)
        {
            var handler = DoorSwitch;
            if (handler != null)
                handler(state);
        }

        void OnLockStateChanged(ILockable lockable, LockState state)
        {
            lock (_lockStates)
                _lockStates[lockable] = state;
            var handler = LockStateChanged;
            if (handler != null)
                handler(state);
        }

        public bool IsDoorOpen()
        {
            return AllParts().OfType<IDoorSwitch>().Any(d => d.IsDoorOpen());
        }

        /// <summary>
        /// True while a lock last reported itself unlocked or open.
        /// </summary>
        public bool IsUnlocked()
        {
            lock (_lockStates)
                return _lockStates.Values.Any(s => s == LockState.Unlocked || s == LockState.Open);
        }

        public void UnlockDoor()
        {
            foreach (ILockable lockable in AllParts().OfType<ILockable>().ToList())
                lockable.Unlock();
        }

        public void LockDoor()
        {
            foreach (ILockable lockable in AllParts().OfType<ILockable>().ToList())
                lockable.Lock();
        }

        #endregion

        /// <summary>
        /// Round-trip time in milliseconds of a ping to the address, or -1 when it does not answer.
        /// </summary>
        public static int PingIp(string ipAddress)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(ipAddress, 2000);
                    return reply != null && reply.Status == IPStatus.Success ? (int)reply.RoundtripTime : -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Bin quantity changes made while a weigh station was down, applied on its next scale read.
        /// </summary>
        public static List<EmergencyQtyChange> EmergencyQtyChanges { get; set; }
    }

    /// <summary>
    /// A weight change of one bin recorded outside the weigh station.
    /// </summary>
    public class EmergencyQtyChange
    {
        public string CribBin { get; set; }

        public double Weight { get; set; }
    }
}
