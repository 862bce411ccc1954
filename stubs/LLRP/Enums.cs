// Stand-in for the LLRP Toolkit (not served by any registry): the LLRP 1.0.1 enumerations 054 uses,
// with the values the standard gives them on the wire.
namespace Org.LLRP.LTK.LLRPV1
{
    public enum ENUM_ConnectionAttemptStatusType
    {
        Success = 0,
        Failed_A_Reader_Initiated_Connection_Already_Exists = 1,
        Failed_A_Client_Initiated_Connection_Already_Exists = 2,
        Failed_Reason_Other_Than_A_Connection_Already_Exists = 3,
        Another_Connection_Attempted = 4,
    }

    /// <summary>
    /// Only some LLRP 1.0.1 status codes are named here. The toolkit also names the P_ codes from
    /// 200 to 209, so such a code decoded here becomes an unnamed enum value.
    /// </summary>
    public enum ENUM_StatusCode
    {
        M_Success = 0,
        M_ParameterError = 100,
        M_FieldError = 101,
        M_UnexpectedParameter = 102,
        M_MissingParameter = 103,
        M_DuplicateParameter = 104,
        M_OverflowParameter = 105,
        M_OverflowField = 106,
        M_UnknownParameter = 107,
        M_UnknownField = 108,
        M_UnsupportedMessage = 109,
        M_UnsupportedVersion = 110,
        M_UnsupportedParameter = 111,
        A_Invalid = 300,
        A_OutOfRange = 301,
        R_DeviceError = 401,
    }

    public enum ENUM_GetReaderCapabilitiesRequestedData
    {
        All = 0,
        General_Device_Capabilities = 1,
        LLRP_Capabilities = 2,
        Regulatory_Capabilities = 3,
        LLRP_Air_Protocol_Capabilities = 4,
    }

    public enum ENUM_CommunicationsStandard
    {
        Unspecified = 0,
        US_FCC_Part_15 = 1,
        ETSI_302_208 = 2,
        ETSI_300_220 = 3,
        Australia_LIPD_1W = 4,
        Australia_LIPD_4W = 5,
        Japan_ARIB_STD_T89 = 6,
        Hong_Kong_OFTA_1049 = 7,
        Taiwan_DGT_LP0002 = 8,
        Korea_MIC_Article_5_2 = 9,
    }

    public enum ENUM_ROSpecState { Disabled = 0, Inactive = 1, Active = 2 }

    public enum ENUM_ROSpecStartTriggerType { Null = 0, Immediate = 1, Periodic = 2, GPI = 3 }

    public enum ENUM_ROSpecStopTriggerType { Null = 0, Duration = 1, GPI_With_Timeout = 2 }

    public enum ENUM_AISpecStopTriggerType { Null = 0, Duration = 1, GPI_With_Timeout = 2, Tag_Observation = 3 }

    public enum ENUM_ROReportTriggerType { None = 0, Upon_N_Tags_Or_End_Of_AISpec = 1, Upon_N_Tags_Or_End_Of_ROSpec = 2 }

    public enum ENUM_AirProtocols { Unspecified = 0, EPCGlobalClass1Gen2 = 1 }

    public enum ENUM_KeepaliveTriggerType { Null = 0, Periodic = 1 }

    public enum ENUM_NotificationEventType
    {
        Upon_Hopping_To_Next_Channel = 0,
        GPI_Event = 1,
        ROSpec_Event = 2,
        Report_Buffer_Fill_Warning = 3,
        Reader_Exception_Event = 4,
        RFSurvey_Event = 5,
        AISpec_Event = 6,
        AISpec_Event_With_Details = 7,
        Antenna_Event = 8,
    }

    public enum ENUM_AccessSpecState { Disabled = 0, Active = 1 }

    public enum ENUM_AccessSpecStopTriggerType { Null = 0, Operation_Count = 1 }

    public enum ENUM_AccessReportTriggerType { Whenever_ROReport_Is_Generated = 0, End_Of_AccessSpec = 1 }

    public enum ENUM_C1G2WriteResultType
    {
        Success = 0,
        Tag_Memory_Overrun_Error = 1,
        Tag_Memory_Locked_Error = 2,
        Insufficient_Power = 3,
        Nonspecific_Tag_Error = 4,
        No_Response_From_Tag = 5,
        Nonspecific_Reader_Error = 6,
    }
}
