using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MagLockOneInterface;
using StandIns.MagLockOne;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager and the crib settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagLockOneInterface.Tests
{
    /// <summary>A socat pty pair with the drawer controller stand-in (station 3, 16 drawers) on the device end.</summary>
    public sealed class ControllerRig : IDisposable
    {
        public const int Station = 3;
        public readonly string DriverEnd;
        public readonly DrawerController Controller;
        readonly Process socat;

        public ControllerRig()
        {
            DriverEnd = Path.Combine(Path.GetTempPath(), "maglockone-" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DriverEnd + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DriverEnd + "-dev")); i++)
                Thread.Sleep(100);
            Controller = new DrawerController(DriverEnd + "-dev", Station, 16);
        }

        public void Dispose()
        {
            Controller.Dispose();
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(DriverEnd);
            File.Delete(DriverEnd + "-dev");
        }
    }

    public class MagLockOneJobTests : IClassFixture<ControllerRig>, IDisposable
    {
        const int Crib = 1;
        readonly ControllerRig rig;
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public MagLockOneJobTests(ControllerRig rig)
        {
            this.rig = rig;
            rig.Controller.Close();
            rig.Controller.PullDelay = 0;
            rig.Controller.CloseDelay = -1;
            onError = (message, details, buttons, e) => { machineErrors.Add(message); return true; };
            MachineManager.GlobalManager.MachineError += onError;
            MachineManager.GlobalManager.StationNumberProvider = crib => ControllerRig.Station;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, creates it and adds
        /// it to GlobalManager for the crib, with the crib's settings pointing at the pty.</summary>
        IMachine LoadMachine(string port, int timeout = 2)
        {
            var settings = (MagLockOneInterface.Properties.Settings)MagLockOneInterface.Properties.Settings.Default
                .GetCribSettings(Crib, typeof(MagLockOneMachine));
            settings.ComPort = port;
            settings.Timeout = timeout;
            settings.SleepTry = 100;

            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == "MagLock One"));
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        [Fact]
        public void IssueUnlocksTheBinsDrawerAndWaitsForItToBePulledOpen()
        {
            rig.Controller.PullDelay = 800;
            LoadMachine(rig.DriverEnd);
            int before = rig.Controller.Unlocks().Length;

            Assert.True(MachineManager.GlobalManager.Issue("1-4", 1, 5));

            Assert.Equal(new[] { "04" }, rig.Controller.Unlocks().Skip(before));
            Assert.Equal(HardwareStatus.NotReady, MachineManager.GlobalManager.QueryStatus("1-4"));
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void DrawerThatIsNeverPulledOpenFailsAfterTheTimeout()
        {
            rig.Controller.PullDelay = -1;   // waits for the open until the stand-in relocks, 5 s on
            LoadMachine(rig.DriverEnd, timeout: 1);
            var watch = Stopwatch.StartNew();
            try { Assert.False(MachineManager.GlobalManager.Issue("1-4", 1, 5)); }
            finally { rig.Controller.PullDelay = 0; rig.Controller.Close(); }

            Assert.InRange(watch.ElapsedMilliseconds, 0, 3000);
        }

        [Fact]
        public void OpenThatTheControllerRejectsFails()
        {
            LoadMachine(rig.DriverEnd);
            int before = rig.Controller.Unlocks().Length;

            Assert.False(MachineManager.GlobalManager.Issue("1-40", 1, 5));   // the controller has 16 drawers

            Assert.Empty(rig.Controller.Unlocks().Skip(before));
        }

        [Fact]
        public void BinIsSentAsDrawerFrontAndRearWithoutLetters()
        {
            LoadMachine(rig.DriverEnd);
            int before = rig.Controller.Unlocks().Length;

            Assert.True(MachineManager.GlobalManager.Return("1-2-3-4", 1));
            rig.Controller.Close();
            Assert.True(MachineManager.GlobalManager.Issue("1-A7-B1", 1, 1));
            rig.Controller.Close();
            Assert.False(MachineManager.GlobalManager.Issue("1-1-2-3-4", 1, 1));

            Assert.Equal(new[] { "020304", "0701" }, rig.Controller.Unlocks().Skip(before));
            Assert.Single(machineErrors);
        }

        [Fact]
        public void ControllerThatDoesNotAnswerTimesOut()
        {
            MachineManager.GlobalManager.StationNumberProvider = crib => ControllerRig.Station + 1;
            LoadMachine(rig.DriverEnd, timeout: 1);

            Assert.Throws<TimeoutException>(() => MachineManager.GlobalManager.QueryStatus("1-4"));
        }

        [Fact]
        public void DrawerOpensAfterAQueryThatTimedOut()
        {
            LoadMachine(rig.DriverEnd, timeout: 1);
            rig.Controller.Station = ControllerRig.Station + 1;
            try { Assert.Throws<TimeoutException>(() => MachineManager.GlobalManager.QueryStatus("1-4")); }
            finally { rig.Controller.Station = ControllerRig.Station; }

            Assert.True(MachineManager.GlobalManager.Issue("1-4", 1, 5));
        }

        [Fact]
        public void PortThatIsNotThereIsACommunicationError()
        {
            LoadMachine(Path.Combine(Path.GetTempPath(), "maglockone-missing-port"));

            Assert.Equal(HardwareStatus.CommunicationError, MachineManager.GlobalManager.QueryStatus("1-4"));
            Assert.False(MachineManager.GlobalManager.Issue("1-4", 1, 5));
        }
    }
}
