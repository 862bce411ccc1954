/*
 * Builds one shared SQLite suite database with device routing rows, reader settings and RFID tags,
 * starts the process-wide LPR engine on it, and checks what the engine does with that data.
 * EngineFixture seeds every row before calling Initialize and subscribes to TagCheckedIn before
 * starting, so no check-in is lost. It then waits for the first health report. The tests feed
 * sightings through the TestReader the engine created, or through RogueTagReader. They then poll
 * the CheckedIn list or query the tables, because the engine reports on its own threads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using LPRManagement;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Data;
using Xunit;

namespace PrireZaLPR.Tests
{
    /// <summary>
    /// A suite database with this host's readers and tags, and the one engine of the process
    /// started on it with the provider it loads (PrireZaLPR.dll).
    /// </summary>
    public class EngineFixture
    {
        /// <summary>
        /// The reader expected to run: its routing row is active (NULL inactive flag), on this host
        /// and of type 3, and it has a ReaderType setting.
        /// </summary>
        public const string ReaderIp = "127.0.0.1";
        /// <summary>
        /// Taken from the engine, so the routing rows match the host it reads for.
        /// </summary>
        public static readonly string Host = LPRManager.HostName;
        /// <summary>
        /// Set once the engine has created the plug-in for ReaderIp. TestReader registers itself in
        /// ByIp when its IpAddress is set.
        /// </summary>
        public TestReader Reader;
        /// <summary>
        /// Filled from engine threads, so every access locks the list itself.
        /// </summary>
        public readonly List<TagSeenInstance> CheckedIn = new List<TagSeenInstance>();

        public EngineFixture()
        {
            // Must come first: Create also hooks Cfg so the engine's Base and CNS keys resolve to
            // the new file.
            TestDatabase.Create();
            // A null inactive flag is stored as SQL NULL, and the row counts as active.
            Routing(ReaderIp, Host, null, 3);
            Routing("127.0.0.2", Host, 1, 3);          // inactive
            Routing("127.0.0.3", "OTHERHOST", 0, 3);   // another host's
            Routing("127.0.0.4", Host, 0, 5);          // not a TCP/IP reader
            Routing("127.0.0.8", Host, 0, 3);          // active, but no reader type: never runs
            Setting(ReaderIp, "ReaderType", typeof(TestReader).AssemblyQualifiedName, null);
            Setting("127.0.0.2", "ReaderType", typeof(TestReader).AssemblyQualifiedName, null);
            Setting(ReaderIp, "ReaderName", "Dock", null);
            // Numbers go in the Int column and text in String; the other column stays NULL.
            Setting(ReaderIp, "ReaderPort", null, 5084);
            Setting(ReaderIp, "RecordPerAntenna", null, 1);
            Setting(ReaderIp, "Antenna1Name", "Gate", null);
            Setting(ReaderIp, "RecordEmployee", null, 1);
            Setting(ReaderIp, "RecordAllTagTypes", null, 2);   // only 1 reads as true
            // SER1 to SER4 get serials S-SER1 to S-SER4. EMP1 has only an employee, and ITEM1 has
            // neither.
            foreach (var tag in new[] { "SER1", "SER2", "SER3", "SER4" })
                Tag(tag, "S-" + tag, null);
            Tag("EMP1", null, "E1");
            Tag("ITEM1", null, null);

            // Hooked before Initialize so sightings from the first moment are caught. Each event
            // argument is wrapped in a new TagSeenInstance.
            LPRManager.Global.TagCheckedIn += i => { lock (CheckedIn) CheckedIn.Add(new TagSeenInstance(i)); };
            // Starts the engine once; the collection fixture makes every class in the engine
            // collection share it and its state.
            LPRManager.Global.Initialize();
            // The dictionary indexer throws if the engine made no reader for ReaderIp.
            Reader = TestReader.ByIp[ReaderIp];
            // the first health report runs at start
            WaitFor(() => TestDatabase.Scalar("SELECT Status FROM DeviceStatus WHERE HostName = @p0", Host) != null);
        }

        /// <summary>
        /// Writes HostPortNumber 0 for every row.
        /// </summary>
        public static void Routing(string id, string host, int? inactive, int type)
        {
            TestDatabase.Scalar("INSERT INTO DeviceRouting (DeviceID, HostID, DeviceInactive, HostPortNumber, DeviceType) VALUES (@p0, @p1, @p2, 0, @p3)",
                id, host, (object)inactive ?? DBNull.Value, type);
        }

        public static void Setting(string id, string key, string text, int? number)
        {
            TestDatabase.Scalar("INSERT INTO DeviceSettings (DeviceID, KeyName, String, Int) VALUES (@p0, @p1, @p2, @p3)",
                id, key, (object)text ?? DBNull.Value, (object)number ?? DBNull.Value);
        }

        /// <summary>
        /// The serial or employee stored here decides how the engine treats a sighting of the tag.
        /// </summary>
        public static void Tag(string rfid, string serial, string employee)
        {
            TestDatabase.Scalar("INSERT INTO RFID (RFID, SerialID, EmployeeID) VALUES (@p0, @p1, @p2)",
                rfid, (object)serial ?? DBNull.Value, (object)employee ?? DBNull.Value);
        }

        /// <summary>
        /// Matches on tag number only, at any antenna or time.
        /// </summary>
        public bool WasCheckedIn(string tag)
        {
            lock (CheckedIn) return CheckedIn.Any(i => i.TagNumber == tag);
        }

        /// <summary>
        /// Polls every 25 ms for up to 10 seconds, then asserts once more, so a timeout fails the
        /// test instead of hanging.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
                Thread.Sleep(25);
            Assert.True(condition());
        }
    }

    /// <summary>
    /// xUnit creates one EngineFixture for all classes marked Collection("engine").
    /// </summary>
    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<EngineFixture> { }

    [Collection("engine")]
    public class CribMasterLPRProviderTests
    {
        readonly EngineFixture _engine;
        /// <summary>
        /// Fixed base time for sightings; later ones are offset from it in seconds.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 1, 5, 12, 0, 0);

        public CribMasterLPRProviderTests(EngineFixture engine)
        {
            _engine = engine;
        }

        [Fact]
        public void Engine_runs_the_active_TcpIp_readers_of_this_host_with_their_stored_settings()
        {
            // Name and port come from the DeviceSettings rows seeded for ReaderIp.
            Assert.Equal("Dock", _engine.Reader.ReaderName);
            Assert.Equal(5084, _engine.Reader.Port);
            // Inactive flag, other host, type 5 and missing ReaderType each keep a reader from
            // being created.
            lock (TestReader.ByIp)
                Assert.DoesNotContain(TestReader.ByIp.Keys, ip => ip == "127.0.0.2" || ip == "127.0.0.3" || ip == "127.0.0.4" || ip == "127.0.0.8");
            var settings = LPRManager.Global.ReaderSettings["Dock"];
            Assert.True(settings.RecordPerAntenna);
            Assert.True(settings.RecordEmployee);
            Assert.False(settings.RecordAllTagTypes);
            Assert.Equal("Gate", settings.Antenna1Name);
            // Nothing was seeded for RecordingInterval, yet it reads 300.
            Assert.Equal(300, settings.RecordingInterval);     // no row: the default
        }

        [Fact]
        public void Health_report_marks_each_reader_and_the_host()
        {
            // 1 for the running reader, 0 for the active one that never ran, and no status for the
            // inactive one.
            Assert.Equal(1L, TestDatabase.Scalar("SELECT Status FROM DeviceRouting WHERE DeviceID = @p0", EngineFixture.ReaderIp));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT Status FROM DeviceRouting WHERE DeviceID = '127.0.0.8'"));
            Assert.Null(TestDatabase.Scalar("SELECT Status FROM DeviceRouting WHERE DeviceID = '127.0.0.2'"));
            // Exactly one LPR status row for the host.
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM DeviceStatus WHERE HostName = @p0 AND DeviceType = 'LPR'", EngineFixture.Host));
            // one of the two active readers is not OK
            Assert.Equal(1L, TestDatabase.Scalar("SELECT Status FROM DeviceStatus WHERE HostName = @p0", EngineFixture.Host));
            // The report also stamps LastCheckIn.
            Assert.NotNull(TestDatabase.Scalar("SELECT LastCheckIn FROM DeviceStatus WHERE HostName = @p0", EngineFixture.Host));
        }

        [Fact]
        public void Tags_count_by_serial_or_employee_and_an_untracked_answer_is_kept()
        {
            var reader = _engine.Reader;
            reader.See("ITEM1", 1, T0);    // neither serial nor employee, and RecordAllTagTypes reads false
            reader.See("NEW1", 1, T0);     // unknown
            reader.See("EMP1", 1, T0);     // employee tag, RecordEmployee on
            reader.See("SER1", 1, T0);
            // Waits only for the tracked tags; NEW1 and ITEM1 are checked for absence at the end.
            EngineFixture.WaitFor(() => _engine.WasCheckedIn("SER1") && _engine.WasCheckedIn("EMP1"));

            // registered now, but the cached "not tracked" stands until the flush
            EngineFixture.Tag("NEW1", "S-NEW1", null);
            // 600 s on, well past the 300 s recording interval, so the time since the first
            // sighting does not hold this one back.
            reader.See("NEW1", 1, T0.AddSeconds(600));
            reader.See("SER1", 2, T0.AddSeconds(600));
            // SER1 on antenna 2 shows the second batch was handled, so NEW1's absence afterwards
            // is meaningful.
            EngineFixture.WaitFor(() => { lock (_engine.CheckedIn) return _engine.CheckedIn.Any(i => i.TagNumber == "SER1" && i.AntennaNumber == 2); });
            Assert.False(_engine.WasCheckedIn("NEW1"));
            Assert.False(_engine.WasCheckedIn("ITEM1"));
        }

        [Fact]
        public void Rogue_reader_tags_count_unless_its_routing_row_is_inactive()
        {
            // Creating these readers registers them in ByIp, outside the engine.
            var inactive = new TestReader { IpAddress = "127.0.0.2", ReaderName = "Rogue2" };
            var unknown = new TestReader { IpAddress = "127.0.0.7", ReaderName = "Rogue7" };
            RogueTagReader.RogueReport(inactive, new List<RFIDTagInfo> { new RFIDTagInfo("SER3") { LastAntenna = 1, LastSeen = T0 } });
            RogueTagReader.RogueReport(unknown, new List<RFIDTagInfo> { new RFIDTagInfo("SER4") { LastAntenna = 1, LastSeen = T0 } });
            EngineFixture.WaitFor(() => _engine.WasCheckedIn("SER4"));
            // Checked only after SER4 arrived through the same path.
            Assert.False(_engine.WasCheckedIn("SER3"));
        }

        [Fact]
        public void Saved_service_reader_list_adds_routing_rows_under_this_host()
        {
            // The reader list read here comes from this host's routing rows.
            var options = GeneralOptions.GetServiceOptions(EngineFixture.Host);
            Assert.Contains(EngineFixture.ReaderIp, options.ReaderIps.Cast<string>());
            // Replaces the list with one new address; ReaderIp is not in it.
            options.ReaderIps = new StringCollection { "127.0.0.6" };
            options.CheckInInterval = 7;
            // Saving writes the host's own routing row, a row for each listed reader and
            // CheckInInterval under the host's ID.
            options.Save();

            // the host routes to itself as the application server; the new address is a TCP/IP reader
            Assert.Equal(4L, TestDatabase.Scalar("SELECT DeviceType FROM DeviceRouting WHERE DeviceID = @p0 AND HostID = @p0", EngineFixture.Host));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT DeviceType FROM DeviceRouting WHERE DeviceID = '127.0.0.6' AND HostID = @p0", EngineFixture.Host));
            Assert.Equal(7L, TestDatabase.Scalar("SELECT Int FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'CheckInInterval'", EngineFixture.Host));
            // a dropped address keeps its row
            var reread = GeneralOptions.GetServiceOptions(EngineFixture.Host);
            Assert.Equal(new[] { EngineFixture.ReaderIp, "127.0.0.6", "127.0.0.8" }, reread.ReaderIps.Cast<string>().OrderBy(i => i));
            Assert.Equal(7, reread.CheckInInterval);
        }
    }
}
