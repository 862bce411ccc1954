/*
 * Name-value list built over the NetStatX.MachineTypes enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class MachineTypeList : Csla.WORMapper.EnumNameValueListBase<NetStatX.MachineTypes, byte, MachineTypeList>
    {}
}
