using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User2 report section.
    /// </summary>
    public class RptUser2Control : RptRangerPageControl
    {
        public RptUser2Control() : base(RptDlg.RptUser2)
        {
        }
    }
}
