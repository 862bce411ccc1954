/*
 * Reads and writes the same settings as the database provider in a text file, ATR.ini, beside the
 * executable, one "key = value" per line. Keys are the bare property name with an optional numeric
 * suffix and no assembly prefix, and that suffix is remapped to the instance's 1-based position in
 * the MyCribs list when such a list exists. GetPropertyValues first runs the database provider and
 * ignores its result, then answers from the file or the property defaults. SetPropertyValues
 * rewrites the whole file and then saves the same values through the database provider.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using Csla.WORMapper;
using System.Linq;
using System.Text;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This provider may be used to get/set setting values in an .ini file instead
    /// of a database.  
    /// </summary>
    public class AtrIniSettingsProvider : SettingsProvider
    {
        #region Fields

        /// <summary>
        /// One database provider instance serves the read before and the write after each INI
        /// operation.
        /// </summary>
        private ATRSettingsProvider _dbProvider = new ATRSettingsProvider();
        /// <summary>
        /// Used only to decide when a Timeout property maps to the ScreenTimeout key.
        /// </summary>
        private static Assembly _defaultSettingsAssembly = typeof(Properties.Settings).Assembly;

        #endregion
        #region Public Properties

        public static string IniFileName
        {
            get
            {
                // Recomputed on every access from the executable's folder.
                return Path.Combine(Directory.GetParent(Application.ExecutablePath).FullName, "ATR.ini");
            }
        }
        #endregion
        #region Settings Provider Overrides

        public override string ApplicationName
        {
            get { return "ATR"; }
            set { }
        }

        public override string Name
        {
            get { return "ATR .ini Settings Provider"; }
        }

        /// <summary>
        /// Parses the file into a key-to-value map and collects every other non-empty line in
        /// comments, in file order; a missing file gives an empty map and no comments.
        /// </summary>
        internal static Dictionary<string, string> GetAllSettingsFromFile(ref List<string> comments)
        {
            Dictionary<string, string> fileSettings = new Dictionary<string,string>();

            var file = IniFileName;
            ATRLiteManager.Logger.Info("Fetching Settings from INI file");

            if (File.Exists(file))
            {
                string[] lines = File.ReadAllLines(file);
                foreach (string line in lines)
                {
                    // Logs the text before the first "=" of every line, empty lines and comments
                    // included.
                    ATRLiteManager.Logger.Info(line.Split('=')[0].Trim());

                    if (!string.IsNullOrEmpty(line))
                    {
                        // Lines beginning with "/" or holding no "=" are kept verbatim so
                        // SetPropertyValues can write them back.
                        if (line.StartsWith("/") || !line.Contains('='))
                        {
                            comments.Add(line);
                        }
                        else
                        {
                            // Empty pieces are dropped, so "Key=" becomes a comment, while "Url =
                            // a=b" splits into three pieces and rejoins the rest as the value
                            // "a=b".
                            var parts = line.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length >= 2)
                            {
                                // Dictionary.Add throws when the same key appears twice with the
                                // same case.
                                fileSettings.Add(parts[0].Trim(), string.Join("=", parts, 1, parts.Length - 1).Trim());
                            }
                            else
                            {
                                comments.Add(line);
                            }
                        }
                    }
                }
            }

            return fileSettings;
        }

        /// <summary>
        /// Maps a numeric settings key to the instance's 1-based position in MyCribs: with "MyCribs
        /// = 12, 7", crib 7 gives 2. A crib absent from the list gives 0, which callers treat as
        /// keeping the original key.
        /// </summary>
        private int GetCribIndex(int crib, Dictionary<string, string> rawFileSettings)
        {
            // Matches a key containing "MyCribs" case-sensitively or equal to it ignoring case;
            // the first such key wins, so a suffixed key such as "MyCribs_3" can be chosen.
            var propertyKey = rawFileSettings.Keys.Where(k => k.Contains("MyCribs") || string.Equals(k, "MyCribs", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

            if (!string.IsNullOrEmpty(propertyKey))
            {
                //This property is always going to be a string collection...
                var mycribs = ConvertToReturnCorrectPropertyType(rawFileSettings[propertyKey], typeof(System.Collections.Specialized.StringCollection)) as System.Collections.Specialized.StringCollection;
                if (mycribs != null)
                {
                    // IndexOf returns -1 for a missing crib, so adding 1 turns not-found into 0.
                    return mycribs.IndexOf(crib.ToString()) + 1;
                }
                else
                {
                    return crib;
                }
            }
            else
            {
                return crib;
            }

        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            // Its returned values are discarded, but the call still performs the database
            // provider's one-time RFID conversion and its writes.
            _dbProvider.GetPropertyValues(context, collection);

            var skey = context["SettingsKey"] as string;

            int cribKey = -1;
            // A failed parse writes 0, so no suffix is used unless the remap below changes it.
            int.TryParse(skey, out cribKey);
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            Assembly settingsAssembly = null;

            if (context.ContainsKey("SettingsAssembly"))
            {
                settingsAssembly = context["SettingsAssembly"] as Assembly;
            }

            List<string> ini_comments = new List<string>();
            var ini_settings = GetAllSettingsFromFile(ref ini_comments);

            // Remapping happens before key names are built, so file keys use the list position,
            // e.g. "Door_2", while the database provider keys the same instance by its raw number.
            var idx = GetCribIndex(cribKey, ini_settings);
            if (idx != 0)
            {
                cribKey = idx;
            }

            foreach (SettingsProperty prop in collection)
            {
                SettingsPropertyValue propValue = new SettingsPropertyValue(prop);

                // Passing false leaves out the assembly prefix.
                string keyName = ATRSettingsProvider.CreateKeyName(settingsAssembly, prop.Name, cribKey, false);

                //this is a bit of a hack...
                if (string.Equals(keyName, "Timeout", StringComparison.InvariantCultureIgnoreCase) 
                    && string.Equals(settingsAssembly.FullName, _defaultSettingsAssembly.FullName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only the unsuffixed Timeout of the default settings assembly is renamed;
                    // other assemblies and suffixed keys keep their names.
                    keyName = "ScreenTimeout";
                }

                object ret = null;

                if (ret == null)
                {
                    // The case-insensitive search returns the file's own spelling of the key so
                    // the dictionary lookup below succeeds.
                    var keyValue = ini_settings.Where(o => o.Key.Equals(keyName, StringComparison.CurrentCultureIgnoreCase)).Select(o => o.Key).FirstOrDefault();

                    if (string.IsNullOrEmpty(keyValue))
                    {
                        // Missing keys use the same default conversion as the database provider.
                        ret = ATRSettingsProvider.GetDefaultValue(prop);
                    }
                    else
                    {
                        ret = ConvertToReturnCorrectPropertyType(ini_settings[keyValue], prop.PropertyType);
                    }
                }

                propValue.PropertyValue = ret;
                values.Add(propValue);
            }

            return values;
        }

        /// <summary>
        /// Converts INI text to the property type; unlisted types, and empty text for Color or
        /// StringCollection, give null.
        /// </summary>
        private object ConvertToReturnCorrectPropertyType(string strValue, Type propertyType)
        {
            Type type = propertyType;
            object retVal = null;

            if (type == typeof(int))
            {
                // int.Parse throws on text that isn't a whole number, e.g. "30s".
                retVal = int.Parse(strValue);
            }
            else if (type == typeof(string))
            {
                retVal = strValue;
            }
            else if (type == typeof(bool))
            {
                int tempVal = 0;
                bool tempBVal = false;
                // Accepts "1"/"0" and "True"/"False"; "2" reads as false and other text gives
                // null.
                if (int.TryParse(strValue, out tempVal))
                {
                    retVal = (tempVal == 1);
                }
                else if (bool.TryParse(strValue, out tempBVal))
                {
                    retVal = (tempBVal);
                }
            }
            else if (type == typeof(System.Drawing.Font))
            {
                string fontValue = strValue;
                if (!string.IsNullOrEmpty(fontValue))
                {
                    var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
                    // Unlike the database reader, converter exceptions are not caught here.
                    System.Drawing.Font ret = converter.ConvertFromString(fontValue) as System.Drawing.Font;

                    if (ret == null)
                    {
                        // convert the custom saved font to System.Drawing.Font
                        string[] parts = fontValue.Split(',');
                        if (parts.Length > 1)
                        {
                            string name = parts[0];
                            float size = 18;
                            // The size is parsed with the current culture; a failed parse leaves
                            // 0, and the Font constructor then throws.
                            float.TryParse(parts[1].Trim().Replace("pt", ""), out size);
                            ret = new System.Drawing.Font(name, size);
                        }
                    }

                    retVal = ret;
                }
            }
            else if (type == typeof(System.Drawing.Color) && !string.IsNullOrEmpty(strValue))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
                retVal = conv.ConvertFromInvariantString(strValue);
            }
            else if (type == typeof(System.Collections.Specialized.StringCollection) && !string.IsNullOrEmpty(strValue))
            {
                var col = new System.Collections.Specialized.StringCollection();
                // Items are trimmed and empty ones dropped, so "12, 7," gives "12" and "7".
                foreach(var val in strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    col.Add(val.Trim());
                }
                retVal = col;
            }

            return retVal;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            var skey = context["SettingsKey"] as string;

            int cribKey = 0;
            int.TryParse(skey, out cribKey);

            Assembly settingsAssembly = null;

            if (context.ContainsKey("SettingsAssembly"))
            {
                settingsAssembly = context["SettingsAssembly"] as Assembly;
            }

            List<string> comments = new List<string>();
            // The file is re-read so comments and settings outside this collection survive the
            // rewrite.
            var ini_settings = GetAllSettingsFromFile(ref comments);

            var idx = GetCribIndex(cribKey, ini_settings);
            if (idx != 0)
            {
                cribKey = idx;
            }

            foreach (SettingsPropertyValue prop in collection)
            {
                var keyName = ATRSettingsProvider.CreateKeyName(settingsAssembly, prop.Name, cribKey, false);

                //this is a bit of a hack...
                if(string.Equals(keyName, "Timeout", StringComparison.InvariantCultureIgnoreCase) 
                    && string.Equals(settingsAssembly.FullName, _defaultSettingsAssembly.FullName, StringComparison.InvariantCultureIgnoreCase))
                {
                    keyName = "ScreenTimeout";
                }

                // Exact-case lookup, unlike the case-insensitive read; a key spelled with other
                // casing in the file is added as a second entry.
                var keyVal = ini_settings.ContainsKey(keyName) ? ini_settings[keyName] : null;

                bool isSameAsDefault = ATRSettingsProvider.IsSameAsDefaultValue(prop);

                // An absent or empty entry is written only when the new value differs from the
                // default, so defaults don't fill the file.
                if (string.IsNullOrEmpty(keyVal))
                {
                    if (!isSameAsDefault)
                    {
                        var strVal = ConvertToSetValue(prop.PropertyValue);
                        try
                        {
                            // The key can already exist here with an empty value, which is then
                            // overwritten in place.
                            if (ini_settings.ContainsKey(keyName))
                            {
                                ini_settings[keyName] = strVal;
                            }
                            else
                            {
                                ini_settings.Add(keyName, strVal);
                            }
                        }
                        catch { } // Ignore any off key settings
                    }
                }
                else
                {
                    // An entry that already has a value is rewritten whenever the text differs,
                    // even when the new value is the default, so once written it stays in the
                    // file.
                    var strVal = ConvertToSetValue(prop.PropertyValue);
                    if (!string.Equals(strVal, keyVal))
                    {
                        ini_settings[keyName] = strVal;
                    }
                }
            }

            // Comments are written first and then all settings in dictionary order, so the
            // original line order and blank lines are not kept.
            var content = new StringBuilder();
            foreach (var c in comments)
            {
                content.AppendLine(c);
            }

            foreach (var f in ini_settings)
            {
                content.AppendFormat("{0} = {1}", f.Key, f.Value);
                content.AppendLine();
            }

            // Replaces the whole file, creating it when missing.
            File.WriteAllText(IniFileName, content.ToString());

            //At least in this implementation if we set the ini then we need to write to the database as 
            //well.
            _dbProvider.SetPropertyValues(context, collection);
        }

        /// <summary>
        /// Bools are written as "True" or "False", and the reader accepts that form. An empty
        /// string collection is written as an empty string.
        /// </summary>
        private string ConvertToSetValue(object theValue)
        {
            if (theValue == null)
            {
                return string.Empty;
            }

            // post conditions:  if the value was not in the int, string, bool, font or string collection type, 
            // no value will be set.
            System.Type type = theValue.GetType();

            if (type == typeof(int))
            {
                return theValue.ToString();
            }
            else if (type == typeof(string))
            {
                return (string)theValue;
            }
            else if (type == typeof(bool))
            {
                return theValue.ToString();
            }
            else if (type == typeof(System.Drawing.Font))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
                System.Drawing.Font f = (System.Drawing.Font)theValue;

                return conv.ConvertToString(f);
            }
            else if (type == typeof(System.Collections.Specialized.StringCollection))
            {
                System.Collections.Specialized.StringCollection cols = theValue as System.Collections.Specialized.StringCollection;
                if (cols != null && cols.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < cols.Count; i++)
                    {
                        // Same comma join as the database provider: ["12","7"] gives "12,7".
                        sb = sb.AppendFormat("{0},", cols[i]);
                    }

                    sb = sb.Remove(sb.Length - 1, 1);
                    return sb.ToString();
                }
                return string.Empty;
            }
            else if (type == typeof(System.Drawing.Color))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
                // Invariant form, matching ConvertFromInvariantString on read.
                return conv.ConvertToInvariantString(theValue);
            }

            // Unlike the database provider, any other type is stored as its ToString text.
            return theValue.ToString();
        }
        #endregion
    }
}
