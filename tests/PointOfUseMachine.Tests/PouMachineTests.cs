using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ValviVik.ATR.BOL;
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
        const int Crib = 7;

        public void Dispose()
        {
            MachineManager.GlobalManager.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, sets the crib's
        /// MultiIssueMode through its settings helper and adds it to GlobalManager for the crib.</summary>
        static IMachine LoadMachine(bool multiIssue)
        {
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == "Point Of Use"));
            var helper = (ISettingsHelper)type.Assembly.GetType("PointOfUseMachine.Properties.Settings")
                .GetProperty("Default").GetValue(null);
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

            Assert.Equal(HardwareStatus.Manual, MachineManager.GlobalManager.QueryStatus("7-A1"));
            Assert.True(MachineManager.GlobalManager.AskForIssueQuantity("7-A1"));
            Assert.True(MachineManager.GlobalManager.Issue("7-A1", 2, 5));
            Assert.True(MachineManager.GlobalManager.Return("7-A1", 1));
            Assert.True(MachineManager.GlobalManager.Adjust("7-A1", 9));
            var stocked = ((IStockable)machine).Stock(new Dictionary<string, int> { { "7-A1", 3 }, { "7-A2", 0 }, { "8-A1", 4 } });
            Assert.Equal(new Dictionary<string, int> { { "7-A1", 3 } }, stocked);
            ((IAlarm)machine).PulseAlarm(100);
        }

        [Fact]
        public void MultiIssueCribTakesQuantitiesFromTheTakeListAndSetsItOnIssue()
        {
            LoadMachine(true);
            ATRLiteManager.Global.TakeAfterIssue = null;

            Assert.False(MachineManager.GlobalManager.AskForIssueQuantity("7-A1"));
            Assert.True(MachineManager.GlobalManager.Issue("7-A1", 1, 5));
            Assert.NotNull(ATRLiteManager.Global.TakeAfterIssue);
        }
    }
}
