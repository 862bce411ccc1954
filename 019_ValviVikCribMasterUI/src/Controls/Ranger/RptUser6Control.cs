using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User6 report section.
    /// </summary>
    public class RptUser6Control : RptRangerPageControl
    {
        public RptUser6Control() : base(RptDlg.RptUser6)
        {
        }
    }
}
