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
        private string _employeeId;

        public event Action<PinChangeScreen, bool> NewPinCreated;

        /// <summary>
        /// The logged-in employee's change.
        /// </summary>
        public PinChangeScreen() : this(WORMapperBusinessBase<Employee>.Get(ATRLiteManager.Global.CurrentEmployee))
        {
        }

        /// <summary>
        /// The change of a central employee's password (the employee wizard's confirmation).
        /// </summary>
        public PinChangeScreen(string employeeId) : this((Employee)null)
        {
            _employeeId = employeeId;
        }

        public PinChangeScreen(Employee employee)
        {
            AutoSave = true;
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

        /// <summary>
        /// OK saves the change itself; otherwise the owner attaches the changer to the employee.
        /// </summary>
        public bool AutoSave { get; set; }

        /// <summary>
        /// The change of a central employee's password that OK fills in.
        /// </summary>
        public ValviVik.CribMaster.BOL.WxUser.PasswordChanger changer;

        /// <summary>
        /// The change of a kiosk employee's password that OK fills in.
        /// </summary>
        public PasswordChanger OfflineChanger { get; set; }

        /// <summary>
        /// Makes the change OK fills in, when the owner gave none, and shows its instructions.
        /// </summary>
        public void CreateChanger()
        {
            if (changer == null && OfflineChanger == null)
            {
                if (_employee == null)
                {
                    changer = ValviVik.CribMaster.BOL.WxUser.PasswordChanger.Create();
                    changer.Credential = ValviVik.CribMaster.BOL.WxUser.WxCredential.Create(ValviVik.CribMaster.Data.EMPLOYEE.Get(_employeeId), false);
                }
                else
                {
                    OfflineChanger = PasswordChanger.Create();
                    OfflineChanger.UserID = _employee.Id;
                    OfflineChanger.OldPasswd = _employee.EmployeePassword;
                }
            }
            _message.Text = changer != null ? changer.InstructionText : OfflineChanger.InstructionText;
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
            if (changer == null && OfflineChanger == null)
                CreateChanger();
            if (changer != null)
            {
                changer.VerifyOldPassword = RequireOldPassword;
                if (RequireOldPassword)
                    changer.OldPasswd = _old.Text;
                changer.NewPasswd = _new.Text;
                changer.VerificationPasswd = _verify.Text;
                if (!changer.IsValid)
                {
                    _message.Text = string.Join(Environment.NewLine, changer.BrokenRulesCollection.Select(r => r.Description));
                    return;
                }
                if (AutoSave)
                    changer.Save();
                OnNewPinCreated(true);
                return;
            }
            var offline = OfflineChanger;
            offline.UserID = _employee.Id;
            offline.OldPasswd = RequireOldPassword ? _old.Text : _employee.EmployeePassword;
            offline.NewPasswd = _new.Text;
            offline.VerificationPasswd = _verify.Text;
            if (!offline.IsValid)
            {
                _message.Text = string.Join(Environment.NewLine, offline.BrokenRulesCollection.Select(r => r.Description));
                return;
            }
            if (AutoSave)
            {
                _employee.PasswordChanger = offline;
                _employee.Save();
            }
            OnNewPinCreated(true);
        }

        private void OnNewPinCreated(bool created)
        {
            if (NewPinCreated != null) NewPinCreated(this, created);
        }
    }
}
