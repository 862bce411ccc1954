using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>
    /// The passive cabinet's issue with a real door switch: its carrier-detect line, set through the pty shim's lines file, opens and
    /// closes the drawer during the issue while a user is signed in.
    /// </summary>
    [Collection("rig")]
    public class DoorOpenedIssueJobTests
    {
        readonly Rig rig;

        public DoorOpenedIssueJobTests(Rig rig) { this.rig = rig; }

        [Fact]
        public void DrawerOpenedAndShutDuringTheIssueGivesTheTagDifference()
        {
            string doorPort = rig.Pair("door-opened");
            var pts = Process.Start(new ProcessStartInfo("readlink", doorPort) { UseShellExecute = false, RedirectStandardOutput = true });
            string lines = "/tmp/ptyserial-" + pts.StandardOutput.ReadToEnd().Trim().Replace("/dev/", "").Replace("/", "") + ".lines";
            File.WriteAllText(lines, "64"); // carrier detect high: the normally-closed switch reads shut

            var settings = Properties.Settings.Default;
            settings.DoorLockPort = rig.TwoRelayPort;
            settings.DoorSwitchPort = doorPort;
            settings.DoorSwitchNormallyOpen = false;
            settings.RFIDCABox = true;
            settings.LightBar = false;
            settings.TagReader = typeof(CabinetReader).AssemblyQualifiedName;
            settings.DoorTime = 1500;
            settings.SlowLock = 0;
            settings.Threshold = 1;
            settings.BatteryComPort = "";
            settings.TempComPort = "DEBUG";
            var machine = new AccuDrawerMachine();
            MachineManager.GlobalManager.AddMachine(machine, 0);
            ValviVik.ATR.Data.Employee.CurrentEmployee = "E100";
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
                Assert.True(machine.BeginIssue());

                // The user opens the drawer, takes B2, puts D4 in and shuts it.
                File.WriteAllText(lines, "0");
                Thread.Sleep(500);
                lock (reader.Tags) { reader.Tags.Remove("E200B2"); reader.Tags.Add("E200D4"); }
                File.WriteAllText(lines, "64");
                Assert.True(done.WaitOne(10000));

                Assert.Equal(new[] { "E200B2 -1", "E200D4 1" }, result.Select(o => o.OtherId + " " + o.Quantity).OrderBy(s => s).ToArray());
            }
            finally
            {
                ValviVik.ATR.Data.Employee.CurrentEmployee = string.Empty;
                MachineManager.GlobalManager.Dispose();
                File.Delete(lines);
            }
        }
    }
}
