/*
 * Tests the CABoard family against RelayBoard models on the device ends of two socat pty pairs
 * that BoardRig holds for the whole class. Boards come from CABoard.GetBoard's per-port cache or
 * are built directly. They are driven by relay number and checked through the model's IsOn and
 * History. Each test disposes its board so the cache entry and port are free for the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns.CABoard;
using Xunit;

// The boards are cached per port name in a static dictionary: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CABoardInterface.Tests
{
    /// <summary>Two socat pty pairs, a ProXR relay board stand-in on one and a two-relay one on the other.</summary>
    public sealed class BoardRig : IDisposable
    {
        public readonly string ProXRPort, TwoRelayPort;
        public readonly RelayBoard ProXR, TwoRelay;
        readonly List<Process> socats = new List<Process>();

        public BoardRig()
        {
            // The process id in the path keeps concurrent runs apart.
            string stem = Path.Combine(Path.GetTempPath(), "caboard-" + Process.GetCurrentProcess().Id);
            ProXRPort = Pair(stem + "-proxr");
            TwoRelayPort = Pair(stem + "-2relay");
            ProXR = new RelayBoard(ProXRPort + "-dev", BoardModel.ProXR);
            TwoRelay = new RelayBoard(TwoRelayPort + "-dev", BoardModel.TwoRelay);
        }

        /// <summary>
        /// Starts socat linking two ptys at stem and stem + "-dev", then waits up to 50 × 100 ms
        /// for both links. It returns stem even if they never appear.
        /// </summary>
        string Pair(string stem)
        {
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + stem + " pty,raw,echo=0,link=" + stem + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(stem) && File.Exists(stem + "-dev")); i++)
                Thread.Sleep(100);
            return stem;
        }

        /// <summary>
        /// Up to 40 × 50 ms, about 2 s; returns silently on timeout.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 40 && !condition(); i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Boards are disposed first, then socat is killed, then the links are deleted.
        /// </summary>
        public void Dispose()
        {
            ProXR.Dispose();
            TwoRelay.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in new[] { ProXRPort, ProXRPort + "-dev", TwoRelayPort, TwoRelayPort + "-dev" })
                File.Delete(link);
        }
    }

    public class RelayBoardTests : IClassFixture<BoardRig>
    {
        readonly BoardRig rig;

        public RelayBoardTests(BoardRig rig) { this.rig = rig; }

        [Fact]
        public void LightBarBoardSwitchesARelayAndReadsItsStatusBack()
        {
            // true yields a CABoard8 and false a plain CABoard; asking again for the same port
            // returns the cached instance.
            CABoard board = CABoard.GetBoard(rig.ProXRPort, true);
            try
            {
                var board8 = Assert.IsType<CABoard8>(board);
                Assert.Same(board, CABoard.GetBoard(rig.ProXRPort, true));
                // Waiting until the model reports HardwareMode keeps the relay commands from going
                // out before it.
                BoardRig.WaitFor(() => rig.ProXR.HardwareMode);
                Assert.True(rig.ProXR.HardwareMode);

                board.OpenRelay(3);
                // GetRelayStatus reports the new state immediately after OpenRelay, without a
                // wait.
                Assert.Equal(CABoard.RelayStatus.On, board8.GetRelayStatus(3));
                Assert.True(rig.ProXR.IsOn(3));
                Assert.Equal(CABoard.RelayStatus.Off, board8.GetRelayStatus(4));

                board.CloseRelay(3);
                Assert.Equal(CABoard.RelayStatus.Off, board8.GetRelayStatus(3));
                Assert.False(rig.ProXR.IsOn(3));
            }
            finally
            {
                board.Dispose();
            }
            // A disposed board leaves the cache: the next caller gets a new one.
            CABoard again = CABoard.GetBoard(rig.ProXRPort, true);
            Assert.NotSame(board, again);
            again.Dispose();
        }

        [Fact]
        public void TwoRelayBoardMapsRelayZeroToRelayOneAndEveryOtherNumberToRelayTwo()
        {
            CABoard board = CABoard.GetBoard(rig.TwoRelayPort, false);
            try
            {
                Assert.IsType<CABoard>(board);
                int before = rig.TwoRelay.History().Length;

                // Trace: OpenRelay(0, 150) pulses relay 0 on then off, -1 turns relay 1 on, and
                // SetBothRelays(On, Off) turns 0 on and 1 off, giving the five entries asserted.
                board.OpenRelay(0, 150);
                board.OpenRelay(-1);
                BoardRig.WaitFor(() => rig.TwoRelay.IsOn(1));
                board.SetBothRelays(CABoard.RelayStatus.On, CABoard.RelayStatus.Off);
                BoardRig.WaitFor(() => rig.TwoRelay.IsOn(0));

                Assert.Equal(new[] { "0 on", "0 off", "1 on", "0 on", "1 off" }, rig.TwoRelay.History().Skip(before));
            }
            finally
            {
                board.Dispose();
            }
        }

        [Fact]
        public void SixteenRelayBoardAddressesRelaysByBankOfEight()
        {
            var board = new CABoard16(rig.ProXRPort, 9600);
            try
            {
                // Relay 11 lands on relay 11 of the model, not on 3, its place within the second
                // bank of eight.
                board.OpenRelay(11);
                BoardRig.WaitFor(() => rig.ProXR.IsOn(11));
                Assert.True(rig.ProXR.IsOn(11));
                Assert.False(rig.ProXR.IsOn(3));

                board.CloseRelay(11);
                BoardRig.WaitFor(() => !rig.ProXR.IsOn(11));
                Assert.False(rig.ProXR.IsOn(11));
            }
            finally
            {
                board.Dispose();
            }
        }

        [Fact]
        public void MultiOpenFiresTheListedRelaysTogetherForTheLockBurst()
        {
            var board = new CABoardMultiOpen(rig.ProXRPort, 38400);
            try
            {
                int before = rig.ProXR.History().Length;

                // Relays 2 and 9 fire as one group: on together, held, then off together; the wait
                // ends at the "group ended" entry.
                board.OpenMultiple(new List<int> { 2, 9 }, 200);
                BoardRig.WaitFor(() => rig.ProXR.History().Last() == "group ended");

                Assert.Equal(new[] { "group fired 2,9", "2 on", "9 on", "hold 2", "hold 9", "2 off", "9 off", "group ended" },
                    rig.ProXR.History().Skip(before));
            }
            finally
            {
                board.Dispose();
            }
        }

        [Fact]
        public void CommandToABoardThatIsNotThereFails()
        {
            // Construction succeeds on a path with no device; the IOException, or a subclass of
            // it, comes at the first command.
            var board = new CABoard(Path.Combine(Path.GetTempPath(), "caboard-missing-port"), 9600);

            Assert.ThrowsAny<IOException>(() => board.OpenRelay(0));
        }
    }
}
