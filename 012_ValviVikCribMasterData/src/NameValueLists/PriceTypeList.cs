using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// The price types of the PriceType table, keyed by PriceTypeMember.
    /// </summary>
    [Serializable()]
    public class PriceTypeList : Csla.WORMapper.WORMapperNameValueListBase<short, string, PriceType, PriceTypeList>
    {
        /// <summary>The price types a bin may take: every row of the table.</summary>
        public static IList<NameValuePair> GetAvailablePriceTypes()
        {
            return GetKeyValuePairs();
        }
    }
}
