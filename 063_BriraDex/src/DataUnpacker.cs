using System;

namespace BriraDex
{
    /// <summary>
    /// Reads the reader's little-endian wire records field by field. Unsigned values come back one
    /// size wider (uint8 as short, uint16 as int, uint32 as long); readShorts reads uint8 values and
    /// readInts reads uint16 values the same way.
    /// </summary>
    public class DataUnpacker
    {
        private readonly byte[] data;
        private int index;

        public DataUnpacker(byte[] data) : this(data, 0)
        {
        }

        public DataUnpacker(byte[] data, int start_index)
        {
            this.data = data;
            index = start_index;
        }

        public short readUint8()
        {
            return data[index++];
        }

        public int readUint16()
        {
            int value = data[index] | (data[index + 1] << 8);
            index += 2;
            return value;
        }

        public long readUint32()
        {
            long value = (uint)(data[index] | (data[index + 1] << 8) | (data[index + 2] << 16) | (data[index + 3] << 24));
            index += 4;
            return value;
        }

        public byte[] readBytes(int count)
        {
            byte[] result = new byte[count];
            Array.Copy(data, index, result, 0, count);
            index += count;
            return result;
        }

        public short[] readShorts(int count)
        {
            short[] result = new short[count];
            for (int i = 0; i < count; i++)
                result[i] = readUint8();
            return result;
        }

        public int[] readInts(int count)
        {
            int[] result = new int[count];
            for (int i = 0; i < count; i++)
                result[i] = readUint16();
            return result;
        }
    }

    /// <summary>
    /// Write buffer for packets sent to a reader, in the same little-endian order that DataUnpacker
    /// reads. putChar writes one byte per character, as the reader's fixed-width name fields hold.
    /// </summary>
    public class ByteBuffer
    {
        private readonly byte[] buffer;
        private int pos;

        private ByteBuffer(int capacity)
        {
            buffer = new byte[capacity];
        }

        public static ByteBuffer allocate(int capacity)
        {
            return new ByteBuffer(capacity);
        }

        public ByteBuffer put(byte value)
        {
            buffer[pos++] = value;
            return this;
        }

        public ByteBuffer put(byte[] src, int offset, int length)
        {
            Array.Copy(src, offset, buffer, pos, length);
            pos += length;
            return this;
        }

        public ByteBuffer putChar(char value)
        {
            return put((byte)value);
        }

        public ByteBuffer putShort(short value)
        {
            put((byte)value);
            return put((byte)(value >> 8));
        }

        public ByteBuffer putInt(int value)
        {
            putShort((short)value);
            return putShort((short)(value >> 16));
        }

        public int position()
        {
            return pos;
        }

        public ByteBuffer position(long new_position)
        {
            pos = (int)new_position;
            return this;
        }

        public ByteBuffer get(byte[] dst, int offset, int length)
        {
            Array.Copy(buffer, pos, dst, offset, length);
            pos += length;
            return this;
        }
    }

    public static class Utils
    {
        /// <summary>
        /// A WinCE FILETIME (100 ns ticks since 1601, split in two 32-bit halves) as Unix milliseconds.
        /// </summary>
        public static long wince_to_unix_timestamp(long high, long low)
        {
            return ((high << 32) | low) / 10000 - 11644473600000L;
        }
    }
}
