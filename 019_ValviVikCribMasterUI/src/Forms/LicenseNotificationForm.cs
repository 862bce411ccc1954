/*
 * Shows a licence message in a fixed dialog centred on screen, sized to its text, with OK and
 * Cancel buttons that close it with the matching DialogResult for the caller to act on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Tells the user why the licence check failed. OK goes on (the caller then clears the
    /// licence); Cancel stops.
    /// </summary>
    public class LicenseNotificationForm : DevExpress.XtraEditors.XtraForm
    {
        public LicenseNotificationForm(string message)
        {
            Text = "License";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            // GrowAndShrink makes the form fit the label and buttons exactly.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            // A maximum width of 400 with height 0 wraps long messages at 400 pixels while the
            // height grows freely.
            var messageLabel = new Label { Text = message, AutoSize = true, MaximumSize = new Size(400, 0), Dock = DockStyle.Top };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Right-to-left flow places Cancel at the right edge and OK to its left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(messageLabel);
            Controls.Add(buttons);
            // Enter answers OK and Esc answers Cancel, the same as clicking the buttons.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
