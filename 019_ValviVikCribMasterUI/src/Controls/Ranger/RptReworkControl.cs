using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Rework report section.
    /// </summary>
    public class RptReworkControl : RptRangerPageControl
    {
        public RptReworkControl() : base(RptDlg.RptRework)
        {
        }
    }
}
