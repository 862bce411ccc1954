/*
 * Collects a password change into a PasswordChanger in a modal dialog. The constructor builds the
 * fields from the changer's settings. OK copies the boxes into the changer, checks its rules and,
 * with AutoSave, saves it. The old-password row exists only when the changer asks for the old
 * password, and Confirm reads that box only then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Takes a password change: the old password (when the changer asks for it), the new one and
    /// its verification, under the changer's instruction text. OK is taken only when the changer's
    /// rules pass; with AutoSave the change is saved then, otherwise the caller saves it.
    /// </summary>
    public class ChangePasswd : DevExpress.XtraEditors.XtraForm
    {
        private readonly PasswordChanger _changer;
        private readonly TextBox _oldBox;
        private readonly TextBox _newBox;
        private readonly TextBox _verifyBox;

        public ChangePasswd(PasswordChanger changer)
        {
            _changer = changer;
            Text = "Change Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _oldBox = new TextBox { UseSystemPasswordChar = true, Width = 200 };
            // The new box starts with the changer's current new password, while the old and verify
            // boxes start empty.
            _newBox = new TextBox { UseSystemPasswordChar = true, Width = 200, Text = changer.NewPasswd };
            _verifyBox = new TextBox { UseSystemPasswordChar = true, Width = 200 };
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (sender, e) => Confirm();
            AcceptButton = ok;
            CancelButton = cancel;

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            // When the old-password row is left out, _oldBox is never shown and OldPasswd is never
            // set.
            if (changer.VerifyOldPassword)
            {
                table.Controls.Add(new Label { Text = "Old password:", AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(_oldBox);
            }
            table.Controls.Add(new Label { Text = "New password:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_newBox);
            table.Controls.Add(new Label { Text = "Verify password:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_verifyBox);

            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            // A maximum width of 400 with height 0 wraps the instruction text at 400 pixels and
            // lets the label grow as tall as it needs.
            layout.Controls.Add(new Label { Text = changer.InstructionText, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) });
            layout.Controls.Add(table);
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        /// <summary>Whether OK saves the change itself.</summary>
        public bool AutoSave { get; set; }

        private void Confirm()
        {
            if (_changer.VerifyOldPassword)
                _changer.OldPasswd = _oldBox.Text;
            _changer.NewPasswd = _newBox.Text;
            _changer.VerificationPasswd = _verifyBox.Text;
            // When the rules fail, the changer's IDataErrorInfo error text is shown. The form
            // stays open, and the typed values are already in the changer.
            if (!_changer.IsValid)
            {
                WxMessageBox.Show(((System.ComponentModel.IDataErrorInfo)_changer).Error);
                return;
            }
            // Without AutoSave, the change is only held in the changer, and the caller must save
            // it after the OK answer.
            if (AutoSave)
                _changer.Save();
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }
    }
}
