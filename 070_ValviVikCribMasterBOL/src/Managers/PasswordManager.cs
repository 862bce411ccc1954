using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The suite's passwords, kept as the database option says (Database/OptionType): plain, or
    /// encoded with the employee's ID.
    /// </summary>
    public class PasswordManager : PasswordManagerBase
    {
        public PasswordManager()
        {
            _encrypt = (EncryptionOption)GlobalSettingsCache.Get("Database", "OptionType", 0);
        }

        /// <summary>
        /// Whether a password that an administrator sets for another employee is expired at once
        /// (Options/ExpireChangedPassword).
        /// </summary>
        public static bool GetExpireChangedPasswordOption()
        {
            return GlobalSettingsCache.Get("Options", "ExpireChangedPassword", false);
        }

        /// <summary>
        /// Whether an employee must give a password to log in (Options/RequirePassword).
        /// </summary>
        public static bool GetRequirePasswordOption()
        {
            return GlobalSettingsCache.Get("Options", "RequirePassword", false);
        }

        /// <summary>
        /// The candidate matches the stored password; with plain passwords, case is ignored and no
        /// password matches an empty one.
        /// </summary>
        public bool ValidatePassword(string employeeID, string candidate, string password)
        {
            if (_encrypt > EncryptionOption.None)
                return EncryptPassword(employeeID, candidate ?? string.Empty).Equals(password);
            return (string.IsNullOrEmpty(candidate) && string.IsNullOrEmpty(password)) ||
                   string.Compare(candidate, password, true) == 0;
        }
    }
}
