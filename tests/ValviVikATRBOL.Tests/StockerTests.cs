using System;
using System.Collections.Generic;
using System.Data.SQLite;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>Restocking the kiosk's bins through a stockable machine.</summary>
    public class StockerTests
    {
        /// <summary>A machine that stocks every bin it is given in full.</summary>
        class StockingMachine : KioskBackgroundTests.PassiveMachine, IStockable
        {
            public Dictionary<string, int> Stocked;
            public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties) { Stocked = binQuanties; return new Dictionary<string, int>(binQuanties); }
        }

        /// <summary>Items the machine stocked but whose transactions the server did not save make stocking fail.</summary>
        [Fact]
        public void AStockingWhoseTransactionsAreNotSavedFails()
        {
            Kiosk.Start();
            using (var connection = new SQLiteConnection("Data Source=" + LocalDb.File))
            {
                connection.Open();
                using (var insert = new SQLiteCommand("INSERT OR REPLACE INTO Inventry(ItemNumber, Description1, Serialized) VALUES ('S60', 'Insert 60', 0); INSERT OR REPLACE INTO STATION(CribBin, Item, BinQuantity, BinCapacity, Crib) VALUES ('95-A1', 'S60', 0, 10, 95)", connection))
                    insert.ExecuteNonQuery();
            }
            // the server has the bin but refuses its transactions
            Kiosk.Suite("INSERT OR REPLACE INTO STATION(CribBin, Crib, Item, BinQuantity) VALUES ('95-A1', 95, 'S60', 0)");
            Kiosk.Suite("CREATE TRIGGER IF NOT EXISTS RefuseBin95 BEFORE INSERT ON TRANS WHEN NEW.CribBin = '95-A1' BEGIN SELECT RAISE(ABORT, 'refused'); END");
            var machine = new StockingMachine();
            MachineManager.GlobalManager.AddMachine(machine, 95);
            bool connected = ATRLiteManager.Connected;
            string employee = Settings.Default.DefaultEmployee;
            Settings.Default.DefaultEmployee = "E60";
            try
            {
                Assert.ThrowsAny<Exception>(() => new Stocker(new List<int> { 95 }).Stock("S60", 3, null));
                Assert.Equal(3, machine.Stocked["95-A1"]);
            }
            finally
            {
                MachineManager.GlobalManager.Machines.Remove(machine);
                ATRLiteManager.Connected = connected;
                Settings.Default.DefaultEmployee = employee;
            }
        }
    }
}
