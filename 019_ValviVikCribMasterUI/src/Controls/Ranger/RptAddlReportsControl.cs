using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the AddlReports report section.
    /// </summary>
    public class RptAddlReportsControl : RptRangerPageControl
    {
        public RptAddlReportsControl() : base(RptDlg.RptAddlReports)
        {
        }
    }
}
