using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.WxUser
{
    /// <summary>
    /// An employee's log-in: the ID, the password typed and the program role asked for. It is legal
    /// when the password matches the employee's (or the employee was already authenticated, by
    /// Windows or a directory), the password has not expired and log-in is not disabled; the
    /// broken rules tell why not.
    /// </summary>
    [Serializable]
    public class WxCredential : BusinessBase<WxCredential>
    {
        private EMPLOYEE _employee;
        private string _userID;
        private string _passwd;
        private bool _authenticated;
        private ContextHelper.ApplicationRoleType _applicationRole = ContextHelper.ApplicationRoleType.RoleNotSet;

        protected WxCredential()
        {
        }

        /// <summary>
        /// The log-in of an employee; authenticated means the caller has already proved who it is,
        /// so no password is asked.
        /// </summary>
        public static WxCredential Create(EMPLOYEE employee, bool authenticated)
        {
            WxCredential credential = new WxCredential();
            credential._employee = employee;
            credential._userID = employee == null ? null : employee.Id;
            credential._authenticated = authenticated;
            credential.ValidationRules.CheckRules();
            return credential;
        }

        public EMPLOYEE Employee
        {
            get { return _employee; }
        }

        /// <summary>The ID (or badge number) typed: the employee is looked up by it.</summary>
        public string UserID
        {
            get { return _userID; }
            set
            {
                EMPLOYEE.ResolveEmployee(out _employee, value);
                _userID = value;
                ValidationRules.CheckRules();
                PropertyHasChanged("UserID");
            }
        }

        public string Passwd
        {
            get { return _passwd; }
            set
            {
                _passwd = value;
                PropertyHasChanged("Passwd");
            }
        }

        public ContextHelper.ApplicationRoleType ApplicationRole
        {
            get { return _applicationRole; }
            set { _applicationRole = value; }
        }

        /// <summary>
        /// The password typed is the employee's.
        /// </summary>
        public bool ValidPassword
        {
            get
            {
                if (_employee == null)
                    return false;
                return _authenticated || new PasswordManager().ValidatePassword(_employee.Id, _passwd, _employee.EmployeePassword);
            }
        }

        /// <summary>
        /// The employee's password expiration date has passed.
        /// </summary>
        public bool ExpiredPassword
        {
            get
            {
                return !_authenticated && _employee != null && _employee.PasswordExpiration.HasValue
                    && DateTimeHelper.CurrentTime > _employee.PasswordExpiration.Value;
            }
        }

        public bool IsLegal
        {
            get { return IsValid; }
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<WxCredential>(PasswordCheck, "Passwd");
            ValidationRules.AddRule<WxCredential>(ExpirationCheck, "Passwd");
            ValidationRules.AddRule<WxCredential>(LoginDisabledCheck, "Passwd");
        }

        private static bool PasswordCheck(WxCredential target, RuleArgs e)
        {
            if (target.ValidPassword)
                return true;
            e.Description = Properties.Resources.IDS_MSG_INVALIDEMPLOYEEIDORPASSWORD;
            return false;
        }

        private static bool ExpirationCheck(WxCredential target, RuleArgs e)
        {
            if (!target.ExpiredPassword)
                return true;
            e.Description = Properties.Resources.IDS_MSG_PASSWORDEXPIRED;
            return false;
        }

        private static bool LoginDisabledCheck(WxCredential target, RuleArgs e)
        {
            if (target._employee == null || !target._employee.LoginDisabled.GetValueOrDefault())
                return true;
            e.Description = Properties.Resources.IDS_MSG_LOGINDISABLED;
            return false;
        }
    }
}
