// In-test stand-in for the RFID cabinet machine (the bridge tests run without 002's reader and switches): it
// holds the tags its reader sees, raises the door switch, and on an issue compares the tags seen
// after the door closed with those before it, reporting the scan and the issue as the cabinet does.
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ACAB.Tests
{
    public class Cabinet : IRFIDMachine, IDoorSwitch
    {
        readonly List<RFIDTagInfo> _tags = new List<RFIDTagInfo>();
        readonly object _lock = new object();
        HashSet<string> _beforeIssue;
        bool _doorOpen;

        public Cabinet(params string[] tags)
        {
            _tags.AddRange(tags.Select(t => new RFIDTagInfo(t)));
            TagReader = new DummyReader.DummyReader { ReaderOk = true };
        }

        /// <summary>Set once the bridge has started an issue (after an UNLOCK).</summary>
        public readonly System.Threading.ManualResetEventSlim IssueBegun = new System.Threading.ManualResetEventSlim();

        public readonly List<string> Domestic = new List<string>();

        public bool BeginIssue()
        {
            lock (_lock)
                _beforeIssue = new HashSet<string>(_tags.Select(t => t.TagNumber));
            IssueBegun.Set();
            return true;
        }

        public void OpenDoor()
        {
            _doorOpen = true;
            DoorSwitch?.Invoke(SwitchState.Open);
        }

        /// <summary>
        /// Closes the door with the given tags taken out: the reader no longer sees them, so they
        /// are reported unseen during the scan and as issued (-1) at the end of the issue.
        /// </summary>
        public void CloseDoor(params string[] taken)
        {
            _doorOpen = false;
            DoorSwitch?.Invoke(SwitchState.Closed);
            List<PassiveIssueObject> issues;
            lock (_lock)
            {
                foreach (RFIDTagInfo tag in _tags)
                    tag.SeenSinceDoorClosed = !taken.Contains(tag.TagNumber);
                issues = _beforeIssue.Where(t => taken.Contains(t))
                    .Select(t => new PassiveIssueObject { OtherId = t, Quantity = -1 }).ToList();
            }
            Scan?.Invoke(this, TimeSpan.FromSeconds(3));
            lock (_lock)
                _tags.RemoveAll(t => taken.Contains(t.TagNumber));
            EndIssue?.Invoke(this, issues);
        }

        /// <summary>A tag read again right after it was taken out ("whoops").</summary>
        public void ReadBack(string tag)
        {
            var info = new RFIDTagInfo(tag);
            lock (_lock)
                _tags.Add(info);
            TagAdded?.Invoke(this, new TagEventArgs(info, true));
        }

        public IEnumerable<RFIDTagInfo> GetCurrentTags()
        {
            lock (_lock)
                return _tags.ToList();
        }

        public int RemoveFromCurrentTags(string rfid)
        {
            lock (_lock)
                return _tags.RemoveAll(t => t.TagNumber == rfid);
        }

        public void ClearCurrentTags()
        {
            lock (_lock)
                _tags.Clear();
        }

        public void FlushDomestic() { Domestic.Clear(); }

        public void AddToDomestic(string tag) { Domestic.Add(tag); }

        public bool IsDoorOpen() { return _doorOpen; }

        public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;
        public event Action<IPassiveIssue, TimeSpan> Scan;
        public event Action<SwitchState> DoorSwitch;
        public event EventHandler<TagEventArgs> TagAdded;
        public event EventHandler<DomesticTagRequestEventArgs> RequestDomesticTags;
        public event ReceiveReporter Received;
        public event HardwareEventHandler ReportStatus;

        public IRFIDTagReader TagReader { get; set; }
        public bool InitialHarvestTaken { get; set; }
        public bool UsingPowerSave { get { return false; } }
        public int Threshold { get; set; }
        public bool AssignMode { get; set; }
        public IMachineHardwareInterface HardwareInterface { get; set; }
        public int Crib { get; set; }
        public IssueMode MachineIssueMode { get { return IssueMode.Passive; } }
        public int CribType { get { return 8; } }

        public void Initialize() { }
        public void Receive(List<string> bins, ReceiveModes mode) { }
        public bool Adjust(string cribBin, int newQuantity) { return true; }
        public HardwareStatus QueryStatus(string cribBin) { return HardwareStatus.Ok; }
        public void Dispose() { }
    }
}
