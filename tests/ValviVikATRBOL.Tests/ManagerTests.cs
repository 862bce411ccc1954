using System;
using System.Collections.Specialized;
using System.Data.SQLite;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>The kiosk manager's options and lists on plain input.</summary>
    public class ManagerTests
    {
        /// <summary>A crib list emptied in the options stays empty after the settings are read again.</summary>
        [Fact]
        public void AnEmptiedCribListStaysEmptyAfterAReload()
        {
            Kiosk.Start();
            StringCollection cribs = Settings.Default.MyCribs;
            try
            {
                ATRLiteOptions.SyncSettings();
                Settings.Default.MyCribs = new StringCollection { "1", "2" };
                Settings.Default.Save();
                Settings.Default.MyCribs = new StringCollection();
                Settings.Default.Save();
                Settings.Default.Reload();

                Assert.True(Settings.Default.MyCribs == null || Settings.Default.MyCribs.Count == 0);
            }
            finally
            {
                Settings.Default.MyCribs = cribs;
                Settings.Default.Save();
            }
        }

        /// <summary>A kiosk with no crib in its crib list gets an empty receive list.</summary>
        [Fact]
        public void AKioskWithoutACribGetsAnEmptyReceiveList()
        {
            Kiosk.Start();
            StringCollection cribs = Settings.Default.MyCribs;
            try
            {
                Settings.Default.MyCribs = new StringCollection();
                Assert.Empty(ATRLiteManager.GetReceiveList());
            }
            finally { Settings.Default.MyCribs = cribs; }
        }

        /// <summary>A log-in whose employee the server does not return keeps a connected kiosk connected.</summary>
        [Fact]
        public void AnEmployeeTheServerDoesNotReturnLeavesTheKioskConnected()
        {
            Kiosk.Start();
            using (var connection = new SQLiteConnection("Data Source=" + LocalDb.File))
            {
                connection.Open();
                using (var insert = new SQLiteCommand("INSERT OR REPLACE INTO Employee(Id, Name) VALUES ('E85', 'Employee 85')", connection))
                    insert.ExecuteNonQuery();
            }
            bool connected = ATRLiteManager.Connected;
            ATRLiteManager.Global.SuspendSync = true;
            try
            {
                ATRLiteManager.Global.CurrentEmployee = "E85";
                ATRLiteManager.Connected = true;
                ATRLiteManager.Global.GetEmployeeDefaultUserValues(null);

                Assert.True(ATRLiteManager.Connected);
            }
            finally
            {
                ATRLiteManager.Global.CurrentEmployee = null;
                ATRLiteManager.Connected = connected;
                ATRLiteManager.Global.SuspendSync = false;
            }
        }
    }
}
