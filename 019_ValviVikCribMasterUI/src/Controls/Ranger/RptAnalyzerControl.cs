using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Analyzer report section.
    /// </summary>
    public class RptAnalyzerControl : RptRangerPageControl
    {
        public RptAnalyzerControl() : base(RptDlg.RptAnalyzer)
        {
        }
    }
}
