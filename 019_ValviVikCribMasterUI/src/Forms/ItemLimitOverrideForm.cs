/*
 * The caller sets ItemLimitOverride, which fills the message, supervisor ID and reason fields and
 * shows or hides the password row, and then shows the form modally. Confirm runs the checks in
 * order: resolve the employee, validate the password when required, check the permission, copy the
 * ID and reason onto the override, then ask the override whether it is valid. Any failure shows a
 * message and returns, leaving the form open for another try. Only a full pass sets
 * DialogResult.OK; Cancel or Esc closes without changes to the override beyond those already
 * copied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks for a supervisor's override of exceeded item limits: shows why it is needed and
    /// takes the approving employee's ID, password (while the override requires one) and reason.
    /// OK is taken only for an employee who holds "Transaction:Override Limits" and gave the
    /// right password, with a reason; the override then carries the approving employee.
    /// </summary>
    public class ItemLimitOverrideForm : XtraForm
    {
        /// <summary>
        /// Checked through EMPLOYEE.HasPermission after the employee and password are accepted.
        /// </summary>
        private const string OverridePermission = "Transaction:Override Limits";

        private readonly Label _messageLabel;
        private readonly TextEdit _employeeEdit;
        private readonly TextEdit _passwordEdit;
        private readonly Label _passwordLabel;
        private readonly TextEdit _reasonEdit;
        /// <summary>
        /// Shared by the setter and Confirm; Confirm reads it without a null check, so it must be
        /// set before the user can press OK.
        /// </summary>
        private ItemLimitOverride _itemLimitOverride;

        public ItemLimitOverrideForm()
        {
            Text = "Supervisor Override Required";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _messageLabel = new Label { AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) };
            _employeeEdit = new TextEdit { Name = "overrideEmployeeIDTextEdit", Width = 200 };
            _passwordEdit = new TextEdit { Name = "overrideEmployeePasswordTextEdit", Width = 200 };
            _passwordEdit.Properties.UseSystemPasswordChar = true;
            _passwordLabel = new Label { Text = "Password:", AutoSize = true, Anchor = AnchorStyles.Left };
            _reasonEdit = new TextEdit { Name = "transReasonTextEdit", Width = 200 };
            // OK has no DialogResult of its own, so clicking it only runs Confirm and the form
            // stays open until Confirm sets one.
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (sender, e) => Confirm();
            // Enter also goes through Confirm, and Esc closes with Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            // Two columns fill row by row, so each label sits beside the edit added after it.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            table.Controls.Add(new Label { Text = "Supervisor ID:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_employeeEdit);
            table.Controls.Add(_passwordLabel);
            table.Controls.Add(_passwordEdit);
            table.Controls.Add(new Label { Text = "Reason:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_reasonEdit);

            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(_messageLabel);
            layout.Controls.Add(table);
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        /// <summary>The override the form asks for.</summary>
        public ItemLimitOverride ItemLimitOverride
        {
            get { return _itemLimitOverride; }
            set
            {
                _itemLimitOverride = value;
                // A null override, or null fields on it, give empty text rather than leaving old
                // values.
                _messageLabel.Text = value == null ? string.Empty : value.Message ?? string.Empty;
                _employeeEdit.Text = value == null ? string.Empty : value.OverrideEmployeeID ?? string.Empty;
                _reasonEdit.Text = value == null ? string.Empty : value.TransReason ?? string.Empty;
                // The chained assignment shows or hides the label and edit together; with no
                // override the password row stays visible.
                _passwordLabel.Visible = _passwordEdit.Visible = value == null || value.RequirePassword;
            }
        }

        private void Confirm()
        {
            EMPLOYEE employee;
            // Both a failed lookup and a lookup that yields no employee are treated as unknown.
            if (!EMPLOYEE.ResolveEmployee(out employee, _employeeEdit.Text) || employee == null)
            {
                WxMessageBox.Show("Unknown employee.");
                return;
            }
            // The typed text is checked against the employee's stored password only when the
            // override asks for one; otherwise any text is ignored.
            if (_itemLimitOverride.RequirePassword && !new PasswordManager().ValidatePassword(employee.Id, _passwordEdit.Text, employee.EmployeePassword))
            {
                WxMessageBox.Show("The password is not correct.");
                return;
            }
            // A correct password is not enough: the employee must also hold OverridePermission.
            if (!employee.HasPermission(OverridePermission))
            {
                WxMessageBox.Show(string.Format("{0} may not override item limits.", employee.Id));
                return;
            }
            // These are written before IsValid so the override's own rules judge them; if
            // validation fails they stay set until the next attempt overwrites them.
            _itemLimitOverride.OverrideEmployeeID = employee.Id;
            _itemLimitOverride.TransReason = _reasonEdit.Text;
            if (!_itemLimitOverride.IsValid)
            {
                // The message is the override's combined error text from IDataErrorInfo.
                WxMessageBox.Show(((System.ComponentModel.IDataErrorInfo)_itemLimitOverride).Error);
                return;
            }
            // Closes the modal form; the caller reads the approving employee from the override.
            DialogResult = DialogResult.OK;
        }
    }
}
