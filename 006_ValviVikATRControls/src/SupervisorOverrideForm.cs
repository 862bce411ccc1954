// Written for this build from its one caller (002 AccuDrawerMachine, low-battery access lock):
// a modal dialog that asks for a supervisor's ID and password and returns OK with the supervisor's ID.
using System;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// A modal dialog whose result becomes OK only after Accept authenticates a supervisor;
    /// OverrideEmployee then holds that employee's ID.
    /// </summary>
    public class SupervisorOverrideForm : Form
    {
        /// <summary>
        /// The dialog currently shown, held so HideSupervisorOverrideForm can close it from
        /// outside; null when none is open.
        /// </summary>
        private static SupervisorOverrideForm _shown;

        private readonly string _filter;
        private readonly Label _message = new Label { Dock = DockStyle.Top, Height = 60 };
        private readonly TextBox _id = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _password = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };
        private readonly Label _error = new Label { Dock = DockStyle.Top, Height = 30 };

        public string OverrideEmployee { get; private set; }

        private SupervisorOverrideForm(string message, string title, string filter)
        {
            _filter = filter;
            Text = title;
            _message.Text = message;
            // OK has no DialogResult, so a failed check leaves the dialog open with the error
            // shown.
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Accept();
            // WinForms docks the last-added control first, so this order puts the message at the
            // top, then ID, password and error, with Cancel at the very bottom below OK.
            Controls.AddRange(new Control[] { ok, cancel, _error, _password, _id, _message });
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        /// <summary>The employee must match the filter and give a valid password.</summary>
        private void Accept()
        {
            // The caller's filter is wrapped in parentheses and ANDed with the ID test; the
            // trimmed ID goes in as parameter {0}.
            Employee emp = Employee.GetFirst("ID = {0} AND (" + _filter + ")", "", new object[] { _id.Text.Trim() });
            if (emp != null && ATRPasswordManager.ValidatePassword(emp.Id, _password.Text, emp.EmployeePassword))
            {
                OverrideEmployee = emp.Id;
                DialogResult = DialogResult.OK;
            }
            else
                _error.Text = CommonResources.ATRMessage.Unable_to_authenticate_employee;
        }

        /// <summary>Shows the dialog on the UI thread and waits for it.</summary>
        public static DialogResult ShowSupervisorOverrideForm(string message, string title, string filter, out string overrideEmp)
        {
            DialogResult result = DialogResult.Cancel;
            string emp = string.Empty;
            // The closure captures result and ID, which start as Cancel and empty, so a dialog
            // closed without authentication returns Cancel with an empty ID.
            SendOrPostCallback show = state =>
            {
                using (var f = new SupervisorOverrideForm(message, title, filter))
                {
                    _shown = f;
                    result = f.ShowDialog(UIController.Global.MainForm);
                    _shown = null;
                    emp = f.OverrideEmployee ?? string.Empty;
                }
            };
            var context = UIController.Global.RequestSynchronizationContext;
            // Send runs the dialog synchronously on that context, so this method blocks until the
            // dialog closes; with no context, the dialog runs on the calling thread.
            if (context != null)
                context.Invoke().Send(show, null);
            else
                show(null);
            overrideEmp = emp;
            return result;
        }

        /// <summary>Closes a shown dialog as cancelled.</summary>
        public static void HideSupervisorOverrideForm()
        {
            // The field is read once, so the null check and Close act on the same form even if the
            // dialog closes in between.
            var f = _shown;
            if (f != null)
                f.Close();
        }
    }
}
