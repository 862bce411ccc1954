using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>The suite database (the "Base" key) as a SQLite file made from the shipped schema, reached through Cfg.</summary>
    public static class TestDatabase
    {
        private static readonly object _lock = new object();
        private static bool _created;

        public static void EnsureCreated()
        {
            lock (_lock)
            {
                if (_created)
                    return;
                string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(ValviVik.CribMaster.Data.PersistBase<>).Assembly.CodeBase).LocalPath), "SQL", "SQLite", "schema.sql"));
                string path = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N") + ".db");
                using (var connection = new SQLiteConnection("Data Source=" + path))
                {
                    connection.Open();
                    using (var create = new SQLiteCommand(schema, connection))
                        create.ExecuteNonQuery();
                    // storeroom 1 with a stocked bin, the crib a station uses when none is set; an employee who signs on; the PO list's report section
                    using (var bin = new SQLiteCommand("INSERT INTO Crib (Crib, Name) VALUES (1, 'Main'); INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, Quantity) VALUES ('1-A1', 1, 'A1', 'DRILL-6', 5, 5); INSERT INTO EMPLOYEE (ID, Name, EmployeeAccessLevel, EmployeePassword) VALUES ('E52', 'Ann', 5, 'secret'); INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (" + (int)ValviVik.CribMaster.Data.Ranger.RptDlg.PoPicker + ", 'PO Picker')", connection))
                        bin.ExecuteNonQuery();
                }
                AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { File.Delete(path); } catch (IOException) { } };
                Cfg.MissingDatabaseKey += (sender, args) =>
                {
                    if (args.DatabaseKey != "Base") return;
                    args.Connectionstring = "Data Source=" + path;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                };
                _created = true;
            }
        }
    }
}
