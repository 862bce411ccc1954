/*
 * Name-value list built over the DeviceRouting.DeviceTypes enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class DeviceTypeList : Csla.WORMapper.EnumNameValueListBase<DeviceRouting.DeviceTypes, byte, DeviceTypeList>
    {}
}
