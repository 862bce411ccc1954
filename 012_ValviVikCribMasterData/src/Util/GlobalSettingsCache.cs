/*
 * Caches GlobalSettings rows, keyed by combined section and key names, on top of the ObjectCache
 * base, with two lazily created shared instances, Base and CNS. Reads go through ReadCache and
 * fall back to the caller's default. A write fetches or creates the row, sets its Int or Text
 * value, saves it and puts the saved object back under its key. The static Get and Write shortcuts
 * act on Base, and the named properties build on them, storing bools as the Int values 1 and 0 and
 * reading decimals from parsed text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// Cache of the GlobalSettings rows of one database key. Reads come from the cache (loaded
    /// row by row), writes save the row and replace the cached copy. Base and CNS are the two
    /// caches the program uses; the static shortcuts read and write Base.
    /// </summary>
    public class GlobalSettingsCache : ObjectCache<GlobalSettings, string>
    {
        private static GlobalSettingsCache _base;
        private static GlobalSettingsCache _cns;
        private static readonly object _sync = new object();

        private readonly SchemaCategory _category;

        protected GlobalSettingsCache(SchemaCategory category)
        {
            _category = category;
            AutoLoad = false;
        }

        public static GlobalSettingsCache Base
        {
            get
            {
                // Creation happens under one shared lock, so concurrent first calls get the same
                // instance.
                lock (_sync)
                {
                    if (_base == null)
                        _base = new GlobalSettingsCache(SchemaCategory.Base);
                    return _base;
                }
            }
        }

        public static GlobalSettingsCache CNS
        {
            get
            {
                lock (_sync)
                {
                    if (_cns == null)
                        _cns = new CNSSettingsCache();
                    return _cns;
                }
            }
        }

        public SchemaCategory Category
        {
            get { return _category; }
        }

        #region Object CRUD

        /// <summary>
        /// Cached copies are kept as they are read; only WriteObject saves.
        /// </summary>
        protected override void CacheObject(string key, GlobalSettings obj)
        {
            // Rows arriving in the cache go through base.WriteObject rather than the override
            // below, so caching a read never saves. IsCacheable decides which keys are kept.
            if (IsCacheable(key))
                base.WriteObject(key, obj);
        }

        protected override GlobalSettings WriteObject(string key, GlobalSettings obj)
        {
            // Saves first, then caches the object that Save returns, so the cache holds the saved
            // copy rather than the one passed in.
            return base.WriteObject(key, obj.Save());
        }

        #endregion

        #region Instance access

        public static string KeyNameFromPair(string section, string key)
        {
            return GlobalSettings.KeyNameFromPair(section, key);
        }

        public string GetSetting(string section, string key, string defaultValue)
        {
            GlobalSettings setting = ReadCache(KeyNameFromPair(section, key));
            // Text and Int are separate values, so a row written only through the int overload can
            // have null Text and read as the default here.
            return (setting == null || setting.Text == null) ? defaultValue : setting.Text;
        }

        public int GetSetting(string section, string key, int defaultValue)
        {
            GlobalSettings setting = ReadCache(KeyNameFromPair(section, key));
            // A row with no Int value, such as a new row that has only been written as text, gives
            // the default.
            return (setting == null || !setting.Int.HasValue) ? defaultValue : setting.Int.Value;
        }

        public void WriteSetting(string section, string key, int value)
        {
            GlobalSettings setting = GetForWrite(section, key);
            setting.Int = value;
            Store(setting);
        }

        public void WriteSetting(string section, string key, string value)
        {
            GlobalSettings setting = GetForWrite(section, key);
            setting.Text = value;
            Store(setting);
        }

        private GlobalSettings GetForWrite(string section, string key)
        {
            string keyName = KeyNameFromPair(section, key);
            GlobalSettings setting = ReadCache(keyName);
            // When no row is cached, a new GlobalSettings is created and given the combined key
            // name, so Store can key it.
            if (setting == null)
            {
                setting = GlobalSettings.Create();
                setting.KeyName = keyName;
            }
            return setting;
        }

        private void Store(GlobalSettings setting)
        {
            // The old cached entry is dropped before WriteObject saves the setting and caches the
            // result under the same key.
            RemoveKey(setting.KeyName);
            WriteObject(setting.KeyName, setting);
        }

        #endregion

        #region Settings shortcuts (Base)

        public static void Write(string section, string key, int value)
        {
            Base.WriteSetting(section, key, value);
        }

        public static void Write(string section, string key, string value)
        {
            Base.WriteSetting(section, key, value);
        }

        public static void Write(string section, string key, bool value)
        {
            // Bools are stored as the Int value 1 or 0.
            Base.WriteSetting(section, key, value ? 1 : 0);
        }

        public static string Get(string section, string key, string defaultValue)
        {
            return Base.GetSetting(section, key, defaultValue);
        }

        public static int Get(string section, string key, int defaultValue)
        {
            return Base.GetSetting(section, key, defaultValue);
        }

        public static bool Get(string section, string key, bool defaultValue)
        {
            // Any nonzero Int reads as true. When the row is absent, the default goes in as 1 or 0
            // and comes back unchanged.
            return Base.GetSetting(section, key, defaultValue ? 1 : 0) != 0;
        }

        public static T Get<T>(string section, string key, T defaultValue)
        {
            object value;
            // bool, int and string T go to the matching overload; any other T is read as text.
            if (typeof(T) == typeof(bool))
                value = Get(section, key, (bool)(object)defaultValue);
            else if (typeof(T) == typeof(int))
                value = Get(section, key, (int)(object)defaultValue);
            else if (typeof(T) == typeof(string))
                value = Get(section, key, (string)(object)defaultValue);
            else
                value = Convert.ChangeType(Get(section, key, Convert.ToString(defaultValue, CultureInfo.InvariantCulture)), typeof(T), CultureInfo.InvariantCulture);
            return (T)value;
        }

        private static decimal GetDecimal(string section, string key, string defaultValue)
        {
            decimal value;
            // NumberStyles.Number accepts signs, a decimal point and thousands separators but not
            // currency symbols. If the stored text fails to parse, the default text is parsed
            // instead, and if that fails too, TryParse leaves 0.
            if (!decimal.TryParse(Get(section, key, defaultValue), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                decimal.TryParse(defaultValue, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static bool PreventOrderingExpiredItems
        {
            get { return Get("Purchasing", "PreventOrderingExpiredItems", false); }
        }

        public static bool IsLegacyCompatible
        {
            get { return Get("Options", "LegacyCompatible", false); }
        }

        /// <summary>The server's data folder (Options/DataPath): the agent's Update, Imports and Backup folders are under it.</summary>
        public static string DataPath
        {
            get { return Get("Options", "DataPath", string.Empty); }
        }

        /// <summary>Where client software updates are published (Options/UpdatePath).</summary>
        public static string UpdatePath
        {
            get { return Get("Options", "UpdatePath", string.Empty); }
        }

        public static bool UseExtendedItemAccessCodes
        {
            get { return Get("Options", "UseExtendedItemAccessCodes", false); }
        }

        public static bool EnableSiteFiltering
        {
            get { return Get("Options", "EnableSiteFiltering", false); }
        }

        public static bool EnableScheduledPriceChange
        {
            get { return Get("Options", "EnableScheduledPriceChange", false); }
        }

        public static bool CribSecurity
        {
            get { return Get("Options", "CribSecurity", false); }
        }

        /// <summary>The data warehouse is in use when its database (key "WH") is configured.</summary>
        public static bool IsWarehouseEnabled
        {
            get { return !Cfg.IsEmptyDatabaseConfiguration(SchemaCategory.WH.ToString()); }
        }

        /// <summary>
        /// The workstation may not change its data source. A local setting: it is read when the
        /// database could not be opened.
        /// </summary>
        public static bool LockDataSource
        {
            get { return LocalSettingsCache.Get("Options", "LockDataSource", false); }
        }

        public static bool IsFIFOEnabled
        {
            get { return Get("Options", "EnableFIFO", false); }
        }

        public static int AutoPurchase
        {
            get { return Get("Purchasing", "AutoPurchase", 0); }
        }

        public static int MaxUsageMonths
        {
            // Defaults to 24 when the row or its Int value is missing.
            get { return Get("Purchasing", "MaxUsageMonths", 24); }
        }

        public static decimal GlobalCostRatio
        {
            // Defaults to 1 when the text is missing or does not parse.
            get { return GetDecimal("Purchasing", "GlobalCostRatio", "1"); }
        }

        /// <summary>
        /// The sales-tax rate as a fraction (0.07 for 7%).
        /// </summary>
        public static decimal SalesTax
        {
            // The parsed text is returned with no scaling, so "0.07" gives 0.07.
            get { return GetDecimal("Purchasing", "SalesTax", "0"); }
        }

        #endregion
    }
}
