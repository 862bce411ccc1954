using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the PODetail report section.
    /// </summary>
    public class RptPODetailControl : RptRangerPageControl
    {
        public RptPODetailControl() : base(RptDlg.RptPODetail)
        {
        }
    }
}
