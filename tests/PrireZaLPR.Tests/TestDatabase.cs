/*
 * Creates a new SQLite file in the temp folder from the schema shipped beside the data assembly.
 * It answers the data layer's requests for the Base and CNS keys with that file. Create must run
 * before anything opens those keys. Scalar then reads and writes the same file directly.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace PrireZaLPR.Tests
{
    /// <summary>
    /// A SQLite file made from the data part's schema (SQL/SQLite/schema.sql beside CMDATA.dll),
    /// reached through Cfg as the Base and CNS database keys.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Set by Create; ConnectionString, Scalar and the key handler all use it.
        /// </summary>
        static string _path;

        public static string ConnectionString { get { return "Data Source=" + _path; } }

        public static void Create()
        {
            // The schema is found next to the assembly that defines PersistBase, through its
            // CodeBase URI.
            string dataDir = Path.GetDirectoryName(new Uri(typeof(PersistBase<>).Assembly.CodeBase).LocalPath);
            string schema = File.ReadAllText(Path.Combine(dataDir, "SQL", "SQLite", "schema.sql"));
            // A new GUID in the name gives each run its own file.
            _path = Path.Combine(Path.GetTempPath(), "lpr-tests-" + Guid.NewGuid().ToString("N") + ".db");
            using (var connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            // The file is deleted when the domain unloads; an IOException, such as from a file
            // still in use, is ignored.
            AppDomain.CurrentDomain.DomainUnload += (sender, args) => { try { File.Delete(_path); } catch (IOException) { } };
            // Only Base and CNS are answered; other keys are left unhandled.
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey == "Base" || args.DatabaseKey == "CNS")
                {
                    args.Connectionstring = ConnectionString;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                }
            };
        }

        /// <summary>Runs SQL on the test file outside the parts (to set up or to look).</summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    // Values bind in order to @p0, @p1 and so on.
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    var result = command.ExecuteScalar();
                    // SQL NULL comes back as null so tests can Assert.Null it. A statement with no
                    // result row, such as an INSERT, also returns null.
                    return result == DBNull.Value ? null : result;
                }
            }
        }
    }
}
