/*
 * Int-keyed list whose values are the mapped CycleCountClass objects, tagged with a DatabaseReset
 * attribute naming OnDatabaseReset and Base.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [DatabaseReset("OnDatabaseReset", "Base", ResetPriority.Normal)]
    [Serializable()]
    public class CycleCountClassList : Csla.WORMapper.WORMapperNameValueListBase<int, CycleCountClass, CycleCountClass, CycleCountClassList>
    {
        /// <summary>
        /// Looks the key up in the list returned by GetList and hands back the whole
        /// CycleCountClass object stored as its value.
        /// </summary>
        public static CycleCountClass GetDescription(int key)
        {
            return GetList().Value(key);
        }
    }
}
