/*
 * A modal picker that lists the report section names read when the dialog is constructed. OK,
 * Enter or a double-click on a name closes it with OK, and the caller then reads the chosen name
 * back from SelectedReportSection.
 */
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls.ReportDesigner
{
    /// <summary>
    /// Asks for the report section a blank report is designed for; after OK SelectedReportSection
    /// is the chosen section's name.
    /// </summary>
    public class SelectReportSectionDialog : XtraForm
    {
        private readonly ListBox sectionList = new ListBox { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SelectReportSectionDialog()
        {
            Text = "Select Report Section";
            StartPosition = FormStartPosition.CenterParent;
            // In a right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            Controls.Add(sectionList);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            foreach (var section in WORMapperBusinessBase<ReportSection>.GetReadOnlyList(string.Empty, "ReportSectionName"))
                sectionList.Items.Add(section.ReportSectionName);
            // A double-click closes the dialog only when a name is selected; the OK button closes
            // it even with nothing selected.
            sectionList.DoubleClick += (s, e) => { if (sectionList.SelectedItem != null) DialogResult = DialogResult.OK; };
        }

        public string SelectedReportSection
        {
            // Null when no name is selected.
            get { return sectionList.SelectedItem as string; }
        }
    }
}
