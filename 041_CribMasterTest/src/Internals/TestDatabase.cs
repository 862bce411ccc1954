using System.Configuration;
using System.Data.SQLite;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CribMaster.Test.Internals
{
    /// <summary>
    /// Makes the configured database (connection string "Base" in App.config) from the data layer's
    /// SQLite schema before the first test runs.
    /// </summary>
    [TestClass]
    public static class TestDatabase
    {
        [AssemblyInitialize]
        public static void CreateDatabase(TestContext context)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Base"];
            string file = new SQLiteConnectionStringBuilder(settings.ConnectionString).DataSource;
            if (File.Exists(file))
                File.Delete(file);

            string schema = File.ReadAllText(Path.Combine("SQL", "SQLite", "schema.sql"));
            using (var connection = new SQLiteConnection(settings.ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(schema, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
