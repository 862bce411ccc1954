using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User3 report section.
    /// </summary>
    public class RptUser3Control : RptRangerPageControl
    {
        public RptUser3Control() : base(RptDlg.RptUser3)
        {
        }
    }
}
