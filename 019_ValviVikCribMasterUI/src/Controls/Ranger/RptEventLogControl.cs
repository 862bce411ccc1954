using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the EventLog report section.
    /// </summary>
    public class RptEventLogControl : RptRangerPageControl
    {
        public RptEventLogControl() : base(RptDlg.RptEventLog)
        {
        }
    }
}
