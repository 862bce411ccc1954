/*
 * String-keyed, string-valued lookup list mapped from TransType records, with a helper that maps a
 * key to its description.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class TransTypeList : Csla.WORMapper.WORMapperNameValueListBase<string, string, TransType, TransTypeList>
    {
        /// <summary>
        /// Finds the pair for the key in the list from GetList and returns its value.
        /// </summary>
        public static string GetDescription(string key)
        {
            return GetList().GetItemByKey(key).Value;
        }
    }
}
