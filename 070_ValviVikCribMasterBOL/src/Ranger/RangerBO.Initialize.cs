using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Ranger
{
    public partial class RangerBO
    {
        /// <summary>
        /// Loads the report settings a server reads for every report (the report folder) into the
        /// settings cache, before its clients start asking for reports.
        /// </summary>
        public static void Initialize()
        {
            GlobalSettingsCache.Get("Options", "ReportPath", string.Empty);
        }
    }
}
