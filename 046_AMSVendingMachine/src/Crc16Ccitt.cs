namespace AMSVendingMachine
{
    /// <summary>
    /// Controls the initial value used by the CRC generation.
    /// </summary>
    public enum InitialCrcValue
    {
        /// <summary>
        /// Sets the seed to 0 (NOTE: 0 is the default used by the XMODEM method).
        /// </summary>
        Zeros = 0,

        /// <summary>
        /// Sets the seed to 0xFFFF (65535)
        /// </summary>
        NonZero1 = 0xffff,

        /// <summary>
        /// Sets the seed to 0x1D0F (7439)
        /// </summary>
        NonZero2 = 0x1D0F
    }

    /// <summary>
    /// Implements the CRC16-CCITT Cyclic Redundancy Check method. 
    /// </summary>
    public class Crc16Ccitt
    {
        /// <summary>
        /// 4129 is 0x1021, the CCITT polynomial, processed most significant bit first.
        /// </summary>
        const ushort poly = 4129;
        private ushort[] table = new ushort[256]; // The default array is zero-filled...
        private ushort initialValue;

        /// <summary>
        /// Initializes an instance of the <see cref="Crc16Ccitt"/> class.
        /// </summary>
        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort)initialValue;
            ushort temp, a;
            // Table entry i is the CRC of byte i shifted into the top of a zero register, so each
            // input byte needs one lookup.
            for (int i = 0; i < table.Length; ++i)
            {
                temp = 0;
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    if (((temp ^ a) & 0x8000) != 0)
                        temp = (ushort)((temp << 1) ^ poly);
                    else
                        temp <<= 1;
                    a <<= 1;
                }
                table[i] = temp;
            }
        }

        /// <summary>
        /// Computes the checksum for the specified <see cref="byte"/> array.
        /// </summary>
        /// <param name="bytes">The bytes to generate the checksum for.</param>
        /// <returns>The generated checksum.</returns>
        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = initialValue;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Example: on the first byte with seed 0 the index is just that byte, so the
                // result is table[byte].
                crc = (ushort)((crc << 8) ^ table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        /// <summary>
        /// Computes the checksum for the specified <see cref="byte"/> array.
        /// </summary>
        /// <param name="bytes">The bytes to generate the checksum for.</param>
        /// <returns>The checksum as a <see cref="byte"/> array (high-byte order for transmission).</returns>
        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes);
            // High byte first; AMSPacket computes its own CRC and does not use this class.
            return new byte[] { (byte)(crc >> 8), (byte)(crc & 0x00ff) };
        }

    }
}
