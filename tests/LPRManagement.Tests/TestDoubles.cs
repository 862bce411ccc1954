/*
 * TestProvider is the provider plug-in the engine loads, and TestReader is the reader type the
 * engine builds from the stored settings. Both keep their state in static collections so tests can
 * reach what the engine created. The engine asks TestProvider for reader ids, settings and whether
 * to handle a tag. It also reports inserts, revisions, directions, saved settings and health
 * checks to TestProvider, and each is appended to a list. TestReader records the power, mode and
 * GPO calls it receives, and lets tests raise TagListChanged and TagDirectionEvent. The lists
 * written from engine threads are locked on themselves, and tests lock the same objects to read
 * them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using LPRManagement;
using RFIDManagement.RFID;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace LPRManagement.Tests
{
    /// <summary>
    /// The provider plug-in the engine loads from this assembly (App.config LprProviderDll):
    /// keeps reader settings in memory and records what the engine hands it.
    /// </summary>
    public class TestProvider : ILprTagHandler, IProvideReaderSettings, IProvideServiceSettings, ILprTagDirectionHandler
    {
        /// <summary>
        /// Stored is keyed by reader id, then by setting name; the values are returned as they are
        /// stored.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, object>> Stored = new Dictionary<string, Dictionary<string, object>>();
        public static readonly List<string> ReaderIds = new List<string>();
        public static readonly List<Tuple<string, TagSeenInstance>> History = new List<Tuple<string, TagSeenInstance>>();
        public static readonly List<Tuple<RFIDTagDirection, int>> Directions = new List<Tuple<RFIDTagDirection, int>>();
        public static readonly List<Tuple<string, Dictionary<string, object>>> Saves = new List<Tuple<string, Dictionary<string, object>>>();
        /// <summary>
        /// Incremented with Interlocked because health checks arrive from the engine, not from the
        /// test thread.
        /// </summary>
        public static int HealthReports;
        /// <summary>
        /// Increments before use, so the first history number is 101.
        /// </summary>
        static int _historyNo = 100;

        /// <summary>
        /// Returns true, so the engine's handling of history numbers is exercised, as the NOHIST
        /// test relies on.
        /// </summary>
        public bool CareAboutLastHistoryNo { get { return true; } }

        public DateTime GetCurrentServerTime() { return DateTime.Now; }

        // Tags starting with FF are not tracked.
        public bool HandleTag(string readerId, string epc) { return !epc.StartsWith("FF"); }

        public bool Initialize() { return true; }

        public bool IsRogueReaderActive(string readerId) { return readerId != "127.0.0.9"; }

        public void UpdateHistory(TagSeenInstance instance)
        {
            // Tags starting with NOHIST never get a history number back.
            if (!instance.TagNumber.StartsWith("NOHIST"))
                LPRManager.Global.SetLastHistoryNo(instance, Interlocked.Increment(ref _historyNo));
            // Each entry is a new TagSeenInstance built from the one passed in, so the list does
            // not hold the engine's own object.
            lock (History) History.Add(Tuple.Create("Insert", new TagSeenInstance(instance)));
        }

        public void ReviseHistory(TagSeenInstance instance)
        {
            lock (History) History.Add(Tuple.Create("Revise", new TagSeenInstance(instance)));
        }

        public void HealthCheckReport() { Interlocked.Increment(ref HealthReports); }

        public void HandleTagDirection(RFIDTagDirection tagDirection, int lastSeenHistoryNo)
        {
            lock (Directions) Directions.Add(Tuple.Create(tagDirection, lastSeenHistoryNo));
        }

        public IEnumerable<string> GetReaderIds() { return ReaderIds; }

        public object GetSettingValue(string readerId, Type propertyType, string propertyName, string defaultValue)
        {
            Dictionary<string, object> values;
            object value;
            if (Stored.TryGetValue(readerId, out values) && values.TryGetValue(propertyName, out value))
                return value;
            // A reader or setting not in Stored falls back to the default built from propertyType
            // and defaultValue.
            return ReaderSpecificSettingsProvider.GetDefaultValue(propertyType, defaultValue);
        }

        public void SetSettingsForIp(string readerId, SettingsPropertyValueCollection collection)
        {
            // Each setting is flattened to a name and value, which is what the IpAddress check in
            // the tests reads; ToDictionary throws ArgumentException on a duplicate name.
            var values = collection.Cast<SettingsPropertyValue>().ToDictionary(v => v.Name, v => v.PropertyValue);
            lock (Saves) Saves.Add(Tuple.Create(readerId, values));
        }

        public static List<Tuple<string, TagSeenInstance>> HistoryOf(string tag)
        {
            // Returns a snapshot taken under the lock, so callers can enumerate it while the
            // engine keeps adding.
            lock (History) return History.Where(h => h.Item2.TagNumber == tag).ToList();
        }
    }

    /// <summary>
    /// An RFID reader whose tag lists and direction events the test raises by hand; it records
    /// how the engine configures it.
    /// </summary>
    public class TestReader : IChooseTransmitPowers, IWriteGPO, IPortNumber, IReportTagDirection
    {
        /// <summary>
        /// ByIp maps each address to the last TestReader given that IpAddress.
        /// </summary>
        public static readonly Dictionary<string, TestReader> ByIp = new Dictionary<string, TestReader>();
        string _ip;

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;
        public event Action<RFIDTagDirection> TagDirectionEvent;

        /// <summary>
        /// Keyed by antenna number, holding the power index last set.
        /// </summary>
        public readonly Dictionary<int, int> AntennaPowers = new Dictionary<int, int>();
        public readonly List<Tuple<int, bool>> GpoWrites = new List<Tuple<int, bool>>();
        /// <summary>
        /// Stays at -1 until SetReaderMode is called.
        /// </summary>
        public int Mode = -1;
        public bool Harvesting;

        public string IpAddress
        {
            get { return _ip; }
            // A null address makes the dictionary throw ArgumentNullException.
            set { _ip = value; lock (ByIp) ByIp[value] = this; }
        }
        public string ReaderName { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }
        public int Port { get; set; }
        public bool CalculateTagDirection { get; set; }
        public string TagDirectionString { get; set; }
        public string Direction1Name { get; set; }
        public string Direction2Name { get; set; }
        public int TagDirectionThreshold { get; set; }
        public int TransmitPowerIndex { get; set; }

        public Dictionary<int, double> GetTransmitPowers()
        {
            // The largest index, 3000, is the one the engine scales setting percentages against.
            return new Dictionary<int, double> { { 1000, 10.0 }, { 2000, 20.0 }, { 3000, 30.0 } };
        }
        public void SetAntennaPower(int antennaNo, int powerIndex) { AntennaPowers[antennaNo] = powerIndex; }
        public void SetReaderMode(int readerMode) { Mode = readerMode; }
        public void WriteGPO(int gpoPort, bool onOrOff) { lock (GpoWrites) GpoWrites.Add(Tuple.Create(gpoPort, onOrOff)); }

        public bool Initialize() { return true; }
        public bool InitializeLPR(Func<DateTime> timeGetter) { ReaderOk = true; return true; }
        public void DisposeLPR() { }
        public void StartHarvesting() { Harvesting = true; }
        public void StopHarvesting() { Harvesting = false; }
        public void PurgeTags() { }
        public void SuspendHarvesting() { }
        public void ResumeHarvesting() { }
        public void SetTransmitPower(int someValue) { }
        public int GetTransmitPower() { return 0; }
        public bool GetReaderInfo(out string info) { info = "test reader"; return true; }
        public void Dispose() { }

        public void See(string tag, int antenna, DateTime lastSeen)
        {
            var info = new RFIDTagInfo(tag) { LastAntenna = antenna, LastSeen = lastSeen };
            // The event is raised on the caller's thread and requires the engine to have
            // subscribed; with no handler attached, this throws NullReferenceException.
            TagListChanged(this, new List<RFIDTagInfo> { info });
        }

        public void ReportDirection(RFIDTagDirection direction)
        {
            // Like See, this requires a subscriber to TagDirectionEvent.
            TagDirectionEvent(direction);
        }
    }
}
