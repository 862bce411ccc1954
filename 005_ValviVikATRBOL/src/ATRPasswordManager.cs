/*
 * Checks and encrypts employee passwords through one shared instance whose encryption option is
 * read from a local setting and may be replaced at runtime.
 */
using ValviVik.CPPNativeProxy;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.BOL
{
  public class ATRPasswordManager : PasswordManagerBase
  {
    private static ATRPasswordManager _manager = new ATRPasswordManager();

    private ATRPasswordManager()
    {
      _encrypt = (EncryptionOption) LocalSettings.GetSetting(
        "EncryptionOption", (int) EncryptionOption.None);
    }

    public static void SetManagerEncryption(EncryptionOption option)
    {
      _manager._encrypt = option;
    }

    public static bool ValidatePassword(string employeeID, string candidate, string password)
    {
      bool retval = false;

      // Encrypted mode compares the candidate's encryption, keyed by employee ID, exactly to the
      // stored value.
      if (_manager._encrypt > EncryptionOption.None)
      {
        retval = _manager.EncryptPassword(employeeID, candidate).Equals(password);
      }
      else
      {
        // Unencrypted, two blank values match; otherwise the comparison ignores case.
        retval = (IsPasswordNull(employeeID, candidate) && IsPasswordNull(employeeID, password)) ||
                  (string.Compare(candidate, password, true) == 0);
      }

      return retval;
    }

    public static bool IsPasswordNull(string employeeID, string password)
    {
      if (_manager.GetEncryptionOption == EncryptionOption.None)
        return string.IsNullOrEmpty(password);

      if (string.IsNullOrEmpty(password))
        return true;

      // A non-empty encrypted value still counts as null when it equals this employee's encrypted
      // empty password.
      return string.Equals(_manager.EncryptPassword(employeeID, string.Empty), password);
    }

    public static string EncryptNewPassword(string employeeID, string password)
    {
      string retval = password;

      // Without encryption the password is returned unchanged.
      if (_manager._encrypt > EncryptionOption.None)
        retval = _manager.EncryptPassword(employeeID, password);

      return retval;
    }
  }
}
