using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Employee report section.
    /// </summary>
    public class RptEmployeeControl : RptRangerPageControl
    {
        public RptEmployeeControl() : base(RptDlg.RptEmployee)
        {
        }
    }
}
