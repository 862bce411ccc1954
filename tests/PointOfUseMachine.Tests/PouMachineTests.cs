/*
 * Tests the Point Of Use machine plug-in, loaded by its friendly name from the assemblies in the
 * program folder. LoadMachine sets the crib's MultiIssueMode through the plug-in's own settings
 * helper before adding the machine to GlobalManager for crib 7. A manual crib must issue, return,
 * adjust and stock without hardware. A multi-issue crib must build take-after-issue data from its
 * stocked bins in a freshly created SQLite database. GlobalManager is disposed after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.SQLite;
using System.Reflection;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager and the crib settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointOfUseMachine.Tests
{
    public class PouMachineTests : IDisposable
    {
        /// <summary>
        /// Bins of this crib are named "7-..."; "8-A1" belongs to crib 8.
        /// </summary>
        const int Crib = 7;

        public void Dispose()
        {
            MachineManager.GlobalManager.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, sets the crib's
        /// MultiIssueMode through its settings helper and adds it to GlobalManager for the crib.</summary>
        static IMachine LoadMachine(bool multiIssue)
        {
            // Any dll that fails to load yields no types, so one bad file doesn't stop the scan.
            // Single then requires exactly one matching IMachine type.
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == "Point Of Use"));
            // The plug-in's Settings class is found by name in its own assembly and read through
            // its static Default property.
            var helper = (ISettingsHelper)type.Assembly.GetType("PointOfUseMachine.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            // MultiIssueMode is stored before the machine is created and added.
            helper.GetCribSettings(Crib, type)["MultiIssueMode"] = multiIssue;
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        [Fact]
        public void ManualCribIssuesReturnsAdjustsAndStocksWithoutHardware()
        {
            var machine = LoadMachine(false);
            Assert.False(MachineManager.GlobalManager.CribIsTakeAfterIssue("7-A1"));

            Assert.Equal(HardwareStatus.Manual, MachineManager.GlobalManager.QueryStatus("7-A1"));
            Assert.True(MachineManager.GlobalManager.AskForIssueQuantity("7-A1"));
            Assert.True(MachineManager.GlobalManager.Issue("7-A1", 2, 5));
            Assert.True(MachineManager.GlobalManager.Return("7-A1", 1));
            Assert.True(MachineManager.GlobalManager.Adjust("7-A1", 9));
            // Only 7-A1 comes back: 7-A2 asks for 0 and 8-A1 belongs to crib 8.
            var stocked = ((IStockable)machine).Stock(new Dictionary<string, int> { { "7-A1", 3 }, { "7-A2", 0 }, { "8-A1", 4 } });
            Assert.Equal(new Dictionary<string, int> { { "7-A1", 3 } }, stocked);
            ((IAlarm)machine).PulseAlarm(100);
        }

        /// <summary>
        /// Every bin holds the same item, GLOVES-L.
        /// </summary>
        static void NewBin(string cribBin, int crib, int quantity)
        {
            STATION bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = cribBin;
            bin.Crib = crib;
            bin.Item = "GLOVES-L";
            bin.SetBinQuantity(quantity);
            bin.Save();
        }

        [Fact]
        public void MultiIssueCribListsItsStockedBinsToTakeAfterAnIssue()
        {
            // The database is rebuilt as in the payment tests: pools are cleared so the file can
            // be deleted, then CheckSchema recreates the schema.
            SQLiteConnection.ClearAllPools();
            File.Delete("pou-tests.db");
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Inventry item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "GLOVES-L";
            item.Save();
            // 7-A2 holds 4, 7-A1 holds 0, and 8-A1 holds 6 in crib 8.
            NewBin("7-A2", Crib, 4);
            NewBin("7-A1", Crib, 0);
            NewBin("8-A1", 8, 6);
            LoadMachine(true);
            ValviVik.ATR.BOL.Properties.Settings.Default.TakeScreenShoppingList = false;
            // Any take-after-issue data left from earlier work is cleared before the issue.
            ATRLiteManager.Global.TakeAfterIssue = null;

            Assert.True(MachineManager.GlobalManager.CribIsTakeAfterIssue("7-A1"));
            // In multi-issue mode the issue quantity is not asked.
            Assert.False(MachineManager.GlobalManager.AskForIssueQuantity("7-A1"));
            Assert.True(MachineManager.GlobalManager.Issue("7-A1", 1, 5));
            // the crib's bins with stock at their default quantity, none of another crib
            Assert.Equal(new[] { "7-A2" }, ATRLiteManager.Global.CreateTakeData().Select(t => t.CribBin).ToArray());
        }
    }
}
