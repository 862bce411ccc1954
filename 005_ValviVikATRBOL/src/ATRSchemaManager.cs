using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using ValviVik.ATR.Data;
using Wilson.ORMapper;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// The kiosk's local database: which engine it is, and bringing its schema up to the tables
    /// the data layer (007) ships in its Schema.sql resource.
    /// </summary>
    public static class ATRSchemaManager
    {
        private const string SchemaResource = "ValviVik.ATR.Data.Schema.sql";

        /// <summary>
        /// The engine named by the local connection string: SQLite for a SQLite file (or a string
        /// that names SQLite), SQL Server Compact for an .sdf file, else SQL Server.
        /// </summary>
        public static Provider GetLocalProvider()
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = DataManager.ConnectionString;
            string source = builder.ContainsKey("Data Source") ? Convert.ToString(builder["Data Source"]) : string.Empty;
            string ext = Path.GetExtension(source ?? string.Empty).ToLowerInvariant();
            if (ext == ".db" || ext == ".db3" || ext == ".sqlite" || ext == ".sqlite3" || source == ":memory:"
                || builder.ConnectionString.IndexOf("sqlite", StringComparison.OrdinalIgnoreCase) >= 0)
                return Provider.SQLite;
            if (ext == ".sdf")
                return Provider.SQLServerCE;
            return Provider.MsSql;
        }

        /// <summary>
        /// Creates every table of the shipped schema that the local database lacks.
        /// schemaUpdated tells whether any table was created. Only a SQLite database is changed here.
        /// </summary>
        public static void CheckSchema(out bool schemaUpdated)
        {
            schemaUpdated = false;
            if (GetLocalProvider() != Provider.SQLite)
                return;

            string script;
            using (Stream s = typeof(DataManager).Assembly.GetManifestResourceStream(SchemaResource))
            {
                if (s == null)
                    throw new InvalidOperationException("The local schema resource " + SchemaResource + " is missing.");
                using (var reader = new StreamReader(s))
                    script = reader.ReadToEnd();
            }

            using (var conn = new SQLiteConnection(DataManager.ConnectionString))
            {
                conn.Open();
                var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (var cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", conn))
                using (var rdr = cmd.ExecuteReader())
                    while (rdr.Read())
                        existing.Add(rdr.GetString(0));

                foreach (Match m in Regex.Matches(script, @"CREATE TABLE IF NOT EXISTS \[(\w+)\][^;]*;", RegexOptions.Singleline))
                {
                    if (existing.Contains(m.Groups[1].Value))
                        continue;
                    using (var cmd = new SQLiteCommand(m.Value, conn))
                        cmd.ExecuteNonQuery();
                    schemaUpdated = true;
                }
            }
        }
    }
}
