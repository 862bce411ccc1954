/*
 * Short-keyed, string-valued lookup list mapped from PendingOrderType records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class PendingOrderTypeList : Csla.WORMapper.WORMapperNameValueListBase<short, string, PendingOrderType, PendingOrderTypeList>
    {
    }
}
