using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LannoNix;
using StandIns.Obtabex;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using Xunit;

// GlobalManager, the crib settings and OutboundCommand's ports are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LannoNix.Tests
{
    /// <summary>A socat pty pair in a fresh folder that becomes the current directory: the driver upper-cases
    /// its port name, so the driver end is the relative name "OBTABEX".</summary>
    public sealed class PtyPair : IDisposable
    {
        public const string DriverEnd = "OBTABEX";
        public readonly string DeviceEnd;
        readonly string folder = Path.Combine(Path.GetTempPath(), "obtabex-" + Process.GetCurrentProcess().Id);
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly Process socat;

        public PtyPair()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            DeviceEnd = Path.Combine(folder, "device");
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Path.Combine(folder, DriverEnd) + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
        }
    }

    public class ObtabexJobTests : IClassFixture<PtyPair>, IDisposable
    {
        const int Crib = 3, Carousel = 130, Lockers = 131, Absent = 140;
        readonly PtyPair pty;
        readonly CarouselBus bus;
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public ObtabexJobTests(PtyPair pty)
        {
            this.pty = pty;
            bus = new CarouselBus(pty.DeviceEnd, 300,
                new CarouselBus.Module { Zone = Carousel },
                new CarouselBus.Module { Zone = Lockers, LockerOpen = new bool[4] });
            onError = (message, details, buttons, e) => { lock (machineErrors) machineErrors.Add(message); return true; };
            MachineManager.GlobalManager.MachineError += onError;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
            bus.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, points the crib's
        /// settings at the pty and adds it to GlobalManager for the crib; opens the crib's port the way the
        /// machine's hardware interface does when it initializes (the rest of that needs 033's helper).</summary>
        IMachine LoadMachine()
        {
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == "Prostock"));
            var settings = (LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(Crib, type);
            settings.ComPort = PtyPair.DriverEnd;
            settings.CommandTimeout = 500;
            settings.SpinTimeout = 5;
            settings.SleepAfterOpen = 100;
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            OutboundCommand.InitializePort(settings.ComPort.ToUpper(), settings.CommandTimeout, Crib);
            return machine;
        }

        [Fact]
        public void IssueRotatesTheCarouselToTheSlotAndOpensItsDoor()
        {
            LoadMachine();

            Assert.True(MachineManager.GlobalManager.Issue("3-130-10", 1, 1));

            Assert.Equal(new[] { "rotate 130 to 10 ccw", "unlock 130 door at 10" }, bus.History());
            Assert.True(bus[Carousel].DoorOpen);
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void FarSlotsTurnTheOtherWayAndLockerBinsOpenTheirDoorWithoutTurning()
        {
            LoadMachine();

            Assert.True(MachineManager.GlobalManager.Issue("3-130-40", 1, 1));
            bus.ShutDoor(Carousel);
            Assert.True(MachineManager.GlobalManager.Return("3-131-L2", 1));

            Assert.Equal(new[] { "rotate 130 to 40 cw", "unlock 130 door at 40", "unlock 131 locker 1" }, bus.History());
            Assert.True(bus[Lockers].LockerOpen[1]);
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void ACarouselThatDoesNotAnswerFailsTheIssueWithAMachineError()
        {
            LoadMachine();

            Assert.False(MachineManager.GlobalManager.Issue("3-140-5", 1, 1));

            Assert.Empty(bus.History());
            Assert.Equal(new[] { "Location 140 Slot 5 is currently unavailable." }, machineErrors.Select(m => m.Split('\r', '\n')[0]));
        }

        [Fact]
        public void DiscoveringALockerModuleListsItsBinsAndOpensNone()
        {
            LoadMachine();

            Assert.Equal(new[] { 1, 2, 3, 4 }, OutboundCommand.DiscoverCarousel(Lockers, PtyPair.DriverEnd));

            Assert.Empty(bus.History());
            Assert.DoesNotContain(true, bus[Lockers].LockerOpen);
        }

        [Fact]
        public void CalibrationReadsTheTwoFrameEncoderAndOffsetReplies()
        {
            LoadMachine();
            string port = PtyPair.DriverEnd;

            Assert.True(OutboundCommand.ClearCarouselCalibration(Carousel, port));
            Assert.Equal(37, OutboundCommand.TestGetCarouselOffset(Carousel, port));
            Assert.Equal(bus[Carousel].Position * 10 + 37, OutboundCommand.TestGetCarouselPosition(Carousel, port));
            Assert.Equal(Response.ResponseType.Ok, OutboundCommand.SetCarouselCalibration(Carousel, port));
            Assert.Equal(0, OutboundCommand.TestGetCarouselOffset(Carousel, port));
        }
    }
}
