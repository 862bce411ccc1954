/*
 * Presents an RFID cabinet (AccuDrawerMachine) and a scale-based WeighStation as one machine,
 * sending each interface member to whichever child owns that feature. Tags, discovery, domestic
 * tags and locking go to the cabinet, while weights, scale performance and measured quantities go
 * to the weigh station. An issue starts on both children, and each child's EndIssue adds its
 * transactions to a shared list under a lock. The combined EndIssue fires once, after both
 * children have reported. HybridMachineInterface exposes the cabinet's door switch and lock, and
 * HybridSettings bundles both children's settings, caching one instance per crib.
 */
using ValviVik.ATR.Hardware;
using AccuDrawerCAHardware;
using WeighStationMachine;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading;
using ValviVik.ATR.BOL;

namespace HybridRFIDWeighStation
{
    [FriendlyName("Hybrid Accucab/Weigh Station")]
    public class HybridMachine : 
                                 IMachine, IPassiveIssue, IHaveTagReader, IReceive, IHandleDomesticTags, IRfidRescan,
                                 IWeighStation, IDisposable, IAdjust, ICount, IRFIDMachine, IRFIDDiscover,
                                 ISupplyMachineUserInterface, IAnalyzeScalePerformance, IHaveScales
    {
        private AccuDrawerMachine _accudrawer;
        private WeighStation _weighStation;
        private HybridMachineInterface _hardwareInterface;
        private int _crib;

        /// <summary>
        /// Lock that makes the two children's EndIssue handlers update _issues and the done flags
        /// one at a time, so the check in OnEndIssue sees a consistent state.
        /// </summary>
        private object _endIssueSyncObj = new object();
        private bool _weighStationDone;
        private List<PassiveIssueObject> _issues;
        private bool _accudrawerDone;
        /// <summary>
        /// Set when the combined EndIssue fires, so a repeated child report in the same issue
        /// cannot fire it again; BeginIssue clears it.
        /// </summary>
        private bool _alreadyIssued;

        public HybridMachine()
        {
            // The weigh station gets a DummyHardware as its lock mechanism and the cabinet's
            // hardware interface as its door switch, so its door state comes from the cabinet.
            var i = new DummyHardware();
            _accudrawer = new AccuDrawerMachine();
            _accudrawer.RescanResults += _accudrawer_RescanResults;
            _accudrawer.DiscoveryReport += OnDiscoveryReport;
            _weighStation = new WeighStation();
            _weighStation.WeightAdded += _weighStation_WeightAdded;
            ((WeighStationMachineInterface)_weighStation.HardwareInterface).LockMechanism = i;
            ((WeighStationMachineInterface)_weighStation.HardwareInterface).Switch = (IDoorSwitch)_accudrawer.HardwareInterface;
            // The hybrid interface wraps the same cabinet hardware object that the weigh station
            // uses as its switch.
            _hardwareInterface = new HybridMachineInterface((AccuDrawerHardwareInterface)_accudrawer.HardwareInterface);
            // Global_Syncing is static, so removing it before adding it keeps at most one
            // subscription however many HybridMachine instances are built.
            ATRLiteManager.Global.Syncing -= Global_Syncing;
            ATRLiteManager.Global.Syncing += Global_Syncing;
        }


        /// <summary>
        /// Passes weigh station weight reports through unchanged to this machine's WeightAdded
        /// subscribers.
        /// </summary>
        private void _weighStation_WeightAdded(string arg1, double arg2)
        {
            if (WeightAdded != null)
                WeightAdded(arg1, arg2);
        }

        /// <summary>
        /// Re-raises cabinet rescan results with this machine as the sender.
        /// </summary>
        private void _accudrawer_RescanResults(object sender, RescanEventArgs e)
        {
            if (RescanResults != null)
                RescanResults(this, e);
        }

        /// <summary>
        /// At BeginningSync this hands the sync caller CustomUploader to run; for every other sync
        /// state it returns null.
        /// </summary>
        private static Action Global_Syncing(ATRLiteManager arg1, ATRLiteManager.SyncState arg2)
        {
            if (arg2 == ATRLiteManager.SyncState.BeginningSync)
                return CustomUploader;
            return null;
        }

        /// <summary>
        /// Uploads RFID transactions through the global RFID manager first, then pending non-RFID
        /// transactions.
        /// </summary>
        private static void CustomUploader()
        {
            MachineManager.OnLogEvent("Hybrid Machine", "Uploading hybrid transactions");
            DataUploader.UploadRfidTransactions(ATRLiteRFID.GlobalManager);
            DataUploader.UploadNonRfidPendingTransactions();
        }

        /// <summary>
        /// Returns the weigh station interface of the HybridMachine registered as the global client
        /// machine, which need not be this instance; the null check only looks at this instance's
        /// _weighStation.
        /// </summary>
        public WeighStationMachineInterface WeighStationInterface
        {
            get
            {
                if (_weighStation != null)
                    return ((HybridMachine)(MachineManager.GlobalManager.ClientMachine))._weighStation.HardwareInterface as
                        WeighStationMachineInterface;
                return null;
            }
        }

        /// <summary>
        /// The wrapper is initialized first, and TagAdded is subscribed before the cabinet
        /// initializes, so any tag the cabinet raises during its own Initialize already reaches
        /// subscribers.
        /// </summary>
        public void Initialize()
        {
            _hardwareInterface.Initialize();
            _accudrawer.TagAdded += _accudrawer_TagAdded;
            _accudrawer.Initialize();
            _weighStation.Initialize();
        }

        private void _accudrawer_TagAdded(object sender, TagEventArgs e)
        {
            if (TagAdded != null)
                TagAdded(this, e);
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardwareInterface; }
            // Only a HybridMachineInterface can be assigned; any other implementation throws
            // InvalidCastException at the cast.
            set { _hardwareInterface = (HybridMachineInterface)value; }
        }

        /// <summary>
        /// Setting the crib also pushes the same value to both children, so all three always agree.
        /// </summary>
        public int Crib
        {
            get { return _crib; }
            set
            {
                _crib = value;
                _weighStation.Crib = value;
                _accudrawer.Crib = value;
            }
        }

        public IssueMode MachineIssueMode
        {
            // Always reports ActiveIssue, whatever the children report.
            get { return IssueMode.ActiveIssue; }
        }

        public void Dispose()
        {
            _accudrawer.Dispose();
            _weighStation.Dispose();
            _hardwareInterface.Dispose();
        }

        /// <summary>
        /// Resets the per-issue state and re-wires the children. EndIssue handlers are removed
        /// before being added so repeated issues never stack duplicate subscriptions, while Scan is
        /// added here and removed in _accudrawer_EndIssue. The &amp;&amp; short-circuits: if the
        /// weigh station's BeginIssue returns false, the cabinet's BeginIssue is never called.
        /// </summary>
        public bool BeginIssue()
        {
            _alreadyIssued = false;
            _accudrawer.Scan += _accudrawer_Scan;
            _weighStationDone = false;
            _accudrawerDone = false;
            _issues = new List<PassiveIssueObject>();
            _accudrawer.EndIssue -= _accudrawer_EndIssue;
            _weighStation.EndIssue -= _weighStation_EndIssue;
            _accudrawer.EndIssue += _accudrawer_EndIssue;
            _weighStation.EndIssue += _weighStation_EndIssue;
            return (_weighStation.BeginIssue() && _accudrawer.BeginIssue());
        }

        /// <summary>
        /// Collects the weigh station's transactions and marks it done; OnEndIssue then fires the
        /// combined event only if the cabinet has also finished.
        /// </summary>
        private void _weighStation_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2)
        {
            lock (_endIssueSyncObj) 
            {
                _issues.AddRange(arg2);
                _weighStationDone = true;
                MachineManager.OnLogEvent(this, "Weigh Station EndIssue");
                OnEndIssue();
            }
        }

        private void _accudrawer_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2)
        {
            // Scan is unhooked first so the cabinet's scan reports stop being forwarded once its
            // part of the issue ends.
            _accudrawer.Scan -= _accudrawer_Scan;
            lock (_endIssueSyncObj)
            {
                _issues.AddRange(arg2);
                _accudrawerDone = true;
                MachineManager.OnLogEvent(this, "AccuCab EndIssue");
                OnEndIssue();
            }
        }

        /// <summary>
        /// Explicit IWeighStation member that forwards to the weigh station alone, unlike the
        /// public OnEndIssue, which combines both children.
        /// </summary>
        void IWeighStation.OnEndIssue()
        {
            _weighStation.OnEndIssue();
        }
        /// <summary>
        /// Fires EndIssue only when both children are done and it has not yet fired for this issue.
        /// For example, a cabinet report with 2 items followed by a weigh station report with 1
        /// item gives one event with 3 items. Subscribers receive a copy of the list, so later
        /// changes to _issues do not reach them.
        /// </summary>
        public void OnEndIssue()
        {
            if (!_alreadyIssued && _weighStationDone && _accudrawerDone)
            {
                _alreadyIssued = true;
                if (_issues.Count > 0)
                {
                    foreach (var issue in _issues)
                    {
                        MachineManager.OnDebugLogEvent(this, string.Format("Transactions Created: {0}", issue));
                    }
                }
                else
                {
                    MachineManager.OnDebugLogEvent(this, "NO Transactions CREATED");
                }
                MachineManager.OnLogEvent(this, "All issues complete: {0} transactions created", _issues.Count);
                if (EndIssue != null)
                {
                    MachineManager.OnLogEvent(this, "Firing 'EndIssue' event");                    
                    EndIssue(this, new List<PassiveIssueObject>(_issues));
                }
                else
                {
                    MachineManager.OnLogEvent(this, "ERROR: No subscribers to 'EndIssue' for hybrid machine");
                }
            }
        }

        /// <summary>
        /// Forwards cabinet scan progress with this machine as the sender; it is hooked up only
        /// between BeginIssue and the cabinet's EndIssue.
        /// </summary>
        private void _accudrawer_Scan(IPassiveIssue arg1, TimeSpan arg2)
        {
            if (Scan != null)
                Scan(this, arg2);
        }

        public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;
        public event Action<IPassiveIssue, TimeSpan> Scan;

        /// <summary>
        /// A bin that parses to a weigh station id and channel goes to the weigh station. If the
        /// parse leaves ch at -1 or id empty, the preset values route the bin to the cabinet.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            string id = string.Empty;
            int ch = -1;
            WeighStationMachineInterface.ParseCribBin(cribBin, out id, out ch);
            if (ch == -1 || string.IsNullOrEmpty(id))
            {
                return _accudrawer.Adjust(cribBin, newQuantity);
            }
            else
            {
                return _weighStation.Adjust(cribBin, newQuantity);
            }
        }

        /// <summary>
        /// OnReceive is attached to both children only while their Receive calls run, so any result
        /// raised after those calls return is not forwarded. Bins are split by IsScaleBin; a null
        /// bins list throws in Where.
        /// </summary>
        public void Receive(List<string> bins, ReceiveModes mode)
        {
           _accudrawer.Received += OnReceive;
           _weighStation.Received += OnReceive;
           var scaleBins = new List<string>(bins.Where(o => IsScaleBin(o)));
           var rfidBins = new List<string>(bins.Where(o => !IsScaleBin(o)));
            _accudrawer.Receive(rfidBins, mode);
            _weighStation.Receive(scaleBins, mode);
            _accudrawer.Received -= OnReceive;
            _weighStation.Received -= OnReceive;
        }


        /// <summary>
        /// Needs at least four dash-separated parts, with a third part of exactly five characters
        /// starting with S in any case. For example, "A-B-S0001-3" gives "S0001" and true, while
        /// "A-B-S0001" has only three parts and gives false. Receive uses this check, whereas
        /// IHaveScales.IsScaleBin asks WeighStation.
        /// </summary>
        private bool IsScaleBin(string cribBin)
        {
            var arr = cribBin.Split('-');
            if (arr.Length <= 3) 
                return false;
            var id = arr[2];
            return id.StartsWith("S",  StringComparison.CurrentCultureIgnoreCase) 
                && id.Length == 5;
        }

        private void OnReceive(string bin, bool success)
        {
            if (Received != null)
                Received(bin, success);
        }

        public event ReceiveReporter Received;

        /// <summary>
        /// Same value as HybridSettings.GetCribType.
        /// </summary>
        public int CribType
        {
            get { return 17; }
        }

        public string ConfigTitle
        {
            get { return "WeighStation Diagnostics"; }
        }

        public string ConfigDescription
        {
            get { return "Calibrate and Test Scales"; }
        }

        /// <summary>
        /// The diagnostics control shown for this machine is the weigh station's scale utilities
        /// tab.
        /// </summary>
        public Type ControlType
        {
            get { return typeof(WeighStationMachine.ScaleDiagnostics.TabbedScaleUtilities); }
        }

        /// <summary>
        /// All tag reading is done by the cabinet; the weigh station has no reader here.
        /// </summary>
        public IRFIDTagReader TagReader
        {
            get { return _accudrawer.TagReader; }
            set { _accudrawer.TagReader = value; }
        }

        public IEnumerable<RFIDTagInfo> GetCurrentTags()
        {
            return _accudrawer.GetCurrentTags();
        }

        public void ClearCurrentTags()
        {
            _accudrawer.ClearCurrentTags();
        }

        public int Threshold
        {
            get
            {
                return _accudrawer.Threshold;
            }
            set
            {
                _accudrawer.Threshold = value;
            }
        }

        public event EventHandler<TagEventArgs> TagAdded;
        public event EventHandler<RescanEventArgs> RescanResults;
        public int RemoveFromCurrentTags(string rfid)
        {
            return _accudrawer.RemoveFromCurrentTags(rfid);
        }

        public bool InitialHarvestTaken
        {
            get
            {
                return _accudrawer.InitialHarvestTaken;
            }
            set
            {
                _accudrawer.InitialHarvestTaken = value;
            }
        }

        public void StartDiscovery()
        {
            _accudrawer.StartDiscovery();
        }

        /// <summary>
        /// Unlike the other forwarders, this keeps the cabinet's original sender rather than
        /// substituting this machine.
        /// </summary>
        private void OnDiscoveryReport(object sender, DiscoveryEventArgs e)
        {
            if(DiscoveryReport != null)
                DiscoveryReport(sender, e);
        }

        public event EventHandler<DiscoveryEventArgs> DiscoveryReport;

        public bool UsingPowerSave
        {
            get { return _accudrawer.UsingPowerSave; }
        }

        public bool AssignMode
        {
            get
            {
                return _accudrawer.AssignMode;
            }
            set
            {
                _accudrawer.AssignMode = value;
            }
        }

        public void FlushDomestic()
        {
            _accudrawer.FlushDomestic();
        }

        public void AddToDomestic(string tag)
        {
            _accudrawer.AddToDomestic(tag);
        }

        public string GetScalePerformance(string cribbin, double UnitWeight)
        {
            return _weighStation.GetScalePerformance(cribbin, UnitWeight);
        }

        public string ZeroAllScales()
        {
            return _weighStation.ZeroAllScales();
        }

        public string GetCribBin(string id, int ch)
        {
            return _weighStation.GetCribBin(id, ch);
        }

        public event Action<string, double> WeightAdded;

        public bool CreateTransOnAllWeightChange
        {
            get { return _weighStation.CreateTransOnAllWeightChange; }
        }

        /// <summary>
        /// Hands the weight straight to the weigh station, whose own WeightAdded then comes back
        /// through _weighStation_WeightAdded.
        /// </summary>
        public void OnWeightAdded(string cribBin, double weight)
        {
            _weighStation.OnWeightAdded(cribBin, weight);
        }

        public int GetMeasuredBinQuantity(string cribBin)
        {
            return _weighStation.GetMeasuredBinQuantity(cribBin);
        }

        public event EventHandler<DomesticTagRequestEventArgs> RequestDomesticTags;

        public IMachineHardwareInterface GetWeighStationMachineInterface()
        {
            return _weighStation.HardwareInterface;
        }

        /// <summary>
        /// Explicit member that uses the weigh station's static check, not the private IsScaleBin
        /// used by Receive.
        /// </summary>
        bool IHaveScales.IsScaleBin(string cribBin)
        {
            return WeighStation.IsScaleBin(cribBin);
        }
    }

    /// <summary>
    /// Thin wrapper over the cabinet hardware that re-raises its door switch and lock events and
    /// passes lock calls and UnlockTime straight through.
    /// </summary>
    public class HybridMachineInterface : IMachineHardwareInterface, IShowCheckoutItems, IDoorSwitch, ILockable
    {
        private AccuDrawerHardwareInterface _accudrawerHardware;

        /// <summary>
        /// Subscribes to the cabinet hardware events for the lifetime of the wrapper; Dispose does
        /// not unsubscribe.
        /// </summary>
        public HybridMachineInterface(AccuDrawerHardwareInterface accudrawerHardware)
        {
            _accudrawerHardware = accudrawerHardware;
           

            _accudrawerHardware.LockStateChanged += _accudrawerHardware_LockStateChanged;
            _accudrawerHardware.DoorSwitch += _accudrawerHardware_DoorSwitch;
        }

        private void _accudrawerHardware_DoorSwitch(SwitchState obj)
        {
            if (DoorSwitch != null)
                DoorSwitch(obj);
        }

        private void _accudrawerHardware_LockStateChanged(LockState obj)
        {
            if (LockStateChanged != null)
                LockStateChanged(obj);
        }

        public event HardwareEventHandler ReportStatus;
        public void Initialize()
        {
        }

        /// <summary>
        /// Reports Ok for every crib bin without asking the hardware.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.Ok;
        }

        /// <summary>
        /// Does nothing; the wrapped cabinet hardware is disposed through HybridMachine.Dispose,
        /// which disposes the cabinet.
        /// </summary>
        public void Dispose()
        {
        }

        public event Action<SwitchState> DoorSwitch;
        public bool IsDoorOpen()
        {
            return _accudrawerHardware.IsDoorOpen();
        }

        public event Action<LockState> LockStateChanged;
        public void Lock()
        {
            _accudrawerHardware.Lock();
        }

        public void Unlock()
        {
            _accudrawerHardware.Unlock();
        }

        public int UnlockTime
        {
            get
            {
                return _accudrawerHardware.UnlockTime;
            }
            set
            {
                _accudrawerHardware.UnlockTime = value;
            }
        }
    }

    /// <summary>
    /// Settings object whose CompositeSettings exposes the weigh station and cabinet settings under
    /// two fixed names. Crib instances are cached in a static dictionary.
    /// </summary>
    public class HybridSettings : System.Configuration.ApplicationSettingsBase, ITagReaderSetting, ICompositeSettings, ISettingsHelper, IProvideSettingsChoices
    {
        private WeighStationMachine.Properties.Settings _weighStationSettings;
        private AccuDrawerCAHardware.Properties.Settings _accuSettings;

        private Dictionary<string, ISettingsHelper> _composite = new Dictionary<string, ISettingsHelper>();

        public HybridSettings()
        {
            _weighStationSettings = new WeighStationMachine.Properties.Settings();
            // Both constructors use the shared cabinet Default settings, so every crib instance
            // edits the same cabinet settings.
            _accuSettings = AccuDrawerCAHardware.Properties.Settings.Default;
            AddToComposite();
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Each instance calls this once; a second call would throw because the dictionary keys
        /// already exist.
        /// </summary>
        private void AddToComposite()
        {
            _composite.Add("Weigh Station Settings", _weighStationSettings);
            _composite.Add("AccuCab Settings", _accuSettings);
        }

        /// <summary>
        /// The crib number becomes the base settings key, and the weigh station settings come from
        /// that child's own per-crib lookup for HybridMachine.
        /// </summary>
        public HybridSettings(int crib)
            : base(crib.ToString())
        {
            _weighStationSettings = WeighStationMachine.Properties.Settings.Default.GetCribSettings(crib, typeof(HybridMachine)) as WeighStationMachine.Properties.Settings;
            _accuSettings = AccuDrawerCAHardware.Properties.Settings.Default;
            AddToComposite();
        }

        public Dictionary<string, ISettingsHelper> CompositeSettings
        {
            get { return _composite; }
        }

        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            return Default;
        }

        /// <summary>
        /// Creates the crib's settings on first request and returns the same cached instance
        /// afterwards; machineType is ignored.
        /// </summary>
        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            if (!_cribSettings.ContainsKey(crib))
                _cribSettings.Add(crib, new HybridSettings(crib));
            return _cribSettings[crib];
        }

        public bool IsBrowsable(string propertyName)
        {
            return true;
        }

        public IEnumerable<string> GetAllCategories()
        {
            return new List<string>();
        }

        public string GetCategory(string propertyName)
        {
            return "Hybrid Settings";
        }

        private static HybridSettings Default = new HybridSettings();
        private static Dictionary<int, HybridSettings> _cribSettings = new Dictionary<int, HybridSettings>();
        private static string[] _readOnly = new string[] { };

        /// <summary>
        /// Saves the cabinet settings, then the weigh station settings, then this object's own
        /// properties.
        /// </summary>
        public override void Save()
        {
            _accuSettings.Save();
            _weighStationSettings.Save();
            base.Save();
        }

        public string TagReader
        {
            get
            {
                return _accuSettings.TagReader;
            }
            set
            {
                _accuSettings.TagReader = value;
            }            
        }

        /// <summary>
        /// Choices are not offered for any property; every call throws NotSupportedException.
        /// </summary>
        public IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            throw new NotSupportedException();
        }

        public bool IsReadOnly(string propertyName)
        {
            // Case-insensitive match against _readOnly; since that array is empty, every property
            // is reported as writable.
            return _readOnly.Any(r => string.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        public int? GetCribType()
        {
            return 17;
        }
    }
}
