using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>Site rules on what the program may do.</summary>
    public static class Rule
    {
        /// <summary>SQL carried in a report (pre/post export statements) runs unless the site turns it off (Advanced/AllowReportSQL).</summary>
        public static bool CanExecuteSql()
        {
            return GlobalSettingsCache.Get("Advanced", "AllowReportSQL", true);
        }
    }
}
