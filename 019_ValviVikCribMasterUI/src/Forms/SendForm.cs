using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks how to send: the send control (bound through SetBindingSource to the caller's
    /// TransportManager) and OK/Cancel. The caller reads the control's check boxes after OK.
    /// </summary>
    public class SendForm : XtraForm
    {
        private readonly SendDataControl sendDataControl1 = new SendDataControl { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SendForm()
        {
            Text = "Send";
            ClientSize = sendDataControl1.Size + new Size(0, 34);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(sendDataControl1);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public SendDataControl SendDataControl1
        {
            get { return sendDataControl1; }
        }
    }
}
