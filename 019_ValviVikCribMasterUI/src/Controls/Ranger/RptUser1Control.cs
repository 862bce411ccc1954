using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User1 report section.
    /// </summary>
    public class RptUser1Control : RptRangerPageControl
    {
        public RptUser1Control() : base(RptDlg.RptUser1)
        {
        }
    }
}
