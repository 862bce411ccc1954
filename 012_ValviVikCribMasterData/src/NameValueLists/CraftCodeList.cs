/*
 * String-keyed list whose values are the mapped CraftCode objects themselves, tagged with a
 * DatabaseReset attribute naming OnDatabaseReset and Base.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [DatabaseReset("OnDatabaseReset", "Base", ResetPriority.Normal)]
    [Serializable()]
    public class CraftCodeList : Csla.WORMapper.WORMapperNameValueListBase<string, CraftCode, CraftCode, CraftCodeList>
    {}
}
