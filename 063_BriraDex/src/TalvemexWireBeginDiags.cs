/*
 * Decodes a begin-diagnostics record from a byte buffer into a timestamp, a millisecond counter, a
 * parameter word, eight phase values and two 8-bit switch states. Both constructors read the same
 * fields in the same order; one starts at the beginning of the buffer and the other at
 * start_index.
 */
using System;

namespace BriraDex
{
    public class TalvemexWireBeginDiags
    {
        private long timestamp;
        private long ms_ctr;
        private long sing_params;
        private short[] phase;
        private short switch_state;
        private short rx_switch_state;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public long getMsCtr()
        {
            return ms_ctr;
        }

        public long getSingParams()
        {
            return sing_params;
        }

        public short getSwitchState()
        {
            return switch_state;
        }

        public short getRxSwitchState()
        {
            return rx_switch_state;
        }

        public short[] getPhase()
        {
            return phase;
        }

        public TalvemexWireBeginDiags(byte[] data)
        {
            DataUnpacker dup = new DataUnpacker(data);
            // Skips a leading 16-bit value before reading the two timestamp halves, low half
            // first.
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            //Combining the two halves into a Windows FILETIME        
            timestamp = wince_ts_high << 32 | wince_ts_low;
            //Convert to milliseconds         
            timestamp = timestamp / 10000;
            // The FILETIME counts 100 ns units from 1601. Dividing by 10000 gives milliseconds,
            // and 11644473600000 ms is the span from 1601 to 1970, which leaves Unix milliseconds;
            // for example, 116444736000000000 becomes 0.
            timestamp -= 11644473600000L;
            
            ms_ctr = dup.readUint32();
            sing_params = dup.readUint32();
            phase = dup.readShorts(8);
            switch_state = dup.readUint8();
            rx_switch_state = dup.readUint8();
        }

        public TalvemexWireBeginDiags(byte[] data, int start_index)
        {
            // Decoding starts at start_index, so a record embedded in a larger buffer can be
            // parsed in place.
            DataUnpacker dup = new DataUnpacker(data, start_index);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            // Converts via Utils.wince_to_unix_timestamp rather than the inline arithmetic in the
            // first constructor.
            timestamp = Utils.wince_to_unix_timestamp(wince_ts_high, wince_ts_low);
            ms_ctr = dup.readUint32();
            sing_params = dup.readUint32();
            phase = dup.readShorts(8);
            switch_state = dup.readUint8();
            rx_switch_state = dup.readUint8();
        }
    }
}
