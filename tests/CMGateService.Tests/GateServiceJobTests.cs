using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIns.Gate;
using Xunit;

namespace CMGateService.Tests
{
    /// <summary>The gate service managed over its control channel, with its gates on socat ptys.</summary>
    public class GateServiceJobTests : IClassFixture<ServiceRig>
    {
        readonly ServiceRig rig;

        public GateServiceJobTests(ServiceRig rig) { this.rig = rig; }

        [Fact]
        public void AddsListsUnlocksAndRemovesAGateAndKeepsTheGateFileInStep()
        {
            ServiceRig.UseFreePorts();
            rig.StartService();
            var client = new ChannelClient();
            string reader = rig.Pair("front-rdr"), relay = rig.Pair("front-rly");

            using (var board = new PencomRelay(relay + "-dev"))
            {
                Assert.Equal(new[] { "Gate Front for Crib 1 added succesfully." },
                    client.Ask(string.Format("AddGate|Front|1|{0}|{1}|Pencom", reader, relay), "Gate Front"));
                Assert.Equal(string.Format("Front,1,{0},{1},Pencom", reader, relay), File.ReadAllText(ServiceRig.GateFile).TrimEnd());

                var list = client.Ask("GetInstalledGateList", "GateListUpdate").Single().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "GateListUpdate", string.Format("Front|1|{0}|{1}|Pencom", reader, relay) }, list);

                Assert.Equal(new[] { "Gate Front:Crib 1 Unlocked", "Gate Front:Crib 1 Locked" },
                    client.Ask("UnlockGate|Front", "Gate Front:Crib 1 Locked"));
                ServiceRig.WaitFor(() => board.History().Length == 2);
                Assert.Equal(new[] { "1 on", "1 off" }, board.History());
            }

            var removed = client.Ask("RemoveGate|Front", "GateListUpdate");
            Assert.Equal("Gate \"Front\" removed", removed[0]);
            Assert.Equal("GateListUpdate", removed[1].Trim());
            Assert.Equal(string.Empty, File.ReadAllText(ServiceRig.GateFile));
        }

        [Fact]
        public void RefusesAGateOnAPortInUseRestoresSavedGatesAndReportsBadRequests()
        {
            string reader = rig.Pair("back-rdr"), relay = rig.Pair("back-rly"), oldReader = rig.Pair("old-rdr"), oldRelay = rig.Pair("old-rly");
            Directory.CreateDirectory(Path.GetDirectoryName(ServiceRig.GateFile));
            File.WriteAllText(ServiceRig.GateFile, string.Format("Back,2,{0},{1},NCD\r\nOld,3,{2},{3}\r\n", reader, relay, oldReader, oldRelay));

            ServiceRig.UseFreePorts();
            rig.StartService();
            var client = new ChannelClient();

            // Both saved gates come back; the one saved without a protocol gets the first, Pencom.
            var list = client.Ask("GetInstalledGateList", "GateListUpdate").Single().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "GateListUpdate", string.Format("Back|2|{0}|{1}|NCD", reader, relay), string.Format("Old|3|{0}|{1}|Pencom", oldReader, oldRelay) }, list);

            Assert.Equal(new[] { string.Format("Cannot add Gate \"New\", Name or COMs already in use by Gate Back,{0}\\{1}", reader, relay) },
                client.Ask(string.Format("AddGate|New|4|{0}|{1}", rig.Pair("new"), relay), "Cannot add"));

            var modified = client.Ask("ModifyGate|Nowhere|X|1|a|b|NCD", "Failed");
            Assert.StartsWith("Failed to modify Gate: Nowhere due to Exception:", modified.Single());

            // A relay whose port cannot be opened is added, but its unlock reports a failure instead of Locked.
            string missing = "/tmp/mgate-no-such-port-" + System.Diagnostics.Process.GetCurrentProcess().Id;
            client.Ask(string.Format("AddGate|Bad|5|{0}|{1}|NCD", rig.Pair("bad-rdr"), missing), "Gate Bad");
            Assert.Equal(new[] { "Gate Bad:Crib 5 Unlocked", string.Format("Gate Bad:Crib 5 Failure!!! - \"{0} is not usable\"", missing) },
                client.Ask("UnlockGate|Bad", "Gate Bad:Crib 5 F"));
        }

        [Fact]
        public void ABadgeScannedWhileAClientListensUnlocksARestoredGate()
        {
            ServiceRig.Sql("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (1, 'Main', 'S1');"
                + "INSERT OR REPLACE INTO EMPLOYEE (ID, Name, EmployeeSiteID) VALUES ('20105', 'Ann Smith', 'S1');"
                + "INSERT OR REPLACE INTO CribGroup (GroupId, Name) VALUES (7, 'Gate crib');"
                + "DELETE FROM CribGroupCribJunction; INSERT INTO CribGroupCribJunction (CribId, GroupId) VALUES (1, 7);"
                + "DELETE FROM CribGroupEmployeeJunction; INSERT INTO CribGroupEmployeeJunction (EmployeeId, GroupId) VALUES ('20105', 7);");
            string reader = rig.Pair("scan-rdr"), relay = rig.Pair("scan-rly");
            Directory.CreateDirectory(Path.GetDirectoryName(ServiceRig.GateFile));
            File.WriteAllText(ServiceRig.GateFile, string.Format("Scan,1,{0},{1},Pencom\r\n", reader, relay));
            ServiceRig.UseFreePorts();
            rig.StartService();
            File.Delete(ServiceRig.GateFile);
            var client = new ChannelClient();

            // The scan's status message is the service's first to the client: its channel opens on the reader's thread,
            // which then looks the badge up.
            var messages = new List<string>();
            string[] relayHistory;
            using (var board = new PencomRelay(relay + "-dev"))
            using (var badge = new BadgeReader(reader + "-dev"))
            {
                badge.Scan("/E20105");
                string msg;
                while (messages.Count < 4 && (msg = client.Next()) != null)
                    messages.Add(msg);
                ServiceRig.WaitFor(() => board.History().Length == 2);
                relayHistory = board.History();
            }
            Assert.Equal(new[] { "Gate Scan : \"/E20105\" scanned", "Unlocking Gate Scan:Crib 1 for Employee 20105 - Ann Smith",
                "Gate Scan:Crib 1 Unlocked", "Gate Scan:Crib 1 Locked" }, messages);
            Assert.Equal(new[] { "1 on", "1 off" }, relayHistory);
        }
    }
}
