using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Labor report section.
    /// </summary>
    public class RptLaborControl : RptRangerPageControl
    {
        public RptLaborControl() : base(RptDlg.RptLabor)
        {
        }
    }
}
