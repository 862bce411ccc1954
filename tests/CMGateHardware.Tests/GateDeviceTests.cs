using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using StandIns.Gate;
using Xunit;

namespace CMGateHardware.Tests
{
    /// <summary>The gate's two serial devices: the badge reader and the Pencom or NCD relay, each on a socat pty.</summary>
    public class GateDeviceTests : IClassFixture<PtyPairs>
    {
        readonly PtyPairs ptys;

        public GateDeviceTests(PtyPairs ptys) { this.ptys = ptys; }

        [Fact]
        public void ReaderDeliversABadgeScanAndKeepsDeliveringAfterAPortChange()
        {
            string first = ptys.Pair("rdr1"), second = ptys.Pair("rdr2");
            var scans = new List<string>();
            var reader = new GateReader(new SerialPort(first), 0);
            Assert.Equal("Ready", reader.ReaderStatus);
            reader.ScanEvent += s => { lock (scans) scans.Add(s); };
            using (var badge = new BadgeReader(first + "-dev"))
            {
                badge.Scan("/E20105");
                PtyPairs.WaitFor(() => { lock (scans) return scans.Count == 1; });
            }
            Assert.Equal(new[] { "/E20105\r\n" }, scans);
            Assert.StartsWith("Value \"/E20105\r\n\" scanned @", reader.ReaderStatus);

            // The reader moves to another port and still hands on what comes there, once.
            reader.ChangeCOMPort(second);
            using (var badge = new BadgeReader(second + "-dev"))
            {
                badge.Scan("/E31337");
                PtyPairs.WaitFor(() => { lock (scans) return scans.Count == 2; });
            }
            System.Threading.Thread.Sleep(200);
            Assert.Equal(new[] { "/E20105\r\n", "/E31337\r\n" }, scans);
            reader.gatePort.Close();
        }

        /// <summary>A badge sent at serial speed, a character at a time, still comes as one whole scan.</summary>
        [Fact]
        public void ReaderDeliversABadgeSentACharacterAtATimeAsOneScan()
        {
            string port = ptys.Pair("slow");
            var scans = new List<string>();
            var reader = new GateReader(new SerialPort(port), 0);
            reader.ScanEvent += s => { lock (scans) scans.Add(s); };
            using (var badge = new SerialPort(port + "-dev", 9600))
            {
                badge.Open();
                foreach (char c in "/E20105\r\n")
                {
                    badge.Write(c.ToString());
                    System.Threading.Thread.Sleep(5);
                }
                PtyPairs.WaitFor(() => { lock (scans) return scans.Count > 0; });
                System.Threading.Thread.Sleep(200);
            }
            lock (scans) Assert.Equal(new[] { "/E20105\r\n" }, scans);
            reader.gatePort.Close();
        }

        [Fact]
        public void PencomRelayOpensForTheOpenTimeThenLocks()
        {
            string port = ptys.Pair("pencom");
            using (var board = new PencomRelay(port + "-dev"))
            {
                var relay = new GateRelay(new SerialPort(port), 300) { GateRelayProtocol = GateRelay.RelayProtocol.Pencom };
                Assert.Equal(GateRelay.RelayStatus.Closed, relay.GateStatus);
                Assert.False(relay.gatePort.IsOpen);

                var watch = Stopwatch.StartNew();
                relay.UnlockGate();
                Assert.True(watch.ElapsedMilliseconds >= 300);
                Assert.False(relay.gatePort.IsOpen);

                PtyPairs.WaitFor(() => board.History().Length == 2);
                Assert.Equal(new[] { "1 on", "1 off" }, board.History());
            }
        }

        [Fact]
        public void NcdRelayPulsesRelayOneOfTheBoard()
        {
            string port = ptys.Pair("ncd");
            using (var board = new StandIns.CABoard.RelayBoard(port + "-dev", StandIns.CABoard.BoardModel.TwoRelay))
            {
                var relay = new GateRelay(new SerialPort(port), 100) { GateRelayProtocol = GateRelay.RelayProtocol.NCD };
                relay.UnlockGate();
                PtyPairs.WaitFor(() => board.History().Length == 2);
                Assert.Equal(new[] { "0 on", "0 off" }, board.History());
            }
        }

        [Fact]
        public void DevicesOnAPortThatCannotOpenReportItAndTheRelayRefusesToUnlock()
        {
            string missing = "/tmp/gate-no-such-port-" + Process.GetCurrentProcess().Id;

            var reader = new GateReader(new SerialPort(missing), 0);
            Assert.StartsWith("Initilization failed: ", reader.ReaderStatus);

            var relay = new GateRelay(new SerialPort(missing), 100);
            Assert.Equal(GateRelay.RelayStatus.BadCOM, relay.GateStatus);
            var e = Assert.Throws<Exception>(() => relay.UnlockGate());
            Assert.Equal(missing + " is not usable", e.Message);

            // A later good port clears BadCOM: the relay is usable again.
            relay.ChangeCOMPort(ptys.Pair("late"));
            Assert.Equal(GateRelay.RelayStatus.Closed, relay.GateStatus);
        }
    }
}
