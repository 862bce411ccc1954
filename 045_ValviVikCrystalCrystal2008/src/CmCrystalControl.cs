using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using ValviVik.Crystal.Interface;

namespace ValviVik.Crystal.Crystal2008
{
    /// <summary>
    /// A report panel for a page: the engine's report viewer for one report file. 036 shows the
    /// report in it through its request (the panel is the request's viewer).
    /// </summary>
    public class CmCrystalControl : UserControl, ICmCrystalControl
    {
        private readonly CrystalReportViewer _viewer = new CrystalReportViewer();
        private readonly string _reportName;

        public CmCrystalControl(string filename)
        {
            _reportName = filename;
            _viewer.Dock = DockStyle.Fill;
            Controls.Add(_viewer);
        }

        public string GetReportString()
        {
            return _reportName;
        }

        public void RemoveFluff()
        {
            _viewer.DisplayToolbar = false;
            _viewer.DisplayGroupTree = false;
            _viewer.DisplayStatusBar = false;
        }

        public void SetReportSource(ICmCrystal report)
        {
            _viewer.ReportSource = report;
        }

        public void Show(ICmCrystal report)
        {
            _viewer.ReportSource = report;
            Show();
        }
    }
}
