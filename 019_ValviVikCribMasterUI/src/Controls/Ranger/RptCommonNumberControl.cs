using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the CommonNumber report section.
    /// </summary>
    public class RptCommonNumberControl : RptRangerPageControl
    {
        public RptCommonNumberControl() : base(RptDlg.RptCommonNumber)
        {
        }
    }
}
