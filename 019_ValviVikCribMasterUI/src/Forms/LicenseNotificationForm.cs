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
            Padding = new Padding(10);

            // The licence check can refuse without saying why (no key): the notice still says so.
            if (string.IsNullOrEmpty(message))
                message = "No valid licence was found. OK checks the licence again; Cancel stops.";
            var messageLabel = new Label { Text = message, AutoSize = true, MaximumSize = new Size(400, 0), Dock = DockStyle.Top };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(messageLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Sized from its contents here: Mono's AutoSize form shrinks to an empty box.
            ClientSize = new Size(Math.Max(messageLabel.PreferredSize.Width, buttons.PreferredSize.Width) + Padding.Horizontal,
                messageLabel.PreferredSize.Height + buttons.PreferredSize.Height + Padding.Vertical + 10);
        }
    }
}
