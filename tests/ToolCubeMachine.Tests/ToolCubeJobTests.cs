using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Csla.WORMapper;
using StandIns.ToolCube;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager, the crib settings and the local database are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToolCubeMachine.Tests
{
    /// <summary>A socat pty pair, and the kiosk's local database with the bins of crib 3.</summary>
    public sealed class PtyPair : IDisposable
    {
        public readonly string DriverEnd;
        public readonly string Database = Path.GetFullPath("toolcube-tests.db");
        readonly Process socat;

        public PtyPair()
        {
            DriverEnd = Path.Combine(Path.GetTempPath(), "toolcube-" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DriverEnd + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DriverEnd + "-dev")); i++)
                Thread.Sleep(100);

            SQLiteConnection.ClearAllPools();
            File.Delete(Database);
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Inventry item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "END-MILL-6";
            item.Description1 = "End mill 6mm";
            item.Save();
            // drawer 4, compartments 2 deep, 3 of them, 2 an issue
            NewBin("3-4-2-3", 4, 2);
            // drawers 1-3 grouped, 2 compartments each, 1 an issue: 5 left, so drawers 1 and 2 are empty
            NewBin("3-1-1-2-G3", 5, 1);
        }

        static void NewBin(string cribBin, int quantity, int defaultQty)
        {
            STATION bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = cribBin;
            bin.Crib = 3;
            bin.Item = "END-MILL-6";
            bin.OverrideDefaultQty = defaultQty;
            bin.SetBinQuantity(quantity);
            bin.Save();
        }

        public long Count(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + Database))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                    return (long)cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(DriverEnd);
            File.Delete(DriverEnd + "-dev");
        }
    }

    /// <summary>A ToolCube added to GlobalManager for crib 3 drives the controller stand-in (station 2)
    /// on the other end of the pty.</summary>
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
        public void IssueResetsHomesChecksThenVendsTheDrawerOfTheGroupThatHoldsStock()
        {
            LoadMachine();

            Assert.True(MachineManager.GlobalManager.Issue("3-1-1-2-G3", 1, 5));

            // 5 left at 1 a compartment, 2 compartments a drawer: the partly filled drawer is the third;
            // its one filled compartment sits at position 2 from the top
            Assert.Equal(new[] { "reset", "home drawer 1", "home drawer 1", "vend drawer 3 position 2" }, cube.History());
            Assert.Equal(4, cube.SpeedBump);   // the speed bump setting goes out before the vend
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void IssueOfNothingOpensTheDrawerForCountOrReceive()
        {
            LoadMachine();

            Assert.True(MachineManager.GlobalManager.Issue("3-4-2-3", 0, 4));

            Assert.Equal("open drawer 4", cube.History().Last());
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void SpeedFaultIsReportedButTheIssueStandsAndASafetyEventIsLogged()
        {
            LoadMachine();
            cube.SpeedFaultOnNextVend = true;

            Assert.True(MachineManager.GlobalManager.Issue("3-4-2-3", 1, 4));

            // 4 left at 2 a compartment, 3 compartments 2 deep: the next full compartment opens at position 4
            Assert.Equal(new[] { "vend drawer 4 position 4", "reset" }, cube.History().Skip(3));
            Assert.Equal(CommonResources.ATRMessage.Error_vending_from_bin_Press_REDO_to_try_again + " / "
                + CommonResources.ATRMessage.Speed_Fault_The_drawer_was_opened_too_quickly, machineErrors.Single());
            Assert.Equal(1, pty.Count("SELECT COUNT(*) FROM EventLog WHERE EventLogAction = 'TOOLCUBE'"
                + " AND EventLogMessage LIKE '%3-4-2-3 (End mill 6mm)%'"));
        }

        [Fact]
        public void DrawerThatStaysInVendFailsTheIssueAfterTheLockTime()
        {
            LoadMachine();
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(ToolCube));
            settings.LockDrawer = 1;
            cube.Jam = true;
            try
            {
                var issue = System.Threading.Tasks.Task.Run(() => MachineManager.GlobalManager.Issue("3-4-2-3", 1, 4));
                Assert.True(issue.Wait(15000));
                Assert.False(issue.Result);
            }
            finally
            {
                cube.Jam = false;
                settings.LockDrawer = 10;
            }
        }

        [Fact]
        public void DrawerWhoseHomeSwitchFailsIsNotVended()
        {
            LoadMachine();
            cube.HomeSwitchFailed = true;

            Assert.Equal(HardwareStatus.Error, MachineManager.GlobalManager.QueryStatus("3-4-2-3"));
            Assert.False(MachineManager.GlobalManager.Issue("3-4-2-3", 1, 4));

            Assert.DoesNotContain(cube.History(), h => h.StartsWith("vend"));
            Assert.Equal(CommonResources.ATRMessage.Unable_to_vend_from_ToolCube + " / "
                + CommonResources.ATRMessage.Unable_to_vend_from_ToolCube_Either_a_drawer_is_open_andor_there_is_a_hardware_issue,
                machineErrors.Last());
        }

        [Fact]
        public void FrameTheBoardNaksGivesNoStatus()
        {
            var machine = LoadMachine();
            cube.LineNoiseOnNextFrame = true;

            // the driver waits out its poll budget (about 10 s) for an ACK that never comes
            Assert.Equal(HardwareStatus.Error, machine.HardwareInterface.QueryStatus(null));

            Assert.Equal(new[] { "nak" }, cube.History());
            Assert.Equal(HardwareStatus.DrawerOpen, machine.HardwareInterface.QueryStatus(null));
        }

        [Fact]
        public void UnreadableDrawerNumberIsReportedAndNothingIsVended()
        {
            LoadMachine();

            Assert.False(MachineManager.GlobalManager.Issue("3-X-2", 1, 4));
            Assert.Null(((ToolCubeInterface)MachineManager.GlobalManager.Machines[0].HardwareInterface).GetHardwareAddressFromCribBin("3-1-Y"));

            Assert.DoesNotContain(cube.History(), h => h.StartsWith("vend"));
            Assert.Contains(machineErrors, e => e.StartsWith("Unable to open bin 3-X-2"));
            Assert.Contains(machineErrors, e => e.StartsWith("Unable to open bin 3-1-Y"));
        }

        [Fact]
        public void QuantityIsAskedForSingleCompartmentBinsOutsideGroupsOrOnExtendedCubes()
        {
            LoadMachine();

            Assert.True(MachineManager.GlobalManager.AskForIssueQuantity("3-1-2-1"));
            Assert.False(MachineManager.GlobalManager.AskForIssueQuantity("3-1-2-1-G3"));
            Assert.False(MachineManager.GlobalManager.AskForIssueQuantity("3-1-2-4"));
            MachineManager.GlobalManager.Dispose();
            LoadMachine(extendedCube: true);
            Assert.True(MachineManager.GlobalManager.AskForIssueQuantity("3-1-2-4"));
        }
    }
}
