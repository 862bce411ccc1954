/*
 * Stands in for an RFID reader plug-in that the engine creates by type name. Its hardware calls do
 * nothing. See and ReportDirection raise the engine's events on the test's own thread. Each
 * instance records itself in ByIp when its address is set, so tests can reach the object the
 * engine built.
 */
using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace PrireZaLPR.Tests
{
    /// <summary>
    /// An RFID reader plug-in whose tag lists and direction events the test raises by hand.
    /// </summary>
    public class TestReader : IRFIDTagReader, IPortNumber, IReportTagDirection
    {
        /// <summary>
        /// Shared with engine threads, so every shown access takes a lock on it.
        /// </summary>
        public static readonly Dictionary<string, TestReader> ByIp = new Dictionary<string, TestReader>();
        string _ip;

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;
        public event Action<RFIDTagDirection> TagDirectionEvent;

        public string IpAddress
        {
            get { return _ip; }
            // A later reader with the same address replaces the earlier entry.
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

        public bool Initialize() { return true; }
        /// <summary>
        /// Only this sets ReaderOk to true; the time getter is ignored.
        /// </summary>
        public bool InitializeLPR(Func<DateTime> timeGetter) { ReaderOk = true; return true; }
        public void DisposeLPR() { }
        public void StartHarvesting() { }
        public void StopHarvesting() { }
        public void PurgeTags() { }
        public void SuspendHarvesting() { }
        public void ResumeHarvesting() { }
        public void SetTransmitPower(int someValue) { }
        public int GetTransmitPower() { return 0; }
        public bool GetReaderInfo(out string info) { info = "test reader"; return true; }
        public void Dispose() { }

        public void See(string tag, int antenna, DateTime lastSeen)
        {
            // Raises TagListChanged with a one-tag list. The engine must have subscribed first,
            // because with no handler the call throws.
            TagListChanged(this, new List<RFIDTagInfo> { new RFIDTagInfo(tag) { LastAntenna = antenna, LastSeen = lastSeen } });
        }

        public void ReportDirection(RFIDTagDirection direction)
        {
            // Same precondition as See: the engine must have subscribed to TagDirectionEvent.
            TagDirectionEvent(direction);
        }
    }
}
