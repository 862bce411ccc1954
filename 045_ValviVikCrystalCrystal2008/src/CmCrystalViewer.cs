/*
 * Hosts the report viewer in a maximized window. Show titles the window from the report's friendly
 * name, or its file name when that is empty, before showing it, while SetReportSource only swaps
 * the report.
 */
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using ValviVik.Crystal.Interface;

namespace ValviVik.Crystal.Crystal2008
{
    /// <summary>
    /// A window holding the engine's report viewer.
    /// </summary>
    public class CmCrystalViewer : Form, ICmCrystalViewer
    {
        private readonly CrystalReportViewer _viewer = new CrystalReportViewer();

        public CmCrystalViewer()
        {
            _viewer.Dock = DockStyle.Fill;
            Controls.Add(_viewer);
            WindowState = FormWindowState.Maximized;
        }

        public void SetReportSource(ICmCrystal report)
        {
            _viewer.ReportSource = report;
        }

        public void Show(ICmCrystal report)
        {
            // Only a CmCrystalReport can give a title; any other ICmCrystal leaves the window's
            // current text as it was.
            var r = report as CmCrystalReport;
            if (r != null)
            {
                Text = string.IsNullOrEmpty(r.GetRptFriendlyName()) ? r.GetRptName() : r.GetRptFriendlyName();
            }
            _viewer.ReportSource = report;
            Show();
        }
    }
}
