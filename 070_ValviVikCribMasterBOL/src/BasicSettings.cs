using System;
using System.Collections.Generic;
using System.Globalization;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>Defaults of the settings that the program keeps per table or report.</summary>
    public static class BasicSettings
    {
        private static readonly Dictionary<string, string> _defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            // The last export date of a table that has never been exported.
            { "RptDate", new DateTime(1900, 1, 1).ToString("G", DateTimeFormatInfo.InvariantInfo) }
        };

        public static string GetDefaultSetting(string section)
        {
            string value;
            return _defaults.TryGetValue(section, out value) ? value : string.Empty;
        }
    }
}
