using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.CABoard;
using StandIns.Gate;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// The portal settings are one object for the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccuportHardware.Tests
{
    /// <summary>
    /// The portal's hardware interface drives the gate's magnetic lock (Pencom or NCD relay on a socat
    /// pty) and relocks it after DoorTime. The mats sit on "DEBUG" (a pty has no carrier-detect line to drive).
    /// </summary>
    public class GateLockJobTests : IDisposable
    {
        readonly string link = Path.Combine(Path.GetTempPath(), "accuport-" + Process.GetCurrentProcess().Id + "-lock");
        readonly Process socat;

        public GateLockJobTests()
        {
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(link);
            File.Delete(link + "-dev");
        }

        /// <summary>The portal as the machine sets it up: crib 0 reads the default settings.</summary>
        AccuportMachineInterface Portal(string protocol, List<LockState> states)
        {
            var settings = (ApplicationSettingsBase)typeof(AccuportMachineInterface).Assembly
                .GetType("AccuportHardware.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["LockComPort"] = link;
            settings["MagneticLockProtocol"] = protocol;
            settings["DoorTime"] = 400;
            settings["OutsideMatComPort"] = "DEBUG";
            settings["InsideMatComPort"] = "DEBUG";
            settings["BadgeReaderDictatesDirection"] = false;
            var portal = new AccuportMachineInterface { Crib = 0 };
            portal.LockStateChanged += s => { lock (states) states.Add(s); };
            portal.Initialize();
            return portal;
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 60 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void UnlockOpensThePencomRelayOnceAndDoorTimeLocksItAgain()
        {
            var states = new List<LockState>();
            using (var relay = new PencomRelay(link + "-dev"))
            using (var portal = Portal("PENCOM", states))
            {
                portal.Unlock();
                WaitFor(() => relay.IsOn(1));
                Assert.True(relay.IsOn(1));
                // A second unlock while open sends nothing and does not stretch the time.
                portal.Unlock();
                WaitFor(() => !relay.IsOn(1));
                Assert.Equal(new[] { "1 on", "1 off" }, relay.History());
                lock (states) Assert.Equal(new[] { LockState.Locked, LockState.Unlocked, LockState.Locked }, states.ToArray());
            }
        }

        [Fact]
        public void NcdProtocolDrivesTheTwoRelayBoard()
        {
            var states = new List<LockState>();
            using (var board = new RelayBoard(link + "-dev", BoardModel.TwoRelay))
            using (var portal = Portal("ncd", states))
            {
                portal.Unlock();
                WaitFor(() => board.IsOn(0));
                Assert.True(board.IsOn(0), string.Join(" ", board.History()));
                WaitFor(() => !board.IsOn(0));
                Assert.Equal(new[] { "0 on", "0 off" }, board.History());
                lock (states) Assert.Equal(new[] { LockState.Locked, LockState.Unlocked, LockState.Locked }, states.ToArray());
            }
        }

        /// <summary>With LetTriggerCheckAccess the unlock is first written to the event log (offline: the local
        /// database) as DEVICE OPEN with the employee's values; then the lock opens.</summary>
        [Fact]
        public void TriggerAccessUnlockIsLoggedBeforeTheLockOpens()
        {
            string db = Path.GetFullPath("accuport-tests.db");
            SQLiteConnection.ClearAllPools();
            File.Delete(db);
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            var states = new List<LockState>();
            ValviVik.ATR.BOL.Properties.Settings.Default.LetTriggerCheckAccess = true;
            try
            {
                using (var relay = new PencomRelay(link + "-dev"))
                using (var portal = Portal("PENCOM", states))
                {
                    portal.Unlock(PortState.Arriving);
                    WaitFor(() => relay.IsOn(1));
                    Assert.True(relay.IsOn(1));
                    using (var conn = new SQLiteConnection("Data Source=" + db))
                    {
                        conn.Open();
                        using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM EventLog WHERE EventLogAction = 'DEVICE OPEN' AND EventLogMessage LIKE '%Validate Employee%'", conn))
                            Assert.Equal(1L, (long)cmd.ExecuteScalar());
                    }
                    WaitFor(() => !relay.IsOn(1));
                }
            }
            finally
            {
                ValviVik.ATR.BOL.Properties.Settings.Default.LetTriggerCheckAccess = false;
            }
        }
    }
}
