/*
 * Talks to scale boards over a shared serial port and fronts a door switch and lock, so one object
 * can act as a weigh station's whole hardware interface. Initialize loads per-crib settings, wires
 * the door hardware, opens the port and finds each board and channel from the configured crib
 * bins. It then takes a first reading through StartMonitoring followed by StopMonitoring. Readings
 * are cached in _allWeights, keyed by board id and then channel. Any change is gathered into
 * WeightChanges and raised as WeightChanged. Serial ports are static and reference-counted across
 * instances: GetPort adds a user and Dispose removes one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using System.IO.Ports;
using ValviVik.ATR.MachineManagement;
using AccuDrawerCAHardware;
using CommonResources;
using Csla.WORMapper;

namespace WeighStationMachine
{
    /// <summary>
    /// Interface for the Generic ATR hardware object communication.
    /// </summary>
    public class WeighStationMachineInterface : IDoorSwitch, ILockable, IMachineHardwareInterface, IShowCheckoutItems, IDisposable, IAnalyzeScalePerformance
    {
        /// <summary>
        /// Backing field for Crib; the setter also resolves ComPort.
        /// </summary>
        private int _crib;

        /// <summary>
        /// Door alarm driven over the lock's serial port; Initialize configures and starts it only
        /// when the alarm settings call for it.
        /// </summary>
        private SerialPortAlarm _alarm = new SerialPortAlarm();
        /// <summary>
        /// Serializes StopMonitoring so two polling passes on this instance never share the port at
        /// once.
        /// </summary>
        private object _monitorLock = new object();

        private SerialPort _port;
        /// <summary>
        /// Last known weight for each board id, then each channel. GetAllIds rebuilds it, and
        /// OnWeightChanged updates it. Its keys define which channels count as scale bins, both for
        /// polling and for zeroing.
        /// </summary>
        internal Dictionary<string, Dictionary<int, double>> _allWeights =
            new Dictionary<string, Dictionary<int, double>>();
        private object _weightSync = new object();

        /// <summary>
        /// Scale size for each board and channel, filled by GetAllIds and read through
        /// GetScaleSize, which falls back to Medium.
        /// </summary>
        private Dictionary<string, Dictionary<int, ScaleSize>> _scaleSizes =
            new Dictionary<string, Dictionary<int, ScaleSize>>();

        /// <summary>
        /// Revision string reported by each board, keyed by board id and filled by GetAllIds.
        /// </summary>
        internal Dictionary<string, string> _boardFirmware = new Dictionary<string, string>();

        /// <summary>
        /// The com port for the hardware.
        /// </summary>
        public string ComPort { get; private set; }

        /// <summary>
        /// Returns/sets the crib number of this interface.
        /// </summary>
        public int Crib
        {
            get { return _crib; }
            // Looks up the crib's settings under the helper machine's type when a helper with a
            // machine is set, and otherwise under this class's type. Set Helper before Crib to get
            // the machine-specific port.
            set
            {
                _crib = value;
                ComPort =
                    ((Properties.Settings)
                        Properties.Settings.Default.GetCribSettings(_crib,
                            Helper != null && Helper.Machine != null ? Helper.Machine.GetType() : this.GetType())).
                        ComPort;
            }

        }

        /// <summary>
        /// Event raised when the status is reported by the hardware.
        /// </summary>
        public event HardwareEventHandler ReportStatus;

        #region IDoorSwitch Implementation 

        public IDoorSwitch Switch { get; set; }
        #endregion

        #region ILockable Implementation

        public ILockable LockMechanism { get; set; }



        #endregion

        /// <summary>
        /// Call after Crib, Switch and LockMechanism are set; both door objects are used here
        /// without null checks. The closing StartMonitoring and StopMonitoring(false) pair takes a
        /// first reading, so later changes compare against live values.
        /// </summary>
        public void Initialize()
        {
            // Initialize always reads the settings under this class's type, unlike the Crib
            // setter. These settings feed every later read, monitoring pass and alarm.
            _settings =
            (Properties.Settings)
                Properties.Settings.Default.GetCribSettings(Crib, GetType());

            if (_settings.DiagLogging)
            {
                // Writes a header row whose columns line up with the per-channel SCALE DIAG rows
                // logged in StopMonitoring.
                string logLine = $"\tSCALE DIAG:\t{"BoardId"}\t{"Channel"}\t{"Weight"}\t{"Counts"}\t{"Offset"}";
                MachineManager.OnLogEvent(this, logLine);

            }


            // Ports are pushed into the lock and switch only when they accept one, and before
            // their own Initialize calls run.
            if (LockMechanism is IHaveComPort)
            {
                ((IHaveComPort)LockMechanism).ComPort = _settings.DoorLockPort;
            }

            if (Switch is IHaveComPort)
            {
                ((IHaveComPort)Switch).ComPort = _settings.DoorSwitchPort;
            }
            // Door events from the underlying switch are forwarded to this object's DoorSwitch
            // subscribers through Switch_DoorSwitch.
            Switch.DoorSwitch += Switch_DoorSwitch;

            if (Switch is SerialPortDoorSwitch)
            {
                ((SerialPortDoorSwitch)Switch).DoorSwitchNormallyOpen = _settings.DoorSwitchNormallyOpen;
            }

            LockMechanism.Initialize();
            Switch.Initialize();

            // The alarm runs only if a closed-alarm duration is set, or if all three open-alarm
            // values (delay, duration, interval) are positive. A single zero among those three
            // turns off the open alarm.
            if (_settings.DoorClosedAlarm > 0 || (_settings.DoorOpenAlarmDelay > 0 && _settings.DoorOpenAlarmDuration > 0 && _settings.DoorOpenAlarmInterval > 0))
            {
                _alarm.ClosedAlarmDuration = _settings.DoorClosedAlarm;
                _alarm.OpenAlarmDelay = _settings.DoorOpenAlarmDelay;
                _alarm.OpenAlarmDuration = _settings.DoorOpenAlarmDuration;
                _alarm.OpenAlarmInterval = _settings.DoorOpenAlarmInterval;
                _alarm.ComPort = _settings.DoorLockPort;
                _alarm.Initialize();
            }
            // Records the door's state as it stands when initialization ends.
            _currentState = Switch.IsDoorOpen() ? SwitchState.DoorOpen : SwitchState.DoorClosed;

            // A port already resolved by the Crib setter wins; the settings' ComPort is only a
            // fallback.
            if (string.IsNullOrEmpty(ComPort))
                ComPort = _settings.ComPort;

            // The name DEBUG, in any case, skips opening a port and scanning boards. That leaves
            // _port null and _allWeights empty, so the monitoring pass below reads nothing.
            if (!string.IsNullOrEmpty(ComPort) && !ComPort.Equals("DEBUG", StringComparison.OrdinalIgnoreCase))
            {
                _port = GetPort(ComPort);
            }


            if (!string.IsNullOrEmpty(ComPort) && !ComPort.Equals("DEBUG", StringComparison.OrdinalIgnoreCase))
            {
                GetAllIds();
            }

            StartMonitoring();
            StopMonitoring(false);

        }


        /// <summary>
        /// Returns one shared, opened port per name, with names compared case-insensitively through
        /// ToUpper. Each call counts one more user whether or not the port was just created, so
        /// each call needs a matching Dispose.
        /// </summary>
        public static SerialPort GetPort(string comPort)
        {
            string comPortName = comPort.ToUpper();
            if (!_staticPorts.ContainsKey(comPortName))
            {
                // The port runs at 9600 baud, 8 data bits, no parity and one stop bit, and times
                // out reads and writes after 500 ms.
                SerialPort port = new SerialPort(comPort, 9600, Parity.None, 8, StopBits.One);
                port.NewLine = new string((char)0xF3, 1);
                port.WriteTimeout = 500;
                port.ReadTimeout = 500;

                port.ErrorReceived += _port_ErrorReceived;

                // Open can throw; the port is then not stored and no user is counted.
                port.Open();
                _staticPorts[comPortName] = port;
            }
            int users;
            _portUsers.TryGetValue(comPortName, out users);
            _portUsers[comPortName] = users + 1;
            return _staticPorts[comPort.ToUpper()];
        }

        /// <summary>
        /// Number of open users per uppercased port name; Dispose closes the port when this count
        /// reaches zero.
        /// </summary>
        static Dictionary<string, int> _portUsers = new Dictionary<string, int>();

        /// <summary>
        /// Logs serial errors from every shared port, naming the port when the sender is a
        /// SerialPort.
        /// </summary>
        static void _port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            SerialPort port = sender as SerialPort;
            MachineManager.OnLogEvent(sender, "Serial Port Error Recevied: {0} on {1}", e.EventType,
                    port == null ? string.Empty : port.PortName);
        }

        /// <summary>
        /// Shared open ports keyed by uppercased name, kept in step with _portUsers.
        /// </summary>
        static Dictionary<string, SerialPort> _staticPorts = new Dictionary<string, SerialPort>();

        /// <summary>
        /// Logs the switch change for this crib, then re-raises it to this object's DoorSwitch
        /// subscribers.
        /// </summary>
        private void Switch_DoorSwitch(SwitchState obj)
        {
            MachineManager.OnDebugLogEvent(this, string.Format("Crib {0} switch - {1}", Crib, obj));

            OnDoorSwitch(obj);
        }

        void LockTimerCallback(object state)
        {
            return;
        }

        /// <summary>
        /// Gets the status of the given cabinet or cribBin, depending on the bot.
        /// </summary>
        /// <param name="cribBin"></param>
        /// <returns></returns>
        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.Success;
        }

        /// <summary>
        /// Starts a new change window: StopMonitoring adds to this list through OnWeightChanged,
        /// which needs it to be non-null.
        /// </summary>
        public void StartMonitoring()
        {
            WeightChanges = new List<WeightChangedEventArgs>();
        }
        public List<WeightChangedEventArgs> WeightChanges { get; set; }

        /// <summary>
        /// A channel is a scale bin only when _allWeights already has that board and channel;
        /// ScaleCommand receives this as a filter.
        /// </summary>
        bool IsScaleBin(string id, int channel)
        {
            return _allWeights.ContainsKey(id) && _allWeights[id].ContainsKey(channel);
        }

        /// <summary>
        /// Static, so setting it stops the polling loops of every instance; it is checked before
        /// and after each board read and is not reset here.
        /// </summary>
        public static bool CancelMonitoring { get; set; }
        public bool CurrentlyDiagPolling { get; set; }

        /// <summary>
        /// Polls every known board once and raises a change for each channel whose reading differs
        /// from the cache. When recalcOffsets is true, offsets are recalculated and
        /// CurrentlyDiagPolling stays true until the pass ends.
        /// </summary>
        public void StopMonitoring(bool recalcOffsets)
        {
            CurrentlyDiagPolling = recalcOffsets;
            try
            {
                lock (_monitorLock)
                {
                    ScaleCommand command = new ScaleCommand(_port);

                    // Over-capacity reports from this pass are forwarded to OverCapacity, and the
                    // handler is detached once the loop finishes.
                    command.OverCapacity += command_OverCapacity;

                    foreach (var scaleBin in _allWeights.Keys)
                    {
                        if (CancelMonitoring)
                        {
                            MachineManager.OnLogEvent(this, "Cancelling monitoring");
                            break;
                        }
                        // Reads all channels of one board at once, passing the retry limits, size
                        // lookup, crib and under-weight callback. A cancellation during this read
                        // discards its result.
                        var weights = command.RequestAllWeight(scaleBin, IsScaleBin, _settings.InMotionRetries,
                            _settings.RetryLimit, GetScaleSize, Crib, recalcOffsets, GetUnderWeight);

                        if (CancelMonitoring)
                        {
                            MachineManager.OnLogEvent(this, "Cancelling monitoring");
                            break;
                        }

                        foreach (var weight in weights)
                        {
                            // A channel missing from the cache compares against 0. Only a
                            // non-zero, non-NaN difference counts, so a failed NaN reading never
                            // replaces the stored weight. For example, a cached 4.0 and a new 3.5
                            // raise a change.
                            double oldWeight = 0;
                            if (_allWeights.ContainsKey(scaleBin) && _allWeights[scaleBin].ContainsKey(weight.Key))
                            {
                                oldWeight = _allWeights[scaleBin][weight.Key];
                            }
                            var newWeight = weight.Value;
                            var diff = newWeight - oldWeight;
                            if (diff != 0 && !double.IsNaN(diff))
                            {
                                OnWeightChanged(scaleBin, weight.Key, oldWeight, newWeight);
                            }
                        }
                        if (_settings.DiagLogging)
                        {
                            // Lazily chosen, so it runs after the updates above. It covers the
                            // board's cached channels that also appeared in this read, then logs
                            // raw counts and the stored offset for each one.
                            var freeChannels = _allWeights[scaleBin].Keys.Where(k => weights.ContainsKey(k));
                            foreach (int k in freeChannels)
                            {
                                // Diagnostic failures are swallowed so logging never stops the
                                // polling pass.
                                try
                                {
                                    double counts = command.RequestCounts(scaleBin, k);
                                    var cribBin = WeighStation.GetCribBin(scaleBin, k, Crib);
                                    var offDiff = ScaleCommand._scaleOffsets.ContainsKey(cribBin) ? ScaleCommand._scaleOffsets[cribBin] : 0;
                                    string logLine = $"\tSCALE DIAG:\t{scaleBin}\t{k}\t{weights[k]}\t{counts}\t{offDiff}";
                                    MachineManager.OnLogEvent(this, logLine);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    command.OverCapacity -= command_OverCapacity;
                    MachineManager.OnLogEvent(this, "Weigh Station done monitoring");
                }
            }
            finally
            {
                // Runs even when a read throws, so the flag never stays set after a pass.
                CurrentlyDiagPolling = false;
            }
        }

        /// <summary>
        /// Rebuilds the board and channel map from the crib's bins, then asks each board for its
        /// sizes and revision. The port must already be open.
        /// </summary>
        void GetAllIds()
        {
            _allWeights = new Dictionary<string, Dictionary<int, double>>();
            IEnumerable<string> bins = null;
            try
            {
                // A missing provider, or one that throws, is treated as no bins at all.
                bins = MachineManager.GlobalManager.CribBinProvider == null ? new List<string>() : MachineManager.GlobalManager.CribBinProvider(Crib);
            }
            catch
            {
                bins = new List<string>();
            }
            // With no bins, one board id is read from the hardware so at least one board is
            // polled, though with no channels.
            if (bins.Count() == 0)
            {
                //Get something to test if any boards are active.
                ScaleCommand command = new ScaleCommand(_port);
                _allWeights.Add(command.RetrieveScaleId(), new Dictionary<int, double>());
            }
            else
            {
                foreach (var bin in bins)
                {
                    string id;
                    int channel;
                    ParseCribBin(bin, out id, out channel);
                    // Each channel starts from the helper's last saved weight for its bin, so the
                    // first pass reports changes since that weight rather than since zero. When a
                    // bin appears more than once, the first weight is kept.
                    var weight = 0d;
                    if (Helper != null)
                    {
                        var binArgs = Helper.GetBinArgs(bin);
                        weight = binArgs.PrevBinWeight;
                    }

                    // Bins that fail to parse give an empty id and are skipped.
                    if (!string.IsNullOrEmpty(id))
                    {
                        if (!_allWeights.ContainsKey(id))
                        {
                            _allWeights.Add(id, new Dictionary<int, double>());
                        }
                        if (!_allWeights[id].ContainsKey(channel))
                        {
                            _allWeights[id][channel] = weight;
                        }
                    }
                }
            }

            ScaleCommand scaleCommand = new ScaleCommand(_port);
            foreach (var scaleBoard in _allWeights.Keys)
            {
                if (!_scaleSizes.ContainsKey(scaleBoard))
                {
                    _scaleSizes[scaleBoard] = new Dictionary<int, ScaleSize>();
                }
                // Sizes come per channel when the board reports them; otherwise a single
                // board-wide model number sets the size of every channel.
                var models = scaleCommand.RequestAllModelNumbersForBoard(scaleBoard, _allWeights[scaleBoard].Keys);
                if (models.Count > 0)
                {
                    foreach (var model in models)
                    {
                        _scaleSizes[scaleBoard][model.Key] = ModelStringToScaleSize(model.Value);
                    }
                }
                else
                {
                    var modelNumber = scaleCommand.RequestModelNumber(scaleBoard);
                    var scaleSize = ModelStringToScaleSize(modelNumber);
                    foreach (var channel in _allWeights[scaleBoard].Keys)
                    {
                        _scaleSizes[scaleBoard][channel] = scaleSize;
                    }
                }

                ScaleCommand scaleCmd = new ScaleCommand(Port);
                var revision = scaleCmd.RequestRevision(scaleBoard);

                // Latches true once any board's revision contains "AS", and stays true for the
                // rest of the scan.
                DelayedReading = DelayedReading || revision.Contains("AS");

                _boardFirmware[scaleBoard] = revision;
                // Reset from WeighStation.GetDoorTime once per board; the value is passed through
                // to the lock mechanism.
                UnlockTime = WeighStation.GetDoorTime();

            }
        }

        public bool DelayedReading { get; set; }
        /// <summary>
        /// Maps a model string to a size from its last three characters read as a number. For
        /// example, ...010 gives Small, ...025 Medium, ...050 Large and ...100 XtraLarge. Strings
        /// that are too short or non-numeric give Medium.
        /// </summary>
        static ScaleSize ModelStringToScaleSize(string model)
        {
            int size = -1;

            //Parse the last 3 characters to get the size
            if (!string.IsNullOrEmpty(model)
                && model.Length >= 3
                && int.TryParse(model.Substring(model.Length - 3), out size))
            {
                if (size == 25)
                {
                    return ScaleSize.Medium;
                }
                else if (size < 25)
                {
                    return ScaleSize.Small;
                }
                else
                {
                    if (size > 50)
                    {
                        return ScaleSize.XtraLarge;
                    }
                    else
                    {
                        return ScaleSize.Large;
                    }
                }
            }
            else
            {
                return ScaleSize.Medium;
            }
        }

        /// <summary>
        /// Gets the measured quantity of the bin, also knows as active quantity.
        /// </summary>
        /// <param name="cribBin"></param>
        /// <returns></returns>
        public int GetMeasuredBinQuantity(string cribBin)
        {
            var currentWeight = this.GetWeight(cribBin, false);
            var binArgs = Helper.GetBinArgs(cribBin);
            // The result is truncated toward zero. For example, 10.7 divided by a 0.5 item weight
            // is 21.4, which gives 21. The helper must be set and know this bin. A failed reading
            // (already reported by GetWeight) or an unusable item weight gives -1.
            var quantity = currentWeight / binArgs.SingleItemWeight;
            return double.IsNaN(quantity) ? -1 : (int)quantity;
        }

        public IWeighStationHelper Helper { get; set; }

        /// <summary>
        /// Unknown boards or channels default to Medium, which also sets their thresholds in
        /// GetScalePerformance.
        /// </summary>
        public ScaleSize GetScaleSize(string id, int channel)
        {
            if (_scaleSizes.ContainsKey(id) && _scaleSizes[id].ContainsKey(channel))
            {
                return _scaleSizes[id][channel];
            }
            else
            {
                return ScaleSize.Medium;
            }
        }

        /// <summary>
        /// Returns the live cache itself, so callers see later updates. GetAllIds swaps in a new
        /// dictionary, which leaves older references stale.
        /// </summary>
        public Dictionary<string, Dictionary<int, double>> GetAllWeights()
        {
            return _allWeights;
        }

        /// <summary>
        /// Gets the current weight of the bin from the hardware.
        /// </summary>
        /// <param name="cribBin"></param>
        /// <returns></returns>
        public double GetWeight(string cribBin, bool calcOffset)
        {
            string id = string.Empty;
            int channel = -1;
            ParseCribBin(cribBin, out id, out channel);
            if (!string.IsNullOrEmpty(id) && channel != -1)
            {
                var readWeight = GetWeight(id, channel, calcOffset);
                return readWeight;
            }
            else
            {
                MachineManager.GlobalManager.OnMachineError(string.Format(ATRMessage.Unable_to_parse_scale_id_and_channel_number_from_cribbin_0, cribBin), new Exception("Parsing exception: cribbin can't be parsed to a scale address"));
                return double.NaN;
            }
        }

        /// <summary>
        /// Reads one channel with the configured retries, its scale size and the under-weight
        /// threshold. OverCapacity is forwarded only while the request runs. A NaN result is
        /// reported as a machine error with the final status and is then returned.
        /// </summary>
        public double GetWeight(string id, int channel, bool calcOffset)
        {
            MachineManager.OnLogEvent(this, "Attempting to retrieve weight for scale id {0} channel {1}", id, channel);
            ScaleCommand command = new ScaleCommand(_port);
            ScaleCommand.WeightStatus weightStatus = ScaleCommand.WeightStatus.InvalidWeight;
            command.OverCapacity += command_OverCapacity;
            var weight = command.RequestWeight(id, channel, ref weightStatus,
                _settings.InMotionRetries, _settings.RetryLimit, GetScaleSize(id, channel), Crib, calcOffset, GetUnderWeight);
            command.OverCapacity -= command_OverCapacity;

            if (!double.IsNaN(weight))
            {
                return weight;
            }
            else
            {
                MachineManager.GlobalManager.OnMachineError(string.Format(ATRMessage.Unable_to_get_weight_from_scale_0_1_STATUS_2, id, channel, weightStatus.ToString()), new Exception("Unable to get weight"));
                return double.NaN;
            }
        }

        /// <summary>
        /// Re-raises a ScaleCommand over-capacity report on this object's OverCapacity event.
        /// </summary>
        void command_OverCapacity(string id, int channel, double weight)
        {
            if (OverCapacity != null)
            {
                OverCapacity(id, channel, weight);
            }
        }

        /// <summary>
        /// Gives the negative weight below which a reading counts as under weight. When the
        /// helper's machine is a WeighStation, the threshold is 2.5 times that channel's max drift,
        /// so a drift of 0.2 gives -0.5. Otherwise it is -0.3.
        /// </summary>
        public double GetUnderWeight(string id, int channel)
        {
            if (Helper != null
                && Helper.Machine != null
                && Helper.Machine is WeighStation)
            {
                var drift = ((WeighStation)Helper.Machine).GetMaxDrift(id, channel);
                return -(2.5 * drift);
            }
            return -.3;
        }
        /// <summary>
        /// Event raised when a bin goes over capacity.
        /// </summary>
        public event Action<string, int, double> OverCapacity;

        /// <summary>
        /// Parses the scale id and channel out of the crib bin test
        /// </summary>
        /// <param name="cribBin"></param>
        /// <param name="id"></param>
        /// <param name="channel"></param>
        public static void ParseCribBin(string cribBin, out string id, out int channel)
        {
            MachineManager.OnLogEvent(new object(), "Attempting to parse cribbin {0}", cribBin);
            // The bin must not be null, since Split is called on it directly.
            string[] parts = cribBin.Split('-');

            if (parts.Length != 4)
            {
                id = string.Empty;
                channel = -1;
            }
            else if (parts[2].Length == 5 && parts[2].StartsWith("S", StringComparison.CurrentCultureIgnoreCase))
            {
                id = parts[2].Substring(1);
                if (!int.TryParse(parts[3], out channel))
                {
                    id = string.Empty;
                    channel = -1;
                }
            }
            else
            {
                id = string.Empty;
                channel = -1;
            }

            // Converts the one-based channel in the bin to the zero-based channel used as a key.
            // Failed parses, already set to -1, end at -2.
            channel -= 1;
            MachineManager.OnLogEvent(new object(), "Crib bin {0} parsed into id = {1} and channel = {2}", cribBin, id, channel);
        }


        /// <summary>
        /// Ignores channels that are not known scale bins. A repeat change to the same board and
        /// channel within one window updates the existing entry's NewWeight and time, keeping its
        /// first OldWeight. The cache is then updated and WeightChanged is raised with that entry.
        /// </summary>
        private void OnWeightChanged(string id, int channel, double oldWeight, double newWeight)
        {
            if (IsScaleBin(id, channel))
            {
                // Board ids match case-insensitively here, but the _allWeights lookups are
                // case-sensitive.
                var args = WeightChanges.Where(w => w.Channel == channel).Where(w => string.Equals(w.ScaleId, id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (args != null)
                {
                    args.NewWeight = newWeight;
                    args.ChangeTime = DateTime.Now;
                }
                else
                {
                    args = new WeightChangedEventArgs()
                    {
                        ScaleId = id,
                        Channel = channel,
                        OldWeight = oldWeight,
                        NewWeight = newWeight,
                        ChangeTime = DateTime.Now
                    };
                    WeightChanges.Add(args);
                }
                MachineManager.OnLogEvent(this, "Weight changed: {0}", args);

                if (!_allWeights.ContainsKey(id))
                {
                    _allWeights.Add(id, new Dictionary<int, double>());
                }
                _allWeights[id][channel] = newWeight;

                if (WeightChanged != null)
                {
                    WeightChanged(this, args);
                }
            }
        }

        /// <summary>
        /// Returns the cached weight without touching the hardware, or 0 when the bin does not
        /// parse or is not cached.
        /// </summary>
        internal double GetLastWeight(string cribBin)
        {
            string id;
            int channel;
            ParseCribBin(cribBin, out id, out channel);

            if (_allWeights.ContainsKey(id) && _allWeights[id] != null && _allWeights[id].ContainsKey(channel))
            {
                return _allWeights[id][channel];
            }
            return 0;
        }

        public event Action<WeighStationMachineInterface, WeightChangedEventArgs> WeightChanged;

        internal SerialPort Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// Gives up this instance's share of the port and closes it when no users remain. Since
        /// _port is then null, calling Dispose again changes nothing.
        /// </summary>
        public void Dispose()
        {
            if (_port != null)
            {
                string portName = _port.PortName.ToUpper();
                int users;
                _portUsers.TryGetValue(portName, out users);
                users--;
                _portUsers[portName] = users;
                if (users <= 0)
                {
                    _portUsers.Remove(portName);
                    _staticPorts.Remove(portName);
                    _port.Close();
                    _port.Dispose();
                }
                _port = null;
            }
        }

        /// <summary>
        /// One coalesced change for a board and channel within a monitoring window: OldWeight is
        /// the value before the first change and NewWeight the latest.
        /// </summary>
        public class WeightChangedEventArgs
        {
            public string ScaleId { get; set; }
            public int Channel { get; set; }
            public double OldWeight { get; set; }
            public double NewWeight { get; set; }
            public DateTime ChangeTime { get; set; }

            public override string ToString()
            {
                return
                    string.Format("Scale Id: {0} Channel {1} changed from {2} to {3}", ScaleId, Channel, OldWeight,
                        NewWeight);
            }
        }

        #region IDoorSwitch Implementation 
        public event Action<SwitchState> DoorSwitch;

        private void OnDoorSwitch(SwitchState state)
        {
            if (DoorSwitch != null)
            {
                DoorSwitch(state);
            }
        }

        /// <summary>
        /// Returns the switch's reading, inverted when _doorSwitchNormallyOpen is true.
        /// </summary>
        public bool IsDoorOpen()
        {
            var isDoorOpen = Switch.IsDoorOpen();
            if (_doorSwitchNormallyOpen)
            {
                return !isDoorOpen;
            }
            else
            {
                return isDoorOpen;
            }
        }
        #endregion

        #region ILockable Implementation
        public event Action<LockState> LockStateChanged;

        public void Lock()
        {
            LockMechanism.Lock();
        }

        public void Unlock()
        {
            LockMechanism.Unlock();
        }
        #endregion

        #region IAnalyzeScalePerformance Implementation
        /// <summary>
        /// Rates a unit weight against this bin's size thresholds: Small 0.01 and 0.005, Medium
        /// 0.04 and 0.02, Large 0.08 and 0.04, XtraLarge 0.5 and 0.25. At or above the first value
        /// is Good, below the second is Poor, and anything in between is Moderate. For example,
        /// Medium with 0.03 gives Moderate.
        /// </summary>
        public string GetScalePerformance(string cribbin, double UnitWeight)
        {
            StringBuilder scalePerformanceResult = new StringBuilder();
            string id = "";
            int channel = -1;
            double targetWeight = 0;

            WeighStationMachine.WeighStationMachineInterface.ParseCribBin(cribbin, out id, out channel);
            ScaleSize size = GetScaleSize(id, channel);

            if (size == ScaleSize.Small)
            {
                targetWeight = 0.01;

                double tooLow = 0.005;

                if (UnitWeight >= targetWeight)
                    scalePerformanceResult.Append("Good");

                if (UnitWeight < tooLow)
                    scalePerformanceResult.Append("Poor");

                if (UnitWeight < targetWeight && UnitWeight >= tooLow)
                    scalePerformanceResult.Append("Moderate");
            }

            if (size == ScaleSize.Medium)
            {
                targetWeight = 0.04;

                double tooLow = 0.02;

                if (UnitWeight >= targetWeight)
                    scalePerformanceResult.Append("Good");

                if (UnitWeight < tooLow)
                    scalePerformanceResult.Append("Poor");

                if (UnitWeight < targetWeight && UnitWeight >= tooLow)
                    scalePerformanceResult.Append("Moderate");
            }

            if (size == ScaleSize.Large)
            {
                targetWeight = 0.08;

                double tooLow = 0.04;

                if (UnitWeight >= targetWeight)
                    scalePerformanceResult.Append("Good");

                if (UnitWeight < tooLow)
                    scalePerformanceResult.Append("Poor");

                if (UnitWeight < targetWeight && UnitWeight >= tooLow)
                    scalePerformanceResult.Append("Moderate");
            }

            if (size == ScaleSize.XtraLarge)
            {
                targetWeight = 0.5;

                double tooLow = 0.25;

                if (UnitWeight >= targetWeight)
                    scalePerformanceResult.Append("Good");

                if (UnitWeight < tooLow)
                    scalePerformanceResult.Append("Poor");

                if (UnitWeight < targetWeight && UnitWeight >= tooLow)
                    scalePerformanceResult.Append("Moderate");
            }

            // Empty only when no size branch produced a rating, for example a NaN unit weight,
            // which fails every comparison.
            if (scalePerformanceResult.Length == 0)
                return "NotDetermined";
            else
            {
                scalePerformanceResult.Append(string.Format(" - Scale Size is {0} (desired Unit Weight is {1} and higher)\nCurrent Unit Weight is {2}", size, targetWeight, UnitWeight));
                return scalePerformanceResult.ToString();
            }
        }

        /// <summary>
        /// Zeroes every cached channel separately and keeps going after failures. A false result
        /// adds the machine's bin name, and an exception adds its message. The summary lists what
        /// was collected.
        /// </summary>
        public string ZeroAllScales()
        {
            StringBuilder errors = new StringBuilder();

            foreach (var scaleBoard in _allWeights.Keys)
            {
                // Channels are taken from the stored channel keys.
                foreach (int channel in _allWeights[scaleBoard].Keys)
                {
                    try
                    {
                        var cribBin = WeighStation.GetCribBin(scaleBoard, channel, Crib);
                        ScaleCommand command = new ScaleCommand(_port);
                        // A failure here uses Helper.Machine, so the helper and its machine must
                        // be set for the bin name to be added.
                        if (!command.ZeroScale(cribBin))
                            errors.AppendLine(Helper.Machine.GetCribBin(scaleBoard, channel));
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(ex.Message);
                    }
                }
            }

            if (errors.Length > 0)
                return string.Format("Completed with errors! Some scales failed to zero:\n{0}\n\nSee log file for details.", errors.ToString());
            else
                return "All scales zeroed succesfully!";
        }
        #endregion
        private bool _doorSwitchNormallyOpen;
        private Properties.Settings _settings;
        /// <summary>
        /// The door state recorded by Initialize.
        /// </summary>
        private SwitchState _currentState;

        /// <summary>
        /// Delegates to the lock mechanism, which must be set before this is read or assigned,
        /// including during GetAllIds.
        /// </summary>
        public int UnlockTime
        {
            get
            {
                return LockMechanism.UnlockTime;
            }
            set
            {
                LockMechanism.UnlockTime = value;
            }
        }
    }
}
