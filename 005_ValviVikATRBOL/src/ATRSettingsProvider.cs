/*
 * Stores application settings as rows in a local settings table, one row per key, where the key
 * joins the settings assembly name, the property name and an optional numeric settings key, e.g.
 * "MyAsm_Timeout_3". GetPropertyValues loads every row once, looks up each property's key ignoring
 * case, falls back to the property's default, and converts the row's Int or String column to the
 * property type. SetPropertyValues deletes the row when a value equals its default and otherwise
 * creates or updates it. Classes marked with UsesRfidSettings get a one-time copy of older
 * "RFIDManagement_" rows into their own keys, recorded by a marker row. A static flag records
 * whether a changed key needs an application restart.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.ATR.BOL
{
    /// <summary>This provides the mechanism for storing local, non-user,
    /// settings in the ATR Local compact database</summary>
    public class ATRSettingsProvider : SettingsProvider
    {
        #region NoRfidKey
        /// <summary>
        /// Prefix of the marker row written once an assembly's old RFIDManagement settings have
        /// been copied; the full key is this prefix, an underscore and the assembly name.
        /// </summary>
        internal static readonly string NoRfidKey = "RfidConverted";
        #endregion
        #region Data Members

        /// <summary>
        /// CheckRequireRestart only ever sets this to true; it goes back to false only through the
        /// RequireRestart setter.
        /// </summary>
        private static bool _requireRestart = false;
        /// <summary>Settings that require an application restart</summary>
        private static string[] _requireRestartList = new string[]
                                                          {
                                                              "BAUDRATE", 
                                                              "COMPORT", 
                                                              "CRIBCOMPORT", 
                                                              "TAGREADER", 
                                                              "IPADDRESS", 
                                                              "DOORLOCKPORT", 
                                                              "DOORSWITCHPORT", 
                                                              "FONT", 
                                                              "STATION",
                                                              "HOGSCREEN",
                                                              "LIGHTCONTROL",
                                                              "WEBSERVICEURL",
                                                              "DOORCLOSEDALARM", 
                                                              "DOOROPENALARMDELAY", 
                                                              "DOOROPENALARMDURATION", 
                                                              "DOOROPENALARMINTERVAL",
                                                              "MULTISTOREISSUEDOORPOPUP",
                                                              "ALTDESC",
                                                              "ALTLANG",
                                                              "ENABLEDEBUGLOGGING",
                                                              "DOOR",
                                                              "TIMEOUT",
                                                              "BARCODEDELAY",
                                                              "LOCKERLIGHTSON",
                                                              "CAROUSELLIGHTSON",
                                                              "AUTOLOGOUT",
                                                              "ALLOWEXIT",
                                                              "ALLOWENTRY",
                                                              "DUALPORT",
                                                              "DAILYCALIBRATIONTIME",
                                                              "MULTIISSUEMODE",
                                                              "ALARM",
                                                              "ENABLETOOLSCAN",
                                                              "RemoteVending".ToUpper(),
                                                              "MqttBrokerUrl".ToUpper(),
                                                              "MqttBrokerKey".ToUpper(),
                                                              "CMMobileApiUrl".ToUpper(),
                                                              "LIGHTBAR"
                                                          };
        /// <summary>Settings that require an application restart</summary>
        public static bool RequireRestart
        {
            get { return _requireRestart; }
            set { _requireRestart = value; }
        }

        /// <summary>Determine if the application needs a restart because a specific setting has changed</summary>
        public static void CheckRequireRestart(string keyName)
        {
            // A null or empty key never changes the flag.
            if (string.IsNullOrEmpty(keyName)) return;

            // Upper-casing makes the match case-insensitive, since every list entry is upper case,
            // including those built with ToUpper.
            var kn = keyName.ToUpper();

            // Substring match, not equality: a full key such as "MyAsm_DoorLockPort_2" upper-cases
            // to contain "DOORLOCKPORT" and also "DOOR", and any key containing "ALARM" or
            // "TIMEOUT" anywhere matches too. One match is enough, and the flag then stays true.
            if (_requireRestartList.Any(q => kn.Contains(q.ToString())))
            {
                _requireRestart = true;
            }
        }
        #endregion
        #region SettingsProvider Members

        public override string Name { get { return "ATR Settings Provider"; } }

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            base.Initialize(name, config);
        }

        public override string Description { get { return "This provider gets and sets settings in the local ATRLite.sdf compact database"; } }

        /// <summary>
        /// The setter discards what is assigned, so the name is always "ATR".
        /// </summary>
        public override string ApplicationName { get { return "ATR"; } set { } }

        /// <summary>Underlying method that gets property values in the ATR local compact
        /// datbaase
        /// </summary>
        /// <param name="context">Setting's context</param>
        /// <param name="collection">Setting's collection</param>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            // The settings key identifies which numbered instance these values belong to and is
            // expected to hold an integer.
            string skey = context["SettingsKey"] as string;

            int cribKey = -1;
            // int.TryParse writes 0 when the key is null or not a number, replacing the -1, so
            // such contexts build key names without a numeric suffix.
            int.TryParse(skey, out cribKey);
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            Assembly settingsAssembly = null;
            
            if (context.ContainsKey("SettingsAssembly"))
            {
                // The assembly supplies the first part of every key name built below.
                settingsAssembly = context["SettingsAssembly"] as Assembly;
            }

            // All rows are read once and searched in memory for each property, rather than one
            // query per property.
            WORMapperBusinessListBase<LocalSettings> allSettings = LocalSettings.GetAll();
            Type classType = null;
            if(context.ContainsKey("SettingsClassType"))
            {
                classType = context["SettingsClassType"] as Type;
            }

            bool testForRfidManagement = false;
            string noRfidKey = string.Empty;
            // With no class type in the context the RFID conversion is skipped entirely.
            if(classType != null)
            {
                // E.g. "RfidConverted_MyAsm"; if that row exists the copy already ran for this
                // assembly. This check is case-sensitive, unlike the property lookups.
                noRfidKey = string.Format("{0}_{1}", NoRfidKey, classType.Assembly.GetName().Name );
                testForRfidManagement = !allSettings.Any(l => l.KeyName.Equals(noRfidKey)) && ShouldTestForRfidManagementSettings(classType);
            }
            
            foreach (SettingsProperty prop in collection)
            {
                SettingsPropertyValue propValue = new SettingsPropertyValue(prop);

                // CreateKeyName adds the numeric suffix only when cribKey is non-zero.
                var keyName = CreateKeyName(settingsAssembly, prop.Name, cribKey, true);   // include assembly name in key name

                object retVal = null;
                if(testForRfidManagement)
                {
                    // Returns a value only when an old RFIDManagement row exists for this
                    // property; that value is also saved under the new key, and a null falls
                    // through to the normal lookup.
                    retVal = ConvertRfidManagementSetting(settingsAssembly, cribKey, prop, allSettings);
                }

                if (retVal == null)
                {
                    // The first row whose key matches ignoring case is used; any later duplicate
                    // is never read.
                    var val = allSettings.Where(o => o.KeyName.Equals(keyName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                    if (val == null)
                    {
                        // No row means no non-default value is stored, because SetPropertyValues
                        // deletes rows that equal the default.
                        retVal = GetDefaultValue(prop);
                    }
                    else
                    {
                        // A row whose column doesn't suit the type, such as an int property with a
                        // null Int, yields null here rather than the default.
                        retVal = ConvertToReturnCorrectPropertyType(val, prop.PropertyType);
                    }                    
                }
                propValue.PropertyValue = retVal;
                values.Add(propValue);
            }

            // The marker is written after the loop even when no old rows were found, so the
            // conversion is attempted only on the first load for an assembly.
            if(testForRfidManagement && !string.IsNullOrEmpty(noRfidKey))
            {
                // The marker row carries no value; only its key is checked.
                var val = LocalSettings.Create();
                val.KeyName = noRfidKey;
                val.Save();
            }
            return values;
        }

        /// <summary>
        /// Turns a property's declared default, usually a string, into an object of the property
        /// type; ArrayList properties and failed conversions give null.
        /// </summary>
        internal static object GetDefaultValue(SettingsProperty prop)
        {
            object retVal = null;

            if (prop.PropertyType == typeof(System.Collections.ArrayList))
            {
                // ArrayList defaults are not converted
            }
            else if (prop.Name == "EnableDebugLogging")
            {
                // for backward compat, the settings file had a value of 0 or 1 (int) for EnableDebugLogging
                retVal = Properties.Settings.ReadLogFileOptions();
            }
            else if (prop.PropertyType == typeof(Font))
            {
                // The default value is just a string, this creates a font from that string.
                string str = prop.DefaultValue as string;
                if (!string.IsNullOrEmpty(str))
                {
                    string[] parts = str.Split(',');
                    // A default like "Arial, 18pt" splits into "Arial" and " 18pt", which is
                    // trimmed and stripped of "pt" to parse as 18 under the invariant culture; a
                    // string without a comma gives null.
                    if (parts.Length > 1)
                    {
                        string name = parts[0];
                        // old default was "18pt", new default is "18.0"
                        float size = 18;
                        
                        // An unparsable or zero size falls back to 18, since TryParse writes 0 on
                        // failure.
                        if(!float.TryParse(parts[1].Trim().Replace("pt", ""), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out size) || size==0)
                        { size = 18; }
                        
                        retVal = new Font(name, size);
                    }
                }
            }
            else if (prop.PropertyType.Equals(typeof(System.Drawing.Color)))
            {
                // Color defaults are read as color names, e.g. "Red".
                retVal = Color.FromName(prop.DefaultValue.ToString());
            }
            else
            {
                try
                {
                    // ChangeType covers the plain cases, e.g. "30" to 30 or "True" to true; any
                    // conversion exception is swallowed and null is returned.
                    retVal = Convert.ChangeType(prop.DefaultValue, prop.PropertyType);
                }
                catch
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Underlying method that sets property values in the ATR local compact
        /// datbaase
        /// </summary>
        /// <param name="context">Setting's context</param>
        /// <param name="collection">Setting's collection</param>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // The same key derivation as GetPropertyValues, so writes land on the rows that reads
            // look for.
            string skey = context["SettingsKey"] as string;

            int cribKey = 0;
            int.TryParse(skey, out cribKey);

            Assembly settingsAssembly = null;
            
            if (context.ContainsKey("SettingsAssembly"))
            {
                settingsAssembly = context["SettingsAssembly"] as Assembly;
            }

            WORMapperBusinessListBase<LocalSettings> allSettings = LocalSettings.GetAll();

            foreach (SettingsPropertyValue prop in collection)
            {
                var keyName = CreateKeyName(settingsAssembly, prop.Name, cribKey, true);
                
                // get setting for property (may be null)
                LocalSettings val = allSettings.Where(o => o.KeyName.Equals(keyName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                // A value equal to its default is stored by removing its row; the next read then
                // returns the current default, so a later change to a default reaches such
                // settings.
                if (IsSameAsDefaultValue(prop))
                {
                    if (val != null)
                    {
                        // Delete and Save act on the object Refresh returns, not on the one taken
                        // from the bulk list.
                        val = val.Refresh() as LocalSettings;
                        val.Delete();
                        val.Save();
                    }
                }
                else
                {
                    if (val == null)
                    {
                        // A new row gets only its key here; ConvertToSetValue fills the value
                        // column.
                        val = Csla.WORMapper.WORMapperBusinessBase<LocalSettings>.Create();
                        val.KeyName = keyName;
                    }
                    else
                    {
                        val = val.Refresh();
                    }

                    val = ConvertToSetValue(val, prop.PropertyValue);
                    val = val.Save();
                }
            }
        }

        /// <summary>
        /// cribKey 0 means no instance, so no suffix is added; any other value, negatives included,
        /// is appended as text, e.g. 3 gives "_3".
        /// </summary>
        internal static string CreateKeyName(Assembly a, string propertyName, int cribKey, bool includeAssembly)
        {
            if (cribKey == 0)
            {
                return CreateKeyName(a, propertyName, string.Empty, includeAssembly);
            }

            return CreateKeyName(a, propertyName, cribKey.ToString(), includeAssembly);
        }

        internal static string CreateKeyName(Assembly assembly, string propertyName, string settingsKey, bool includeAssembly)
        {
            return CreateKeyName(assembly.GetName().Name, propertyName, settingsKey, includeAssembly);
        }

        /// <summary>
        /// Builds the key from the parts present: ("MyAsm", "Timeout", "3", true) gives
        /// "MyAsm_Timeout_3", and ("MyAsm", "Timeout", "", false) gives just "Timeout", the form
        /// the INI provider uses.
        /// </summary>
        internal static string CreateKeyName(string assemblyName, string propertyName, string settingsKey, bool includeAssembly)
        {
            StringBuilder sb = new StringBuilder();

            if (includeAssembly)
            {
                sb.AppendFormat("{0}_", assemblyName);
            }

            sb.Append(propertyName);

            if (!string.IsNullOrEmpty(settingsKey))
            {
                sb.AppendFormat("_{0}", settingsKey);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Ints and bools are stored in the Int column, with bools as 1 or 0. Strings, fonts, colors and
        /// string collections go in the String column. A null value clears both columns.
        /// </summary>
        private LocalSettings ConvertToSetValue(LocalSettings setting, object theValue)
        {
            // The null case writes an empty string, not null, into String.
            if (theValue == null)
            {
                setting.Int = null;
                setting.String = string.Empty;
                return setting;
            }

            // post conditions:  if the value was not in the int, string, bool, font, color 
            // or string collection type, no value will be set.  This will generated a setting 
            // with a null value.
            Type type = theValue.GetType();

            // Exact type tests: a value of any other type passes every branch, so the row's
            // columns keep whatever they held before.
            if (type == typeof(int))
            {
                setting.Int = (int)theValue;
            }
            else if (type == typeof(string))
            {
                setting.String = (string)theValue;
            }
            else if (type == typeof(bool))
            {
                var tempVal = (bool)theValue;

                // True becomes 1 and false 0, matching the reader, which treats only 1 as true.
                setting.Int = (tempVal ? 1 : 0);
            }
            else if (type == typeof(Font))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
                Font f = (Font)theValue;

                // The Font converter's string form is what ConvertToReturnCorrectPropertyType
                // tries first when reading.
                setting.String = conv.ConvertToString(f);
            }
            else if (type == typeof(System.Collections.Specialized.StringCollection))
            {
                System.Collections.Specialized.StringCollection cols = theValue as System.Collections.Specialized.StringCollection;
                if (cols != null && cols.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    // Items are joined with commas: ["A","B"] builds "A,B," and the last comma is
                    // then removed, giving "A,B"; the reader splits on commas again.
                    for (int i = 0; i < cols.Count; i++)
                    {
                        sb = sb.AppendFormat("{0},", cols[i]);
                    }

                    sb = sb.Remove(sb.Length - 1, 1);
                    setting.String = sb.ToString();
                }
                else
                {
                    setting.String = string.Empty;
                }
            }
            else if (type == typeof(Color))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color));
                // The invariant form lets the reader's ConvertFromInvariantString parse it
                // whatever the current culture.
                setting.String = conv.ConvertToInvariantString(theValue);
            }

            return setting;
        }
        #endregion
        #region Static Methods
        /// <summary>This method takes the value read from the LocalSettings table
        /// and applies conversion rules to make it the correct type for .net application consumption.</summary>
        /// <param name="setting">Value read from the database</param>
        /// <param name="propertyType">The type the consuming app expects to see</param>
        internal static object ConvertToReturnCorrectPropertyType(ISettingsValue setting, Type propertyType)
        {
            // Each branch reads only the column it needs; an unlisted type, or an empty String for
            // Font, Color or StringCollection, returns null.
            Type type = propertyType;
            object retVal = null;

            if (type == typeof(int) && setting.Int.HasValue)
            {
                retVal = setting.Int.Value;
            }
            else if (type == typeof(string))
            {
                retVal = setting.String;
            }
            else if (type == typeof(bool))
            {
                // A null Int reads as false, and so does any value other than 1.
                retVal = setting.Int.GetValueOrDefault() == 1;
            }
            else if (type == typeof(Font))
            {
                string fontValue = setting.String;

                if (!string.IsNullOrEmpty(fontValue))
                {
                    var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
                    Font ret = null;
                    try
                    {
                        // Converter failures are swallowed so a stored font in another form falls
                        // through to the manual parse below.
                        ret = converter.ConvertFromString(fontValue) as Font;
                    }
                    catch
                    {
                        //Don't want to tarnish settings
                    }

                    if (ret == null)
                    {
                        // convert the custom saved font to System.Drawing.Font
                        string[] parts = fontValue.Split(',');
                        if (parts.Length > 1)
                        {
                            string name = parts[0];
                            float size = 18;
                            // The manual form is "Name, 12pt", parsed with the current culture; if
                            // the size doesn't parse, TryParse writes 0, the Font constructor
                            // throws, and the catch leaves the result null.
                            float.TryParse(parts[1].Trim().Replace("pt", ""), out size);
                            try
                            {
                                ret = new Font(name, size);
                            }
                            catch
                            {

                            }
                        }
                    }

                    retVal = ret;
                }
            }
            else if (type == typeof(Color) && !string.IsNullOrEmpty(setting.String))
            {
                var conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color));
                retVal = conv.ConvertFromInvariantString(setting.String);
            }
            else if (type == typeof(System.Collections.Specialized.StringCollection) && !string.IsNullOrEmpty(setting.String))
            {
                System.Collections.Specialized.StringCollection col = new System.Collections.Specialized.StringCollection();
                // No trimming here, so "A, B" yields "A" and " B".
                string[] vals = setting.String.Split(',');
                col.AddRange(vals);
                retVal = col;
            }

            return retVal;
        }

        internal static bool IsSameAsDefaultValue(SettingsPropertyValue value)
        {
            // Comparing against GetDefaultValue keeps reads and writes in agreement on what counts
            // as the default.
            return IsSameValue(value.Property.PropertyType, value.PropertyValue, GetDefaultValue(value.Property));
        }

        internal static bool IsSameValue(Type propType, object propValue, object defaultVal)
        {
            // Both null counts as equal; exactly one null never does.
            if (defaultVal == null && propValue == null)
            {
                return true;
            }

            if (defaultVal == null && propValue != null)
                return false;

            if (defaultVal != null && propValue == null)
                return false;

            if (propType == typeof(bool))
            {
                bool defVal = (bool)defaultVal;
                bool propVal = (bool)propValue;

                return defVal == propVal;
            }
            else if (propType == typeof(int) || propType == typeof(byte) || propType == typeof(short))
            {
                // Small integer types are compared as Int32, so a byte 5 and an int 5 match.
                int defVal = Convert.ToInt32(defaultVal);
                int propVal = Convert.ToInt32(propValue);

                return defVal == propVal;
            }

            // Every other type, Font, Color and StringCollection included, is compared by ToString
            // ignoring case, so "COM1" equals "com1".
            string str1 = defaultVal.ToString();
            string str2 = propValue.ToString();

            return str1.Equals(str2, StringComparison.CurrentCultureIgnoreCase);
        }

        internal static bool ShouldTestForRfidManagementSettings(Type t)
        {
            // Passing true includes attributes inherited from base classes.
            var attribs = t.GetCustomAttributes(true);
            foreach(var a in attribs)
            {
                if (a is UsesRfidSettings)
                    return true;
            }

            return false;
        }
        #endregion
        #region Conversion Methods
        /// <summary>
        /// Migrates one property from its old RFIDManagement row and returns the converted value,
        /// or null when no such row exists.
        /// </summary>
        private object ConvertRfidManagementSetting(Assembly a, int cribKey, SettingsProperty prop, IEnumerable<LocalSettings> localSettings)
        {
            // Name change when converting from RFIDManagement to ATR.BOL
            string propName = prop.Name;
            // The old store named the tag reader setting READER.
            if (propName.Equals("TAGREADER", StringComparison.CurrentCultureIgnoreCase))
                propName = "READER";

            // RFIDManagement key name
            var oldKeyName = CreateKeyName("RFIDManagement", propName, string.Empty, true);
            var rfSetting = localSettings.Where(s => s.KeyName.Equals(oldKeyName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

            object retVal = null;
            if(rfSetting != null)
            {
                retVal = ConvertToReturnCorrectPropertyType(rfSetting, prop.PropertyType);

                // save the converted value
                var keyName = CreateKeyName(a, prop.Name, cribKey, true);
                // The target row is fetched directly rather than from the preloaded list; an
                // existing row is overwritten with the old value.
                LocalSettings val = LocalSettings.Get(keyName);

                if (val == null)
                {
                    val = LocalSettings.Create();
                    val.KeyName = keyName;
                }

                val = ConvertToSetValue(val, retVal);
                val.Save();
            }
            return retVal;
        }
        #endregion
    }
}
