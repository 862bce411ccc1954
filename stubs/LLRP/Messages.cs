// Stand-in for the LLRP Toolkit (not served by any registry): the LLRP 1.0.1 messages 054 exchanges.
// Frame: 3 reserved bits, 3-bit version (1), 10-bit message type, 32-bit length (whole frame), 32-bit message ID.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Org.LLRP.LTK.LLRPV1
{
    public abstract class Message : LLRPObject
    {
        static int lastId;

        protected Message() { MSG_ID = (uint)Interlocked.Increment(ref lastId); }

        public uint MSG_ID;

        internal abstract int MsgType { get; }

        internal virtual void EncodeBody(LLRPWriter w) { }

        internal virtual void DecodeBody(LLRPReader r, int end) { }

        internal byte[] ToFrame()
        {
            var body = new LLRPWriter();
            EncodeBody(body);
            byte[] b = body.ToArray();
            var w = new LLRPWriter();
            w.U16((1 << 10) | MsgType);
            w.U32((uint)(10 + b.Length));
            w.U32(MSG_ID);
            var frame = w.ToArray();
            var all = new byte[frame.Length + b.Length];
            frame.CopyTo(all, 0);
            b.CopyTo(all, frame.Length);
            return all;
        }

        internal static Message FromFrame(byte[] frame)
        {
            var r = new LLRPReader(frame, 0);
            int type = r.U16() & 0x3FF;
            int length = (int)r.U32();
            uint id = r.U32();
            Message m = New(type);
            if (m == null) return null;
            m.MSG_ID = id;
            m.DecodeBody(r, length);
            return m;
        }

        static Message New(int type)
        {
            switch (type)
            {
                case 4: return new MSG_CLOSE_CONNECTION_RESPONSE();
                case 11: return new MSG_GET_READER_CAPABILITIES_RESPONSE();
                case 12: return new MSG_GET_READER_CONFIG_RESPONSE();
                case 13: return new MSG_SET_READER_CONFIG_RESPONSE();
                case 30: return new MSG_ADD_ROSPEC_RESPONSE();
                case 31: return new MSG_DELETE_ROSPEC_RESPONSE();
                case 34: return new MSG_ENABLE_ROSPEC_RESPONSE();
                case 35: return new MSG_DISABLE_ROSPEC_RESPONSE();
                case 36: return new MSG_GET_ROSPECS_RESPONSE();
                case 50: return new MSG_ADD_ACCESSSPEC_RESPONSE();
                case 51: return new MSG_DELETE_ACCESSSPEC_RESPONSE();
                case 52: return new MSG_ENABLE_ACCESSSPEC_RESPONSE();
                case 53: return new MSG_DISABLE_ACCESSSPEC_RESPONSE();
                case 54: return new MSG_GET_ACCESSSPECS_RESPONSE();
                case 61: return new MSG_RO_ACCESS_REPORT();
                case 62: return new MSG_KEEPALIVE();
                case 63: return new MSG_READER_EVENT_NOTIFICATION();
                case 100: return new MSG_ERROR_MESSAGE();
                default: return null;
            }
        }
    }

    /// <summary>A reader's answer: the LLRPStatus first, then the parameters of that answer.</summary>
    public abstract class ResponseMessage : Message
    {
        public PARAM_LLRPStatus LLRPStatus;

        internal override void DecodeBody(LLRPReader r, int end)
        {
            var ps = r.Params(end);
            LLRPStatus = ps.OfType<PARAM_LLRPStatus>().FirstOrDefault();
            Take(ps);
        }

        internal virtual void Take(List<IParameter> ps) { }
    }

    /// <summary>A request that names one ROSpec (0: all).</summary>
    public abstract class ROSpecIDMessage : Message
    {
        public uint ROSpecID;

        internal override void EncodeBody(LLRPWriter w) { w.U32(ROSpecID); }
    }

    /// <summary>A request that names one AccessSpec (0: all).</summary>
    public abstract class AccessSpecIDMessage : Message
    {
        public uint AccessSpecID;

        internal override void EncodeBody(LLRPWriter w) { w.U32(AccessSpecID); }
    }

    public class MSG_ERROR_MESSAGE : ResponseMessage { internal override int MsgType { get { return 100; } } }

    public class MSG_CLOSE_CONNECTION : Message { internal override int MsgType { get { return 14; } } }
    public class MSG_CLOSE_CONNECTION_RESPONSE : ResponseMessage { internal override int MsgType { get { return 4; } } }

    public class MSG_GET_READER_CAPABILITIES : Message
    {
        internal override int MsgType { get { return 1; } }

        public ENUM_GetReaderCapabilitiesRequestedData RequestedData;

        internal override void EncodeBody(LLRPWriter w) { w.U8((int)RequestedData); }
    }

    /// <summary>
    /// Only RegulatoryCapabilities is kept here, whereas the toolkit's response also carries the
    /// general device, LLRP and air protocol capabilities.
    /// </summary>
    public class MSG_GET_READER_CAPABILITIES_RESPONSE : ResponseMessage
    {
        internal override int MsgType { get { return 11; } }

        public PARAM_RegulatoryCapabilities RegulatoryCapabilities;

        internal override void Take(List<IParameter> ps) { RegulatoryCapabilities = ps.OfType<PARAM_RegulatoryCapabilities>().FirstOrDefault(); }
    }

    /// <summary>Asks for the whole configuration of all antennas and ports.</summary>
    public class MSG_GET_READER_CONFIG : Message
    {
        internal override int MsgType { get { return 2; } }

        internal override void EncodeBody(LLRPWriter w)
        {
            w.U16(0); // AntennaID: all
            w.U8(0);  // RequestedData: all
            w.U16(0); // GPIPortNum: all
            w.U16(0); // GPOPortNum: all
        }
    }

    /// <summary>
    /// Only the AntennaProperties parameters are kept here; the toolkit's response also carries the
    /// antenna configuration, event, keepalive, GPI, GPO and other configuration parameters.
    /// </summary>
    public class MSG_GET_READER_CONFIG_RESPONSE : ResponseMessage
    {
        internal override int MsgType { get { return 12; } }

        public PARAM_AntennaProperties[] AntennaProperties;

        internal override void Take(List<IParameter> ps) { AntennaProperties = ps.OfType<PARAM_AntennaProperties>().ToArray(); }
    }

    /// <summary>
    /// The toolkit's class has a ResetToFactoryDefault field, which this stub lacks, and more
    /// parameters; here the reset flag is always sent as no and only these four parameters go on
    /// the wire.
    /// </summary>
    public class MSG_SET_READER_CONFIG : Message
    {
        internal override int MsgType { get { return 3; } }

        public PARAM_ReaderEventNotificationSpec ReaderEventNotificationSpec;
        public PARAM_AntennaConfiguration[] AntennaConfiguration;
        public PARAM_KeepaliveSpec KeepaliveSpec;
        public PARAM_GPOWriteData[] GPOWriteData;

        internal override void EncodeBody(LLRPWriter w)
        {
            w.U8(0); // ResetToFactoryDefault: no
            w.Param(ReaderEventNotificationSpec);
            w.Params(AntennaConfiguration);
            w.Param(KeepaliveSpec);
            w.Params(GPOWriteData);
        }
    }

    public class MSG_SET_READER_CONFIG_RESPONSE : ResponseMessage { internal override int MsgType { get { return 13; } } }

    public class MSG_ADD_ROSPEC : Message
    {
        internal override int MsgType { get { return 20; } }

        public PARAM_ROSpec ROSpec;

        internal override void EncodeBody(LLRPWriter w) { w.Param(ROSpec); }
    }

    public class MSG_ADD_ROSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 30; } } }

    public class MSG_DELETE_ROSPEC : ROSpecIDMessage { internal override int MsgType { get { return 21; } } }
    public class MSG_DELETE_ROSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 31; } } }
    public class MSG_ENABLE_ROSPEC : ROSpecIDMessage { internal override int MsgType { get { return 24; } } }
    public class MSG_ENABLE_ROSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 34; } } }
    public class MSG_DISABLE_ROSPEC : ROSpecIDMessage { internal override int MsgType { get { return 25; } } }
    public class MSG_DISABLE_ROSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 35; } } }

    public class MSG_GET_ROSPECS : Message { internal override int MsgType { get { return 26; } } }

    public class MSG_GET_ROSPECS_RESPONSE : ResponseMessage
    {
        internal override int MsgType { get { return 36; } }

        public PARAM_ROSpec[] ROSpec;

        internal override void Take(List<IParameter> ps) { ROSpec = ps.OfType<PARAM_ROSpec>().ToArray(); }
    }

    public class MSG_ADD_ACCESSSPEC : Message
    {
        internal override int MsgType { get { return 40; } }

        public PARAM_AccessSpec AccessSpec;

        internal override void EncodeBody(LLRPWriter w) { w.Param(AccessSpec); }
    }

    public class MSG_ADD_ACCESSSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 50; } } }

    public class MSG_DELETE_ACCESSSPEC : AccessSpecIDMessage { internal override int MsgType { get { return 41; } } }
    public class MSG_DELETE_ACCESSSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 51; } } }
    public class MSG_ENABLE_ACCESSSPEC : AccessSpecIDMessage { internal override int MsgType { get { return 42; } } }
    public class MSG_ENABLE_ACCESSSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 52; } } }
    public class MSG_DISABLE_ACCESSSPEC : AccessSpecIDMessage { internal override int MsgType { get { return 43; } } }
    public class MSG_DISABLE_ACCESSSPEC_RESPONSE : ResponseMessage { internal override int MsgType { get { return 53; } } }

    public class MSG_GET_ACCESSSPECS : Message { internal override int MsgType { get { return 44; } } }
    /// <summary>
    /// Unlike the toolkit, which returns the reader's AccessSpecs in an AccessSpec array, this
    /// stub's response keeps only LLRPStatus.
    /// </summary>
    public class MSG_GET_ACCESSSPECS_RESPONSE : ResponseMessage { internal override int MsgType { get { return 54; } } }

    public class MSG_GET_REPORT : Message { internal override int MsgType { get { return 60; } } }

    public class MSG_RO_ACCESS_REPORT : Message
    {
        internal override int MsgType { get { return 61; } }

        public PARAM_TagReportData[] TagReportData;

        internal override void DecodeBody(LLRPReader r, int end)
        {
            var tags = r.Params(end).OfType<PARAM_TagReportData>().ToArray();
            TagReportData = tags.Length > 0 ? tags : null;
        }
    }

    public class MSG_KEEPALIVE : Message { internal override int MsgType { get { return 62; } } }
    public class MSG_KEEPALIVE_ACK : Message { internal override int MsgType { get { return 72; } } }

    public class MSG_READER_EVENT_NOTIFICATION : Message
    {
        internal override int MsgType { get { return 63; } }

        public PARAM_ReaderEventNotificationData ReaderEventNotificationData;

        internal override void DecodeBody(LLRPReader r, int end)
        {
            ReaderEventNotificationData = r.Params(end).OfType<PARAM_ReaderEventNotificationData>().FirstOrDefault();
        }
    }
}
