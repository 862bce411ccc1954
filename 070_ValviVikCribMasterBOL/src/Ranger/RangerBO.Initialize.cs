using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Ranger
{
    public partial class RangerBO
    {
        /// <summary>
        /// Hands the data layer's report schedules the factory that reads a schedule's report run
        /// back (its static constructor does the same). It reads nothing from the database, as
        /// the desktop client calls it before the remote data portal context is set.
        /// </summary>
        public static void Initialize()
        {
            ReportSchedule.RangerBOFactory = FromImage;
        }
    }
}
