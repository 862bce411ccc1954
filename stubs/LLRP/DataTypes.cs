// Stand-in for the LLRP Toolkit (not served by any registry): the LLRP field types 054 uses
// (bit arrays for EPCs and tag masks, word arrays for tag memory, two-bit fields).
using System;
using System.Collections.Generic;
using System.Text;

namespace Org.LLRP.LTK.LLRPV1.DataType
{
    /// <summary>An LLRP u1v field: a bit string, most significant bit first.</summary>
    public class LLRPBitArray
    {
        internal readonly List<bool> bits = new List<bool>();

        public int Count { get { return bits.Count; } }

        public static LLRPBitArray FromHexString(string hex)
        {
            var a = new LLRPBitArray();
            foreach (char c in hex ?? "")
            {
                int v = Convert.ToInt32(c.ToString(), 16);
                for (int i = 3; i >= 0; i--) a.bits.Add(((v >> i) & 1) != 0);
            }
            return a;
        }

        public string ToHexString()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < bits.Count; i += 4)
            {
                int v = 0;
                for (int j = 0; j < 4; j++) v = (v << 1) | (i + j < bits.Count && bits[i + j] ? 1 : 0);
                sb.Append(v.ToString("X"));
            }
            return sb.ToString();
        }

        internal byte[] ToBytes()
        {
            var b = new byte[(bits.Count + 7) / 8];
            for (int i = 0; i < bits.Count; i++) if (bits[i]) b[i / 8] |= (byte)(0x80 >> (i % 8));
            return b;
        }

        internal static LLRPBitArray FromBytes(byte[] b, int offset, int bitCount)
        {
            var a = new LLRPBitArray();
            for (int i = 0; i < bitCount; i++) a.bits.Add((b[offset + i / 8] & (0x80 >> (i % 8))) != 0);
            return a;
        }

        public override string ToString() { return ToHexString(); }
    }

    /// <summary>An LLRP u16v field.</summary>
    public class UInt16Array
    {
        public List<ushort> data = new List<ushort>();

        public int Count { get { return data.Count; } }

        public void Add(ushort value) { data.Add(value); }

        public override string ToString() { return string.Join(" ", data); }
    }

    /// <summary>An LLRP u32v field.</summary>
    public class UInt32Array
    {
        public List<uint> data = new List<uint>();

        public int Count { get { return data.Count; } }

        public void Add(uint value) { data.Add(value); }

        public override string ToString() { return string.Join(" ", data); }
    }

    /// <summary>An LLRP u2 field (memory bank, session).</summary>
    public class TwoBits
    {
        readonly int value;

        public TwoBits(ushort value) { this.value = value & 3; }

        public int ToInt() { return value; }

        public override string ToString() { return value.ToString(); }
    }
}
