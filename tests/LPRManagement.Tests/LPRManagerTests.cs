/*
 * Drives the process-wide LPRManager engine end to end through the in-memory TestProvider and
 * TestReader. EngineFixture is shared by the "engine" collection, so it runs once. It registers
 * one reader id and that reader's stored settings before LPRManager.Global.Initialize, and the
 * engine then builds a TestReader from those settings. Tests raise sightings and directions on
 * that reader by hand and check what the engine passes back in TestProvider's static History,
 * Directions and Saves lists. Those effects show up after a delay, so each check waits first. Each
 * test uses its own tag numbers because all tests share the one engine and the one set of lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LPRManagement;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace LPRManagement.Tests
{
    /// <summary>
    /// Starts the one engine of the process with the TestProvider plug-in and one configured
    /// reader at 127.0.0.1.
    /// </summary>
    public class EngineFixture
    {
        /// <summary>
        /// This is both the reader id the provider returns and the key of its entry in Stored; the
        /// engine saves the same value as the reader's IpAddress.
        /// </summary>
        public const string ReaderIp = "127.0.0.1";
        public TestReader Reader;

        public EngineFixture()
        {
            // The id and settings must be in place before Initialize, which reads them through the
            // provider.
            TestProvider.ReaderIds.Add(ReaderIp);
            TestProvider.Stored[ReaderIp] = new Dictionary<string, object>
            {
                { "ReaderType", typeof(TestReader).AssemblyQualifiedName },
                { "ReaderName", "Dock" },
                { "ReaderPort", 5084 },
                { "TransmitPower1", 50 },
                { "TransmitPower2", 100 },
                { "ReaderMode", 2 },
                { "RecordPerAntenna", true },
                { "RecordingInterval", 300 },
                { "RevisionInterval", 60 },
                { "AlarmDuration", 20 },
                { "AlarmGPOPort", 2 },
                { "CalculateTagDirection", true },
                { "Direction1Name", "In" },
            };
            LPRManager.Global.Initialize();
            // The lookup throws KeyNotFoundException if the engine created no reader whose
            // IpAddress was set to ReaderIp.
            Reader = TestReader.ByIp[ReaderIp];
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls every 20 ms until a 5 s deadline; the final assert fails the test if the
            // condition never held.
            var until = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < until)
                Thread.Sleep(20);
            Assert.True(condition());
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<EngineFixture> { }

    [Collection("engine")]
    public class LPRManagerTests
    {
        readonly EngineFixture _engine;
        /// <summary>
        /// A fixed time gives the sightings below exact offsets from one another.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 1, 5, 12, 0, 0);

        public LPRManagerTests(EngineFixture engine)
        {
            _engine = engine;
        }

        [Fact]
        public void Reader_is_built_from_the_provider_settings_and_harvests()
        {
            var reader = _engine.Reader;
            Assert.Equal("Dock", reader.ReaderName);
            Assert.Equal(5084, reader.Port);
            // percent of the largest power index the reader offers (3000)
            Assert.Equal(1500, reader.AntennaPowers[1]);
            // TransmitPower2 = 100 maps to all of 3000, just as TransmitPower1 = 50 mapped to
            // 1500.
            Assert.Equal(3000, reader.AntennaPowers[2]);
            Assert.Equal(2, reader.Mode);
            Assert.True(reader.CalculateTagDirection);
            Assert.Equal("In", reader.Direction1Name);
            // Harvesting becomes true only once the engine calls StartHarvesting on the reader, so
            // the test waits for it.
            EngineFixture.WaitFor(() => reader.Harvesting);
            Assert.True(LPRManager.Global.IsReaderOk(EngineFixture.ReaderIp));
            // the reader's empty IpAddress setting was filled in and saved under its key
            lock (TestProvider.Saves)
                Assert.Contains(TestProvider.Saves, s => s.Item1 == EngineFixture.ReaderIp && (string)s.Item2["IpAddress"] == EngineFixture.ReaderIp);
            // Health reports arrive on the engine's own schedule, so the test waits for at least
            // one.
            EngineFixture.WaitFor(() => TestProvider.HealthReports > 0);
        }

        [Fact]
        public void Sightings_are_inserted_revised_or_ignored_per_reader_and_antenna()
        {
            // With RevisionInterval 60, RecordingInterval 300 and RecordPerAntenna on: +30 s is
            // under 60 and records nothing; +90 s falls between 60 and 300 and revises; antenna 2
            // gets its own insert; +500 s is past 300 whether measured from FirstSeen (0) or
            // LastSeen (+90), so it inserts again.
            var reader = _engine.Reader;
            const string tag = "E2000001";
            // Each sighting waits for the one before to be recorded, as a reader's seconds apart would.
            reader.See(tag, 1, T0);                     // new: insert
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 1);
            // No wait follows this sighting because it records nothing; the wait after the next
            // sighting covers both.
            reader.See(tag, 1, T0.AddSeconds(30));      // within the revision interval: nothing
            reader.See(tag, 1, T0.AddSeconds(90));      // between revision and recording interval: revise
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 2);
            reader.See(tag, 2, T0.AddSeconds(100));     // other antenna: insert of its own
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 3);
            reader.See(tag, 1, T0.AddSeconds(500));     // past the recording interval: insert
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 4);
            // The extra pause lets any unexpected record arrive before the exact sequence is
            // asserted.
            Thread.Sleep(100);

            var history = TestProvider.HistoryOf(tag);
            Assert.Equal(new[] { "Insert", "Revise", "Insert", "Insert" }, history.Select(h => h.Item1));
            Assert.Equal(new[] { 1, 1, 2, 1 }, history.Select(h => h.Item2.AntennaNumber));
            // The revision moves LastSeen to +90 s and keeps FirstSeen at T0.
            Assert.Equal(T0.AddSeconds(90), history[1].Item2.LastSeen);
            Assert.Equal(T0, history[1].Item2.FirstSeen);
            Assert.Equal(T0.AddSeconds(500), history[3].Item2.FirstSeen);
            Assert.All(history, h => Assert.Equal("Dock", h.Item2.ReaderName));

            // every recorded sighting pulses the alarm output (port 2) on and off
            EngineFixture.WaitFor(() => { lock (reader.GpoWrites) return reader.GpoWrites.Count(w => w.Item1 == 2 && !w.Item2) >= 4; });
        }

        [Fact]
        public void Untracked_tags_and_sightings_without_a_history_number_are_not_recorded_again()
        {
            var reader = _engine.Reader;
            const string tag = "NOHIST01";
            // HandleTag returns false for EPCs that start with FF, so this sighting is never
            // recorded, as the last assert checks.
            reader.See("FF000001", 1, T0);              // the provider does not track it
            reader.See(tag, 1, T0);                     // insert, but no history number comes back
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 1);
            // The insert for a NOHIST tag gets no history number, so the revision at +90 s and the
            // forward insert at +500 s are both withheld.
            reader.See(tag, 1, T0.AddSeconds(90));      // revise must wait for the history number
            reader.See(tag, 1, T0.AddSeconds(500));     // so must a forward insert
            // Only this sighting, 400 s before the record, is inserted, which leaves exactly two
            // inserts.
            reader.See(tag, 1, T0.AddSeconds(-400));    // a sighting well before the record inserts anyway
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count >= 2);
            Thread.Sleep(100);

            var history = TestProvider.HistoryOf(tag);
            Assert.Equal(new[] { "Insert", "Insert" }, history.Select(h => h.Item1));
            Assert.Equal(T0.AddSeconds(-400), history[1].Item2.FirstSeen);
            Assert.Empty(TestProvider.HistoryOf("FF000001"));
        }

        [Fact]
        public void Direction_goes_to_the_history_of_the_sighting()
        {
            var reader = _engine.Reader;
            const string tag = "E2000DIR";
            // The first sighting records a history entry that the direction event can be matched
            // to.
            reader.See(tag, 3, T0);
            EngineFixture.WaitFor(() => TestProvider.HistoryOf(tag).Count == 1);

            // The EPC is sent in lower case and still matches the upper-case sighting; the unseen
            // tag has no history, so no direction is recorded for it.
            reader.ReportDirection(new RFIDTagDirection { EPC = tag.ToLower(), ReaderID = "Dock", LastAntenna = 3, Location = 1 });
            reader.ReportDirection(new RFIDTagDirection { EPC = "E2000UNSEEN", ReaderID = "Dock", LastAntenna = 3, Location = 1 });

            lock (TestProvider.Directions)
            {
                var seen = TestProvider.Directions.Where(d => d.Item1.EPC.StartsWith("e2000dir") || d.Item1.EPC == "E2000UNSEEN").ToList();
                Assert.Single(seen);
                // History numbers start at 101 (_historyNo begins at 100), so a value above 100
                // shows that a real number from the sighting's history was passed on.
                Assert.True(seen[0].Item2 > 100);
            }
        }

        [Fact]
        public void Rogue_readers_are_recorded_only_when_the_provider_calls_them_active()
        {
            // a reader configured (its address saved) but not in this host's reader list
            TestProvider.Stored["127.0.0.8"] = new Dictionary<string, object> { { "IpAddress", "127.0.0.8" } };
            // Setting IpAddress registers each reader in ByIp; neither reader is in ReaderIds, and
            // both are reported through RogueReport directly.
            var active = new TestReader { IpAddress = "127.0.0.8" };
            var inactive = new TestReader { IpAddress = "127.0.0.9" };
            RogueTagReader.RogueReport(inactive, new List<RFIDTagInfo> { new RFIDTagInfo("E200R009") { LastAntenna = 1, LastSeen = T0 } });
            RogueTagReader.RogueReport(active, new List<RFIDTagInfo> { new RFIDTagInfo("E200R008") { LastAntenna = 1, LastSeen = T0 } });

            EngineFixture.WaitFor(() => TestProvider.HistoryOf("E200R008").Count == 1);
            Thread.Sleep(100);
            Assert.Equal("127.0.0.8", TestProvider.HistoryOf("E200R008")[0].Item2.ReaderName);
            Assert.Empty(TestProvider.HistoryOf("E200R009"));
        }
    }
}
