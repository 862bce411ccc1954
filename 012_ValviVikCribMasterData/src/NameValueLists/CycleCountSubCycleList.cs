/*
 * Name-value list built over the CycleCountSettings.SubCycleLength enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class CycleCountSubCycleList : Csla.WORMapper.EnumNameValueListBase<CycleCountSettings.SubCycleLength, byte, CycleCountSubCycleList>
    {}
}
