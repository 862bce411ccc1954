// Stand-in for the Crystal Reports engine (not served by any registry): the report viewer
// control. It holds the report it is given and its bar settings; it renders nothing.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Control
    {
        public object ReportSource { get; set; }
        public bool DisplayToolbar { get; set; } = true;
        public bool DisplayGroupTree { get; set; } = true;
        public bool DisplayStatusBar { get; set; } = true;
    }
}
