using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the User4 report section.
    /// </summary>
    public class RptUser4Control : RptRangerPageControl
    {
        public RptUser4Control() : base(RptDlg.RptUser4)
        {
        }
    }
}
