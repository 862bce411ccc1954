using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Shows a serial ID status change (the serial ID, the new status, the bin and why the change
    /// is not valid as it stands) and asks the user to confirm it: Yes applies it.
    /// </summary>
    public class StatusChangeForm : XtraForm
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        private readonly Button yesButton = new Button { Text = "Yes", DialogResult = DialogResult.Yes };
        private readonly Button noButton = new Button { Text = "No", DialogResult = DialogResult.No };

        public StatusChangeForm(StatusSetter setter)
            : this(setter, false, false, true)
        {
        }

        public StatusChangeForm(StatusSetter setter, bool showErrors, bool allowOverride, bool allowEdit)
        {
            Setter = setter;
            Text = "Change Serial ID Status";
            StartPosition = FormStartPosition.CenterParent;
            string message = string.Format("Change the status of serial ID {0} to {1}{2}?", setter.SerialID, setter.Status,
                string.IsNullOrEmpty(setter.CribBin) ? string.Empty : " (bin " + setter.CribBin + ")");
            // Why the change is not valid: its broken rules, else the error of a failed save.
            string error = setter.IsValid ? setter.ErrorMessage : setter.BrokenRulesCollection.ToString();
            if (showErrors && !string.IsNullOrEmpty(error))
            {
                message = error + "\r\n\r\n" + message;
            }
            messageLabel.Text = message;
            // Without leave to override, a change that is not valid can only be declined.
            yesButton.Enabled = setter.IsValid || allowOverride;
            buttonPanel.Controls.Add(noButton);
            buttonPanel.Controls.Add(yesButton);
            Controls.Add(messageLabel);
            Controls.Add(buttonPanel);
            AcceptButton = yesButton;
            CancelButton = noButton;
        }

        public StatusSetter Setter { get; private set; }
    }
}
