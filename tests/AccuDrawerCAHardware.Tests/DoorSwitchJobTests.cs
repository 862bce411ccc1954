using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>
    /// The switch reads carrier detect. On a pty every modem line reads low (the pty shim sets none), so these
    /// check what the switch makes of a low line.
    /// </summary>
    [Collection("rig")]
    public class DoorSwitchJobTests
    {
        readonly Rig rig;

        public DoorSwitchJobTests(Rig rig) { this.rig = rig; }

        [Fact]
        public void TaskKitSwitchReadsCarrierDetectAndReportsAChangeOnce()
        {
            var doorSwitch = new TaskKitSwitch { ComPort = rig.Pair("switch") };
            var seen = new List<SwitchState>();
            doorSwitch.DoorSwitch += s => { lock (seen) seen.Add(s); };
            try
            {
                // Carrier detect low: IsDoorOpen answers true, which the switch holds as Closed; DTR is raised.
                Assert.True(doorSwitch.IsDoorOpen());
                var serial = (SerialPort)typeof(TaskKitSwitch).GetField("_doorSwitchPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(doorSwitch);
                Assert.True(serial.DtrEnable);
                doorSwitch.Initialize();
                Thread.Sleep(300);
                lock (seen) Assert.Empty(seen);

                // Inverted (a normally-open switch), the same low line reads false: the poll reports Open, once.
                doorSwitch.Invert = true;
                Assert.False(doorSwitch.IsDoorOpen());
                Rig.WaitFor(() => { lock (seen) return seen.Count > 0; });
                Thread.Sleep(300);
                lock (seen) Assert.Equal("Open", string.Join(" ", seen));
            }
            finally
            {
                doorSwitch.Dispose();
            }
        }

        [Fact]
        public void SwitchWhosePortWillNotOpenReportsOneMachineErrorThenReadsFalse()
        {
            var errors = new List<string>();
            Func<string, string, MessageBoxButtons, Exception, bool> onError = (message, details, buttons, e) =>
            {
                errors.Add(message);
                return true;
            };
            MachineManager.GlobalManager.MachineError += onError;
            try
            {
                var missing = new TaskKitSwitch { ComPort = Path.Combine(Path.GetTempPath(), "accudrawer-no-such-port") };
                Assert.False(missing.IsDoorOpen());
                Assert.False(missing.IsDoorOpen());
                Assert.Equal(new[] { ATRMessage.Unable_to_open_door_switch_port_Further_door_switch_errors_will_be_ignored }, errors);

                // DEBUG opens nothing and reads false without an error.
                var debug = new TaskKitSwitch { ComPort = "DEBUG" };
                Assert.False(debug.IsDoorOpen());
                Assert.Single(errors);
            }
            finally
            {
                MachineManager.GlobalManager.MachineError -= onError;
            }
        }
    }
}
