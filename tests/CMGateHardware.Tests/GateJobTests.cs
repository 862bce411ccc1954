using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using Csla.WORMapper;
using StandIns.Gate;
using ValviVik.CribMaster.Data;
using Xunit;

namespace CMGateHardware.Tests
{
    /// <summary>
    /// A badge scanned at a gate is resolved against the data layer's employees (a SQLite file made from
    /// 012's schema), checked for access to the gate's crib, and answered by a relay pulse and an event row.
    /// </summary>
    public class GateJobTests : IClassFixture<PtyPairs>, IDisposable
    {
        readonly PtyPairs ptys;
        readonly List<Gate> gates = new List<Gate>();
        static string database;

        public GateJobTests(PtyPairs ptys)
        {
            this.ptys = ptys;
            CreateDatabase();
        }

        static void CreateDatabase()
        {
            if (database != null)
                return;
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "SQLite", "schema.sql"));
            string file = Path.Combine(Path.GetTempPath(), "gate-" + Guid.NewGuid().ToString("N") + ".db");
            database = "Data Source=" + file;
            AppDomain.CurrentDomain.DomainUnload += (sender, args) => { try { File.Delete(file); } catch (IOException) { } };
            Sql(schema);
            Sql("INSERT INTO Crib (Crib, Name, SiteID) VALUES (1, 'Main', 'S1'), (2, 'Far', 'S2')");
            Sql("INSERT INTO EMPLOYEE (ID, Name, EmployeeSiteID) VALUES ('20105', 'Ann Smith', 'S1'), ('20106', 'Bob Jones', 'S1')");
            Sql("INSERT INTO CribGroup (GroupId, Name) VALUES (7, 'Gate crib')");
            Sql("INSERT INTO CribGroupCribJunction (CribId, GroupId) VALUES (1, 7)");
            Sql("INSERT INTO CribGroupEmployeeJunction (EmployeeId, GroupId) VALUES ('20105', 7)");
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey == "Base" || args.DatabaseKey == "CNS")
                {
                    args.Connectionstring = database;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                }
            };
        }

        static object Sql(string sql)
        {
            using (var connection = new SQLiteConnection(database))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                    return command.ExecuteScalar();
            }
        }

        Gate NewGate(string name, int crib, out string reader, out string relay, List<string> messages)
        {
            reader = ptys.Pair(name + "-rdr");
            relay = ptys.Pair(name + "-rly");
            var gate = new Gate(name, crib, reader, relay, 100, 0, GateRelay.RelayProtocol.Pencom);
            gate.GateStatusUpdate += m => { lock (messages) messages.Add(m); };
            gates.Add(gate);
            return gate;
        }

        // The readers' ports are closed before their ptys go, so their event threads end before the test domain unloads.
        public void Dispose()
        {
            foreach (Gate gate in gates)
                ReaderOf(gate).gatePort.Close();
        }

        static GateReader ReaderOf(Gate gate)
        {
            return (GateReader)typeof(Gate).GetProperty("reader", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gate);
        }

        [Fact]
        public void AScannedBadgeWithAccessUnlocksTheGateAndIsLogged()
        {
            var messages = new List<string>();
            string reader, relay;
            Gate gate = NewGate("Front", 1, out reader, out relay, messages);
            using (var board = new PencomRelay(relay + "-dev"))
            {
                using (var badge = new BadgeReader(reader + "-dev"))
                {
                    badge.Scan("/E20105");
                    PtyPairs.WaitFor(() => { lock (messages) return messages.Count >= 4; });
                }
                PtyPairs.WaitFor(() => board.History().Length == 2);
                Assert.Equal(new[] { "1 on", "1 off" }, board.History());
            }
            Assert.Equal(new[]
            {
                "Gate Front : \"/E20105\" scanned",
                "Unlocking Gate Front:Crib 1 for Employee 20105 - Ann Smith",
                "Gate Front:Crib 1 Unlocked",
                "Gate Front:Crib 1 Locked"
            }, messages);
            Assert.Equal("Unlock|1|20105|Unlocking Gate Front:Crib 1 for Employee 20105 - Ann Smith",
                Sql("SELECT EventLogAction || '|' || EventLogKey || '|' || EventLogUserID || '|' || EventLogMessage FROM EventLog WHERE EventLogAction = 'Unlock'"));
        }

        [Fact]
        public void DeniedUnknownAndForeignSiteBadgesLeaveTheRelayAlone()
        {
            var messages = new List<string>();
            string reader, relay;
            Gate gate = NewGate("Side", 1, out reader, out relay, messages);
            Gate far = NewGate("Far", 2, out reader, out relay, messages);

            // In the site, but no crib group gives the employee the crib.
            gate.DebugScanEvent("/E20106\r\n");
            // Nobody has this ID.
            gate.DebugScanEvent("/E99999\r\n");
            // Ann has no access to the far crib's site.
            far.DebugScanEvent("/E20105\r\n");

            Assert.Equal(new[]
            {
                "Gate Side : \"/E20106\" scanned",
                "Entry Denied for Gate Side:Crib 1 for Employee 20106 - Bob Jones",
                "Gate Side : \"/E99999\" scanned",
                "No employee found for value: 99999",
                "Gate Far : \"/E20105\" scanned",
                "No employee found for value: 20105"
            }, messages);
            Assert.Equal("EntryDenied|1|20106", Sql("SELECT EventLogAction || '|' || EventLogKey || '|' || EventLogUserID FROM EventLog WHERE EventLogAction = 'EntryDenied'"));
        }
    }
}
