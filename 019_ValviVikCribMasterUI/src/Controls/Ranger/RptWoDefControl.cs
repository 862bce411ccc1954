using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the WoDef report section.
    /// </summary>
    public class RptWoDefControl : RptRangerPageControl
    {
        public RptWoDefControl() : base(RptDlg.RptWoDef)
        {
        }
    }
}
