using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using Xunit;

namespace CMGateService.Tests
{
    /// <summary>
    /// Issue 16: QueryService pings the suite database (key Base); the service registers the data layer's
    /// mappings at its start, so a good database answers without any other program's start before it.
    /// </summary>
    public class QueryServiceTests : IClassFixture<ServiceRig>
    {
        readonly ServiceRig rig;

        public QueryServiceTests(ServiceRig rig) { this.rig = rig; }

        [Fact]
        public void QueryServiceReportsAGoodDatabase()
        {
            string db = Path.Combine(Path.GetTempPath(), "mgate-base-" + Guid.NewGuid().ToString("N") + ".db");
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "SQLite", "schema.sql");
            using (var connection = new SQLiteConnection("Data Source=" + db))
            {
                connection.Open();
                using (var create = new SQLiteCommand(File.ReadAllText(schema), connection))
                    create.ExecuteNonQuery();
            }
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey == "Base")
                {
                    args.Connectionstring = "Data Source=" + db;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                }
            };

            ServiceRig.UseFreePorts();
            rig.StartService();
            var answer = new ChannelClient().Ask("QueryService", "CribMaster MGate service running");

            Assert.Contains("Database connection is good.", answer[answer.Count - 1]);
        }
    }
}
