/*
 * Holds settings entries and writes a list of them after a reply header, each entry as 12 bytes:
 * int type, short address, short block, int data.
 */
using System;
using System.Collections.Generic;

namespace BriraDex
{
    public class MacSettings
    {
        public int type;
        public short address;
        public short block;
        public int data;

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
        private List<MacSettings> vsettings;

        /// <summary>
        /// The header's third value counts 12 bytes per entry, e.g. three entries give 36; a null
        /// list throws before the base constructor runs.
        /// </summary>
        public MacSettingsReply(int return_value, List<MacSettings> vsettings) : base(return_value, 0, (12 * (vsettings.Count)))
        {
            this.vsettings = vsettings;
        }

        /// <summary>
        /// Because it is declared new rather than override, this version runs only when called
        /// through a MacSettingsReply-typed reference.
        /// </summary>
        public new virtual byte[] GetBytes()
        {
            byte[] header = base.GetBytes();
            byte[] result = new byte[header.Length + getDataLength()];
            ByteBuffer bb = ByteBuffer.allocate(result.Length);
            bb.put(header, 0, header.Length);

            foreach (MacSettings setting in vsettings)
            {
                bb.putInt(setting.type);
                bb.putShort(setting.address);
                bb.putShort(setting.block);
                bb.putInt(setting.data);
            }

            // Rewinds so the whole buffer, header first and then entries in list order, is copied
            // into result.
            bb.position(0L);
            bb.get(result, 0, result.Length);
            return result;
        }
     }
}
