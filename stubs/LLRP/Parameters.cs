// Stand-in for the LLRP Toolkit (not served by any registry): the LLRP 1.0.1 parameters 054 sends
// (encoded) and receives (decoded), with their standard type numbers and field layouts.
using System.Collections.Generic;
using System.Linq;
using Org.LLRP.LTK.LLRPV1.DataType;

namespace Org.LLRP.LTK.LLRPV1
{
    public class UNION_SpecParameter : ParameterUnion { }
    public class UNION_AirProtocolEPCMemorySelector : ParameterUnion { }
    public class UNION_AirProtocolInventoryCommandSettings : ParameterUnion { }
    public class UNION_AirProtocolTagSpec : ParameterUnion { }
    public class UNION_AccessCommandOpSpec : ParameterUnion { }
    public class UNION_EPCParameter : ParameterUnion { }
    public class UNION_AccessCommandOpSpecResult : ParameterUnion { }
    public class UNION_Timestamp : ParameterUnion { }

    static class Fill
    {
        public static TU Union<TU>(IEnumerable<IParameter> items) where TU : ParameterUnion, new()
        {
            var u = new TU();
            foreach (var p in items) u.Add(p);
            return u;
        }
    }

    // ---- Status and events (received) ----

    public class PARAM_LLRPStatus : LLRPParameter
    {
        public ENUM_StatusCode StatusCode;
        public string ErrorDescription;

        /// <summary>
        /// Only the code and the description are read here, whereas the toolkit also decodes the
        /// FieldError and ParameterError sub-parameters that point at the failing field or
        /// parameter.
        /// </summary>
        internal override void Decode(LLRPReader r, int end)
        {
            StatusCode = (ENUM_StatusCode)r.U16();
            ErrorDescription = r.Utf8v();
        }
    }

    public class PARAM_UTCTimestamp : LLRPParameter
    {
        public ulong Microseconds;

        internal override void Decode(LLRPReader r, int end) { Microseconds = r.U64(); }
    }

    public class PARAM_Uptime : LLRPParameter
    {
        public ulong Microseconds;

        internal override void Decode(LLRPReader r, int end) { Microseconds = r.U64(); }
    }

    public class PARAM_ConnectionAttemptEvent : LLRPParameter
    {
        public ENUM_ConnectionAttemptStatusType Status;

        internal override void Decode(LLRPReader r, int end) { Status = (ENUM_ConnectionAttemptStatusType)r.U16(); }
    }

    public class PARAM_ConnectionCloseEvent : LLRPParameter { }

    public class PARAM_ReaderExceptionEvent : LLRPParameter
    {
        public string Message;

        internal override void Decode(LLRPReader r, int end) { Message = r.Utf8v(); }
    }

    public class PARAM_ReaderEventNotificationData : LLRPParameter
    {
        public UNION_Timestamp Timestamp;
        public PARAM_ReaderExceptionEvent ReaderExceptionEvent;
        public PARAM_ConnectionAttemptEvent ConnectionAttemptEvent;
        public PARAM_ConnectionCloseEvent ConnectionCloseEvent;

        /// <summary>
        /// Only timestamps, reader exceptions, connection attempts and connection closes are picked
        /// out here; the toolkit also fills the hopping, GPI, ROSpec, AISpec, antenna, RF survey
        /// and report buffer events, which this stub drops.
        /// </summary>
        internal override void Decode(LLRPReader r, int end)
        {
            var ps = r.Params(end);
            Timestamp = Fill.Union<UNION_Timestamp>(ps.Where(p => p is PARAM_UTCTimestamp || p is PARAM_Uptime));
            ReaderExceptionEvent = ps.OfType<PARAM_ReaderExceptionEvent>().FirstOrDefault();
            ConnectionAttemptEvent = ps.OfType<PARAM_ConnectionAttemptEvent>().FirstOrDefault();
            ConnectionCloseEvent = ps.OfType<PARAM_ConnectionCloseEvent>().FirstOrDefault();
        }
    }

    // ---- Capabilities and configuration (received) ----

    public class PARAM_RegulatoryCapabilities : LLRPParameter
    {
        public ushort CountryCode;
        public ENUM_CommunicationsStandard CommunicationsStandard;
        public PARAM_UHFBandCapabilities UHFBandCapabilities;

        internal override void Decode(LLRPReader r, int end)
        {
            CountryCode = (ushort)r.U16();
            CommunicationsStandard = (ENUM_CommunicationsStandard)r.U16();
            UHFBandCapabilities = r.Params(end).OfType<PARAM_UHFBandCapabilities>().FirstOrDefault();
        }
    }

    /// <summary>
    /// The toolkit's class also holds the air protocol RF mode table, which this stub does not
    /// decode.
    /// </summary>
    public class PARAM_UHFBandCapabilities : LLRPParameter
    {
        public PARAM_TransmitPowerLevelTableEntry[] TransmitPowerLevelTableEntry;
        public PARAM_FrequencyInformation FrequencyInformation;

        internal override void Decode(LLRPReader r, int end)
        {
            var ps = r.Params(end);
            TransmitPowerLevelTableEntry = ps.OfType<PARAM_TransmitPowerLevelTableEntry>().ToArray();
            FrequencyInformation = ps.OfType<PARAM_FrequencyInformation>().FirstOrDefault();
        }
    }

    public class PARAM_TransmitPowerLevelTableEntry : LLRPParameter
    {
        public ushort Index;
        /// <summary>Hundredths of a dBm.</summary>
        public short TransmitPowerValue;

        internal override void Decode(LLRPReader r, int end)
        {
            Index = (ushort)r.U16();
            TransmitPowerValue = (short)r.U16();
        }
    }

    public class PARAM_FrequencyInformation : LLRPParameter
    {
        public bool Hopping;
        public PARAM_FrequencyHopTable[] FrequencyHopTable;

        internal override void Decode(LLRPReader r, int end)
        {
            Hopping = r.Flag();
            FrequencyHopTable = r.Params(end).OfType<PARAM_FrequencyHopTable>().ToArray();
        }
    }

    public class PARAM_FrequencyHopTable : LLRPParameter
    {
        public byte HopTableID;
        /// <summary>Channel frequencies in kHz.</summary>
        public UInt32Array Frequency;

        internal override void Decode(LLRPReader r, int end)
        {
            HopTableID = (byte)r.U8();
            r.U8();
            Frequency = r.U32v();
        }
    }

    public class PARAM_AntennaProperties : LLRPParameter
    {
        public bool AntennaConnected;
        public ushort AntennaID;
        public short AntennaGain;

        internal override void Decode(LLRPReader r, int end)
        {
            AntennaConnected = r.Flag();
            AntennaID = (ushort)r.U16();
            AntennaGain = (short)r.U16();
        }
    }

    // ---- Reader configuration (sent) ----

    public class PARAM_GPOWriteData : LLRPParameter
    {
        public ushort GPOPortNumber;
        public bool GPOData;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(219);
            w.U16(GPOPortNumber);
            w.Flag(GPOData);
            w.End(at);
        }
    }

    public class PARAM_KeepaliveSpec : LLRPParameter
    {
        public ENUM_KeepaliveTriggerType KeepaliveTriggerType;
        /// <summary>Milliseconds between keepalives.</summary>
        public uint PeriodicTriggerValue;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(220);
            w.U8((int)KeepaliveTriggerType);
            w.U32(PeriodicTriggerValue);
            w.End(at);
        }
    }

    public class PARAM_ReaderEventNotificationSpec : LLRPParameter
    {
        public PARAM_EventNotificationState[] EventNotificationState;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(244);
            w.Params(EventNotificationState);
            w.End(at);
        }
    }

    public class PARAM_EventNotificationState : LLRPParameter
    {
        public ENUM_NotificationEventType EventType;
        public bool NotificationState;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(245);
            w.U16((int)EventType);
            w.Flag(NotificationState);
            w.End(at);
        }
    }

    public class PARAM_AntennaConfiguration : LLRPParameter
    {
        public ushort AntennaID;
        public PARAM_RFReceiver RFReceiver;
        public PARAM_RFTransmitter RFTransmitter;
        public UNION_AirProtocolInventoryCommandSettings AirProtocolInventoryCommandSettings;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(222);
            w.U16(AntennaID);
            w.Param(RFReceiver);
            w.Param(RFTransmitter);
            w.Params(AirProtocolInventoryCommandSettings);
            w.End(at);
        }
    }

    public class PARAM_RFReceiver : LLRPParameter
    {
        public ushort ReceiverSensitivity;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(223);
            w.U16(ReceiverSensitivity);
            w.End(at);
        }
    }

    public class PARAM_RFTransmitter : LLRPParameter
    {
        public ushort HopTableID;
        public ushort ChannelIndex;
        /// <summary>Index into the reader's transmit power table.</summary>
        public ushort TransmitPower;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(224);
            w.U16(HopTableID);
            w.U16(ChannelIndex);
            w.U16(TransmitPower);
            w.End(at);
        }
    }

    /// <summary>
    /// The toolkit's class also takes C1G2Filter parameters, which cannot be set or sent here.
    /// </summary>
    public class PARAM_C1G2InventoryCommand : LLRPParameter
    {
        public bool TagInventoryStateAware;
        public PARAM_C1G2RFControl C1G2RFControl;
        public PARAM_C1G2SingulationControl C1G2SingulationControl;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(330);
            w.Flag(TagInventoryStateAware);
            w.Param(C1G2RFControl);
            w.Param(C1G2SingulationControl);
            w.End(at);
        }
    }

    public class PARAM_C1G2RFControl : LLRPParameter
    {
        public ushort ModeIndex;
        public ushort Tari;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(335);
            w.U16(ModeIndex);
            w.U16(Tari);
            w.End(at);
        }
    }

    /// <summary>
    /// The toolkit's class also has an optional C1G2TagInventoryStateAwareSingulationAction, which
    /// this stub cannot send.
    /// </summary>
    public class PARAM_C1G2SingulationControl : LLRPParameter
    {
        public TwoBits Session;
        public ushort TagPopulation;
        public uint TagTransitTime;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(336);
            w.U8((Session == null ? 0 : Session.ToInt()) << 6);
            w.U16(TagPopulation);
            w.U32(TagTransitTime);
            w.End(at);
        }
    }

    // ---- ROSpec (sent; its fixed fields also come back from GET_ROSPECS) ----

    public class PARAM_ROSpec : LLRPParameter
    {
        public uint ROSpecID;
        public byte Priority;
        public ENUM_ROSpecState CurrentState;
        public PARAM_ROBoundarySpec ROBoundarySpec;
        public UNION_SpecParameter SpecParameter;
        public PARAM_ROReportSpec ROReportSpec;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(177);
            w.U32(ROSpecID);
            w.U8(Priority);
            w.U8((int)CurrentState);
            w.Param(ROBoundarySpec);
            w.Params(SpecParameter);
            w.Param(ROReportSpec);
            w.End(at);
        }

        /// <summary>
        /// Only the fixed fields are read here, so ROSpecs from GET_ROSPECS come back with
        /// ROBoundarySpec, SpecParameter and ROReportSpec null, whereas the toolkit decodes the
        /// whole tree.
        /// </summary>
        internal override void Decode(LLRPReader r, int end)
        {
            ROSpecID = r.U32();
            Priority = (byte)r.U8();
            CurrentState = (ENUM_ROSpecState)r.U8();
        }
    }

    public class PARAM_ROBoundarySpec : LLRPParameter
    {
        public PARAM_ROSpecStartTrigger ROSpecStartTrigger;
        public PARAM_ROSpecStopTrigger ROSpecStopTrigger;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(178);
            w.Param(ROSpecStartTrigger);
            w.Param(ROSpecStopTrigger);
            w.End(at);
        }
    }

    public class PARAM_ROSpecStartTrigger : LLRPParameter
    {
        public ENUM_ROSpecStartTriggerType ROSpecStartTriggerType;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(179);
            w.U8((int)ROSpecStartTriggerType);
            w.End(at);
        }
    }

    public class PARAM_ROSpecStopTrigger : LLRPParameter
    {
        public ENUM_ROSpecStopTriggerType ROSpecStopTriggerType;
        public uint DurationTriggerValue;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(182);
            w.U8((int)ROSpecStopTriggerType);
            w.U32(DurationTriggerValue);
            w.End(at);
        }
    }

    public class PARAM_AISpec : LLRPParameter
    {
        public UInt16Array AntennaIDs;
        public PARAM_AISpecStopTrigger AISpecStopTrigger;
        public PARAM_InventoryParameterSpec[] InventoryParameterSpec;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(183);
            w.U16v(AntennaIDs);
            w.Param(AISpecStopTrigger);
            w.Params(InventoryParameterSpec);
            w.End(at);
        }
    }

    public class PARAM_AISpecStopTrigger : LLRPParameter
    {
        public ENUM_AISpecStopTriggerType AISpecStopTriggerType;
        public uint DurationTrigger;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(184);
            w.U8((int)AISpecStopTriggerType);
            w.U32(DurationTrigger);
            w.End(at);
        }
    }

    public class PARAM_InventoryParameterSpec : LLRPParameter
    {
        public ushort InventoryParameterSpecID;
        public ENUM_AirProtocols ProtocolID;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(186);
            w.U16(InventoryParameterSpecID);
            w.U8((int)ProtocolID);
            w.End(at);
        }
    }

    public class PARAM_ROReportSpec : LLRPParameter
    {
        public ENUM_ROReportTriggerType ROReportTrigger;
        public ushort N;
        public PARAM_TagReportContentSelector TagReportContentSelector;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(237);
            w.U8((int)ROReportTrigger);
            w.U16(N);
            w.Param(TagReportContentSelector);
            w.End(at);
        }
    }

    public class PARAM_TagReportContentSelector : LLRPParameter
    {
        public bool EnableROSpecID;
        public bool EnableSpecIndex;
        public bool EnableInventoryParameterSpecID;
        public bool EnableAntennaID;
        public bool EnableChannelIndex;
        public bool EnablePeakRSSI;
        public bool EnableFirstSeenTimestamp;
        public bool EnableLastSeenTimestamp;
        public bool EnableTagSeenCount;
        public bool EnableAccessSpecID;
        public UNION_AirProtocolEPCMemorySelector AirProtocolEPCMemorySelector;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(238);
            bool[] flags = { EnableROSpecID, EnableSpecIndex, EnableInventoryParameterSpecID, EnableAntennaID, EnableChannelIndex,
                             EnablePeakRSSI, EnableFirstSeenTimestamp, EnableLastSeenTimestamp, EnableTagSeenCount, EnableAccessSpecID };
            int bits = 0;
            for (int i = 0; i < flags.Length; i++) if (flags[i]) bits |= 0x8000 >> i;
            w.U16(bits);
            w.Params(AirProtocolEPCMemorySelector);
            w.End(at);
        }
    }

    public class PARAM_C1G2EPCMemorySelector : LLRPParameter
    {
        public bool EnableCRC;
        public bool EnablePCBits;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(348);
            w.U8((EnableCRC ? 0x80 : 0) | (EnablePCBits ? 0x40 : 0));
            w.End(at);
        }
    }

    // ---- AccessSpec (sent) ----

    public class PARAM_AccessSpec : LLRPParameter
    {
        public uint AccessSpecID;
        public ushort AntennaID;
        public ENUM_AirProtocols ProtocolID;
        public ENUM_AccessSpecState CurrentState;
        public uint ROSpecID;
        public PARAM_AccessSpecStopTrigger AccessSpecStopTrigger;
        public PARAM_AccessCommand AccessCommand;
        public PARAM_AccessReportSpec AccessReportSpec;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(207);
            w.U32(AccessSpecID);
            w.U16(AntennaID);
            w.U8((int)ProtocolID);
            w.Flag(CurrentState == ENUM_AccessSpecState.Active);
            w.U32(ROSpecID);
            w.Param(AccessSpecStopTrigger);
            w.Param(AccessCommand);
            w.Param(AccessReportSpec);
            w.End(at);
        }
    }

    public class PARAM_AccessSpecStopTrigger : LLRPParameter
    {
        public ENUM_AccessSpecStopTriggerType AccessSpecStopTrigger;
        public ushort OperationCountValue;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(208);
            w.U8((int)AccessSpecStopTrigger);
            w.U16(OperationCountValue);
            w.End(at);
        }
    }

    public class PARAM_AccessCommand : LLRPParameter
    {
        public UNION_AirProtocolTagSpec AirProtocolTagSpec;
        public UNION_AccessCommandOpSpec AccessCommandOpSpec;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(209);
            w.Params(AirProtocolTagSpec);
            w.Params(AccessCommandOpSpec);
            w.End(at);
        }
    }

    public class PARAM_AccessReportSpec : LLRPParameter
    {
        public ENUM_AccessReportTriggerType AccessReportTrigger;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(239);
            w.U8((int)AccessReportTrigger);
            w.End(at);
        }
    }

    public class PARAM_C1G2TagSpec : LLRPParameter
    {
        public PARAM_C1G2TargetTag[] C1G2TargetTag;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(338);
            w.Params(C1G2TargetTag);
            w.End(at);
        }
    }

    public class PARAM_C1G2TargetTag : LLRPParameter
    {
        public TwoBits MB;
        public bool Match;
        /// <summary>First bit of the memory bank compared.</summary>
        public ushort Pointer;
        public LLRPBitArray TagMask;
        public LLRPBitArray TagData;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(339);
            w.U8(((MB == null ? 0 : MB.ToInt()) << 6) | (Match ? 0x20 : 0));
            w.U16(Pointer);
            w.U1v(TagMask);
            w.U1v(TagData);
            w.End(at);
        }
    }

    public class PARAM_C1G2Read : LLRPParameter
    {
        public ushort OpSpecID;
        public uint AccessPassword;
        public TwoBits MB;
        public ushort WordPointer;
        public ushort WordCount;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(341);
            w.U16(OpSpecID);
            w.U32(AccessPassword);
            w.U8((MB == null ? 0 : MB.ToInt()) << 6);
            w.U16(WordPointer);
            w.U16(WordCount);
            w.End(at);
        }
    }

    public class PARAM_C1G2Write : LLRPParameter
    {
        public ushort OpSpecID;
        public uint AccessPassword;
        public TwoBits MB;
        public ushort WordPointer;
        public UInt16Array WriteData;

        internal override void Encode(LLRPWriter w)
        {
            int at = w.Begin(342);
            w.U16(OpSpecID);
            w.U32(AccessPassword);
            w.U8((MB == null ? 0 : MB.ToInt()) << 6);
            w.U16(WordPointer);
            w.U16v(WriteData);
            w.End(at);
        }
    }

    // ---- Tag reports (received) ----

    public class PARAM_TagReportData : LLRPParameter
    {
        public UNION_EPCParameter EPCParameter;
        public PARAM_AntennaID AntennaID;
        public PARAM_PeakRSSI PeakRSSI;
        public UNION_AccessCommandOpSpecResult AccessCommandOpSpecResult;

        /// <summary>
        /// Only the EPC, antenna, peak RSSI and C1G2 read or write results are kept here. The
        /// toolkit also fills ROSpecID, SpecIndex, ChannelIndex, the seen timestamps, TagSeenCount
        /// and AccessSpecID, so turning those on in TagReportContentSelector shows nothing here.
        /// </summary>
        internal override void Decode(LLRPReader r, int end)
        {
            var ps = r.Params(end);
            EPCParameter = Fill.Union<UNION_EPCParameter>(ps.Where(p => p is PARAM_EPC_96 || p is PARAM_EPCData));
            AntennaID = ps.OfType<PARAM_AntennaID>().FirstOrDefault();
            PeakRSSI = ps.OfType<PARAM_PeakRSSI>().FirstOrDefault();
            var results = ps.Where(p => p is PARAM_C1G2ReadOpSpecResult || p is PARAM_C1G2WriteOpSpecResult).ToList();
            if (results.Count > 0) AccessCommandOpSpecResult = Fill.Union<UNION_AccessCommandOpSpecResult>(results);
        }
    }

    /// <summary>TV parameter 13: a 96-bit EPC.</summary>
    public class PARAM_EPC_96 : LLRPParameter
    {
        public LLRPBitArray EPC;

        internal override void Decode(LLRPReader r, int end)
        {
            var bytes = new byte[12];
            for (int i = 0; i < 12; i++) bytes[i] = (byte)r.U8();
            EPC = LLRPBitArray.FromBytes(bytes, 0, 96);
        }
    }

    public class PARAM_EPCData : LLRPParameter
    {
        public LLRPBitArray EPC;

        internal override void Decode(LLRPReader r, int end) { EPC = r.U1v(); }
    }

    /// <summary>TV parameter 1.</summary>
    public class PARAM_AntennaID : LLRPParameter
    {
        public ushort AntennaID;

        internal override void Decode(LLRPReader r, int end) { AntennaID = (ushort)r.U16(); }
    }

    /// <summary>TV parameter 6, in dBm.</summary>
    public class PARAM_PeakRSSI : LLRPParameter
    {
        public sbyte PeakRSSI;

        internal override void Decode(LLRPReader r, int end) { PeakRSSI = (sbyte)r.U8(); }
    }

    public class PARAM_C1G2ReadOpSpecResult : LLRPParameter
    {
        /// <summary>
        /// Kept as a raw byte here, whereas the toolkit types this field as
        /// ENUM_C1G2ReadResultType.
        /// </summary>
        public byte Result;
        public ushort OpSpecID;
        public UInt16Array ReadData;

        internal override void Decode(LLRPReader r, int end)
        {
            Result = (byte)r.U8();
            OpSpecID = (ushort)r.U16();
            ReadData = r.U16v();
        }
    }

    public class PARAM_C1G2WriteOpSpecResult : LLRPParameter
    {
        public ENUM_C1G2WriteResultType Result;
        public ushort OpSpecID;
        public ushort NumWordsWritten;

        internal override void Decode(LLRPReader r, int end)
        {
            Result = (ENUM_C1G2WriteResultType)r.U8();
            OpSpecID = (ushort)r.U16();
            NumWordsWritten = (ushort)r.U16();
        }
    }
}
