/*
 * Gathers an employee's old, new and confirming passwords as managed properties and checks them
 * with validation rules. The old one must match the stored password when VerifyOldPassword is set.
 * The new one must differ from the stored password and fit the length bounds, and the confirmation
 * must equal it. Create goes through the data portal so DataPortal_Create can set the instruction
 * text and run every rule. Update then writes the password inside the caller's transaction.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.WxUser
{
    /// <summary>
    /// A change of an employee's password: the old one (checked when VerifyOldPassword is set),
    /// the new one and its confirmation. Saving it (or saving the EMPLOYEE it is attached to)
    /// writes the new password as the database option keeps passwords.
    /// </summary>
    [Serializable]
    public class PasswordChanger : TransactionableObject<PasswordChanger>
    {
        private static PropertyInfo<string> UserIDProperty = RegisterProperty<string>(new PropertyInfo<string>("UserID"));
        private static PropertyInfo<string> OldPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("OldPasswd"));
        private static PropertyInfo<string> NewPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("NewPasswd"));
        private static PropertyInfo<string> VerificationPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("VerificationPasswd"));
        private static PropertyInfo<bool> ExpirePasswordImmediatelyProperty = RegisterProperty<bool>(new PropertyInfo<bool>("ExpirePasswordImmediately"));

        private bool _verifyOldPassword;
        /// <summary>
        /// A bound of 0 or less turns that side of MinMaxPasswdCheck off; the maximum starts at 32
        /// characters.
        /// </summary>
        private int _minPasswordLength;
        private int _maxPasswordLength = 32;
        private string _instructionText;
        /// <summary>
        /// When set, StoredPassword takes this credential's Employee instead of reading the
        /// EMPLOYEE row by UserID.
        /// </summary>
        private WxCredential _credential;

        protected PasswordChanger()
        {
            DisableIEditableObject = true;
        }

        /// <summary>
        /// A plain field, so changing it reruns no rule; VerifyOldPasswordCheck sees the new value
        /// only when OldPasswd or NewPasswd changes next, or CheckRules runs.
        /// </summary>
        public bool VerifyOldPassword
        {
            get { return _verifyOldPassword; }
            set { _verifyOldPassword = value; }
        }

        public string InstructionText
        {
            get { return _instructionText; }
            set { _instructionText = value; }
        }

        /// <summary>
        /// The log-in of the employee whose password changes; it names the employee.
        /// </summary>
        public WxCredential Credential
        {
            get { return _credential; }
            set
            {
                _credential = value;
                // A null credential leaves any UserID already set in place.
                if (value != null)
                    UserID = value.UserID;
            }
        }

        public string UserID
        {
            get { return GetProperty(UserIDProperty); }
            set { SetProperty(UserIDProperty, value); }
        }

        public string OldPasswd
        {
            get { return GetProperty(OldPasswdProperty); }
            set { SetProperty(OldPasswdProperty, value); }
        }

        public string NewPasswd
        {
            get { return GetProperty(NewPasswdProperty); }
            set { SetProperty(NewPasswdProperty, value); }
        }

        public string VerificationPasswd
        {
            get { return GetProperty(VerificationPasswdProperty); }
            set { SetProperty(VerificationPasswdProperty, value); }
        }

        /// <summary>
        /// The new password is expired at once, so the employee must change it at the next log-in.
        /// </summary>
        public bool ExpirePasswordImmediately
        {
            get { return GetProperty(ExpirePasswordImmediatelyProperty); }
            set { SetProperty(ExpirePasswordImmediatelyProperty, value); }
        }

        public override bool IsValid
        {
            // Only this object's own broken rules count.
            get { return IsSelfValid; }
        }

        public static new PasswordChanger Create()
        {
            return DataPortal.Create<PasswordChanger>();
        }

        protected override void DataPortal_Create()
        {
            _instructionText = Properties.Resources.IDS_PLEASECONFIRMTHEOLDPASSWORDIFNECESSARYANDVERIFYTHENEWPASSWORD;
            // With empty fields and no UserID, each rule passes at creation: null equals null for
            // the confirmation, the length 0 meets a minimum of 0, and the old-password check is
            // off.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The password stored for the employee now.
        /// </summary>
        private string StoredPassword
        {
            get
            {
                // Without a credential employee, the EMPLOYEE row is read again each time a rule
                // asks.
                EMPLOYEE employee = _credential != null && _credential.Employee != null ? _credential.Employee : EMPLOYEE.Get(UserID);
                return employee == null ? null : employee.EmployeePassword;
            }
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<PasswordChanger>(VerifyOldPasswordCheck, "OldPasswd");
            // NewPasswd's two rules run in priority order, so a new password equal to the stored
            // one stops before the length check reports.
            ValidationRules.AddRule<PasswordChanger>(NewPasswdIsDifferentCheck, "NewPasswd", 1);
            ValidationRules.AddRule<PasswordChanger>(MinMaxPasswdCheck, "NewPasswd", 2);
            ValidationRules.AddRule<PasswordChanger>(NewPasswdMatchCheck, "VerificationPasswd");
            // Both links go both ways: editing NewPasswd rechecks VerificationPasswd and
            // OldPasswd, and editing either of those rechecks NewPasswd.
            ValidationRules.AddDependentProperty("VerificationPasswd", "NewPasswd", true);
            ValidationRules.AddDependentProperty("NewPasswd", "OldPasswd", true);
        }

        private static bool VerifyOldPasswordCheck(PasswordChanger target, RuleArgs e)
        {
            // Passes when the check is off or PasswordManager accepts OldPasswd for this user
            // against the stored password.
            if (!target.VerifyOldPassword || new PasswordManager().ValidatePassword(target.UserID, target.OldPasswd, target.StoredPassword))
                return true;
            e.Description = Properties.Resources.IDS_MSG_MATCHFAILEDOLD;
            e.StopProcessing = true;
            return false;
        }

        private static bool NewPasswdIsDifferentCheck(PasswordChanger target, RuleArgs e)
        {
            // Without a UserID there is nothing to compare, so the rule passes; a new password
            // that PasswordManager accepts as the stored one breaks it.
            if (string.IsNullOrEmpty(target.UserID) || !new PasswordManager().ValidatePassword(target.UserID, target.NewPasswd, target.StoredPassword))
                return true;
            e.Description = Properties.Resources.IDS_MSG_NEWPASSWORDMUSTBEDIFFERENT;
            e.StopProcessing = true;
            return false;
        }

        private static bool MinMaxPasswdCheck(PasswordChanger target, RuleArgs e)
        {
            // A null password counts as length 0. With the default maximum of 32, a 33-character
            // password fails with the maximum message.
            int length = (target.NewPasswd ?? string.Empty).Length;
            if (target._minPasswordLength > 0 && length < target._minPasswordLength)
            {
                e.Description = string.Format(Properties.Resources.IDS_MSG_MINIMUMPASSWORDLENGTH, target._minPasswordLength);
                return false;
            }
            if (target._maxPasswordLength > 0 && length > target._maxPasswordLength)
            {
                e.Description = string.Format(Properties.Resources.IDS_MSG_MAXIMUMPASSWORDLENGTH, target._maxPasswordLength);
                return false;
            }
            return true;
        }

        private static bool NewPasswdMatchCheck(PasswordChanger target, RuleArgs e)
        {
            // Two nulls also match, so an untouched pair passes.
            if (target.NewPasswd == target.VerificationPasswd)
                return true;
            e.Description = Properties.Resources.IDS_MSG_MATCHFAILEDNEW;
            return false;
        }

        /// <summary>
        /// Writes the new password (encoded when the database keeps passwords encoded) and, when
        /// asked, expires it at once.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            PasswordManager manager = new PasswordManager();
            // Any option above None stores the password encoded with the user's ID; otherwise
            // NewPasswd is written as typed.
            string stored = manager.GetEncryptionOption > PasswordManager.EncryptionOption.None
                ? manager.EncryptPassword(UserID, NewPasswd ?? string.Empty) : NewPasswd;
            transaction.ExecuteCommand("UPDATE EMPLOYEE SET EmployeePassword = {0} WHERE ID = {1}", stored, UserID);
            // Setting the expiration to the current time leaves the new password expired already.
            if (ExpirePasswordImmediately)
                transaction.ExecuteCommand("UPDATE EMPLOYEE SET PasswordExpiration = {0} WHERE ID = {1}", DateTimeHelper.CurrentTime, UserID);
        }
    }
}
