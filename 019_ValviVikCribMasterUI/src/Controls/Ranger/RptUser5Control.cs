using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User5 report section.
    /// </summary>
    public class RptUser5Control : RptRangerPageControl
    {
        public RptUser5Control() : base(RptDlg.RptUser5)
        {
        }
    }
}
