/*
 * Reads one value of a named ODBC data source from the registry, checking the current user's DSN
 * keys before the machine-wide ones. Null means neither key exists; an empty string means the key
 * exists without that value.
 */
using Microsoft.Win32;

namespace ValviVik.CribMaster.Util
{
	public class RegistryHelper
	{
		public static string ODBCQueryValue(string strDSN, string strValue)
        {
            string strReturn = null;
            string strSubKey = "Software\\ODBC\\ODBC.INI\\" + strDSN;

            // Try CURRENT_USER first
            RegistryKey lmKey;
            lmKey = Registry.CurrentUser.OpenSubKey(strSubKey);

            // Try LOCAL_MACHINE if not found
            if (lmKey == null)
                lmKey = Registry.LocalMachine.OpenSubKey(strSubKey);

            // Get value if found
            if (lmKey != null)
                strReturn = lmKey.GetValue(strValue, "").ToString();

            return strReturn;
        }
    }
}
