using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data.Options
{
    /// <summary>
    /// Describes one option: its key name and the full name of its value type (for example
    /// "System.Int32"), which decides the ATRSettings column the value is kept in.
    /// </summary>
    [Serializable]
    public class OptionInfo
    {
        public OptionInfo(string keyName, Type type)
        {
            KeyName = keyName;
            Type = type.ToString();
        }

        public string KeyName { get; private set; }
        public string Type { get; private set; }

        /// <summary>
        /// The choices of a boolean option: the text shown (Key) and the value stored (Value).
        /// </summary>
        public static List<KeyValuePair<string, bool>> GetBooleanKeyValuePairs()
        {
            return new List<KeyValuePair<string, bool>>
            {
                new KeyValuePair<string, bool>("True", true),
                new KeyValuePair<string, bool>("False", false)
            };
        }
    }

    /// <summary>
    /// The option rows (ATRSettings) of one owner: a crib, a site or a settings template, plus
    /// the rows of the template the owner uses.
    /// </summary>
    [Serializable]
    public class OptionValueList : List<ATRSettings>
    {
        public static OptionValueList GetOptionListForTemplate(int? settingsTemplateNo)
        {
            OptionValueList list = new OptionValueList();
            if (settingsTemplateNo.HasValue)
                list.AddRange(ATRSettings.GetList("SettingsTemplateNo = {0}", "KeyName", settingsTemplateNo.Value));
            return list;
        }

        public static OptionValueList GetOptionListForSite(string siteID, int? settingsTemplateNo)
        {
            OptionValueList list = GetOptionListForTemplate(settingsTemplateNo);
            list.AddRange(ATRSettings.GetList("SiteID = {0}", "KeyName", siteID));
            return list;
        }

        public static OptionValueList GetOptionListForCrib(int crib, int? settingsTemplateNo)
        {
            OptionValueList list = GetOptionListForTemplate(settingsTemplateNo);
            list.AddRange(ATRSettings.GetList("Crib = {0}", "KeyName", crib));
            return list;
        }
    }
}
