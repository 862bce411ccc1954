using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The password encryption dialog, shown modally by the Dispatcher (Common.DisplayForm): while
    /// the database keeps its employees' passwords as typed, Encrypt encodes every stored password
    /// with the chosen encryption option (PasswordManager) and makes that option the database's
    /// (Database/OptionType), in one transaction, so the employees log in with the same passwords.
    /// </summary>
    public class EncryptPasswordsForm : XtraForm
    {
        private readonly LabelControl stateLabelControl = new LabelControl();
        private readonly RadioButton caseInsensitiveRadioButton = new RadioButton();
        private readonly RadioButton caseSensitiveRadioButton = new RadioButton();
        private readonly SimpleButton encryptButton = new SimpleButton();
        private readonly SimpleButton closeButton = new SimpleButton();

        public EncryptPasswordsForm()
        {
            Text = "Password Encryption";
            ClientSize = new Size(460, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;

            stateLabelControl.Location = new Point(12, 12);
            stateLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            stateLabelControl.Size = new Size(436, 36);
            caseInsensitiveRadioButton.Text = "Encrypted (passwords are not case-sensitive)";
            caseInsensitiveRadioButton.Location = new Point(12, 56);
            caseInsensitiveRadioButton.Size = new Size(436, 22);
            caseInsensitiveRadioButton.Checked = true;
            caseSensitiveRadioButton.Text = "Encrypted with case (passwords are case-sensitive)";
            caseSensitiveRadioButton.Location = new Point(12, 82);
            caseSensitiveRadioButton.Size = new Size(436, 22);
            encryptButton.Text = "Encrypt";
            encryptButton.Location = new Point(268, 130);
            encryptButton.Click += encryptButton_Click;
            closeButton.Text = "Close";
            closeButton.Location = new Point(362, 130);
            closeButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { stateLabelControl, caseInsensitiveRadioButton, caseSensitiveRadioButton, encryptButton, closeButton });
            AcceptButton = encryptButton;
            CancelButton = closeButton;

            ShowState();
        }

        private void ShowState()
        {
            PasswordManager.EncryptionOption option = new PasswordManager().GetEncryptionOption;
            bool plain = option == PasswordManager.EncryptionOption.None;
            stateLabelControl.Text = plain
                ? "Employee passwords are stored as typed. Encrypt them with:"
                : string.Format("Employee passwords are stored encrypted ({0}).", option);
            caseSensitiveRadioButton.Checked = option == PasswordManager.EncryptionOption.EncryptedWithCase;
            caseInsensitiveRadioButton.Checked = !caseSensitiveRadioButton.Checked;
            caseInsensitiveRadioButton.Enabled = caseSensitiveRadioButton.Enabled = encryptButton.Enabled = plain;
        }

        private void encryptButton_Click(object sender, EventArgs e)
        {
            PasswordManager.EncryptionOption option = caseSensitiveRadioButton.Checked
                ? PasswordManager.EncryptionOption.EncryptedWithCase
                : PasswordManager.EncryptionOption.Encrypted;
            var employees = WORMapperBusinessBase<EMPLOYEE>.GetReadOnlyList(string.Empty, "ID").ToList();
            if (WxMessageBox.Show("Encrypt the passwords of {0} employees? This cannot be undone.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, employees.Count) != DialogResult.Yes)
                return;
            try
            {
                var manager = new PasswordManager();
                TransactionContext.ExecuteInTransaction("Base", tc =>
                {
                    foreach (EMPLOYEE employee in employees)
                        tc.ExecuteCommand("UPDATE EMPLOYEE SET EmployeePassword = {0} WHERE ID = {1}",
                            manager.EncryptPassword(employee.Id, employee.EmployeePassword ?? string.Empty, option), employee.Id);
                    GlobalSettingsCache.Write("Database", "OptionType", (int)option);
                });
            }
            catch (Exception x)
            {
                ExceptionHelper.ShowFriendlyException(x, Text);
                return;
            }
            // Employees read before now still hold the passwords as typed.
            SecurityManager.Global.EmployeeCache.ClearCache();
            ShowState();
            WxMessageBox.Show("The passwords of {0} employees are encrypted.", MessageBoxButtons.OK, MessageBoxIcon.Information, employees.Count);
        }
    }
}
