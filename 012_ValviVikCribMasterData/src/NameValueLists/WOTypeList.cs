/*
 * Short-keyed, string-valued lookup list mapped from WOType records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class WOTypeList : Csla.WORMapper.WORMapperNameValueListBase<short, string, WOType, WOTypeList>
    {}
}
