/*
 * Name-value list built over the WOLabor.PayTypes enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class WOLaborPayTypeList : Csla.WORMapper.EnumNameValueListBase<WOLabor.PayTypes, byte, WOLaborPayTypeList>
    {}
}
