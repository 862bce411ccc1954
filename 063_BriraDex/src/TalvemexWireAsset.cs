/*
 * Decodes an asset event from a raw byte buffer into a timestamp, an event type and the EPC data,
 * and renders the EPC as a hex string.
 */
using System;
using System.Text;

namespace BriraDex
{
    public class TalvemexWireAsset
    {
        private static readonly int MAX_EPC_DATA_LEN = 64;

        private long timestamp;
        private long event_type;
        private int epcLength;
        private short[] epc_data;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public long getEventType()
        {
            return event_type;
        }

        public virtual string getEPC
        {
            get
            {
                StringBuilder buffer = new StringBuilder();
                long epcLen = epcLength;
                // epcLength comes from the buffer and may exceed the 64 stored entries, so it is
                // clamped; for example, an epcLength of 12 yields 24 hex characters.
                if (epcLen > MAX_EPC_DATA_LEN)
                {
                    System.Console.Write("Warning: epc length exceeds data allocation length\n");
                    epcLen = MAX_EPC_DATA_LEN;
                }
                for (int i = 0; i < epcLen; i++)
                {
                    buffer.Append(string.Format("{0:x2}", epc_data[i]));
                }
                return buffer.ToString();
            }
        }

        public TalvemexWireAsset(byte[] data)
        {
            // A leading 16-bit value is read and discarded, and the timestamp arrives as its low
            // 32-bit half followed by its high half.
            DataUnpacker dup = new DataUnpacker(data);
            dup.readUint16();
            long wince_ts_low = dup.readUint32();
            long wince_ts_high = dup.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(wince_ts_high, wince_ts_low);
            event_type = dup.readUint32();
            epcLength = dup.readUint16();
            epc_data = dup.readShorts(MAX_EPC_DATA_LEN);
        }
    }
}
