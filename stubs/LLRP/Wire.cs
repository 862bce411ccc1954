// Stand-in for the LLRP Toolkit (not served by any registry): the LLRP 1.0.1 binary encoding.
// Big-endian fields; a parameter is TV (first bit 1, 7-bit type, value of a length fixed by the type)
// or TLV (6 reserved bits, 10-bit type, 16-bit length including the 4-byte header, fields, sub-parameters).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Org.LLRP.LTK.LLRPV1.DataType;

namespace Org.LLRP.LTK.LLRPV1
{
    public interface IParameter
    {
    }

    /// <summary>Common ground of messages and parameters: a readable dump of the public fields for logs.</summary>
    public abstract class LLRPObject
    {
        public override string ToString()
        {
            var sb = new StringBuilder();
            Dump(this, sb, 0);
            return sb.ToString();
        }

        static void Dump(object o, StringBuilder sb, int depth)
        {
            sb.Append(o.GetType().Name);
            if (depth > 8) return;
            sb.Append(" {");
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object v = f.GetValue(o);
                if (v == null) continue;
                sb.Append(' ').Append(f.Name).Append('=');
                DumpValue(v, sb, depth);
            }
            sb.Append(" }");
        }

        static void DumpValue(object v, StringBuilder sb, int depth)
        {
            if (v is LLRPObject) Dump(v, sb, depth + 1);
            else if (v is IEnumerable && !(v is string))
            {
                sb.Append('[');
                foreach (object e in (IEnumerable)v) { DumpValue(e, sb, depth); sb.Append(' '); }
                sb.Append(']');
            }
            else sb.Append(v);
        }
    }

    /// <summary>A list of parameters where the standard allows a choice of several kinds.</summary>
    public abstract class ParameterUnion : IEnumerable<IParameter>
    {
        readonly List<IParameter> items = new List<IParameter>();

        public void Add(IParameter param) { items.Add(param); }

        public int Count { get { return items.Count; } }

        public int Length { get { return items.Count; } }

        public IParameter this[int index] { get { return items[index]; } }

        public IEnumerator<IParameter> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A parameter that can go on the wire; each kind writes and reads its own fields.</summary>
    public abstract class LLRPParameter : LLRPObject, IParameter
    {
        /// <summary>
        /// Each parameter kind that does not override this throws, so only the kinds this client
        /// sends can be written. The LLRP Toolkit encodes every standard parameter.
        /// </summary>
        internal virtual void Encode(LLRPWriter w) { throw new NotSupportedException(GetType().Name + " is not sent by this client"); }

        /// <summary>
        /// The default reads nothing, and Params then moves to the parameter's end anyway, so a
        /// kind without an override comes back with all its fields unset.
        /// </summary>
        internal virtual void Decode(LLRPReader r, int end) { }
    }

    internal class LLRPWriter
    {
        readonly MemoryStream ms = new MemoryStream();

        public void U8(int v) { ms.WriteByte((byte)v); }
        public void U16(int v) { U8(v >> 8); U8(v); }
        public void U32(uint v) { U16((int)(v >> 16)); U16((int)(v & 0xFFFF)); }
        public void U64(ulong v) { U32((uint)(v >> 32)); U32((uint)v); }
        public void Flag(bool b) { U8(b ? 0x80 : 0); }

        public void U16v(UInt16Array a)
        {
            U16(a == null ? 0 : a.Count);
            if (a != null) foreach (ushort v in a.data) U16(v);
        }

        public void U1v(LLRPBitArray a)
        {
            U16(a == null ? 0 : a.Count);
            if (a != null) ms.Write(a.ToBytes(), 0, (a.Count + 7) / 8);
        }

        /// <summary>Writes the TLV header; the length is filled in by End.</summary>
        public int Begin(int type)
        {
            int at = (int)ms.Position;
            U16(type & 0x3FF);
            U16(0);
            return at;
        }

        public void End(int at)
        {
            var buf = ms.GetBuffer();
            int len = (int)ms.Position - at;
            buf[at + 2] = (byte)(len >> 8);
            buf[at + 3] = (byte)len;
        }

        public void Param(IParameter p) { if (p != null) ((LLRPParameter)p).Encode(this); }

        public void Params(IEnumerable<IParameter> ps) { if (ps != null) foreach (var p in ps) Param(p); }

        public byte[] ToArray() { return ms.ToArray(); }
    }

    internal class LLRPReader
    {
        /// <summary>Value lengths of the TV parameters (types 1 to 18).</summary>
        static readonly int[] TvLength = { 0, 2, 8, 8, 8, 8, 1, 2, 2, 4, 2, 2, 2, 12, 2, 2, 4, 2, 4 };

        readonly byte[] b;
        public int Pos;

        public LLRPReader(byte[] buffer, int pos) { b = buffer; Pos = pos; }

        public int U8() { return b[Pos++]; }
        public int U16() { int v = (b[Pos] << 8) | b[Pos + 1]; Pos += 2; return v; }
        public uint U32() { uint v = ((uint)U16() << 16) | (uint)U16(); return v; }
        public ulong U64() { ulong v = ((ulong)U32() << 32) | U32(); return v; }
        public bool Flag() { return (U8() & 0x80) != 0; }

        public UInt16Array U16v()
        {
            var a = new UInt16Array();
            for (int n = U16(); n > 0; n--) a.Add((ushort)U16());
            return a;
        }

        public UInt32Array U32v()
        {
            var a = new UInt32Array();
            for (int n = U16(); n > 0; n--) a.Add(U32());
            return a;
        }

        public LLRPBitArray U1v()
        {
            int bits = U16();
            var a = LLRPBitArray.FromBytes(b, Pos, bits);
            Pos += (bits + 7) / 8;
            return a;
        }

        public string Utf8v()
        {
            int n = U16();
            string s = Encoding.UTF8.GetString(b, Pos, n);
            Pos += n;
            return s;
        }

        /// <summary>Reads the parameters up to end; kinds this client does not use are skipped.</summary>
        public List<IParameter> Params(int end)
        {
            var list = new List<IParameter>();
            while (Pos < end)
            {
                int first = b[Pos];
                if ((first & 0x80) != 0)
                {
                    int type = first & 0x7F;
                    Pos++;
                    if (type >= TvLength.Length) throw new InvalidDataException("Unknown TV parameter type " + type);
                    int valueEnd = Pos + TvLength[type];
                    LLRPParameter p = null;
                    // Only three TV kinds get an object. Any other TV parameter is stepped over by
                    // its fixed length and left out of the list, whereas the toolkit decodes every
                    // standard parameter.
                    switch (type)
                    {
                        case 1: p = new PARAM_AntennaID(); break;
                        case 6: p = new PARAM_PeakRSSI(); break;
                        case 13: p = new PARAM_EPC_96(); break;
                    }
                    if (p != null)
                    {
                        p.Decode(this, valueEnd);
                        list.Add(p);
                    }
                    Pos = valueEnd;
                }
                else
                {
                    int type = U16() & 0x3FF;
                    int pend = Pos - 2 + U16();
                    // When NewTlv gives null, the parameter and all its sub-parameters are skipped
                    // by the header length and do not appear in the result.
                    LLRPParameter p = NewTlv(type);
                    if (p != null)
                    {
                        p.Decode(this, pend);
                        list.Add(p);
                    }
                    Pos = pend;
                }
            }
            return list;
        }

        static LLRPParameter NewTlv(int type)
        {
            switch (type)
            {
                case 128: return new PARAM_UTCTimestamp();
                case 129: return new PARAM_Uptime();
                case 143: return new PARAM_RegulatoryCapabilities();
                case 144: return new PARAM_UHFBandCapabilities();
                case 145: return new PARAM_TransmitPowerLevelTableEntry();
                case 146: return new PARAM_FrequencyInformation();
                case 147: return new PARAM_FrequencyHopTable();
                case 177: return new PARAM_ROSpec();
                case 221: return new PARAM_AntennaProperties();
                case 240: return new PARAM_TagReportData();
                case 241: return new PARAM_EPCData();
                case 246: return new PARAM_ReaderEventNotificationData();
                case 252: return new PARAM_ReaderExceptionEvent();
                case 256: return new PARAM_ConnectionAttemptEvent();
                case 257: return new PARAM_ConnectionCloseEvent();
                case 287: return new PARAM_LLRPStatus();
                case 349: return new PARAM_C1G2ReadOpSpecResult();
                case 350: return new PARAM_C1G2WriteOpSpecResult();
                default: return null;
            }
        }
    }
}
