using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using StandIns.ATRClassic;
using ValviVik.ATR.Hardware;
using Xunit;

namespace ACAB.Tests
{
    /// <summary>
    /// ATRSocket between a cabinet and the ATR Classic stand-in.
    /// </summary>
    [Collection("ACAB")]
    public class BridgeTests : IDisposable
    {
        const string TagA = "E2003411B802011803172A01";
        const string TagB = "E2003411B802011803172A02";
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        readonly ATRClassicHost _host;
        readonly List<string> _log = new List<string>();
        ATRSocket _socket;

        public BridgeTests(AcabFixture fixture)
        {
            _host = fixture.Host;
            MachineManager.LogEvent += OnLog;
        }

        void OnLog(object sender, string line)
        {
            lock (_log)
            {
                _log.Add(line);
                Monitor.PulseAll(_log);
            }
        }

        bool WaitForLog(string text)
        {
            DateTime until = DateTime.UtcNow + Wait;
            lock (_log)
            {
                while (!_log.Any(l => l.Contains(text)))
                {
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(_log, left);
                }
                return true;
            }
        }

        /// <summary>Starts the bridge as the program does, with the cabinet as its machine.</summary>
        int Start(Cabinet cabinet)
        {
            int mark = _host.ReportCount;
            MachineManager.GlobalManager.AddMachine(cabinet, 1);
            MachineManager.GlobalManager.Initialize();
            _socket = new ATRSocket();
            _socket.Initialize();
            Assert.NotNull(_host.WaitFor("ACABInit", mark, Wait));
            return _host.ReportCount;
        }

        public void Dispose()
        {
            MachineManager.LogEvent -= OnLog;
            if (_socket != null)
                _socket.Dispose();
            MachineManager.GlobalManager.Dispose();
        }

        [Fact]
        public void HostAsksInventoryAndUnlocks_CabinetReportsTagsThenDoorAndIssue()
        {
            var cabinet = new Cabinet(TagA, TagB);
            int mark = Start(cabinet);

            _host.Send("INVENTORY");
            AtrReport inventory = _host.WaitFor("ACABInventory", mark, Wait);
            Assert.NotNull(inventory);
            Assert.Equal(new[] { TagA + ",0", TagB + ",0" }, inventory.Tags);
            Assert.Equal("2", inventory["trans-tag-count"]);

            mark = _host.ReportCount;
            _host.Send("UNLOCK[005]");
            Assert.True(cabinet.IssueBegun.Wait(Wait));
            Assert.Equal(5000, AccuDrawerCAHardware.Properties.Settings.Default.DoorTime);
            Assert.NotNull(_host.WaitFor("ACABDomestic", mark, Wait));

            cabinet.OpenDoor();
            Assert.NotNull(_host.WaitFor("ACABCabinetOpen", mark, Wait));
            cabinet.CloseDoor(TagA);
            Assert.NotNull(_host.WaitFor("ACABCabinetClosed", mark, Wait));

            AtrReport closed = _host.WaitFor("ACABDoorClosed", mark, Wait);
            Assert.NotNull(closed);
            Assert.Equal("1", closed["tagsunseen"]);
            Assert.Equal("0", closed["tagsadded"]);
            Assert.Equal("3", closed["threshold"]);

            Assert.NotNull(_host.WaitFor("ACABEndDialog", mark, Wait));
            List<AtrReport> reports = _host.Reports.Skip(mark).ToList();
            AtrReport taken = reports.Single(r => r.Type == "StartTransaction" && r["trans-direction"] == "Out");
            Assert.Equal(new[] { TagA }, taken.Tags);
            Assert.Equal("1", taken["trans-tag-count"]);
        }

        [Fact]
        public void CommandsSplitOrJoined_AreTakenApartAndAnUnknownOneDropsTheRest()
        {
            int mark = Start(new Cabinet(TagA));

            // An unterminated "(" command waits for the rest of it in the next read.
            _host.Send("(HELLO");
            Assert.True(WaitForLog("COMMAND NOT TERMINATED PROPERLY"));
            _host.Send(" ATR)INVENTORYINVENTORY");
            Assert.True(WaitForLog("(HELLO ATR)"));
            AtrReport first = _host.WaitFor("ACABInventory", mark, Wait);
            Assert.NotNull(first);
            Assert.NotNull(_host.WaitFor("ACABInventory", _host.Reports.IndexOf(first) + 1, Wait));

            // An unknown word stops the parse: the inventory after it is not taken.
            mark = _host.ReportCount;
            _host.Send("BOGUSINVENTORY");
            Assert.True(WaitForLog("FAILSAFE CONDITION BOGUSINVENTORY"));
            _host.Send("inventory");
            AtrReport next = _host.WaitFor("ACABInventory", mark, Wait);
            Assert.NotNull(next);
            Assert.Equal(1, _host.Reports.Skip(mark).Count(r => r.Type == "ACABInventory"));
        }

        [Fact]
        public void Handshake_OnlyWhileEveryReaderIsOk()
        {
            var cabinet = new Cabinet(TagA);
            cabinet.TagReader.ReaderOk = false;
            int mark = Start(cabinet);

            Assert.True(WaitForLog("skipping handshake with ATR"));
            Assert.Null(_host.Reports.Skip(mark).FirstOrDefault(r => r.Type == "ACABHandShake"));

            cabinet.TagReader.ReaderOk = true;
            mark = _host.ReportCount;
            Assert.NotNull(_host.WaitFor("ACABHandShake", mark, Wait));
        }

        [Fact]
        public void TagReadBackRightAfterIssue_IsRecalled()
        {
            var cabinet = new Cabinet(TagA);
            int mark = Start(cabinet);

            cabinet.ReadBack(TagB);
            AtrReport recall = _host.WaitFor("ACABRecall", mark, Wait);
            Assert.NotNull(recall);
            Assert.Equal(TagB, recall["tagsrecalled"]);
            Assert.Equal("1", recall["trans-tag-count"]);
        }

        [Fact]
        public void HostNotUpYet_CabinetRetriesUntilItConnects()
        {
            Properties.Settings settings = Properties.Settings.Default;
            int port = settings.ATRPortTalking;
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int later = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            try
            {
                settings.ATRPortTalking = later;
                MachineManager.GlobalManager.AddMachine(new Cabinet(TagA), 1);
                _socket = new ATRSocket();
                Assert.True(WaitForLog("ATR Socket Error"));

                using (var host = new ATRClassicHost(later))
                {
                    Assert.NotNull(host.WaitFor("ACABInit", 0, Wait));
                }
            }
            finally
            {
                settings.ATRPortTalking = port;
            }
        }
    }
}
