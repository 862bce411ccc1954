using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Csla.WORMapper;
using StandIns.CABoard;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using Xunit;

// GlobalManager and the crib settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CabLockHardware.Tests
{
    /// <summary>A socat pty pair; each test puts a fresh relay board stand-in on the device end. Also the kiosk's
    /// local database where a test needs one.</summary>
    public sealed class PtyPair : IDisposable
    {
        public readonly string DriverEnd;
        readonly Process socat;

        public PtyPair()
        {
            DriverEnd = Path.Combine(Path.GetTempPath(), "cablock-" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DriverEnd + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DriverEnd + "-dev")); i++)
                Thread.Sleep(100);
        }

        /// <summary>The kiosk's local database, from the shipped schema, with the given bins and quantities.</summary>
        public void KioskDatabase(params object[] binsAndQuantities)
        {
            string path = DriverEnd + ".db";
            SQLiteConnection.ClearAllPools();
            File.Delete(path);
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var stream = typeof(ValviVik.ATR.Data.DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
                using (var create = new SQLiteCommand(new StreamReader(stream).ReadToEnd(), connection))
                    create.ExecuteNonQuery();
                for (int i = 0; i < binsAndQuantities.Length; i += 2)
                    using (var insert = new SQLiteCommand("INSERT INTO STATION (CribBin, Crib, BinQuantity) VALUES (@bin, 4, @qty)", connection))
                    {
                        insert.Parameters.AddWithValue("@bin", binsAndQuantities[i]);
                        insert.Parameters.AddWithValue("@qty", binsAndQuantities[i + 1]);
                        insert.ExecuteNonQuery();
                    }
            }
            // the kiosk's local entities are mapped under "ATR" once DataManager is touched, as at start-up
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValviVik.ATR.Data.DataManager).TypeHandle);
            if (!databaseHooked)
                Cfg.MissingDatabaseKey += (sender, args) =>
                {
                    if (args.DatabaseKey != "ATR") return;
                    args.Connectionstring = "Data Source=" + path;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                };
            databaseHooked = true;
        }
        bool databaseHooked;

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(DriverEnd);
            File.Delete(DriverEnd + "-dev");
            SQLiteConnection.ClearAllPools();
            File.Delete(DriverEnd + ".db");
        }
    }

    public class CabLockJobTests : IClassFixture<PtyPair>, IDisposable
    {
        const int Crib = 4;
        readonly PtyPair pty;
        readonly RelayBoard board;
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public CabLockJobTests(PtyPair pty)
        {
            this.pty = pty;
            board = new RelayBoard(pty.DriverEnd + "-dev", BoardModel.ProXR);
            onError = (message, details, buttons, e) => { machineErrors.Add(message); return true; };
            MachineManager.GlobalManager.MachineError += onError;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
            board.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, creates it and adds it
        /// to GlobalManager for the crib, with the crib's settings (set through ISettingsHelper, as the kiosk's
        /// settings screen does) pointing at the pty.</summary>
        IMachine LoadMachine(string friendlyName, params string[] bins)
        {
            MachineManager.GlobalManager.CribBinProvider = crib => bins;
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == friendlyName));
            var helper = (ISettingsHelper)type.Assembly.GetType("CabLockHardware.Properties.Settings")
                .GetProperty("Default", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            ApplicationSettingsBase settings = helper.GetCribSettings(Crib, type);
            settings["COMPort"] = pty.DriverEnd;
            settings["DoorTimeout"] = 300;
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        string[] WaitForDoors(int changes)
        {
            for (int i = 0; i < 60 && board.History().Length < changes; i++)
                Thread.Sleep(50);
            return board.History();
        }

        [Fact]
        public void DoorOfTheBinIsUnlockedForTheDoorTimeoutThenLocked()
        {
            LoadMachine("MultiStore", "4-01", "4-02", "4-03");

            var watch = Stopwatch.StartNew();
            Assert.True(MachineManager.GlobalManager.Return("4-03", 1));
            Assert.InRange(watch.ElapsedMilliseconds, 0, 250);   // the open runs in the background

            Assert.Equal(new[] { "2 on", "2 off" }, WaitForDoors(2));
            Assert.True(board.HardwareMode);
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void DoorAfterSkippedNumbersDrivesTheSkippedRelaysToo()
        {
            LoadMachine("MultiStore", "4-01", "4-02", "4-05", "4-06");

            Assert.True(MachineManager.GlobalManager.Return("4-05", 1));
            Assert.Equal(new[] { "2 on", "3 on", "4 on", "2 off", "3 off", "4 off" }, WaitForDoors(6));
            Assert.True(MachineManager.GlobalManager.Return("4-06", 1));
            Assert.Equal(new[] { "5 on", "5 off" }, WaitForDoors(8).Skip(6));
        }

        [Fact]
        public void StockOpensOnlyTheBinsWithSomethingToStock()
        {
            var machine = (IStockable)LoadMachine("MultiStore", "4-01", "4-02");

            var stocked = machine.Stock(new Dictionary<string, int> { { "4-01", 0 }, { "4-02", 3 } });

            Assert.Equal(new[] { "4-02" }, stocked.Keys);
            Assert.Equal(new[] { "1 on", "1 off" }, WaitForDoors(2));
        }

        [Fact]
        public void BinWithoutADoorNumberIsReportedAndOpensNothing()
        {
            LoadMachine("MultiStore", "4-01");

            Assert.True(MachineManager.GlobalManager.Return("4-XX", 1));

            for (int i = 0; i < 40 && machineErrors.Count == 0; i++)
                Thread.Sleep(50);
            Assert.Equal(new[] { string.Format(CommonResources.ATRMessage.Invalid_CribBin_Format_0, "4-XX") }, machineErrors);
            // The open would follow the error at once: give it the time a door takes to be opened.
            Thread.Sleep(500);
            Assert.Empty(board.History());
        }

        [Fact]
        public void BinWithoutADashIsReportedInsteadOfEndingTheProgram()
        {
            LoadMachine("MultiStore", "4-01");

            Assert.True(MachineManager.GlobalManager.Return("4", 1));

            for (int i = 0; i < 40 && machineErrors.Count == 0; i++)
                Thread.Sleep(50);
            Assert.Single(machineErrors);
            Assert.Empty(board.History());
        }

        [Fact]
        public void AfterAMultiStoreIssueTheStockedBinsBehindTheSameDoorAreListed()
        {
            pty.KioskDatabase("4-02-A", 2, "4-02-B", 0, "4-02-C", 5, "4-03-A", 1, "4-020-A", 1);
            LoadMachine("MultiStore", "4-01-A", "4-02-A", "4-02-B", "4-02-C", "4-03-A");

            Assert.True(MachineManager.GlobalManager.Issue("4-02-A", 1, 1));
            ValviVik.ATR.BOL.ATRLiteManager.Global.MostRecentIssueBin = "4-02-A";   // as the kiosk's issue records it

            Assert.Equal(new[] { "4-02-A", "4-02-C" }, ValviVik.ATR.BOL.ATRLiteManager.Global.TakeAfterIssue().Select(s => s.CribBin));
            Assert.Equal(new[] { "1 on", "1 off" }, WaitForDoors(2));
        }
    }
}
