using System;
using System.Collections;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// The filter that keeps a list to one site: none without a site, else the type's SiteID
    /// column, else the records of the site's cribs (the type's Crib column), else none.
    /// </summary>
    public static class SiteFilterManager
    {
        public static SQLFilterBuilder GetSQLFilterBuilder(Type type, string siteId)
        {
            if (string.IsNullOrEmpty(siteId))
                return new SQLFilterBuilder();
            if (type.GetProperty("SiteID") != null)
                return new SQLFilterBuilder("SITEID = {0}", siteId);
            if (type.GetProperty("Crib") != null)
                return new SQLFilterBuilder("CRIB IN (SELECT Crib FROM Crib WHERE SiteID = {0})", siteId);
            return new SQLFilterBuilder();
        }

        /// <summary>
        /// The records of the type in the site, read-only.
        /// </summary>
        public static IList GetList(Type type, string siteId)
        {
            SQLFilterBuilder filter = GetSQLFilterBuilder(type, siteId);
            return ObjectListFactory.GetReadOnlyList(type, filter.GetFilterString(), string.Empty, 0, 1, filter.Parameters);
        }
    }
}
