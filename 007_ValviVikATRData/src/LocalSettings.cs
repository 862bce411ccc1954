/*
 * Stores named settings locally, each row keyed by KeyName and holding an optional integer and an
 * optional string. The static Set overloads get or create the row, fill one of the two values and
 * save at once, while the GetSetting overloads read a value back with a caller-supplied fallback.
 * The IObjectHelper indexer gives the mapper field access by name and throws on any name it does
 * not list.
 */
using System.ComponentModel;
using Csla.WORMapper;

using ValviVik.ATR.Data.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Data
{
    [System.Serializable]
    [Csla.WORMapper.ForceLocal]
    [DataObject(true)]
    public class LocalSettings : PersistBase<LocalSettings>, ISettingsValue, Wilson.ORMapper.IObjectHelper, System.IComparable<LocalSettings>
    {
        #region Static Methods
        
        /// <summary>
        /// Writes only Int; a String already stored under the same key stays as it was, and
        /// ToString will then show the integer.
        /// </summary>
        public static void Set(string keyName, int val)
        {
            var setting = GetOrCreate(keyName);
            setting.Int = val;
            setting.Save();
        }

        public static void Set(string keyName, string val)
        {
            var setting = GetOrCreate(keyName);
            setting.String = val;
            setting.Save();
        }
        #endregion

        /// <summary>
        /// Deleting a setting removes no related records first; the override is empty.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        #region Business Methods

        /// <summary>
        /// Returns the stored setting or a new, unsaved one with the key filled in; callers must
        /// Save it to persist, as the Set overloads do.
        /// </summary>
        public static LocalSettings GetOrCreate(string keyName)
        {
            var tmp = LocalSettings.Get(keyName);
            if (tmp == null)
            {
                tmp = WORMapperBusinessBase<LocalSettings>.Create();
                tmp.KeyName = keyName;
            }

            return tmp;
        }

        /// <summary>
        /// Falls back to defaultValue when no row exists or its Int is null; for example a row
        /// holding only a string still yields the default.
        /// </summary>
        public static int GetSetting(string keyName, int defaultValue)
        {
            var tmp = LocalSettings.Get(keyName);
            if (tmp != null)
            {
                if (tmp.Int.HasValue)
                { return tmp.Int.Value; }
            }

            return defaultValue;
        }

        /// <summary>
        /// Falls back to defaultValue when no row exists or String is null or empty, so a stored
        /// empty string is never returned.
        /// </summary>
        public static string GetSetting(string keyName, string defaultValue)
        {
            var tmp = LocalSettings.Get(keyName);
            if (tmp != null)
            {
                if (!string.IsNullOrEmpty(tmp.String))
                { return tmp.String; }
            }

            return defaultValue;
        }

        public override LocalSettings Save()
        {
            return base.Save();
        }

        public override string ToString()
        {
            // Int wins when it has a value; with KeyName "Timeout" and Int 30 the result is
            // "Setting/Value: Timeout : 30".
            var tmp = Int.HasValue ? Int.ToString() : String;
            return $"Setting/Value: {KeyName} : {tmp}";
        }
        #endregion

        #region Members

        private string _keyName;
        [System.ComponentModel.DataObjectField(true, false)]
        public string KeyName
        {
            get { return _keyName; }

            set
            {
                if (_keyName != value)
                {
                    OnPropertyChanging("KeyName", _keyName, nameof(_keyName));
                    _keyName = value;
                    OnPropertyChanged(nameof(KeyName));
                }
            }
        }

        private int? _int;

        public int? Int
        {
            get { return _int; }

            set
            {
                if (_int != value)
                {
                    OnPropertyChanging("Int", _int, nameof(_int));
                    _int = value;
                    OnPropertyChanged(nameof(Int));
                }
            }
        }

        private string _string;

        public string String
        {
            get { return _string; }

            set
            {
                if (_string != value)
                {
                    OnPropertyChanging("String", _string, nameof(_string));
                    _string = value;
                    OnPropertyChanged(nameof(String));
                }
            }
        }

        #endregion

        #region Factory Methods

        protected LocalSettings()
        { /* require use of factory methods */ }

        #endregion


        #region ORMapper Methods

        public override object GetPrimaryKeyValue()
        { return _keyName; }

        protected override string GetPrimaryKeyMember()
        { return nameof(_keyName); }

        /// <summary>
        /// Any member name not listed throws on both get and set, naming the member; a null during
        /// loading is skipped before the switch.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case nameof(_keyName): return _keyName;
                    case nameof(_int): return _int;
                    case nameof(_string): return _string;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading)
                { return; }
                switch (memberName)
                {
                    case nameof(_keyName): _keyName = (string)value; break;
                    case nameof(_int): _int = (int?)value; break;
                    case nameof(_string): _string = (string)value; break;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by KeyName with string.Compare; a null key sorts first.
        /// </summary>
        public int CompareTo(LocalSettings other)
        {
            return string.Compare(_keyName, other._keyName);
        }

        #endregion
    }
}
