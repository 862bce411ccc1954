/*
 * A notice that serial IDs were skipped while receiving. The caller calls SetBindingSource with a
 * source whose current item is a ReceiveOneItem to fill the message. Setting ShowOKtoAll reveals a
 * second button. OK returns DialogResult.OK and "OK to All" returns Ignore, so the caller can tell
 * the two apart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.Receiving;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Tells that serial IDs were passed over when a received line was numbered. OK closes this
    /// notice; "OK to All" (shown with ShowOKtoAll) answers Ignore, closing the rest as well.
    /// </summary>
    public class SkippedSerialIDNotificationForm : XtraForm
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button okToAllButton = new Button { Text = "OK to All", DialogResult = DialogResult.Ignore, Width = 90 };

        public SkippedSerialIDNotificationForm()
        {
            Text = "Serial IDs Skipped";
            ClientSize = new Size(400, 140);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(okToAllButton);
            buttons.Controls.Add(okButton);
            Controls.Add(messageLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            // The "OK to All" button is hidden by default; only ShowOKtoAll makes it visible.
            okToAllButton.Visible = false;
        }

        public bool ShowOKtoAll
        {
            get { return okToAllButton.Visible; }
            set { okToAllButton.Visible = value; }
        }

        public void SetBindingSource(BindingSource source)
        {
            ReceiveOneItem item = source.Current as ReceiveOneItem;
            // If the current item is not a ReceiveOneItem, or there is none, the message label
            // stays blank.
            if (item != null)
            {
                messageLabel.Text = string.Format("PO {0}, item {1}: {2} serial ID(s) were already in use and were skipped.",
                    item.PONumber, item.Item, item.SkippedSerialIDCount);
            }
        }
    }
}
