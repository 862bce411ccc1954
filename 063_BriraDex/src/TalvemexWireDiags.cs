/*
 * Decodes a diagnostics counter record from a byte buffer into a timestamp, a millisecond counter
 * and six 32-bit counts (querys, rn16rcv, rn16to, epcto, good_reads, crc_failures), all exposed
 * through getters. Both constructors read the same layout after a leading 16-bit value; one reads
 * from the start of the buffer and the other from start_index.
 */
using System;

namespace BriraDex
{
    public class TalvemexWireDiags
    {

        private long timestamp;
        private long ms_ctr;
        private long querys;
        private long rn16rcv;
        private long rn16to;
        private long epcto;
        private long good_reads;
        private long crc_failures;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public long getMsCtr()
        {
            return ms_ctr;
        }

        public long getQuerys()
        {
            return querys;
        }

        public long getRn16Rcv()
        {
            return rn16rcv;
        }

        public long getRn16To()
        {
            return rn16to;
        }

        public long getEpcTo()
        {
            return epcto;
        }

        public long getGoodReads()
        {
            return good_reads;
        }

        public long getCrcFailures()
        {
            return crc_failures;
        }

        public TalvemexWireDiags(byte[] data)
        {
            DataUnpacker dup = new DataUnpacker(data);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            //Combining the two halves into a Windows FILETIME        
            timestamp = wince_ts_high << 32 | wince_ts_low;
            //Convert to milliseconds         
            timestamp = timestamp / 10000;
            // Subtracting 11644473600000 ms, the gap between the 1601 FILETIME epoch and 1970,
            // gives Unix milliseconds; for example, a FILETIME of 116444736010000000 gives 1000.
            timestamp -= 11644473600000L;

            // The counters follow the timestamp in a fixed order, so reordering these reads would
            // misassign every later counter.
            ms_ctr = dup.readUint32();
            querys = dup.readUint32();
            rn16rcv = dup.readUint32();
            rn16to = dup.readUint32();
            epcto = dup.readUint32();
            good_reads = dup.readUint32();
            crc_failures = dup.readUint32();
        }

        public TalvemexWireDiags(byte[] data, int start_index)
        {
            DataUnpacker dup = new DataUnpacker(data, start_index);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            // Converts via Utils.wince_to_unix_timestamp rather than the inline arithmetic in the
            // first constructor.
            timestamp = Utils.wince_to_unix_timestamp(wince_ts_high, wince_ts_low);
            ms_ctr = dup.readUint32();
            querys = dup.readUint32();
            rn16rcv = dup.readUint32();
            rn16to = dup.readUint32();
            epcto = dup.readUint32();
            good_reads = dup.readUint32();
            crc_failures = dup.readUint32();
        }
    }
}
