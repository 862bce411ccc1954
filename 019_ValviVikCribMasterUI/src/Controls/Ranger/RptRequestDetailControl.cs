using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the RequestDetail report section.
    /// </summary>
    public class RptRequestDetailControl : RptRangerPageControl
    {
        public RptRequestDetailControl() : base(RptDlg.RptRequestDetail)
        {
        }
    }
}
