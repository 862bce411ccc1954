using System;
using System.Configuration;
using System.Globalization;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Reads a value from the program's appSettings, converted to the type of the default; the
    /// default when the key is absent or its text does not convert.
    /// </summary>
    public static class AppSettingsHelper
    {
        public static T GetSettingValueOrDefault<T>(string key, T defaultValue)
        {
            string text = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            try
            {
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
        }
    }
}
