using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// A dialog around the RFID tag capture control: the tags read are assigned to the record of
    /// the binding source it is given (or, with no record, only looked up).
    /// </summary>
    public class RFIDTagCaptureForm : XtraForm
    {
        private readonly RFIDTagCaptureControl rfidTagCaptureControl = new RFIDTagCaptureControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public RFIDTagCaptureForm()
        {
            Text = "Capture RFID Tags";
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            Controls.Add(rfidTagCaptureControl);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public RFIDTagCaptureControl RFIDTagCaptureControl
        {
            get { return rfidTagCaptureControl; }
        }

        public void SetBindingSource(BindingSource src)
        {
            rfidTagCaptureControl.SetBindingSource(src);
        }
    }
}
