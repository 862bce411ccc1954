using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL
{
    public static partial class ContextHelper
    {
        /// <summary>
        /// The signed-in user's ID.
        /// </summary>
        public static string UserID
        {
            get { return EMPLOYEE.GetCurrentUserId(); }
        }

        /// <summary>
        /// The hour of the day from which the agent runs its daily processing, read from the
        /// agent's settings section (Settings for the licence controller, Setting2 for the others).
        /// </summary>
        public static int GetAutoPurchaseStartHour(bool licenseController)
        {
            return GlobalSettingsCache.Get(licenseController ? "Settings" : "Setting2", "AutoPurchaseStartHour", 0);
        }
    }
}
