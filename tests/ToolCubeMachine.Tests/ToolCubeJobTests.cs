using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns.ToolCube;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager and the crib settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToolCubeMachine.Tests
{
    /// <summary>A socat pty pair; each test puts a fresh controller stand-in on the device end.</summary>
    public sealed class PtyPair : IDisposable
    {
        public readonly string DriverEnd;
        readonly Process socat;

        public PtyPair()
        {
            DriverEnd = Path.Combine(Path.GetTempPath(), "toolcube-" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DriverEnd + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DriverEnd + "-dev")); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(DriverEnd);
            File.Delete(DriverEnd + "-dev");
        }
    }

    public class ToolCubeJobTests : IClassFixture<PtyPair>, IDisposable
    {
        const int Crib = 3, Station = 2;
        readonly PtyPair pty;
        readonly CubeController cube;
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public ToolCubeJobTests(PtyPair pty)
        {
            this.pty = pty;
            cube = new CubeController(pty.DriverEnd + "-dev", Station);
            onError = (message, details, buttons, e) => { machineErrors.Add(message + " / " + details); return true; };
            MachineManager.GlobalManager.MachineError += onError;
            MachineManager.GlobalManager.StationNumberProvider = crib => Station;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
            cube.Dispose();
        }

        /// <summary>Adds a ToolCube to GlobalManager for the crib, with the crib's settings pointing at the pty.</summary>
        ToolCube LoadMachine(bool extendedCube = false)
        {
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(ToolCube));
            settings.ComPort = pty.DriverEnd;
            settings.ExtendedCube = extendedCube;
            var machine = new ToolCube();
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        [Fact]
        public void DrawerIsHomedCheckedAndVended()
        {
            var machine = LoadMachine();
            var hardware = (ToolCubeInterface)machine.HardwareInterface;

            Assert.Equal(HardwareStatus.DrawerOpen, MachineManager.GlobalManager.QueryStatus("3-7"));
            Assert.True(hardware.PreVend("3-1"));
            Assert.True((bool)hardware.VendSelection(hardware.GetHardwareAddressFromCribBin("3-1")));

            Assert.Equal(new[] { "home drawer 7", "reset", "home drawer 1", "home drawer 1", "vend drawer 1 position 0" }, cube.History());
            Assert.Equal(4, cube.SpeedBump);   // the speed bump setting goes out before the vend
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void DrawerWhoseHomeSwitchFailsIsNotVendedAndTheBoardIsReset()
        {
            var machine = LoadMachine();
            var hardware = (ToolCubeInterface)machine.HardwareInterface;
            cube.HomeSwitchFailed = true;

            Assert.Equal(HardwareStatus.Error, MachineManager.GlobalManager.QueryStatus("3-2"));
            Assert.False(hardware.PreVend("3-2"));
            Assert.False((bool)hardware.VendSelection(hardware.GetHardwareAddressFromCribBin("3-2")));

            Assert.Equal("reset", cube.History().Last());
            Assert.Equal(CommonResources.ATRMessage.Error_vending_from_bin + " / "
                + CommonResources.ATRMessage.Unspecified_error_in_vending_process_Please_check_communication_ports_cables_and_drawer_hardware,
                machineErrors.Last());
        }

        [Fact]
        public void UnreadableDrawerNumberIsReportedAndGivesNoAddress()
        {
            var machine = LoadMachine();
            var hardware = (ToolCubeInterface)machine.HardwareInterface;

            Assert.Null(hardware.GetHardwareAddressFromCribBin("3-X-2"));
            Assert.Null(hardware.GetHardwareAddressFromCribBin("3-1-Y"));

            Assert.Equal(2, machineErrors.Count(e => e.StartsWith("Unable to open bin")));
        }

        [Fact]
        public void QuantityIsAskedForSingleCompartmentBinsOutsideGroupsOrOnExtendedCubes()
        {
            var machine = LoadMachine();

            Assert.True(machine.UserChoosesIssueQuantity("3-1-2-1"));
            Assert.False(machine.UserChoosesIssueQuantity("3-1-2-1-G3"));
            Assert.False(machine.UserChoosesIssueQuantity("3-1-2-4"));
            MachineManager.GlobalManager.Dispose();
            Assert.True(LoadMachine(extendedCube: true).UserChoosesIssueQuantity("3-1-2-4"));
        }
    }
}
