using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace ACAB
{
    /// <summary>
    /// Keeps settings in a key=value text file beside the executable. Keys and values are
    /// upper-cased when read, so lookups never depend on case.
    /// </summary>
    public class INISettingsProvider : SettingsProvider
    {
        public static string SettingsFilename()
        {
            // The path follows the executable, not the working directory.
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ACAB.ini");
        }

        public override string Name
        {
            get
            {
                return "INISettingsProvider";
            }
        }

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            // The settings class passes no name; the provider goes by its own.
            base.Initialize(name ?? Name, config);
        }

        public INISettingsProvider()
        {
            // Throws if the file is missing, so the provider cannot be built without it.
            string[] iniLines = File.ReadAllLines(SettingsFilename());

            Program.Logger.Info("ACAB ini settings (including lines commented out, etc.):");

            foreach (string aline in iniLines)
            {
                Program.Logger.Info(aline);

                // Lines starting with a slash or lacking '=' are skipped as comments.
                if (!string.IsNullOrEmpty(aline) && !aline.StartsWith("/") && aline.Contains('='))
                {
                    // Empty entries are dropped, so "KEY=" gives one part and is skipped, and
                    // "A=B=C" gives three parts and is skipped too.
                    string[] kvp = aline.Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (kvp.Length == 2)
                    {
                        // Add throws on a repeated key, e.g. "Port=1" and "PORT=2" both map to
                        // PORT.
                        _settings.Add(kvp[0].Trim().ToUpper(), kvp[1].Trim().ToUpper());
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the whole file, merging existing pairs with the given values; the given values
        /// win.
        /// </summary>
        internal static void SavePropertiesToFile(SettingsPropertyValueCollection collection)
        {
            //Create a dictionary that will contain the name/value pairs from the properties because 
            //   that is easier to work with.
            Dictionary<string, string> nvDict = new Dictionary<string, string>();

            //We also need a list to add comments (e.g. some use slashes not equals-sign)
            List<string> Comments = new List<string>();

            //Add any existing properties (that are not inside the PropertyValuesCollection).
            //   We will overwrite when we save to file.
            if (File.Exists(SettingsFilename()))
            {
                string[] IniLines = File.ReadAllLines(SettingsFilename());

                foreach (string aline in IniLines)
                {
                    if (!string.IsNullOrEmpty(aline))
                    {
                        
                        //If there is no '=' then `aline` is either a comment or blank.
                        if (aline.StartsWith("/") || !aline.Contains('='))
                        {
                            // Comment lines are kept but moved below all pairs when the file is
                            // written, so their original place is lost.
                            Comments.Add(aline);
                        }
                        else //Add all Key/Value pairs to the `nvDict`
                        {
                            string[] kvp = aline.Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
                            if (kvp.Length == 2)
                            {
                                // A key that appears twice in the existing file makes Add throw
                                // before anything is written.
                                nvDict.Add(kvp[0].Trim().ToUpper(), kvp[1].Trim().ToUpper());
                            }
                        }
                    }
                }
            }

            //Finally, add all of the `SettingsProperty`s to the `nvDict`
            foreach (SettingsPropertyValue apropval in collection)
            {
                // Null values are skipped, so the existing file value stays in place.
                if (apropval.PropertyValue != null)
                {
                    // Only the key is upper-cased here, so new values keep their case, e.g. "true"
                    // is written as "true", not "TRUE".
                    nvDict[apropval.Property.Name.ToUpper()] = apropval.PropertyValue.ToString();
                }
            }

            //Build all Key/Value pairs and comment lines into one string array and then write them to the file.
            StringBuilder iniBuilder = new StringBuilder();

            //Key/Value pairs
            foreach (KeyValuePair<string, string> akvp in nvDict)
            {
                iniBuilder.AppendLine(string.Format("{0}={1}", akvp.Key, akvp.Value));
            }

            //Comments
            foreach (string acmnt in Comments)
            {
                iniBuilder.AppendLine(acmnt);
            }

            // Blank lines are not written back, because empty lines were skipped above.
            File.WriteAllText(SettingsFilename(), iniBuilder.ToString());
        }

        public override string ApplicationName
        {
            get
            {
                return "ACAB.NET";
            }
            // The setter ignores its value, so the name is always "ACAB.NET".
            set
            {
            }
        }
        
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            foreach (SettingsProperty setting in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(setting);
                string valstrORIG;
                if (_settings.ContainsKey(setting.Name.ToUpper()))
                {
                    valstrORIG = _settings[setting.Name.ToUpper()]; //It's in the ini file... or we set it in code
                }
                else
                {
                    // The cast throws if a default value is not a string.
                    valstrORIG = (string)setting.DefaultValue; //It's not in the ini file... use default from the resource file
                }

                if (setting.PropertyType == typeof(bool))
                {
                    bool bvalue = false;
                    int ivalue = 0;

                    // Accepts "true"/"false" and also numbers. Only 1 gives true, so "2" gives
                    // false, and so does text that parses as neither.
                    if (!bool.TryParse(valstrORIG, out bvalue) &&
                        int.TryParse(valstrORIG, out ivalue))
                    {
                        bvalue = ((ivalue == 1) ? true : false);
                    }
                    value.PropertyValue = bvalue;
                }
                else if (setting.PropertyType == typeof(int))
                {
                    int value1 = 0;
                    // A value that fails to parse becomes 0 and no error is raised.
                    int.TryParse(valstrORIG, out value1);
                    value.PropertyValue = value1;
                }
                else if (setting.PropertyType == typeof(string))
                {
                    // Properties of other types get no value assigned.
                    value.PropertyValue = valstrORIG;
                }

                values.Add(value);
            }

            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // Saves straight to the file; the in-memory dictionary is not updated.
            SavePropertiesToFile(collection);
        }

        private Dictionary<string, string> _settings = new Dictionary<string, string>();
    }
}
