using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIns.CABoard;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>Stand-in for the cabinet's RFID reader plug-in: while harvesting it reports the tags put in it
    /// every 100 ms, as a continuous reader does.</summary>
    public class CabinetReader : IRFIDTagReader
    {
        public static CabinetReader Last;
        public readonly List<string> Tags = new List<string>();
        Timer timer;
        public CabinetReader() { Last = this; }
        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent { add { } remove { } }
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest { add { } remove { } }
        public bool Initialize() { ReaderOk = true; timer = new Timer(Report); return true; }
        void Report(object state)
        {
            List<RFIDTagInfo> seen;
            lock (Tags) seen = Tags.Select(t => new RFIDTagInfo(t)).ToList();
            var handler = TagListChanged;
            if (handler != null) handler(this, seen);
        }
        public bool InitializeLPR(Func<DateTime> timeGetter) { return false; }
        public void DisposeLPR() { }
        public void StartHarvesting() { timer.Change(0, 100); }
        public void StopHarvesting() { timer.Change(Timeout.Infinite, Timeout.Infinite); }
        public void PurgeTags() { }
        public void SuspendHarvesting() { StopHarvesting(); }
        public void ResumeHarvesting() { StartHarvesting(); }
        public void SetTransmitPower(int someValue) { }
        public int GetTransmitPower() { return 0; }
        public bool GetReaderInfo(out string info) { info = "cabinet reader stand-in"; return true; }
        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }
        public void Dispose() { if (timer != null) timer.Dispose(); }
    }

    /// <summary>
    /// The passive cabinet as GlobalManager loads it, its lock on the two-relay board stand-in. The door
    /// switch port is "DEBUG" (a pty has no carrier-detect line to drive), which the machine counts as a door
    /// that opened and closed.
    /// </summary>
    [Collection("rig")]
    public class CabinetIssueJobTests
    {
        readonly Rig rig;

        public CabinetIssueJobTests(Rig rig) { this.rig = rig; }

        /// <summary>Creates the "AccuDrawer/AccuCab" plug-in found by its friendly name and adds it to GlobalManager
        /// (crib 0: the default settings), the lock on the two-relay board, the reader the stand-in above.</summary>
        AccuDrawerMachine Load(string doorSwitchPort)
        {
            var settings = Properties.Settings.Default;
            settings.DoorLockPort = rig.TwoRelayPort;
            settings.DoorSwitchPort = doorSwitchPort;
            settings.DoorSwitchNormallyOpen = false;
            settings.RFIDCABox = true;
            settings.LightBar = false;
            settings.TagReader = typeof(CabinetReader).AssemblyQualifiedName;
            settings.DoorTime = 300;
            settings.SlowLock = 0;
            settings.Threshold = 1;
            settings.BatteryComPort = "";
            settings.TempComPort = "DEBUG";

            Type type = typeof(AccuDrawerMachine).Assembly.GetExportedTypes().Single(t => typeof(IMachine).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false).Cast<FriendlyNameAttribute>().Any(a => a.Name == "AccuDrawer/AccuCab"));
            var machine = (AccuDrawerMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, 0);
            return machine;
        }

        [Fact]
        public void IssueUnlocksThenTurnsTheTagDifferenceIntoIssuesAndReturns()
        {
            var machine = Load("DEBUG");
            try
            {
                MachineManager.GlobalManager.Initialize();
                var reader = CabinetReader.Last;
                lock (reader.Tags) reader.Tags.AddRange(new[] { "E200A1", "E200B2", "E200C3" });
                reader.StartHarvesting();
                Rig.WaitFor(() => machine.GetCurrentTags().Count() == 3);

                IList<PassiveIssueObject> result = null;
                var done = new ManualResetEvent(false);
                machine.EndIssue += (m, list) => { result = list; done.Set(); };
                int before = rig.TwoRelay.History().Length;
                Assert.True(machine.BeginIssue());
                Rig.WaitFor(() => rig.TwoRelay.History().Length > before);
                string unlocked = string.Join(" ", rig.TwoRelay.History().Skip(before));
                // The user takes B2 and puts D4 in while the door is open.
                lock (reader.Tags) { reader.Tags.Remove("E200B2"); reader.Tags.Add("E200D4"); }
                Assert.True(done.WaitOne(8000));

                // Relay 1 (index 0) energized unlocks; the lock closes it again after DoorTime.
                Assert.Equal("0 on", unlocked);
                Assert.Equal(new[] { "0 on", "0 off" }, rig.TwoRelay.History().Skip(before).ToArray());
                Assert.Equal(new[] { "E200B2 -1", "E200D4 1" }, result.Select(o => o.OtherId + " " + o.Quantity).OrderBy(s => s).ToArray());
            }
            finally
            {
                MachineManager.GlobalManager.Dispose();
            }
        }

        /// <summary>Tag numbers read in lower case: the taken tag leaves the cabinet's list, so the next issue
        /// does not count it as taken again.</summary>
        [Fact]
        public void TakenTagReadInLowerCaseLeavesTheCabinetList()
        {
            var machine = Load("DEBUG");
            try
            {
                MachineManager.GlobalManager.Initialize();
                var reader = CabinetReader.Last;
                lock (reader.Tags) reader.Tags.AddRange(new[] { "e200a1", "e200b2" });
                reader.StartHarvesting();
                Rig.WaitFor(() => machine.GetCurrentTags().Count() == 2);

                IList<PassiveIssueObject> result = null;
                var done = new ManualResetEvent(false);
                machine.EndIssue += (m, list) => { result = list; done.Set(); };
                Assert.True(machine.BeginIssue());
                lock (reader.Tags) reader.Tags.Remove("e200b2");
                Assert.True(done.WaitOne(8000));

                Assert.Equal(new[] { "e200b2 -1" }, result.Select(o => o.OtherId + " " + o.Quantity).ToArray());
                Assert.Equal(new[] { "e200a1" }, machine.GetCurrentTags().Select(t => t.TagNumber).ToArray());
            }
            finally
            {
                MachineManager.GlobalManager.Dispose();
            }
        }

        /// <summary>The drawer is not shut when an issue or a discovery begins: neither unlocks, the reader goes on
        /// reading the cabinet and the discovery call returns.</summary>
        [Fact]
        public void DrawerThatIsNotShutKeepsTheReaderRunningAndDiscoveryReturns()
        {
            var machine = Load(rig.Pair("door-stuck"));
            try
            {
                MachineManager.GlobalManager.Initialize();
                var reader = CabinetReader.Last;
                lock (reader.Tags) reader.Tags.Add("E200A1");
                reader.StartHarvesting();
                Rig.WaitFor(() => machine.GetCurrentTags().Count() == 1);

                Assert.True(machine.BeginIssue());
                lock (reader.Tags) reader.Tags.Add("E200F6");
                Rig.WaitFor(() => machine.GetCurrentTags().Count() == 2);
                Assert.Equal(new[] { "E200A1", "E200F6" }, machine.GetCurrentTags().Select(t => t.TagNumber).OrderBy(t => t).ToArray());

                var discovery = new Thread(machine.StartDiscovery) { IsBackground = true };
                discovery.Start();
                Assert.True(discovery.Join(8000));
            }
            finally
            {
                MachineManager.GlobalManager.Dispose();
            }
        }

        /// <summary>A normally-closed door switch whose carrier-detect line is low reads open: the drawer is not
        /// shut, so after about 2.5 s of errors the issue ends empty and the lock never moves.</summary>
        [Fact]
        public void DrawerThatIsNotShutIsNeverUnlocked()
        {
            var errors = new List<string>();
            Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError = (message, details, buttons, e) => { lock (errors) errors.Add(e.Message); return true; };
            var machine = Load(rig.Pair("door"));
            MachineManager.GlobalManager.MachineError += onError;
            try
            {
                MachineManager.GlobalManager.Initialize();
                IList<PassiveIssueObject> result = null;
                machine.EndIssue += (m, list) => result = list;
                int before = rig.TwoRelay.History().Length;
                Assert.True(machine.BeginIssue());
                Assert.Empty(result);
                Assert.Equal(before, rig.TwoRelay.History().Length);
                lock (errors) Assert.Equal(10, errors.Count(e => e == "Drawer Open"));
            }
            finally
            {
                MachineManager.GlobalManager.MachineError -= onError;
                MachineManager.GlobalManager.Dispose();
            }
        }
    }
}
