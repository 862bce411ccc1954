using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RangerButtonsControl
    {
        /// <summary>
        /// Sends the chosen reports to an address the user gives (an e-mail address, a file or a
        /// URL, with an optional format prefix such as "Pdf:"): each report is exported and
        /// handed to the transport; a web transport sends them all at the end.
        /// </summary>
        private void SendSelectedReports()
        {
            string address = Microsoft.VisualBasic.Interaction.InputBox(
                "Send the chosen reports to (e-mail address, file or URL):", "Send Reports", string.Empty);
            if (string.IsNullOrEmpty(address))
            {
                return;
            }

            TransportManager tm = TransportManager.Create();
            tm.ParseRawAddress(address);

            int fileCount = 0;
            foreach (var present in _rangerBO1.ReportsChoosen)
            {
                // The first report goes to the address as typed (its format prefix picks the export
                // format); ProcessReportSend numbers the names of the others.
                var crr = new CmReportRequest(present.ReportFilename) { RptFriendlyName = present.ReportFriendlyName, RangerBO1 = _rangerBO1, OutputFileName = tm.DecoratedFileName };
                if (OnPrintAction != null)
                {
                    var evnt = new PrintActionEventArgs(crr, PrintAction.Send);
                    OnPrintAction(this, evnt);
                    if (evnt.Handled) continue;
                }
                fileCount = ProcessReportSend(tm, crr, fileCount);
            }

            if (tm.Scheme == TransportScheme.Web && fileCount > 0)
            {
                tm.Send();
            }
        }
    }
}
