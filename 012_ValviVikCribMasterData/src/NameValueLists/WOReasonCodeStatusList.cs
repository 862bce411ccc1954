/*
 * Name-value list built over the ReasonCode.MachineStatuses enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class WOReasonCodeStatusList : Csla.WORMapper.EnumNameValueListBase<ReasonCode.MachineStatuses, byte, WOReasonCodeStatusList>
    {}
}
