/*
 * Stores local settings as registry values under the current user, one subkey per section, beneath
 * a profile key. The profile name comes from the -PROFILE command-line argument when that switch
 * is present, otherwise from the default, and it is computed once and then cached. Booleans are
 * written and read as 1 or 0 through the integer overloads. CopySettingsToDefaultUser copies the
 * whole profile tree into the .DEFAULT user hive.
 */
using System;
using Microsoft.Win32;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Util
{
    public class RegistryLocalSettingsProvider : ILocalSettingProvider
    {
        private const string userRoot = "HKEY_CURRENT_USER";
        private const string subkeyroot = @"Software\ValviVik\";
        private const string defaultkey = "CribMaster";
        string _subKey;
        /// <summary>
        /// Example: started with "-PROFILE Test" this yields Software\ValviVik\Test, and without
        /// the switch it yields Software\ValviVik\CribMaster. defaultkey is also passed as the
        /// fallback argument.
        /// </summary>
        string SubKey
        {
            get
            {
                if (string.IsNullOrEmpty(_subKey))
                {
                    string keyname;
                    if (CommandLineParser.Global.HasSwitch("-PROFILE"))
                        keyname = CommandLineParser.Global.GetSafeArgument("-PROFILE", 0, defaultkey);
                    else
                        keyname = defaultkey;
                    _subKey = subkeyroot + keyname;
                }
                return _subKey;
            }
        }

        string _keyName;
        /// <summary>
        /// Prefixes the root-hive name because Registry.SetValue and Registry.GetValue take a full
        /// key path that begins with the hive name.
        /// </summary>
        string KeyName
        {
            get
            {
                if (string.IsNullOrEmpty(_keyName))
                {
                    _keyName = userRoot + "\\" + SubKey;
                }
                return _keyName;
            }
        }

        public RegistryLocalSettingsProvider()
        {
        }

        /// <summary>
        /// Example: section "Main" gives HKEY_CURRENT_USER\Software\ValviVik\CribMaster\Main.
        /// </summary>
        private string GetKeyName(string section)
        {
            return (KeyName + "\\" + section);
        }

        public void CopySettingsToDefaultUser()
        {
            using (RegistryKey rkRoot = Registry.CurrentUser.OpenSubKey(SubKey))
            {
                // CreateSubKey opens the template key if it exists and creates it if it does not.
                using (RegistryKey rkTemplate = Registry.Users.CreateSubKey(@".DEFAULT\" + SubKey))
                {
                    RegistryUtilities.RecurseCopyKey(rkRoot, rkTemplate);
                }
            }
        }

        void ILocalSettingProvider.Write(string section, string key, int value)
        {
            // Registry.SetValue creates the section key if it is missing and stores an int as a
            // DWORD.
            Registry.SetValue(GetKeyName(section), key, value);
        }

        void ILocalSettingProvider.Write(string section, string key, string value)
        {
            Registry.SetValue(GetKeyName(section), key, value, RegistryValueKind.String);
        }

        void ILocalSettingProvider.Write(string section, string key, bool value)
        {
            int nVal = value ? 1 : 0;
            ((ILocalSettingProvider)this).Write(section, key, nVal);
        }

        /// <summary>
        /// Registry.GetValue returns null when the section key does not exist and returns
        /// defaultValue when the value name is missing, so both cases come back as the default.
        /// </summary>
        string ILocalSettingProvider.Get(string section, string key, string defaultValue)
        {
            object oValue = Registry.GetValue(GetKeyName(section), key, defaultValue);
            if (oValue == null)
                return defaultValue;
            return oValue.ToString();
        }

        int ILocalSettingProvider.Get(string section, string key, int defaultValue)
        {
            object oValue = Registry.GetValue(GetKeyName(section), key, defaultValue);
            if (oValue == null)
                return defaultValue;
            // An empty stored value also yields the default, while a stored string that is not
            // numeric makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(oValue.ToString()))
                return Convert.ToInt32(oValue);
            else
                return defaultValue;
        }

        bool ILocalSettingProvider.Get(string section, string key, bool defaultValue)
        {
            // Any nonzero stored number reads as true.
            int n = ((ILocalSettingProvider)this).Get(section, key, defaultValue ? 1 : 0);
            if (n == 0)
                return false;
            else
                return true;
        }

        void ILocalSettingProvider.Reset()
        {
        }
    }
}
