/*
 * Tests the Lannetix reader plug-in running its reader server inside the process. Each test gets
 * its own temporary working directory, where the plug-in creates its reader_settings folder. A
 * ReaderStandIn on a background thread connects to the plug-in's server port. The tests check that
 * tags come back with the plug-in's preset power, and that harvesting fails when no reader has
 * been found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using TalvemexReader;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace PelvaBex.Tests
{
    public class LannetixReaderTests : IDisposable
    {
        /// <summary>
        /// The id and EPC differ from those used by the out-of-process server test.
        /// </summary>
        const long ReaderId = 0x0000A1B2C3D4E5F6;
        const string Epc = "300833b2ddd9014000000007";
        // The plug-in runs the reader server with its default reader listener.
        const int ReaderServerPort = 9998;

        /// <summary>
        /// A new GUID gives every test instance its own folder, which is removed in Dispose.
        /// </summary>
        readonly string workDir = Path.Combine(Path.GetTempPath(), "pelvabex-" + Guid.NewGuid().ToString("N"));
        readonly string oldDir = Environment.CurrentDirectory;
        ReaderStandIn reader;

        static LannetixReaderTests()
        {
            // The host's NLog configuration (the kiosk ships one beside its exe).
            NLog.LogManager.Configuration = new NLog.Config.LoggingConfiguration();
        }

        public LannetixReaderTests()
        {
            Directory.CreateDirectory(workDir);
            Environment.CurrentDirectory = workDir;
        }

        public void Dispose()
        {
            // The reader is null in tests that never start one. A failed folder delete is ignored
            // so the current directory is still restored.
            reader?.Stop();
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(workDir, true); } catch (IOException) { }
        }

        static IRFIDTagReader LoadPlugin()
        {
            // Exactly one listed reader may carry this display name; its Value is the type string
            // that GlobalManager instantiates.
            var choice = Assert.Single(Utilities.GetAvailableTagReaders(), c => c.ValueDisplay == "Lannetix RFID Reader");
            return MachineManager.GlobalManager.InstantiateRfidReader((string)choice.Value);
        }

        [Fact]
        public void InProcessServerFindsTheReaderStartsItAndReportsItsTags()
        {
            var tagReader = LoadPlugin();
            var seen = new List<RFIDTagInfo>();
            var gotTag = new ManualResetEventSlim();
            // Tags arrive on another thread, so the list is locked and the event signals the
            // waiting test.
            tagReader.TagListChanged += (r, tags) => { lock (seen) seen.AddRange(tags); gotTag.Set(); };
            reader = new ReaderStandIn("127.0.0.1", ReaderServerPort, ReaderId, new[] { Epc }, 200);
            new Thread(reader.Run) { IsBackground = true }.Start();
            try
            {
                Assert.True(tagReader.Initialize());
                Assert.True(tagReader.ReaderOk);
                Assert.True(Directory.Exists(Path.Combine(workDir, "reader_settings")));

                tagReader.StartHarvesting();

                Assert.True(gotTag.Wait(TimeSpan.FromSeconds(15)));
                RFIDTagInfo tag;
                lock (seen) tag = seen[0];
                Assert.Equal(Epc, tag.TagNumber);
                // The stand-in answers at -800 + power level: the plug-in's preset (125) reached the reader, Rssi -675 is reported in tenths.
                Assert.Equal(-67.5, tag.Antenna1);
                // A single sighting has equal first and last times, and the one-minute check
                // against UtcNow shows those times are UTC.
                Assert.Equal(tag.FirstSeen, tag.LastSeen);
                Assert.True(Math.Abs((DateTime.UtcNow - tag.FirstSeen).TotalMinutes) < 1);
            }
            finally
            {
                tagReader.Dispose();
            }
        }

        [Fact]
        public void HarvestingBeforeAnyReaderReportedFails()
        {
            var tagReader = LoadPlugin();
            // Without Initialize no reader is known, so both harvesting calls throw a plain
            // Exception.
            var error = Assert.Throws<Exception>(() => tagReader.StartHarvesting());
            Assert.Equal("RFID Reader Error: No Reader Found", error.Message);
            Assert.Throws<Exception>(() => tagReader.StopHarvesting());
        }
    }
}
