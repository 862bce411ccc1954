/*
 * Decodes fixed-layout binary reader records through DataUnpacker. Each constructor skips a
 * leading 16-bit field, reads a 64-bit timestamp as a low then a high 32-bit word and converts it,
 * then reads type-specific fields. The read order must match the byte layout exactly, because
 * every read advances the unpacker. The getters only return the stored values.
 */
using System;
using System.Text;

namespace BriraDex
{    
    public class TalvemexWireAsset
    {
        /// <summary>
        /// Number of 16-bit EPC entries every asset record reads, and the cap applied when
        /// formatting.
        /// </summary>
        private const int MAX_EPC_DATA_LEN = 64;

        /// time stamp of the tag read - READ ONLY
        private long timestamp;
        /// the type of TAG0 or TAG1, TAG transmit start, receive start or cable-tesr for future use        
        private long event_type;
        /// length of epc in bytes as reported by the tag
        private int epcLength;
        /// actual bytes of the epc
        private short[] epc_data;

        //// all the getters      

        /// <summary>
        /// time stamp when tag was read by reader
        /// </summary>
        /// <returns>time stamp</returns>
        public long getTimeStamp()
        {
            return timestamp;
        }

        /// <summary>
        /// get the event such as TAG0, TAG transmit, receiver, cables etc
        /// </summary>
        /// <returns>event identifier</returns>
        public long getEventType()
        {
            return event_type;
        }

        /// <summary>
        /// OBSOLETE - USE BYTE[]
        /// reads the epc and converts it to hexadecimal as a string
        /// </summary>
        /// <returns>epc converted to human-readable string</returns>
        public virtual string getEPC
        {
            get
            {
                // Formats the first epcLength entries, capped at 64 with a console warning, each
                // with {0:x2}. Values above 0xFF print more than two digits, and a negative short
                // prints as four digits, so -1 gives "ffff".
                StringBuilder epcBuilder = new StringBuilder();
                long epcLen = this.epcLength;
                if (epcLen > MAX_EPC_DATA_LEN)
                {
                    Console.Write("Warning: epc length exceeds data allocation length\n");
                    epcLen = MAX_EPC_DATA_LEN;
                }
                for (int i = 0; i < (int)epcLen; i++)
                {
                    epcBuilder.Append(string.Format("{0:x2}", this.epc_data[i]));
                }
                return epcBuilder.ToString();
            }
        }

        /// <summary>
        /// Reads MAX_EPC_DATA_LEN shorts whatever epcLength says; epcLength only limits how many
        /// getEPC formats.
        /// </summary>
        public TalvemexWireAsset(
    byte[] data)
        {
            DataUnpacker unpacker = new DataUnpacker(data);
            unpacker.readUint16();
            long low_dword = (unpacker.readUint32());
            long hi_dword = (unpacker.readUint32());
            timestamp = Utils.wince_to_unix_timestamp((long)hi_dword, (long)low_dword);
            event_type = unpacker.readUint32();
            epcLength = (int)(unpacker.readUint16());
            epc_data = unpacker.readShorts(MAX_EPC_DATA_LEN);
        }
    }

    public class TalvemexWireBeginDiags
    {
        /// time stamp of the tag read - READ ONLY
        private long timestamp;
        private long ms_ctr;
        private long sing_params;
        private short[] phase;
        private short switch_state;
        private short rx_switch_state;


        //// all the getters      

        /// <summary>
        /// time stamp when tag was read by reader
        /// </summary>
        /// <returns>time stamp</returns>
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

        /// <summary>
        /// This overload decodes from the start of data and converts the timestamp inline. The high
        /// word is shifted above the low one (hi 1, lo 0x10 gives 0x100000010), divided by 10000
        /// with truncation, then offset.
        /// </summary>
        public TalvemexWireBeginDiags(
    byte[] data)
        {
            DataUnpacker unpack = new DataUnpacker(data);
            unpack.readUint16();
            long rlow_dword = unpack.readUint32();
            long rhi_dword = unpack.readUint32();
            timestamp = (rhi_dword << 32) | rlow_dword;
            timestamp = timestamp / 10000;
            timestamp = timestamp - 11644473600000L;
            ms_ctr = unpack.readUint32();
            sing_params = unpack.readUint32();
            // Eight phase values, followed by two single-byte switch states widened to short.
            phase = unpack.readShorts(8);
            switch_state = (Int16)unpack.readUint8();
            rx_switch_state = (Int16)unpack.readUint8();
        }

        /// <summary>
        /// Same layout read from start_index, with the conversion done by
        /// Utils.wince_to_unix_timestamp.
        /// </summary>
        public TalvemexWireBeginDiags(
    byte[] data, int start_index)
        {
            DataUnpacker unpack = new DataUnpacker(data, start_index);
            unpack.readUint16();
            long rlow_dword = unpack.readUint32();
            long rhi_dword = unpack.readUint32();
            timestamp = Utils.wince_to_unix_timestamp((long)rhi_dword, (long)rlow_dword);
            ms_ctr = unpack.readUint32();
            sing_params = unpack.readUint32();
            phase = unpack.readShorts(8);
            switch_state = (Int16)unpack.readUint8();
            rx_switch_state = (Int16)unpack.readUint8();
        }

    }

    public class TalvemexWireCommandEnd
    {
        private long timestamp;
        private long ms_ctr;
        private long status;

        private long[] port_status;
        /// <summary>
        /// Stays null for protocol versions below 7, where none of the port fields are read.
        /// </summary>
        private long? reader_status;

        private long[] fwd_power;

        private long[] fwd_rev_ratio;

        /// <summary>
        /// time stamp when tag was read by reader
        /// </summary>
        /// <returns>time stamp</returns>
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

        public long[] getPortStatus()
        {
            return port_status;
        }

        public long? getReaderStatus()
        {
            return reader_status;
        }

        /// <summary>
        /// From protocol version 7 on, the record adds a reader status, a port count and three
        /// blocks of eight 32-bit words. All 24 words are always read to keep the position right,
        /// but only the first clamped-count values of each block are kept.
        /// </summary>
        public TalvemexWireCommandEnd(
            byte[] data,
            int protocol_version)
        {
            DataUnpacker unpack = new DataUnpacker(data);
            unpack.readUint16();
            long low_dword = unpack.readUint32();
            long hi_dword = unpack.readUint32();
            timestamp = Utils.wince_to_unix_timestamp((long)hi_dword, (long)low_dword);
            ms_ctr = unpack.readUint32();
            status = unpack.readUint32();
            if (protocol_version >= 7)
            {
                reader_status = unpack.readUint32();
                long port_count = unpack.readUint32();
                // The count is clamped to 0..8: a count of 3 gives three-entry arrays, and a count
                // of 12 gives eight.
                int val = (int)Math.Max(0L, Math.Min(port_count, 8L));
                port_status = new long[val];
                for (uint i = 0; i < 8; ++i)
                {
                    long datum = unpack.readUint32();
                    if (i < port_status.Length)  
                        port_status[i] = datum;
                }
                fwd_power = new long[val];
                for (uint i = 0; i < 8; ++i)
                {
                    long datum = unpack.readUint32();
                    if (i < fwd_power.Length)  
                        fwd_power[i] = datum;
                }
                fwd_rev_ratio = new long[val];
                for (uint i = 0; i < 8; ++i)
                {
                    long datum = unpack.readUint32();
                    if (i < fwd_rev_ratio.Length) 
                        fwd_rev_ratio[i] = datum;
                }
            }
        }
    }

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


        //// all the getters      

        /// <summary>
        /// time stamp when tag was read by reader
        /// </summary>
        /// <returns>time stamp</returns>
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

        /// <summary>
        /// After the timestamp come seven counters in this fixed order; the timestamp arithmetic
        /// matches the inline one in TalvemexWireBeginDiags.
        /// </summary>
        public TalvemexWireDiags(
    byte[] data)
        {
            DataUnpacker unpack = new DataUnpacker(data);
            unpack.readUint16();
            long low_dword = unpack.readUint32();
            long hi_dword = unpack.readUint32();

            // Same arithmetic as TalvemexWireBeginDiags(byte[]): join the halves, divide by 10000,
            // subtract the fixed offset. The start_index overload uses
            // Utils.wince_to_unix_timestamp instead.
            timestamp = (hi_dword << 32) | low_dword;
            timestamp = timestamp / 10000;
            timestamp = timestamp - 11644473600000L;

            ms_ctr = unpack.readUint32();
            querys = unpack.readUint32();
            rn16rcv = unpack.readUint32();
            rn16to = unpack.readUint32();
            epcto = unpack.readUint32();
            good_reads = unpack.readUint32();
            crc_failures = unpack.readUint32();
        }

        public TalvemexWireDiags(
    byte[] data, int start_index)
        {
            // Reading starts at start_index, so several records can be decoded from one buffer.
            DataUnpacker unpack = new DataUnpacker(data, start_index);
            unpack.readUint16();
            long low_dword = unpack.readUint32();
            long hi_dword = unpack.readUint32();
            timestamp = Utils.wince_to_unix_timestamp((long)hi_dword, (long)low_dword);
            ms_ctr = unpack.readUint32();
            querys = unpack.readUint32();
            rn16rcv = unpack.readUint32();
            rn16to = unpack.readUint32();
            epcto = unpack.readUint32();
            good_reads = unpack.readUint32();
            crc_failures = unpack.readUint32();
        }
    }
}
