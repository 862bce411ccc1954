using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the PendingOrder report section.
    /// </summary>
    public class RptPendingOrderControl : RptRangerPageControl
    {
        public RptPendingOrderControl() : base(RptDlg.RptPendingOrder)
        {
        }
    }
}
