/*
 * Name-value list built over the Crib.OrderingType enum, typed with byte.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class CribOrderTypeList : Csla.WORMapper.EnumNameValueListBase<Crib.OrderingType, byte, CribOrderTypeList>
    {}
}
