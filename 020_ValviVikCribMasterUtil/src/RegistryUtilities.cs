using Microsoft.Win32;
using System.Security.Permissions;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Helper methods to manipulate windows registry entries
    /// </summary>
    public static class RegistryUtilities
    {
        /// <summary>
        /// Renames a child key of a given parent key.
        /// </summary>
        /// <param name="parentKey">Parent registry key.  The subkey to be renamed is directly below this key.</param>
        /// <param name="subKeyName">Name of the subkey to be renamed.</param>
        /// <param name="newSubKeyName">New name for the renamed subkey.</param>
        public static bool RenameSubKey(RegistryKey parentKey, string subKeyName, string newSubKeyName)
        {
            // Deletes the source only after the copy is complete, so a failed copy leaves the
            // original key in place.
            CopyKey(parentKey, subKeyName, newSubKeyName);
            parentKey.DeleteSubKeyTree(subKeyName);
            return true;
        }

        /// <summary>
        /// Copies a source key to a new rename key.  The new key is a subkey of the givent parent key.
        /// </summary>
        /// <param name="parentKey">Parent registry key.  The source and destination keys are directly beneath this key.</param>
        /// <param name="keyNameToCopy">Name of the source key.</param>
        /// <param name="newKeyName">Name of the destination key.</param>
        public static bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
        {//Create new key
            // CreateSubKey opens the destination if it already exists. Copied values are then
            // merged over the existing ones, not replacing the whole key.
            using (RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName))
            {//Open the source key as read-only    
                // OpenSubKey returns null when the source key is missing, and the recursive copy
                // then throws NullReferenceException.
                using (RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy))
                {//Copy all the values from source key to destination key 
                    RecurseCopyKey(sourceKey, destinationKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Recurisvely copys all the subkeys and values of a given key to a given destination key.
        /// </summary>
        /// <param name="sourceKey">The source key.</param>
        /// <param name="destinationKey">The destination key.</param>
        [RegistryPermission(SecurityAction.Demand, Unrestricted = true)]
        public static void RecurseCopyKey(RegistryKey sourceKey,
                                            RegistryKey destinationKey)
        {//Copy all values to destination key
            foreach (string valueName in sourceKey.GetValueNames())
            {
                // Copies each value with its original kind, so for example REG_EXPAND_SZ is not
                // turned into REG_SZ.
                object objValue = sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                RegistryValueKind valKind = sourceKey.GetValueKind(valueName);
                destinationKey.SetValue(valueName, objValue, valKind);
            }

            //For Each subKey 
            //Create a new subKey in destinationKey 
            //Call myself 
            foreach (string sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                // Each child key is disposed right after it is copied, so handle use is bounded by
                // depth, not by the total number of keys.
                using (RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName))
                {
                    using (RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName))
                    {
                        RecurseCopyKey(sourceSubKey, destSubKey);
                    }
                }
            }
        }
    }
}
