/*
 * Decodes the fixed 14-byte header of a wire packet and the body of a MAC error record from raw
 * byte arrays. Both types read their fields in sequence through a DataUnpacker, so the order of
 * reads in each constructor must match the byte layout. The header keeps the raw flags word and
 * derives values from it on demand. The low bits are feature flags, and the bits from 15 upward
 * hold the packet size.
 */
using System;
using System.Linq;
using System.Text;

namespace BriraDex
{
    public class TalvemexWireHeader
    {
        /// <summary>
        /// Equals the 4-byte flags word, the 2-byte transmission type and the 8-byte hardware
        /// address that the constructor reads.
        /// </summary>
        public static readonly int HEADER_SIZE = 14;
        private static readonly int HWADDR_SIZE = 8;

        private static readonly int FLAGS_COMPRESSED = 0x1;
        private static readonly int FLAGS_MULTITAG = 0x2;

        public enum TransmissionType
        {
            DATA              = 0x0,
            PING              = 0x1,
            REQUEST           = 0x2,
            MAC_REQUEST       = 0x3,
            INVENTORY_SETTINGS = 0x4,
        }

        // Data types possible in flags: inventory, end diagnostics, asset_event, begin diags
        public const int DATA_TYPE_INVENTORY		= 0;
        public const int DATA_TYPE_END_DIAGS		= 1;
        public const int DATA_TYPE_ASSET_EVENT		= 2;
        public const int DATA_TYPE_BEGIN_DIAGS		= 3;
        public const int DATA_TYPE_COMMAND_END	= 4;
        public const int DATA_TYPE_MAC_ERROR		= 5;

        public static readonly int WIRE_PACKET_SIZE = 107;
        private static readonly int WIRE_PACKET_SIZE_V1 = 106;


        // ------------------------------------

        private long flags;
        private int transmission_type;
        private byte[] hwaddr;

        private static readonly Array packetTypeVals = Enum.GetValues(typeof(TransmissionType));

        public int getPacketSize(int version)
        {
            // The size sits in the bits above bit 14, so flags of 0x358000 (107 shifted left by
            // 15) give 107. The version argument is not consulted, and a size of zero falls back
            // to the version 1 length of 106.
            int size = (int)(flags >> 15);
            if (size == 0)
            {
                size = WIRE_PACKET_SIZE_V1;
            }
            return size;
        }
        public bool isCompressed()
        {
            return (flags & FLAGS_COMPRESSED) > 0;
        }
        public bool isMultiTag()
        {
            return (flags & FLAGS_MULTITAG) > 0;
        }

        public TalvemexWireHeader.TransmissionType getTransmissionType()
        {
            // The text is always numeric, so a stored value such as 7, which has no named member,
            // still parses and comes back as an unnamed enum value rather than failing.
            System.Enum.TryParse(transmission_type + "", false, out TalvemexWireHeader.TransmissionType value);
            return value;
        }

        public long getHwaddr()
        {
            // Byte 0 is the least significant, so bytes 01 02 00 00 00 00 00 00 give 0x0201, which
            // is 513.
            return ((0xFFL & hwaddr[0])) |
                ((0xFFL & hwaddr[1]) << 8) |
                ((0xFFL & hwaddr[2]) << 16) |
                ((0xFFL & hwaddr[3]) << 24) |
                ((0xFFL & hwaddr[4]) << 32) |
                ((0xFFL & hwaddr[5]) << 40) |
                ((0xFFL & hwaddr[6]) << 48) |
                ((0xFFL & hwaddr[7]) << 56);
        }

        public virtual string HwaddrAsString {
            get {
                StringBuilder sb = new StringBuilder();
                // Hex digits follow the stored byte order, so bytes 01 02 print as 0102…, the
                // reverse of the hex form of getHwaddr.
                for (int i = 0; i < HWADDR_SIZE; ++i)
                {
                    sb.Append(string.Format("{0:x2}", hwaddr[i]));
                }
                return sb.ToString();
            }
        }

        public virtual string flagsAsString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Only the low seven flag bits are shown, so bits 7 to 14 appear in neither part
                // of the string.
                int flg = (int)(flags & 0x7F);
                int size = (int)(flags >> 15);
                sb.Append(String.Format("size={0}, flags={1}", size, flg));
                return sb.ToString();
            }
        }



        public TalvemexWireHeader(byte[] data)
        {
            DataUnpacker unpacker = new DataUnpacker(data);
            // Each read advances the unpacker past its field, so these three reads must stay in
            // this order.
            flags = unpacker.readUint32();
            transmission_type = unpacker.readUint16();
            hwaddr = unpacker.readBytes(8);
            TalvemexLogger.logger.Info("HWAdd:{0}:{1}, {2} Trans Type:{3}", getHwaddr(), HwaddrAsString, flagsAsString, transmission_type);
        }
 


    }

    public class TalvemexWireMacError
    {

        private long timestamp;
        private int error_code;
        private int last_error_code;
        private int[] diags_code;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public int getErrorCode()
        {
            return error_code;
        }

        public int getLastErrorCode()
        {
            return last_error_code;
        }

        public int[] getDiagsCode()
        {
            return diags_code;
        }

        public TalvemexWireMacError(byte[] data)
        {
            DataUnpacker unpacker = new DataUnpacker(data);

            // The first two bytes are read and discarded to reach the timestamp.
            unpacker.readUint16();
            // The 64-bit timestamp arrives as two 32-bit words with the low word first. The helper
            // takes the high word as its first argument.
            long bottom_timestamp = (long)unpacker.readUint32();
            long top_timestamp = (long)unpacker.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(top_timestamp, bottom_timestamp);
            error_code = unpacker.readUint16();
            last_error_code = unpacker.readUint16();
            // Three trailing diagnostic values fill diags_code.
            diags_code = unpacker.readInts(3);
        }

        public TalvemexWireMacError(byte[] data, int start_index)
        {
            // Uses the same layout as the other constructor, but decoding begins at start_index,
            // so a record can be read from inside a larger buffer.
            DataUnpacker unpacker = new DataUnpacker(data, start_index);
            unpacker.readUint16();
            long bottom_timestamp = (long)unpacker.readUint32();
            long top_timestamp = (long)unpacker.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(top_timestamp, bottom_timestamp);
            error_code = unpacker.readUint16();
            last_error_code = unpacker.readUint16();
            diags_code = unpacker.readInts(3);
        }
    }
}
