using System.Linq;
using System.Security.Cryptography;

namespace ValviVik.CribMaster.Util
{
    #region Enumeration

    /// <summary>
    /// Enumeration used to determine if default sorting is in ascending or descending order.
    /// </summary>
    public enum DefaultSortType
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// Enumeration used to determine the return codes from the Updater program used to check
    /// for software release updates to apply.
    /// </summary>
    public enum UpdaterReturnCode
    {
        UPDATES_FOUND_INFO = 0,
        /// <summary>
        /// These codes have the high bit set, so the unchecked casts are needed and the values are
        /// negative as int. Only UPDATES_FOUND_INFO is zero.
        /// </summary>
        UPDATES_NOT_FOUND_INFO = unchecked((int)0xE0000011),
        PATH_EXPAND_ERROR = unchecked((int)0xE0000001),
        /// <summary>
        /// Unnumbered members count up from PATH_EXPAND_ERROR, so this one is 0xE0000002 and
        /// INVALID_CLIENT_CONFIG is 0xE0000007.
        /// </summary>
        CONFIG_FILE_NOT_FOUND,
        UNDEFINED_CONFIG_FILE_FORMAT,
        UNDEFINED_FILE_VERSION,
        UNABLE_TO_SAVE_FILE,
        INVALID_COMMAND_LINE,
        INVALID_CLIENT_CONFIG,
        INVALID_SERVER_CONFIG = unchecked((int)0xE000000E),
        ERROR_INVALID_UPDATE_ENTRY = unchecked((int)0xE0000014),
    }

    #endregion
}
