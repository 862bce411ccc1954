using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The mail/transport configuration page, opened by the Dispatcher inside an option page: the
    /// EMail settings the transport manager sends mail with (the mail server, its port, the sender
    /// address, the log-in and SSL), saved with Save.
    /// </summary>
    public class TransportClientConfigControl : DelayedBindingControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly TextEdit smtpServerTextEdit = new TextEdit { Width = 260 };
        private readonly SpinEdit smtpPortSpinEdit = new SpinEdit { Width = 80 };
        private readonly TextEdit fromAddressTextEdit = new TextEdit { Width = 260 };
        private readonly TextEdit smtpUserTextEdit = new TextEdit { Width = 200 };
        private readonly TextEdit smtpPasswordTextEdit = new TextEdit { Width = 200 };
        private readonly CheckEdit smtpSslCheckEdit = new CheckEdit { Text = "Use SSL", Width = 200 };
        private readonly SimpleButton saveButton = new SimpleButton { Text = "Save" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };

        public TransportClientConfigControl()
        {
            smtpPasswordTextEdit.Properties.PasswordChar = '*';
            AddRow("SMTP server", smtpServerTextEdit);
            AddRow("SMTP port", smtpPortSpinEdit);
            AddRow("From address", fromAddressTextEdit);
            AddRow("User name", smtpUserTextEdit);
            AddRow("Password", smtpPasswordTextEdit);
            AddRow(string.Empty, smtpSslCheckEdit);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            saveButton.Click += (s, e) => SaveSettings();
            buttons.Controls.AddRange(new Control[] { saveButton, statusLabelControl });
            Controls.Add(buttons);
            Controls.Add(_table);
            Size = new Size(480, 300);
        }

        private void AddRow(string name, Control editor)
        {
            _table.Controls.Add(new LabelControl { Text = name, AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            _table.Controls.Add(editor);
        }

        protected override void PrebindControls()
        {
            smtpServerTextEdit.Text = GlobalSettingsCache.Get("EMail", "SMTPServer", string.Empty);
            smtpPortSpinEdit.Value = GlobalSettingsCache.Get("EMail", "SMTPPort", 25);
            fromAddressTextEdit.Text = GlobalSettingsCache.Get("EMail", "FromAddress", string.Empty);
            smtpUserTextEdit.Text = GlobalSettingsCache.Get("EMail", "SMTPUser", string.Empty);
            smtpPasswordTextEdit.Text = GlobalSettingsCache.Get("EMail", "SMTPPassword", string.Empty);
            smtpSslCheckEdit.Checked = GlobalSettingsCache.Get("EMail", "SMTPSSL", false);
        }

        private void SaveSettings()
        {
            GlobalSettingsCache.Write("EMail", "SMTPServer", smtpServerTextEdit.Text);
            GlobalSettingsCache.Write("EMail", "SMTPPort", (int)smtpPortSpinEdit.Value);
            GlobalSettingsCache.Write("EMail", "FromAddress", fromAddressTextEdit.Text);
            GlobalSettingsCache.Write("EMail", "SMTPUser", smtpUserTextEdit.Text);
            GlobalSettingsCache.Write("EMail", "SMTPPassword", smtpPasswordTextEdit.Text);
            GlobalSettingsCache.Write("EMail", "SMTPSSL", smtpSslCheckEdit.Checked);
            statusLabelControl.Text = "Saved";
        }
    }
}
