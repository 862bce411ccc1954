using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Criteria;
using ValviVik.CribMaster.Data.Util;
using CribMaster;
using Csla.WORMapper;
using CMUtil;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list built from reason code machine statuses, keyed by byte values.
    /// </summary>
    [Serializable]
    public class WOReasonCodeStatusList : Csla.WORMapper.EnumNameValueListBase<ReasonCode.MachineStatuses, byte, WOReasonCodeStatusList>
    {}
}
