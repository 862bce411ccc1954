using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Criteria;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;
using CribMaster;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using CMUtil;
using ValviVik.CribMaster.Data.Base;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Cycle count classes keyed by int, each value the whole object; registered to reset with the
    /// Base database.
    /// </summary>
    [DatabaseReset("OnDatabaseReset", "Base", ResetPriority.Normal)]
    [Serializable()]
    public class CycleCountClassList : Csla.WORMapper.WORMapperNameValueListBase<int, Base.CycleCountClass, Base.CycleCountClass, CycleCountClassList>
    {
        /// <summary>
        /// Returns the whole class object for the key, not a text description, despite the method
        /// name.
        /// </summary>
        public static Base.CycleCountClass GetDescription(int key)
        {
            return GetList().Value(key);
        }
    }
}
