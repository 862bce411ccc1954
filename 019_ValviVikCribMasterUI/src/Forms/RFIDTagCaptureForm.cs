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

        /// <summary>
        /// The form is as large as the control, whose own buttons assign the tags read (Return)
        /// or cancel (Escape); the focus starts in the tag list, at the top of the control.
        /// </summary>
        public RFIDTagCaptureForm()
        {
            Text = "Capture RFID Tags";
            ClientSize = rfidTagCaptureControl.Size;
            Controls.Add(rfidTagCaptureControl);
            AcceptButton = (IButtonControl)rfidTagCaptureControl.Controls.Find("assignTagsButton", true)[0];
            CancelButton = (IButtonControl)rfidTagCaptureControl.Controls.Find("cancelButton", true)[0];
            ActiveControl = rfidTagCaptureControl.Controls.Find("tagInfoEdit", true)[0];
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
