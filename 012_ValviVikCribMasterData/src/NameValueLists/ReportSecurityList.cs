/*
 * Builds an int-keyed list of the function entries found under the "Reports Plus" node of the
 * cached function-name table. Each child's function id is paired with its name. GetList runs a
 * fresh data portal fetch on every call.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class ReportSecurityList : Csla.NameValueListBase<int, string>
    {
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                IsReadOnly = false;
                // A null entry for this node skips the loop and leaves the list empty.
                FunctionNames.Cache.CacheObj reportsFunction = FunctionNames.GetCache.StringLookupTable["Reports Plus"];
                if (reportsFunction != null)
                {
                    foreach (FunctionNames.Cache.CacheObj child in reportsFunction.ChildList)
                    {
                        Add(new NameValuePair(child._cacheObj.FunctionId, child._cacheObj.FunctionName));
                    }
                }
            }
            finally
            {
                // Relocks the list even if reading the cache throws partway through.
                IsReadOnly = true;
            }
        }

        public static ReportSecurityList GetList()
        {
            return Csla.DataPortal.Fetch<ReportSecurityList>(null);
        }
    }
}
