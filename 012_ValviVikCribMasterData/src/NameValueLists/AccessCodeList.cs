/*
 * String-keyed, string-valued lookup list mapped from ACCESSCODE records, tagged with a
 * DatabaseReset attribute naming OnDatabaseReset, Base and normal priority.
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
    public class AccessCodeList : Csla.WORMapper.WORMapperNameValueListBase<string, string, ACCESSCODE, AccessCodeList>
    {}
}
