/*
 * Checks wire decoding and per-reader settings lookup without any network. Header and TagRecord
 * write byte arrays with ByteBuffer in the order the decoders read them, and the tests assert the
 * parsed fields. The settings test drives ZMQWorker.getSettings through the no-file, default.json
 * and own-file cases in a temporary folder.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using Xunit;

namespace BriraDex.Tests
{
    public class WireAndSettingsTests : IDisposable
    {
        readonly string settingsDir = Path.Combine(Path.GetTempPath(), "briradex-settings-" + Guid.NewGuid().ToString("N"));

        static WireAndSettingsTests()
        {
            NLog.LogManager.Configuration = new NLog.Config.LoggingConfiguration();
        }

        public void Dispose()
        {
            if (Directory.Exists(settingsDir))
                Directory.Delete(settingsDir, true);
        }

        /// <summary>
        /// The record size goes into the first int shifted left by 15 bits, followed by a zero
        /// short and the hardware address as low then high int.
        /// </summary>
        static TalvemexWireHeader Header(int recordSize, long hwaddr)
        {
            var bytes = new byte[TalvemexWireHeader.HEADER_SIZE];
            ByteBuffer.allocate(bytes.Length).putInt(recordSize << 15).putShort(0)
                .putInt((int)hwaddr).putInt((int)(hwaddr >> 32)).position(0).get(bytes, 0, bytes.Length);
            return new TalvemexWireHeader(bytes);
        }

        /// <summary>
        /// Field order: zero short, FILETIME low and high, ms counter 1234, RSSI -655, zero
        /// padding, the bytes 3, 17, 9, 140, the EPC length, then MAX_EPC_DATA_LEN bytes of 0xA0 +
        /// i. The multiplexer index byte is written only when the record reaches past its offset.
        /// </summary>
        static byte[] TagRecord(int size, int epcLength, byte muxIndex)
        {
            var record = new byte[size];
            long filetime = new DateTime(2026, 1, 2, 3, 4, 5, 600, DateTimeKind.Utc).ToFileTimeUtc();
            var buffer = ByteBuffer.allocate(size);
            buffer.putShort(0).putInt((int)filetime).putInt((int)(filetime >> 32)).putInt(1234)
                .putShort(-655).putShort(0).putShort(0).putInt(0).putShort(0)
                .put(3).put(17).put(9).put(140).put((byte)epcLength);
            for (int i = 0; i < TalvemexWireTag.MAX_EPC_DATA_LEN; i++)
                buffer.put((byte)(0xA0 + i));
            if (size > TalvemexWireTag.MULTIPLEXER_INDEX_OFFSET)
                buffer.position(TalvemexWireTag.MULTIPLEXER_INDEX_OFFSET).put(muxIndex);
            buffer.position(0).get(record, 0, size);
            return record;
        }

        [Fact]
        public void TagRecordsDecodeLittleEndianAndOnlyFullSizeRecordsCarryAMultiplexerIndex()
        {
            var header = Header(0, 0x0000A1B2C3D4E5F6);
            Assert.Equal(106, header.getPacketSize(7));
            Assert.Equal("f6e5d4c3b2a1", header.HwaddrAsString);

            // The 107-byte record carries the index; the 106-byte one does not and reports -1.
            var full = new TalvemexWireTag(TagRecord(107, 4, 2), 0, 107);
            var old = new TalvemexWireTag(TagRecord(106, 40, 2), 0, 106);

            Assert.Equal(new DateTimeOffset(2026, 1, 2, 3, 4, 5, 600, TimeSpan.Zero).ToUnixTimeMilliseconds(), full.getTimeStamp());
            Assert.Equal(1234, full.getMsCtr);
            Assert.Equal(-655, full.getRssi);
            Assert.Equal(17, full.getRxSwitchState);
            Assert.Equal(140, full.getMultiplexerState);
            // Length 4 takes the first four EPC bytes as lowercase hex.
            Assert.Equal("a0a1a2a3", full.getEPC);
            Assert.Equal(2, full.getMultiplexerIndex);
            Assert.Equal(-1, old.getMultiplexerIndex);
            // A length of 40 still gives 64 hex characters, that is 32 bytes.
            Assert.Equal(64, old.getEPC.Length);
        }

        [Fact]
        public void ReaderSettingsComeFromItsOwnFileThenDefaultJsonElseDefaultsAreWrittenForIt()
        {
            var settings = new BriraDexSettings { settings_path = settingsDir, DefaultSettings = InventorySettings.GetDefaultSettingsTestValues() };
            var worker = new ZMQWorker("tcp://127.0.0.1:1", "tcp://127.0.0.1:1", "tcp://0.0.0.0:5", null, settings);
            var header = Header(107, 77);
            try
            {
                // The first call for reader 77 finds neither 77.json nor default.json, so it
                // returns null and writes defaults; the second call reads those back.
                Assert.Null(worker.getSettings(header));
                var written = worker.getSettings(header);
                Assert.Equal(10001, written.inventory_period);

                // With 77.json gone, default.json is used; once 77.json exists again it is
                // preferred over the default.
                File.Delete(Path.Combine(settingsDir, "77.json"));
                Save("default", InventorySettings.GetDefaultSettingsMiniArialValues());
                Assert.Equal(3, worker.getSettings(header).min_q);

                Save("77", InventorySettings.GetDefaultSettingsToolChest());
                Assert.Equal(4, worker.getSettings(header).multiplexer_states.Length);
            }
            finally
            {
                worker.close();
            }
        }

        void Save(string name, InventorySettings inventory)
        {
            using (var file = File.Create(Path.Combine(settingsDir, name + ".json")))
                new DataContractJsonSerializer(typeof(InventorySettings)).WriteObject(file, inventory);
        }
    }
}
