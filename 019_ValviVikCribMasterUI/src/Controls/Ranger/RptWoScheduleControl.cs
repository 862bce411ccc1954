using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the WoSchedule report section.
    /// </summary>
    public class RptWoScheduleControl : RptRangerPageControl
    {
        public RptWoScheduleControl() : base(RptDlg.RptWoSchedule)
        {
        }
    }
}
