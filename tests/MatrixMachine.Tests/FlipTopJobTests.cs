using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MatrixMachine;
using StandIns.Ralnotro;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// The controller's command numbers and the per-crib settings are shared by the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MatrixMachine.Tests
{
    /// <summary>The FlipTop plug-in's hardware interface against the Matrix controller stand-in on loopback.</summary>
    public class FlipTopJobTests
    {
        class Cabinet : IDisposable
        {
            public readonly MatrixController Controller = new MatrixController(0, 8);
            public readonly IMachine Machine;
            public readonly MatrixMachineInterface Interface;
            public readonly BlockingCollection<MatrixDrawerEvent> Events = new BlockingCollection<MatrixDrawerEvent>();
            public readonly ConcurrentQueue<string> Commands = new ConcurrentQueue<string>();

            /// <summary>Finds the plug-in by its friendly name among the program's assemblies, points the crib's
            /// settings at the stand-in, adds it to GlobalManager for the crib and initializes it there.</summary>
            public Cabinet(int crib)
            {
                Controller.Log += line => { if (line.StartsWith("command")) Commands.Enqueue(line); };
                Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                    .SelectMany(file =>
                    {
                        try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                        catch (Exception) { return new Type[0]; }
                    })
                    .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                        .Cast<FriendlyNameAttribute>().Any(a => a.Name == "FlipTop"));
                var settings = (global::MatrixMachine.Properties.Settings)global::MatrixMachine.Properties.Settings.Default.GetCribSettings(crib, type);
                settings.ControllerIP = "127.0.0.1";
                settings.ControllerPort = Controller.Port;
                settings.CommandDelay = 0;
                Machine = (IMachine)Activator.CreateInstance(type);
                MachineManager.GlobalManager.AddMachine(Machine, crib);
                MachineManager.GlobalManager.Initialize();
                Interface = (MatrixMachineInterface)Machine.HardwareInterface;
                Interface.DrawerEvent += e => Events.Add(e);
            }

            public MatrixDrawerEvent Next()
            {
                MatrixDrawerEvent e;
                Assert.True(Events.TryTake(out e, 3000), "no drawer event");
                return e;
            }

            public void Dispose()
            {
                MachineManager.GlobalManager.Dispose();
                Interface.Dispose();
                Controller.Dispose();
            }
        }

        [Fact]
        public void IssuingABinMarksItsCompartmentsOpensItsDrawerAndFollowsTheDrawerUntilClosed()
        {
            using (var cabinet = new Cabinet(41))
            {
                // Away from the issue and shopping screens an issue only opens the drawer.
                Assert.True(MachineManager.GlobalManager.Issue("41-3-2-1-2", 1, 5));

                Assert.Equal(MatrixMachineInterface.DrawerEventType.Opened, cabinet.Next().EventType);
                Assert.True(cabinet.Interface.DrawerOpen);
                Assert.Equal(HardwareStatus.NotAvailable, MachineManager.GlobalManager.QueryStatus("41-3-2-1-2"));
                // Both compartments of the double-wide bin, then the drawer.
                Assert.Equal(new[] { "command 0x05 drawer 3 col 2 row 1", "command 0x05 drawer 3 col 3 row 1", "command 0x0A drawer 3 col 0 row 0" },
                    cabinet.Commands.ToArray());

                cabinet.Controller.CloseDrawer(3);
                Assert.Equal(MatrixMachineInterface.DrawerEventType.Closed, cabinet.Next().EventType);
                Assert.False(cabinet.Interface.DrawerOpen);
                Assert.Equal(HardwareStatus.Available, MachineManager.GlobalManager.QueryStatus("41-3-2-1-2"));
            }
        }

        [Fact]
        public void ASecondDrawerIsRejectedWithTheControllersReasonAndBadBinsSendNothing()
        {
            using (var cabinet = new Cabinet(42))
            {
                Assert.True(cabinet.Interface.OpenDrawer(2));
                Assert.Equal(MatrixMachineInterface.DrawerEventType.Opened, cabinet.Next().EventType);

                Assert.True(cabinet.Interface.OpenDrawer(5));
                var rejected = cabinet.Next();
                Assert.Equal(MatrixMachineInterface.DrawerEventType.Rejected, rejected.EventType);
                Assert.Equal(Ralnotro.MatrixTCPIP.RejectID.Drawer_is_not_close_one_or_more.ToString(), rejected.EventDetails);

                // A bin whose drawer part is not a number of at least 1 fails before anything is sent.
                int sent = cabinet.Commands.Count;
                Assert.Throws<Exception>(() => cabinet.Interface.ParseDrawerNumber("A-0-1-1"));
                Assert.False(cabinet.Interface.Open("A-x-1-1"));
                Assert.False(cabinet.Interface.Open(new string[0]));
                Assert.Equal(sent, cabinet.Commands.Count);
            }
        }

        /// <summary>The plug-in's issuer (internal), as MatrixMachine.Issue makes it on the issue screens.</summary>
        static Func<string, object> Issuer(MatrixMachineInterface machine)
        {
            Type type = typeof(MatrixMachineInterface).Assembly.GetType("MatrixMachine.MatrixIssuer");
            object issuer = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { machine }, null);
            return bin => type.GetMethod("IssueBin").Invoke(issuer, new object[] { bin });
        }

        static string Outcome(object result)
        {
            var status = result.GetType().GetProperty("IssueResult").GetValue(result);
            var details = result.GetType().GetProperty("Details").GetValue(result);
            return status + (details == null ? string.Empty : " " + details);
        }

        [Fact]
        public void IssueWaitsForTheDrawerToBeShutAndReportsARejectedOrUnpulledDrawer()
        {
            using (var cabinet = new Cabinet(43))
            {
                var issue = Issuer(cabinet.Interface);
                var issuing = Task.Run(() => issue("A-3-1-1"));
                for (int i = 0; i < 60 && !cabinet.Controller.IsOpen(3); i++)
                    Thread.Sleep(50);
                Assert.False(issuing.Wait(300));

                cabinet.Controller.CloseDrawer(3);
                Assert.True(issuing.Wait(3000));
                Assert.Equal("Completed", Outcome(issuing.Result));

                // While drawer 2 stands open the controller refuses drawer 5.
                cabinet.Interface.OpenDrawer(2);
                for (int i = 0; i < 60 && !cabinet.Interface.DrawerOpen; i++)
                    Thread.Sleep(50);
                issuing = Task.Run(() => Issuer(cabinet.Interface)("A-5-1-1"));
                Assert.True(issuing.Wait(3000));
                Assert.Equal("Rejected Drawer_is_not_close_one_or_more", Outcome(issuing.Result));

                // A released drawer that nobody pulls open ends the wait as not opened.
                cabinet.Controller.CloseDrawer(2);
                for (int i = 0; i < 60 && cabinet.Interface.DrawerOpen; i++)
                    Thread.Sleep(50);
                cabinet.Controller.LeaveShut(6);
                issuing = Task.Run(() => Issuer(cabinet.Interface)("A-6-1-1"));
                Assert.True(issuing.Wait(3000));
                Assert.Equal("NotOpened", Outcome(issuing.Result));
            }
        }

        [Fact]
        public void MultipleIssueGroupsTheBinsByDrawer()
        {
            var machine = new global::MatrixMachine.MatrixMachine();

            var drawers = machine.IssueMultipleBins(new List<string> { "A-2-1-1", "A-5-1-1", "A-2-3-1" });

            Assert.Equal(new[] { 2, 5 }, drawers.Keys.ToArray());
            Assert.Equal(new[] { "A-2-1-1", "A-2-3-1" }, drawers[2]);
            Assert.Equal(new[] { "A-5-1-1" }, drawers[5]);
        }
    }
}
