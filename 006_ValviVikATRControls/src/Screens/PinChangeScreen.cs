using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using CommonResources;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Changes an employee's PIN or password: the old one (when asked for), the new one and its
    /// confirmation. OK saves the change on the employee's kiosk record and raises
    /// NewPinCreated(true); Cancel raises NewPinCreated(false).
    /// </summary>
    public class PinChangeScreen : XtraUserControl, IHaveState
    {
        private readonly TextEdit _old = new TextEdit();
        private readonly TextEdit _new = new TextEdit();
        private readonly TextEdit _verify = new TextEdit();
        private readonly LabelControl _message = new LabelControl();
        private Employee _employee;

        public event Action<PinChangeScreen, bool> NewPinCreated;

        /// <summary>
        /// The logged-in employee's change.
        /// </summary>
        public PinChangeScreen() : this(WORMapperBusinessBase<Employee>.Get(ATRLiteManager.Global.CurrentEmployee))
        {
        }

        public PinChangeScreen(Employee employee)
        {
            Name = "PinChangeScreen";
            _employee = employee;
            RequireOldPassword = true;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            foreach (var e in new[] { _old, _new, _verify }) e.Properties.PasswordChar = '*';
            table.Controls.Add(new LabelControl { Text = Keywords.Password }, 0, 0);
            table.Controls.Add(_old, 1, 0);
            table.Controls.Add(new LabelControl { Text = ATRMessage.Enter_Value }, 0, 1);
            table.Controls.Add(_new, 1, 1);
            table.Controls.Add(new LabelControl { Text = ATRMessage.Confirm_Password }, 0, 2);
            table.Controls.Add(_verify, 1, 2);
            var ok = new SimpleButton { Text = Keywords.OK };
            var cancel = new SimpleButton { Text = Keywords.Cancel };
            ok.Click += (s, e) => Confirm();
            cancel.Click += (s, e) => OnNewPinCreated(false);
            table.Controls.Add(ok, 0, 3);
            table.Controls.Add(cancel, 1, 3);
            table.Controls.Add(_message, 0, 4);
            table.SetColumnSpan(_message, 2);
            Controls.Add(table);
            UiUtilities.HookTextEditClicks(this, true);
        }

        public bool RequireOldPassword
        {
            get { return _old.Enabled; }
            set { _old.Enabled = value; }
        }

        public UIController.States MyState
        {
            get { return UIController.States.PinChange; }
        }

        /// <summary>
        /// Checks the entries against the password rules; valid entries are saved on the
        /// employee and end the screen.
        /// </summary>
        public void Confirm()
        {
            var changer = PasswordChanger.Create();
            changer.UserID = _employee.Id;
            changer.OldPasswd = RequireOldPassword ? _old.Text : _employee.EmployeePassword;
            changer.NewPasswd = _new.Text;
            changer.VerificationPasswd = _verify.Text;
            if (!changer.IsValid)
            {
                _message.Text = string.Join(Environment.NewLine, changer.BrokenRulesCollection.Select(r => r.Description));
                return;
            }
            _employee.PasswordChanger = changer;
            _employee.Save();
            OnNewPinCreated(true);
        }

        private void OnNewPinCreated(bool created)
        {
            if (NewPinCreated != null) NewPinCreated(this, created);
        }
    }
}
