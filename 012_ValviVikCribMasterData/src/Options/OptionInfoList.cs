/*
 * Builds the option metadata by reflection the first time GlobalList is read, and keeps it for the
 * rest of the process. Load walks every loaded assembly for concrete settings classes, and
 * AddSettings turns each public, declared, scoped property of a storable type into an OptionInfo.
 * A settings class that has the helper interface and a parameterless constructor is created, and
 * its GetCribType, IsBrowsable and GetCategory methods are called by reflection. Find then picks
 * one entry by key name and crib type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Reflection;

namespace ValviVik.CribMaster.Data.Options
{
    /// <summary>
    /// The metadata of the kiosk (ATR) options: one OptionInfo for each setting of the settings
    /// classes (ApplicationSettingsBase) loaded in this process whose type an ATRSettings row can
    /// hold. A settings class that is also the kiosk's settings helper (ISettingsHelper) gives
    /// the crib type, the category and whether a setting is shown.
    /// </summary>
    [Serializable]
    public class OptionInfoList : List<OptionInfo>
    {
        /// <summary>
        /// Types are matched by full name string, so only these five pass; e.g. a decimal or int?
        /// setting ("System.Nullable`1[System.Int32]") is skipped.
        /// </summary>
        private static readonly string[] StoredTypes =
        {
            typeof(Int32).ToString(), typeof(String).ToString(), typeof(Boolean).ToString(),
            typeof(Font).ToString(), typeof(StringCollection).ToString()
        };

        /// <summary>
        /// Filled once; assemblies loaded after the first read of GlobalList are not included.
        /// </summary>
        private static OptionInfoList _globalList;

        public static OptionInfoList GlobalList
        {
            get
            {
                if (_globalList == null)
                    _globalList = Load();
                return _globalList;
            }
        }

        /// <summary>The option of this name for this crib type, else for every crib, else null.</summary>
        internal OptionInfo Find(string keyName, short? cribType)
        {
            // E.g. entries named "Beep" for crib types 3, null and 5: cribType 5 returns the 5
            // entry, and cribType 7 returns the null entry. With only entries 3 and 5, cribType 7
            // returns entry 3, the first match. Names are compared ordinally and case-sensitively.
            OptionInfo any = null;
            foreach (OptionInfo info in this)
            {
                if (!string.Equals(info.KeyName, keyName))
                    continue;
                if (info.CribType == cribType)
                    return info;
                if (any == null || !info.CribType.HasValue)
                    any = info;
            }
            return any;
        }

        private static OptionInfoList Load()
        {
            OptionInfoList list = new OptionInfoList();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // A partial load gives null in place of each type that failed to load, so the
                    // loop below checks for null.
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && !type.IsAbstract && typeof(ApplicationSettingsBase).IsAssignableFrom(type))
                        list.AddSettings(type);
                }
            }
            return list;
        }

        private void AddSettings(Type settingsType)
        {
            object settings = null;
            // Looked up by simple name, so an interface called ISettingsHelper in any namespace
            // matches.
            Type helper = settingsType.GetInterface("ISettingsHelper");
            // Without a parameterless constructor the class cannot be created, so it is handled
            // like a plain settings class with no helper.
            if (helper != null && settingsType.GetConstructor(Type.EmptyTypes) != null)
                settings = Activator.CreateInstance(settingsType);
            else
                helper = null;

            short? cribType = null;
            if (helper != null)
            {
                // A null crib type means the class's options apply to every crib type.
                int? type = (int?)helper.GetMethod("GetCribType").Invoke(settings, null);
                if (type.HasValue)
                    cribType = (short)type.Value;
            }

            SettingsGroupNameAttribute group = (SettingsGroupNameAttribute)Attribute.GetCustomAttribute(settingsType, typeof(SettingsGroupNameAttribute));
            // E.g. a class with no group attribute and crib type 2 is grouped under its own class
            // name; with no crib type it goes under "General".
            string optionGroup = group != null ? group.GroupName : (cribType.HasValue ? settingsType.Name : "General");

            // DeclaredOnly skips properties inherited from a base class, such as those of
            // ApplicationSettingsBase.
            foreach (PropertyInfo property in settingsType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                bool user = Attribute.IsDefined(property, typeof(UserScopedSettingAttribute));
                bool application = Attribute.IsDefined(property, typeof(ApplicationScopedSettingAttribute));
                if (!user && !application)
                    continue;
                if (Array.IndexOf(StoredTypes, property.PropertyType.ToString()) < 0)
                    continue;
                // When the helper reports a setting as not browsable, the setting is left out of
                // the list entirely.
                if (helper != null && !(bool)helper.GetMethod("IsBrowsable").Invoke(settings, new object[] { property.Name }))
                    continue;

                OptionInfo info = new OptionInfo(property.Name, property.PropertyType);
                info.CribType = cribType;
                info.OptionGroup = optionGroup;

                SettingsDescriptionAttribute description = (SettingsDescriptionAttribute)Attribute.GetCustomAttribute(property, typeof(SettingsDescriptionAttribute));
                info.Description = description != null ? description.Description : null;

                CategoryAttribute category = (CategoryAttribute)Attribute.GetCustomAttribute(property, typeof(CategoryAttribute));
                // When there is a helper, its category wins, even if it returns null, and any
                // CategoryAttribute is ignored.
                if (helper != null)
                    info.Category = (string)helper.GetMethod("GetCategory").Invoke(settings, new object[] { property.Name });
                else if (category != null)
                    info.Category = category.Category;

                DefaultSettingValueAttribute defaultValue = (DefaultSettingValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultSettingValueAttribute));
                info.DefaultValue = defaultValue != null ? defaultValue.Value : null;

                PasswordPropertyTextAttribute password = (PasswordPropertyTextAttribute)Attribute.GetCustomAttribute(property, typeof(PasswordPropertyTextAttribute));
                info.Mask = password != null && password.Password;

                // Application-scoped settings are read-only to the program that uses them.
                info.ReadOnly = application || !property.CanWrite;

                // A converter named on the setting that lists its only values gives the choices.
                if (Attribute.IsDefined(property, typeof(TypeConverterAttribute)))
                {
                    // Choices are filled in only when the converter's value list is both supported
                    // and exclusive; otherwise OptionChoices is not set and any value may be
                    // entered.
                    TypeConverter converter = TypeDescriptor.GetProperties(settingsType)[property.Name].Converter;
                    if (converter.GetStandardValuesSupported() && converter.GetStandardValuesExclusive())
                    {
                        info.OptionChoices = new List<string>();
                        foreach (object choice in converter.GetStandardValues())
                            info.OptionChoices.Add(converter.ConvertToInvariantString(choice));
                    }
                }

                // Entries keep the order of assembly, type and property enumeration, which decides
                // which entry Find returns on a tie.
                Add(info);
            }
        }
    }
}
