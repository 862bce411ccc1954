/*
 * Int-keyed list whose values are the mapped CustomDateType objects themselves, tagged with a
 * DatabaseReset attribute naming OnDatabaseReset and Base.
 */
using System;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [DatabaseReset("OnDatabaseReset", "Base", ResetPriority.Normal)]
    [Serializable()]
    public class CustomDateTypeList : /* note this comparing against itself */ Csla.WORMapper.WORMapperNameValueListBase<int, CustomDateType, CustomDateType, CustomDateTypeList>
    {
    }
}
