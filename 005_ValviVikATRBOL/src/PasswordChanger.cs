using System;
using ValviVik.CribMaster.Data.Util;
using Csla;
using Csla.Data;
using Csla.WORMapper;
using System.Data.SqlClient;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using Csla.Core;
using ValviVik.ATR.Data;
using Csla.Validation;
using ValviVik.CribMaster.BOL.Properties;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// A class used to encapsulate the fields and validation necessary to change passwords
    /// </summary>
    [Serializable]
    public class PasswordChanger : TransactionableObject<PasswordChanger>
    {
        /// <summary>
        /// Only these five values go through CSLA managed properties. The length, requirement and
        /// instruction settings are plain fields and are not tracked as properties.
        /// </summary>
        private static PropertyInfo<string> UserIDProperty = RegisterProperty<string>(new PropertyInfo<string>("UserID"));
        private static PropertyInfo<string> OldPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("OldPasswd"));
        private static PropertyInfo<string> NewPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("NewPasswd"));
        private static PropertyInfo<string> VerificationPasswdProperty = RegisterProperty<string>(new PropertyInfo<string>("VerificationPasswd"));
        private static PropertyInfo<bool> ExpirePasswordImmediatelyProperty = RegisterProperty<bool>(new PropertyInfo<bool>("ExpirePasswordImmediately"));

        private bool _verifyOldPassword = false;
        private bool _requirePassword = false;
        private int _minPasswordLength = 0;
        private int _maxPasswordLength = 32;

        private string _instructionText = null;

        /// <summary>
        /// Constructs through the databaseManager
        /// </summary>
        protected PasswordChanger() : base()
        {
            // Switching off IEditableObject keeps data-bound forms from driving BeginEdit and
            // CancelEdit on this object.
            this.DisableIEditableObject = true;
        }
        protected void InitValues()
        {
            // Runs only from DataPortal_Create. A password is required and there is no minimum
            // length (0 turns the check off), with a maximum of 32.
            _instructionText = CribMaster.BOL.Properties.Resources.IDS_PLEASECONFIRMTHEOLDPASSWORDIFNECESSARYANDVERIFYTHENEWPASSWORD;
            _requirePassword = true;
            _minPasswordLength = 0;
            _maxPasswordLength = 32;
        }

        /// <summary>
        /// Gettes and sets if validation requires the old password to be entered and verified.
        /// </summary>
        public bool VerifyOldPassword
        {
            get
            {
                return _verifyOldPassword;
            }
            set
            {
                _verifyOldPassword = value;
            }
        }

        /// <summary>
        /// For initial password programs, this code does not require that new passwords be provided,
        /// provide an exception if the value does not need to be provided
        /// </summary>
        public bool RequirePassword
        {
            get
            {
                return _requirePassword;
            }
            set
            {
                _requirePassword = value;
            }
        }

        /// <summary>
        /// Does the validation check new passwords against this value.  
        /// Less than or equal to zero indicates there will not be a check against it.
        /// </summary>
        public int MinPasswordLength
        {
            get
            {
                return _minPasswordLength;
            }
            set
            {
                _minPasswordLength = value;
            }
        }

        /// <summary>
        /// Does the validation check new passwords against this value.  
        /// Less than or equal to zero indicates there will not be a check against it.
        /// </summary>
        public int MaxPasswordLength
        {
            get
            {
                return _maxPasswordLength;
            }
            set
            {
                _maxPasswordLength = value;
            }
        }

        /// <summary>
        /// Optional text that will instruct the user on how they are to proceed.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return _instructionText;
            }
            set
            {
                _instructionText = value;
            }
        }

        /// <summary>
        /// The employee whose password is to be changed.
        /// </summary>
        public string UserID
        {
            get
            {
                return GetProperty(UserIDProperty);
            }
            set
            {
                SetProperty(UserIDProperty, value);
            }
        }

        /// <summary>
        /// The old password to verify; if verifyOldPassword is enen then this one is data entered by the user
        /// </summary>
        public string OldPasswd
        {
            get
            {
                return GetProperty(OldPasswdProperty);
            }
            set
            {
                SetProperty(OldPasswdProperty, value);
            }
        }

        /// <summary>
        /// A password that the user intends to change their password to.
        /// </summary>
        public string NewPasswd
        {
            get
            {
                return GetProperty(NewPasswdProperty);
            }
            set
            {
                SetProperty(NewPasswdProperty, value);
            }
        }

        /// <summary>
        /// A password that verifies the user correctly entered the new password
        /// </summary>
        public string VerificationPasswd
        {
            get
            {
                return GetProperty(VerificationPasswdProperty);
            }
            set
            {
                SetProperty(VerificationPasswdProperty, value);
            }
        }


        public bool ExpirePasswordImmediately
        {
            get
            {
                return GetProperty(ExpirePasswordImmediatelyProperty);
            }
            set
            {
                SetProperty(ExpirePasswordImmediatelyProperty, value);
            }
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Rules on the same property run in priority order, so NewPasswdIsDifferentCheck
            // (High) runs before the Medium length checks, and its StopProcessing can stop them.
            base.ValidationRules.AddRule(VerifyOldPasswordCheck, "OldPasswd", (int)RulePriority.Medium);
            base.ValidationRules.AddRule(MinPasswdCheck, "NewPasswd", (int)RulePriority.Medium);
            base.ValidationRules.AddRule(MaxPasswdCheck, "NewPasswd", (int)RulePriority.Medium);
            base.ValidationRules.AddRule(NewPasswdIsDifferentCheck, "NewPasswd", (int)RulePriority.High);
            base.ValidationRules.AddRule(NewPasswdMatchCheck, "VerificationPasswd", (int)RulePriority.AboveNormal);

            // A change to NewPasswd rechecks VerificationPasswd, and a change to OldPasswd
            // rechecks NewPasswd, so the match and differs checks stay current as either field is
            // edited.
            base.ValidationRules.AddDependentProperty("VerificationPasswd", "NewPasswd", true);
            base.ValidationRules.AddDependentProperty("NewPasswd", "OldPasswd", true);
        }

        /// <summary>
        /// Create a new empty PasswordChanger
        /// </summary>
        protected override void DataPortal_Create()
        {
            InitValues();
            // Rules are checked as soon as the object is created, so a new, empty changer already
            // carries broken rules.
            base.ValidationRules.CheckRules();
        }


        /// <summary>
        /// Only this object's own rules count; the validity of child objects is ignored.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return this.IsSelfValid;
            }
        }

        /// <summary>
        /// Creates a new empty PasswordChanger
        /// </summary>
        public static PasswordChanger Create()
        {
            return DataPortal.Create<PasswordChanger>();
        }


        /// <summary>
        /// Handles the verification of the old password as an added rule so the validation handler has a chance to stop the processing of other specified rules.
        /// </summary>
        protected static bool VerifyOldPasswordCheck(PasswordChanger target, RuleArgs e)
        {
            //set this true initially then match results will replace it.
            bool valid = true;

            // The old password is checked only when the caller asks for it. On failure,
            // StopProcessing stops the remaining rules on OldPasswd.
            if (target.VerifyOldPassword)
            {
                if (!ATRPasswordManager.ValidatePassword(target.UserID, target.OldPasswd, target.OldPasswd))
                {
                    e.Description = string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_MATCHFAILEDOLD);
                    e.StopProcessing = true;
                    valid = false;
                }
                else
                {
                    e.StopProcessing = false;
                }
            }
            else
            {
                e.StopProcessing = false;
            }

            return valid;
        }

        /// <summary>
        /// Handles the verification that the NewPasswd is longer than minimum as an added rule so the validation handler has a chance to stop the processing of other specified rules.
        /// </summary>
        protected static bool MinPasswdCheck(PasswordChanger target, RuleArgs e)
        {
            //set this true initially then match results will replace it.
            bool valid = true;


            if (target.MinPasswordLength > 0)
            {
                // An empty new password is allowed only when RequirePassword is false. Otherwise a
                // null NewPasswd reaches the Length check and throws.
                if (!(string.IsNullOrEmpty(target.NewPasswd) && !target.RequirePassword))
                {
                    if (target.NewPasswd.Length < target.MinPasswordLength)
                    {
                        e.Description = string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_MINIMUMPASSWORDLENGTH, target.MinPasswordLength);
                        e.StopProcessing = true;
                        valid = false;
                    }
                    else
                    {
                        e.StopProcessing = false;
                    }

                }
                else
                {
                    e.StopProcessing = false;
                }
            }
            else
            {
                e.StopProcessing = false;
            }

            return valid;
        }

        /// <summary>
        /// Handles the verification that the NewPasswd fit the maximum requirements as an added rule so the validation handler has a chance to stop the processing of other specified rules.
        /// </summary>
        protected static bool MaxPasswdCheck(PasswordChanger target, RuleArgs e)
        {
            //set this true initially then match results will replace it.
            bool valid = true;

            if (target.MaxPasswordLength > 0)
            {
                // An empty or null password always passes the maximum-length check; only the
                // minimum rule enforces that a password is present.
                if (!string.IsNullOrEmpty(target.NewPasswd))
                {
                    if (target.NewPasswd.Length > target.MaxPasswordLength)
                    {
                        e.Description = string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_MAXIMUMPASSWORDLENGTH, target.MaxPasswordLength);
                        e.StopProcessing = true;
                        valid = false;
                    }
                    else
                    {
                        e.StopProcessing = false;
                    }
                }
                else
                {
                    e.StopProcessing = false;
                }
            }
            else
            {
                e.StopProcessing = false;
            }

            return valid;
        }

        /// <summary>
        /// Handles the verification that the NewPasswd and VerificationPasswds match as an added rule so the validation handler has a chance to stop the processing of other specified rules.
        /// </summary>
        protected static bool NewPasswdMatchCheck(PasswordChanger target, RuleArgs e)
        {
            //set this true initially then match results will replace it.
            bool valid = true;

            // Ordinal string compare, so two null values count as a match.
            if (target.NewPasswd != target.VerificationPasswd)
            {
                e.Description = string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_MATCHFAILEDNEW);
                e.StopProcessing = true;
                valid = false;
            }
            else
            {

                e.StopProcessing = false;

            }


            return valid;
        }

        /// <summary>
        /// Handles the verification that the NewPasswd differs from the current password as an added rule so the validation handler has a chance to stop the processing of other specified rules.
        /// </summary>
        protected static bool NewPasswdIsDifferentCheck(PasswordChanger target, RuleArgs e)
        {
            //set this true initially then match results will replace it.
            bool valid = true;

            // If the new password validates as the user's current password, it is rejected as
            // unchanged.
            if (ATRPasswordManager.ValidatePassword(target.UserID, target.NewPasswd, target.OldPasswd))
            {
                e.Description = string.Format(CribMaster.BOL.Properties.Resources.IDS_MSG_NEWPASSWORDMUSTBEDIFFERENT);
                e.StopProcessing = true;
                valid = false;
            }
            else
            {

                e.StopProcessing = false;

            }


            return valid;
        }
    }
}
