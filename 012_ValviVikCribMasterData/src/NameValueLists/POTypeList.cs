/*
 * Short-keyed lookup list mapped from PoType records.
 */
using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class POTypeList : Csla.WORMapper.WORMapperNameValueListBase<short, string, PoType, POTypeList>
    {}
}
