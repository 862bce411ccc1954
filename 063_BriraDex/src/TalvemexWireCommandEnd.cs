/*
 * Decodes a command-end record from a byte buffer into a Unix timestamp, a millisecond counter and
 * a status word, all read after a leading 16-bit value.
 */
namespace BriraDex
{
    public class TalvemexWireCommandEnd
    {
        private long timestamp;
        private long ms_ctr;
        private long status;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public long getMsCtr()
        {
            return ms_ctr;
        }

        public long getStatus()
        {
            return status;
        }

        public TalvemexWireCommandEnd(byte[] data)
        {
            DataUnpacker dup = new DataUnpacker(data);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(wince_ts_high, wince_ts_low);
            ms_ctr = dup.readUint32();
            status = dup.readUint32();
        }

        /// <summary>
        /// Same layout as the first constructor, but decoding begins at start_index, which lets a
        /// caller parse a record embedded in a larger buffer.
        /// </summary>
        public TalvemexWireCommandEnd(byte[] data, int start_index)
        {
            DataUnpacker dup = new DataUnpacker(data, start_index);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(wince_ts_high, wince_ts_low);
            ms_ctr = dup.readUint32();
            status = dup.readUint32();
        }
    }
}
