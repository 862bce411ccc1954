using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Mobile;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// Every handheld workflow rests on the per-radio licence: each radio is its own seat (host
    /// name and radio id), and without a key the check refuses, so the menus lead to "Not
    /// Licensed To Use Mobile Unit".
    /// </summary>
    public class LicenceTests
    {
        private static string _path;

        private static void EnsureDatabase()
        {
            if (_path != null)
                return;
            string dataDir = Path.GetDirectoryName(new Uri(typeof(PersistBase<>).Assembly.CodeBase).LocalPath);
            string schema = File.ReadAllText(Path.Combine(dataDir, "SQL", "SQLite", "schema.sql"));
            _path = Path.Combine(Path.GetTempPath(), "cmmobile-tests-" + Guid.NewGuid().ToString("N") + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + _path))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey == "Base" || args.DatabaseKey == "CNS")
                {
                    args.Connectionstring = "Data Source=" + _path;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                }
            };
            GlobalSettings.ForceDatabaseInitialization();
        }

        [Fact]
        public void EachRadioIsItsOwnSeatAndIsRefusedWithoutAKey()
        {
            EnsureDatabase();
            var radio = new MobileLicenseMgr("42");
            Assert.Equal(System.Environment.MachineName + "42", radio.GetMachineID());
            Assert.NotEqual(new MobileLicenseMgr("43").GetMachineID(), radio.GetMachineID());

            radio.Initialize();
            Assert.False(radio.CheckLicensing(true));
            Assert.False(radio.IsLicensed);
        }
    }
}
