using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Task report section.
    /// </summary>
    public class RptTaskControl : RptRangerPageControl
    {
        public RptTaskControl() : base(RptDlg.RptTask)
        {
        }
    }
}
