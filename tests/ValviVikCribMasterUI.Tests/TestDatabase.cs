using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

// The tests share one database file: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A SQLite file made from the data part's schema (SQL/SQLite/schema.sql beside CMDATA.dll),
    /// reached through Cfg as the Base and CNS database keys.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly object _lock = new object();
        private static string _path;

        public static void EnsureCreated()
        {
            lock (_lock)
            {
                if (_path != null)
                    return;
                string dataDir = Path.GetDirectoryName(new Uri(typeof(PersistBase<>).Assembly.CodeBase).LocalPath);
                string schema = File.ReadAllText(Path.Combine(dataDir, "SQL", "SQLite", "schema.sql"));
                string path = Path.Combine(Path.GetTempPath(), "cmui-tests-" + Guid.NewGuid().ToString("N") + ".db");
                using (var connection = new SQLiteConnection("Data Source=" + path))
                {
                    connection.Open();
                    using (var create = new SQLiteCommand(schema, connection))
                        create.ExecuteNonQuery();
                }
                _path = path;
                AppDomain.CurrentDomain.DomainUnload += (sender, args) => { try { File.Delete(_path); } catch (IOException) { } };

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
        }

        /// <summary>
        /// Runs a statement on the test database; the values are the parameters @p0, @p1, ...
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            EnsureCreated();
            using (var connection = new SQLiteConnection("Data Source=" + _path))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The first value a query returns; the values are the parameters @p0, @p1, ...
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            EnsureCreated();
            using (var connection = new SQLiteConnection("Data Source=" + _path))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
