/*
 * Builds two SQLite databases for the controls tests, the kiosk's local one and the suite one, and
 * answers Cfg's missing-key event so the "ATR" key reaches the kiosk file and the "Base" key
 * reaches the suite file. EnsureCreated does this once per app domain; each database file is
 * deleted again when the domain unloads.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Two SQLite files made from the shipped schemas: the kiosk's local database (the "ATR"
    /// key) and the suite database (the "Base" key), reached through Cfg.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// The lock and the flag together keep concurrent or repeated test constructors from
        /// building the databases twice or adding a second handler.
        /// </summary>
        private static readonly object _lock = new object();
        private static bool _created;

        public static void EnsureCreated()
        {
            lock (_lock)
            {
                if (_created)
                    return;
                // The suite schema is read from SQL/SQLite/schema.sql beside the CribMaster data
                // assembly.
                string suiteSchema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(ValviVik.CribMaster.Data.PersistBase<>).Assembly.CodeBase).LocalPath), "SQL", "SQLite", "schema.sql"));
                string kioskSchema;
                // The kiosk schema is embedded in the ATR data assembly, so no file on disk is
                // needed for it.
                using (var stream = typeof(ValviVik.ATR.Data.DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
                using (var reader = new StreamReader(stream))
                    kioskSchema = reader.ReadToEnd();
                string suite = Create(suiteSchema);
                string kiosk = Create(kioskSchema);
                Cfg.MissingDatabaseKey += (sender, args) =>
                {
                    // Keys other than "ATR" and "Base" are left unhandled for any other listener.
                    string path = args.DatabaseKey == "ATR" ? kiosk : args.DatabaseKey == "Base" ? suite : null;
                    if (path == null) return;
                    args.Connectionstring = "Data Source=" + path;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                };
                _created = true;
            }
        }

        private static string Create(string schema)
        {
            // A new Guid in the name keeps each run from reusing an earlier run's file.
            string path = Path.Combine(Path.GetTempPath(), "atrcontrols-tests-" + Guid.NewGuid().ToString("N") + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            // An IOException on delete is ignored, so a file still held open does not fail the
            // unload.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { File.Delete(path); } catch (IOException) { } };
            return path;
        }
    }
}
