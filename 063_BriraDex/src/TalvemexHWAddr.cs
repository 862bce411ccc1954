/*
 * Converts an 8-byte hardware address between a long, an array of bytes and a 16-character hex
 * string, storing one byte per short with the least significant byte at index 0.
 */
using System;

namespace BriraDex
{
    public class TalvemexHWAddr
    {
        private static readonly int HWADDR_SIZE = 8;

        private short[] hwaddr = new short[HWADDR_SIZE];

        public TalvemexHWAddr(long HWAddr)
        {
            // For example, 0x0102030405060708 stores 0x08 at index 0 and 0x01 at index 7.
            hwaddr[0] = (short)(0xff & (HWAddr));
            hwaddr[1] = (short)(0xff & (HWAddr >> 8));
            hwaddr[2] = (short)(0xff & (HWAddr >> 16));
            hwaddr[3] = (short)(0xff & (HWAddr >> 24));
            hwaddr[4] = (short)(0xff & (HWAddr >> 32));
            hwaddr[5] = (short)(0xff & (HWAddr >> 40));
            hwaddr[6] = (short)(0xff & (HWAddr >> 48));
            hwaddr[7] = (short)(0xff & (HWAddr >> 56));
        }

        public TalvemexHWAddr(string HWAddr)
        {
            // Needs at least 16 hex characters. Each pair fills one slot in order, so a string
            // from getHwaddrAsString parses back to the same bytes.
            for (int i = 0; i < HWADDR_SIZE; ++i)
            {
                String byteString = HWAddr.Substring(i * 2, 2);
                hwaddr[i] = Int16.Parse(byteString, System.Globalization.NumberStyles.HexNumber);
            }
        }

        public long getHwaddr()
        {
            // Masks with 0xffL so each short contributes only its low byte before being shifted
            // back into place.
            return (0xffL & hwaddr[0]) | ((0xffL & hwaddr[1]) << 8) | ((0xffL & hwaddr[2]) << 16) | ((0xffL & hwaddr[3]) << 24) | ((0xffL & hwaddr[4]) << 32) | ((0xffL & hwaddr[5]) << 40) | ((0xffL & hwaddr[6]) << 48) | ((0xffL & hwaddr[7]) << 56);
        }

        public virtual string getHwaddrAsString
        {
            get
            {
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                for (int i = 0; i < HWADDR_SIZE; i++)
                {
                    buffer.Append(string.Format("{0:x2}", hwaddr[i]));
                }
                return buffer.ToString();
            }
        }
    }
}
