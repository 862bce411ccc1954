/*
 * Drives the shared engine's TestReader and checks the RFIDLastSeenHistory rows it writes, read
 * back through the CMDATA mapping. It then saves per-reader settings through the provider and
 * inspects DeviceSettings directly. The class joins the engine collection, so it shares the
 * fixture's database and engine with the other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LPRManagement;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data;
using Xunit;

namespace PrireZaLPR.Tests
{
    /// <summary>
    /// History rows (RFIDLastSeenHistory mapped in CMDATA) and per-reader settings saved through
    /// the provider (rows deleted from an editable root list).
    /// </summary>
    [Collection("engine")]
    public class HistoryAndReaderSettingsTests
    {
        readonly EngineFixture _engine;
        static readonly DateTime T0 = new DateTime(2026, 1, 5, 12, 0, 0);

        public HistoryAndReaderSettingsTests(EngineFixture engine)
        {
            _engine = engine;
        }

        [Fact]
        public void Sightings_insert_and_revise_history_rows_and_take_the_direction()
        {
            var reader = _engine.Reader;
            // History rows are keyed by RFIDNo, so it is looked up from the tag seeded in the
            // fixture.
            long rfidNo = (long)TestDatabase.Scalar("SELECT RFIDNo FROM RFID WHERE RFID = 'SER2'");
            reader.See("SER2", 1, T0);
            // One row after the first sighting, with first and last seen both T0.
            EngineFixture.WaitFor(() => History(rfidNo).Count == 1);
            var row = History(rfidNo)[0];
            Assert.Equal("Dock Gate", row.RFIDReaderName);      // antenna 1's name
            Assert.Equal(T0, row.RFIDDateFirstSeen);
            Assert.Equal(T0, row.RFIDDateLastSeen);

            // between the revision and recording intervals: the row's last-seen time moves on once
            // the engine has its number
            EngineFixture.WaitFor(() =>
            {
                // Sent again on each poll; a sighting that arrives before the engine has the row's
                // number does not move the time.
                reader.See("SER2", 1, T0.AddSeconds(90));
                Thread.Sleep(50);
                return History(rfidNo)[0].RFIDDateLastSeen == T0.AddSeconds(90);
            });
            // Still one row: the 90 s repeat revised it and did not insert.
            Assert.Single(History(rfidNo));
            Assert.Equal(T0, History(rfidNo)[0].RFIDDateFirstSeen);

            // Without a DirectionMessage, the Location number becomes the notation; with one, the
            // message replaces it.
            reader.ReportDirection(new RFIDTagDirection { EPC = "SER2", ReaderID = "Dock", LastAntenna = 1, Location = 2 });
            Assert.Equal("2", History(rfidNo)[0].RFIDNotation);
            reader.ReportDirection(new RFIDTagDirection { EPC = "SER2", ReaderID = "Dock", LastAntenna = 1, Location = 1, DirectionMessage = "Out" });
            Assert.Equal("Out", History(rfidNo)[0].RFIDNotation);

            // an antenna with no name is labelled by its number
            reader.See("SER2", 3, T0.AddSeconds(95));
            // A new antenna on the same tag adds a second row.
            EngineFixture.WaitFor(() => History(rfidNo).Count == 2);
            Assert.Equal("Dock 3", History(rfidNo)[1].RFIDReaderName);
        }

        static List<RFIDLastSeenHistory> History(long rfidNo)
        {
            // Ordered by history number, so index 0 is the first row inserted.
            return RFIDLastSeenHistory.GetList("RFIDNo = {0}", "RFIDLastSeenHistoryNo", (int)rfidNo).ToList();
        }

        [Fact]
        public void Saved_reader_settings_keep_only_values_that_differ_from_the_default()
        {
            const string ip = "127.0.0.5";
            var settings = LPRManagement.Properties.Settings.GetReaderSettings(ip);
            settings.ReaderName = "Yard";
            settings.RecordPerAntenna = true;
            settings.RecordingInterval = 300;  // the default
            settings.Save();
            Assert.Equal("Yard", TestDatabase.Scalar("SELECT String FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'ReaderName'", ip));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT Int FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'RecordPerAntenna'", ip));
            // Two rows, ReaderName and RecordPerAntenna. RecordingInterval at its default 300 is
            // not stored.
            Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM DeviceSettings WHERE DeviceID = @p0", ip));

            settings.RecordPerAntenna = false;
            settings.Save();
            // Setting RecordPerAntenna back to false deletes its row; it is not kept with a 0.
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'RecordPerAntenna'", ip));
            var reread = LPRManagement.Properties.Settings.GetReaderSettings(ip);
            Assert.Equal("Yard", reread.ReaderName);
            Assert.False(reread.RecordPerAntenna);
        }
    }
}
