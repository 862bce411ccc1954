/*
 * Implements IRFIDTagReader with members that do nothing or report fixed success, so the test
 * alone decides when tags appear. Setting IpAddress records the instance in the static Last field.
 * See raises TagListChanged with a one-tag list that carries the given antenna and time.
 */
using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace WeldeNex.Tests
{
    /// <summary>
    /// Stands in for the reader plug-in the cloud names (absent here); the test raises its tag
    /// lists by hand.
    /// </summary>
    public class TestReader : IRFIDTagReader
    {
        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        /// <summary>
        /// Shared across all instances and overwritten on every IpAddress set, so it holds
        /// whichever reader was addressed most recently.
        /// </summary>
        public static TestReader Last;
        string _ip;

        public string IpAddress { get { return _ip; } set { _ip = value; Last = this; } }
        public string ReaderName { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }
        public bool Initialize() { return true; }
        public bool InitializeLPR(Func<DateTime> timeGetter) { return true; }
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
            // The event is invoked directly on the caller's thread, so every handler has run
            // before See returns. Each call builds a fresh list holding only this tag.
            TagListChanged(this, new List<RFIDTagInfo> { new RFIDTagInfo(tag) { LastAntenna = antenna, LastSeen = lastSeen } });
        }
    }
}
