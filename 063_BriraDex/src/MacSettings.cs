/*
 * Packs register settings into a binary reply. Each MacSettings is one slot of type, address,
 * block and data. MacSettingsReply writes the reply header, then a reply type, the protocol
 * version, a read/write flag and every slot in order.
 */
using System.Text;

namespace BriraDex
{
    public class MacSettings
    {
        public int type;
        public short address;
        public short block;
        public int data;

        /// <summary>
        /// type arrives as a short and is widened to int, so it takes four bytes on the wire.
        /// </summary>
        public MacSettings(short type, short address, short block, int data)
        {
            this.type = type;
            this.address = address;
            this.block = block;
            this.data = data;
        }

    }

    public class MacSettingsReply : TalvemexWireReplyHeader
    {
        private static int REPLY_TYPE_OEM = 3;
        private static int REPLY_TYPE_MAC = 4;

        private bool oem_settings;
        private bool read_not_write;
        private MacSettings[] vsettings;
        private int protocol_version;


        public MacSettingsReply(int return_value, MacSettings[] vsettings, int protocol_version, bool read_not_write, bool oem_settings)
            : base(return_value, 0, 12 * vsettings.Length)
        {
            this.oem_settings = oem_settings;
            this.vsettings = vsettings;
            this.protocol_version = protocol_version;
            this.read_not_write = read_not_write;
        }

        /// <summary>
        /// Each slot takes 4+2+2+4 = 12 bytes and the fixed part takes 4+4+1 = 9, so two settings
        /// give a data_length of 33. It is assigned before base.GetBytes() runs and replaces the 12
        /// * Length passed to the base constructor.
        /// </summary>
        public override byte[] GetBytes()
        {
            int buflen = 0;
            data_length = (4 + 8) * vsettings.Length + 9;

            buflen = getDataLength() + TalvemexWireReplyHeader.REPLY_HEADER_SIZE;
            ByteBuffer bb = ByteBuffer.allocate(buflen);

            bb.put(base.GetBytes(), 0, TalvemexWireReplyHeader.REPLY_HEADER_SIZE);

            bb.putInt(oem_settings ? REPLY_TYPE_OEM : REPLY_TYPE_MAC);

            bb.putInt(protocol_version);
            bb.put(read_not_write ? (byte)1 : (byte)0);
            foreach (MacSettings slot in vsettings)
            {
                bb.putInt(slot.type);
                bb.putShort(slot.address);
                bb.putShort(slot.block);
                bb.putInt(slot.data);
            }


            // Rewinds to the start so that get copies the whole buffer, header included, into the
            // returned array.
            bb.position(0);
            byte[] data = new byte[buflen];
            bb.get(data, 0, buflen);
            return data;
        }
    }
}
