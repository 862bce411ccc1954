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

        public string Description { get; internal set; }
        public string OptionGroup { get; internal set; }
        public string Category { get; internal set; }
        /// <summary>The crib type whose settings hold the option, or null for every crib.</summary>
        public short? CribType { get; internal set; }
        /// <summary>The only values the option takes, or null when any value of its type will do.</summary>
        public List<string> OptionChoices { get; internal set; }
        public bool Mask { get; internal set; }
        public bool ReadOnly { get; internal set; }
        /// <summary>The default value as its settings class declares it (text).</summary>
        public string DefaultValue { get; internal set; }

        /// <summary>The default value as the type of the option (see ConvertValue).</summary>
        public object GetDefaultValue()
        {
            return ConvertValue(DefaultValue);
        }

        /// <summary>
        /// The choices of the option: the value stored (Key) and the text shown (Value).
        /// </summary>
        public List<KeyValuePair<object, string>> GetKeyValuePairs()
        {
            List<KeyValuePair<object, string>> pairs = new List<KeyValuePair<object, string>>();
            if (OptionChoices != null)
                foreach (string choice in OptionChoices)
                    pairs.Add(new KeyValuePair<object, string>(ConvertValue(choice), choice));
            return pairs;
        }

        /// <summary>
        /// Text to the type the option value has: an int for Int32, a bool for Boolean, else the
        /// text itself. Null or empty text gives null.
        /// </summary>
        internal object ConvertValue(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            if (Type == typeof(Int32).ToString())
                return int.Parse(text);
            if (Type == typeof(Boolean).ToString())
                return bool.Parse(text);
            return text;
        }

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
    /// The option rows (OptionValue) of one owner: a crib, a site or a settings template, plus
    /// the rows of the template the owner uses.
    /// </summary>
    [Serializable]
    public class OptionValueList : List<OptionValue>
    {
        public static OptionValueList GetOptionListForTemplate(int? settingsTemplateNo)
        {
            OptionValueList list = new OptionValueList();
            if (settingsTemplateNo.HasValue)
                list.AddRows(ATRSettings.GetList("SettingsTemplateNo = {0}", "KeyName", settingsTemplateNo.Value));
            return list;
        }

        public static OptionValueList GetOptionListForSite(string siteID, int? settingsTemplateNo)
        {
            OptionValueList list = GetOptionListForTemplate(settingsTemplateNo);
            list.AddRows(ATRSettings.GetList("SiteID = {0}", "KeyName", siteID));
            return list;
        }

        public static OptionValueList GetOptionListForCrib(int crib, int? settingsTemplateNo)
        {
            OptionValueList list = GetOptionListForTemplate(settingsTemplateNo);
            list.AddRows(ATRSettings.GetList("Crib = {0}", "KeyName", crib));
            return list;
        }

        private void AddRows(IEnumerable<ATRSettings> rows)
        {
            foreach (ATRSettings row in rows)
                Add(new OptionValue(row));
        }
    }
}
