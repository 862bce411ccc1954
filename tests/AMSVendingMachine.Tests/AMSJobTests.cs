/*
 * These tests drive the vending plug-ins through the static MachineManager.GlobalManager against a
 * controller on the far end of a socat pseudo-terminal pair. PtyPair runs once for the class: it
 * links the two ptys and recreates the local SQLite database that the event-log checks query. Each
 * test's constructor starts a new VendingController on the "-dev" end, records MachineError calls
 * and sets the bin list. LoadMachine then points crib 6's settings at the driver end and adds and
 * initializes the named plug-in. Assertions read the controller's History ("COMMAND -> reply"
 * strings), its stock counts and the last byte the host sent back.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIns.AMS;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager, the crib settings and the local database are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AMSVendingMachine.Tests
{
    /// <summary>A socat pty pair, and the kiosk's local database for the event log; each test puts a fresh
    /// controller stand-in on the device end.</summary>
    public sealed class PtyPair : IDisposable
    {
        /// <summary>
        /// The plug-in's end of the pair; the controller opens the same path with "-dev" appended.
        /// </summary>
        public readonly string DriverEnd;
        public readonly string Database = Path.GetFullPath("ams-tests.db");
        readonly Process socat;

        public PtyPair()
        {
            // The process id keeps the link names of separate test runs apart.
            DriverEnd = Path.Combine(Path.GetTempPath(), "ams-" + Process.GetCurrentProcess().Id);
            // socat creates two linked ptys in raw mode with echo off, so bytes pass through
            // unchanged and nothing is echoed back to the sender.
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DriverEnd + "-dev") { UseShellExecute = false });
            // Waits at most 50 × 100 ms = 5 s for both links to appear.
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DriverEnd + "-dev")); i++)
                Thread.Sleep(100);

            // Pooled connections could keep the old file open, so the pools are cleared before the
            // file is deleted.
            SQLiteConnection.ClearAllPools();
            File.Delete(Database);
            bool updated;
            // Builds the schema of the local database; the updated flag is not read.
            ATRSchemaManager.CheckSchema(out updated);
        }

        public long Count(string sql)
        {
            // Each count opens its own connection, so nothing stays open between tests.
            using (var conn = new SQLiteConnection("Data Source=" + Database))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                    return (long)cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            // Killing socat removes the ptys; the link paths are deleted afterwards in case they
            // are still there.
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(DriverEnd);
            File.Delete(DriverEnd + "-dev");
        }
    }

    public class AMSJobTests : IClassFixture<PtyPair>, IDisposable
    {
        const int Crib = 6;
        /// <summary>
        /// Bin names are crib-row-column, so these map to motors 22, 23 and 30 by row*10 +
        /// column-1.
        /// </summary>
        static readonly string[] Bins = { "6-2-3", "6-2-4", "6-3-1" };
        readonly PtyPair pty;
        readonly VendingController vmc;
        readonly List<string> machineErrors = new List<string>();
        /// <summary>
        /// Kept in a field so that Dispose removes the same delegate it added.
        /// </summary>
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public AMSJobTests(PtyPair pty)
        {
            this.pty = pty;
            vmc = new VendingController(pty.DriverEnd + "-dev");
            // Returns true after recording "message / details"; tests split on " / " to compare
            // only the message.
            onError = (message, details, buttons, e) => { machineErrors.Add(message + " / " + details); return true; };
            MachineManager.GlobalManager.MachineError += onError;
            // Every crib gets these three bins unless a test replaces the provider before calling
            // LoadMachine.
            MachineManager.GlobalManager.CribBinProvider = crib => Bins;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            // GlobalManager is static, so it is disposed after every test before the next
            // constructor runs.
            MachineManager.GlobalManager.Dispose();
            vmc.Dispose();
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, creates it and adds it
        /// to GlobalManager for the crib, with the crib's settings pointing at the pty.</summary>
        IMachine LoadMachine(string friendlyName)
        {
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(AMSMachine));
            settings.CribComPort = pty.DriverEnd;
            // ReadTry is the number of waits for a reply frame that the lost-reply test relies on.
            settings.ReadTry = 2;
            settings.SuppressBinDownload = false;
            settings.BookOnNoDrop = true;

            // Scans every dll in the base directory; an assembly that cannot be loaded adds no
            // types, and Single throws unless exactly one machine type carries the friendly name.
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == friendlyName));
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            // Initialize is where the plug-in sends its motor configuration, so the controller's
            // stock and history reflect the bins once this returns.
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        [Fact]
        public void ToolboxConfiguresItsMotorsReadsStatusAndVends()
        {
            LoadMachine("AMS Toolbox");

            Assert.Equal(10, vmc.Stock(22));   // C-2-3 is motor 2*10 + 3-1, configured at Initialize
            Assert.Equal(10, vmc.Stock(23));
            Assert.Equal(10, vmc.Stock(30));
            Assert.Equal(HardwareStatus.Locked, MachineManager.GlobalManager.QueryStatus("6-2-3"));
            Assert.True(MachineManager.GlobalManager.Issue("6-2-3", 1, 5));

            Assert.Equal(9, vmc.Stock(22));
            Assert.Equal("VEND_NOW*22 -> 201 0", vmc.History().Last());
            // The host answers the reply frame on its own timing, so the test polls for up to 20 ×
            // 50 ms; 0x06 is ASCII ACK.
            for (int i = 0; i < 20 && vmc.LastHostAnswer == 0; i++)
                Thread.Sleep(50);
            Assert.Equal(0x06, vmc.LastHostAnswer);
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void HomingWalksEveryMotorAndOnlyTheConfiguredOnesAreHome()
        {
            var machine = LoadMachine("AMS Toolbox");

            var responses = (List<AMSResponse>)((IHomeMotors)machine.HardwareInterface).HomeAllMotors();

            // HomeAllMotors sends a command to all 80 motors, whether configured or not.
            Assert.Equal(80, responses.Count);
            // configured at Initialize: the bins' motors 22, 23, 30, and 24 and 31, the right halves of the
            // double-wide 23 and 30
            Assert.Equal(new[] { "HOME_MOTOR*22 -> 200 0", "HOME_MOTOR*23 -> 200 0", "HOME_MOTOR*24 -> 200 0",
                "HOME_MOTOR*30 -> 200 0", "HOME_MOTOR*31 -> 200 0" },
                vmc.History().Where(h => h.StartsWith("HOME_MOTOR") && h.EndsWith(" 0")));
            // A first element of "0" marks a motor that reached home, which only the five
            // configured motors do.
            Assert.Equal(5, responses.Count(r => r.LineElements[0] == "0"));
        }

        [Fact]
        public void NoDropIsBookedAndLoggedOnlyWhenTheSettingSaysSo()
        {
            LoadMachine("AMS Toolbox");
            // With no stock the vend detects no drop.
            vmc.SetStock(22, 0);

            Assert.True(MachineManager.GlobalManager.Issue("6-2-3", 1, 5));
            // BookOnNoDrop is true, so the issue still succeeds and the missing drop goes to the
            // event log instead of to MachineError.
            Assert.Equal(1, pty.Count("SELECT COUNT(*) FROM EventLog WHERE EventLogMessage LIKE '%Drop was not detected%CribBin 6-2-3'"));
            Assert.Empty(machineErrors);

            ((Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(AMSMachine))).BookOnNoDrop = false;
            // The same settings object is changed in place, so the next issue reads the new value
            // without a reload.
            Assert.False(MachineManager.GlobalManager.Issue("6-2-3", 1, 5));
            Assert.Equal(CommonResources.ATRMessage.No_Drop_Detected, machineErrors.Single().Split(new[] { " / " }, StringSplitOptions.None)[0]);
            Assert.Equal("VEND_NOW*22 -> 201 2", vmc.History().Last());
        }

        [Fact]
        public void DoubleWideBinConfiguresItsNeighbourAsItsMirror()
        {
            // Replaced before LoadMachine so that Initialize configures only these two bins.
            MachineManager.GlobalManager.CribBinProvider = crib => new[] { "6-2-3", "6-2-5" };
            LoadMachine("AMS Toolbox");

            // motor 22 has no bin at 23 beside it, so it is double wide and 23 is configured pointing back
            Assert.Contains("CONFIGURE*CFGPI*22****0*13*255 -> 200", vmc.History());
            Assert.Contains("CONFIGURE*CFGPI*23****0*12*255 -> 200", vmc.History());
            // The CFGVO command follows all the per-motor configures.
            Assert.Equal("CONFIGURE*CFGVO********0 -> 200", vmc.History().Last());
        }

        [Fact]
        public void LockerReportsTheDoorUnlockedAndReturnsThroughAVend()
        {
            var locker = LoadMachine("AMS Locker");
            // The controller reports its door unlocked, and the locker's status follows it.
            vmc.DoorLocked = false;

            Assert.Equal(HardwareStatus.Unlocked, MachineManager.GlobalManager.QueryStatus("6-3-1"));
            Assert.True(MachineManager.GlobalManager.Return("6-3-1", 1));
            Assert.Equal("VEND_NOW*30 -> 201 0", vmc.History().Last());
        }

        [Fact]
        public void VendEventsOtherThanADropFailTheIssueWithTheirMessage()
        {
            LoadMachine("AMS Toolbox");
            // Motor 23 is bin 6-2-4.
            vmc.Jam(23);

            Assert.False(MachineManager.GlobalManager.Issue("6-2-4", 1, 5));
            Assert.False(MachineManager.GlobalManager.Issue("6-7-1", 1, 5));   // motor 70 was never configured

            // The errors arrive in issue order, jam first, then the unconfigured motor.
            Assert.Equal(new[] { CommonResources.ATRMessage.Motor_Jammed, CommonResources.ATRMessage.Motor_Missing },
                machineErrors.Select(e => e.Split(new[] { " / " }, StringSplitOptions.None)[0]));
            // The jammed vend takes no stock.
            Assert.Equal(10, vmc.Stock(23));
        }

        [Fact]
        public void RequestTheControllerNaksForItsCrcGivesNoStatus()
        {
            LoadMachine("AMS Toolbox");
            // The controller answers the next request as if its CRC were bad and records "nak".
            vmc.LineNoiseOnNextRequest = true;

            Assert.Equal(HardwareStatus.Unknown, MachineManager.GlobalManager.QueryStatus("6-2-3"));

            Assert.Equal("nak", vmc.History().Last());
            Assert.Contains(machineErrors, e => e.Contains("Incorrect CRC"));
            Assert.Contains(machineErrors, e => e.StartsWith(CommonResources.ATRMessage.No_response_from_AMS_Toolbox));
            // the port was left open by the failed command; the next one goes through
            Assert.Equal(HardwareStatus.Locked, MachineManager.GlobalManager.QueryStatus("6-2-3"));
        }

        [Fact]
        public void ReplyThatDoesNotComeAfterTheAckIsNakedByTheHost()
        {
            LoadMachine("AMS Toolbox");
            // The controller acknowledges the request but never sends the reply frame.
            vmc.LoseNextReply = true;

            Assert.Equal(HardwareStatus.Unknown, MachineManager.GlobalManager.QueryStatus("6-2-3"));

            for (int i = 0; i < 20 && vmc.LastHostAnswer == 0; i++)
                Thread.Sleep(50);
            Assert.Equal(0x15, vmc.LastHostAnswer);   // after ReadTry (2) waits for the frame
            Assert.StartsWith(CommonResources.ATRMessage.No_response_from_AMS_Toolbox, machineErrors.Single());
        }

        [Fact]
        public void ControllerThatDoesNotAnswerTimesOut()
        {
            LoadMachine("AMS Toolbox");
            vmc.Silent = true;
            // Times the query so that the wait for a silent controller falls between 400 and 3000
            // ms.
            var watch = Stopwatch.StartNew();

            Assert.Equal(HardwareStatus.Unknown, MachineManager.GlobalManager.QueryStatus("6-2-3"));

            Assert.InRange(watch.ElapsedMilliseconds, 400, 3000);
            Assert.Contains(machineErrors, e => e.StartsWith(CommonResources.ATRMessage.Problem_sending_packet_to_AMS_Toolbox)
                && e.Contains(CommonResources.ATRMessage.Problem_reading_from_port));
        }
    }
}
