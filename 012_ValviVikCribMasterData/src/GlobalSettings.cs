using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// One setting row: KeyName is "section_key"; a setting holds a number (Int) or a text (Text).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class GlobalSettings : PersistBase<GlobalSettings>, Wilson.ORMapper.IObjectHelper, IComparable<GlobalSettings>
    {
        #region fields
        private string _keyName;
        private int? _int;
        private string _text;
        // Stamped by PersistBase.SaveAuditData: SchemaChangeMgr.CheckGlobalSettingsAuditable audits GlobalSettings.
        private DateTime? _globalsettingsAdddate;
        private string _globalsettingsAdduid;
        private DateTime? _globalsettingsUpdatedate;
        private string _globalsettingsUpdateuid;
        #endregion

        #region Public Properties
        public DateTime? GlobalSettingsAdddate { get { return _globalsettingsAdddate; } }
        public string GlobalSettingsAdduid { get { return _globalsettingsAdduid; } }
        public DateTime? GlobalSettingsUpdatedate { get { return _globalsettingsUpdatedate; } }
        public string GlobalSettingsUpdateuid { get { return _globalsettingsUpdateuid; } }

        [DataObjectField(true, false)]
        public string KeyName
        {
            get { return _keyName; }
            set
            {
                if (!(_keyName == value))
                {
                    OnPropertyChanging("KeyName", _keyName, "_keyName");
                    _keyName = value;
                    OnPropertyChanged("KeyName");
                }
            }
        }

        public int? Int
        {
            get { return _int; }
            set
            {
                if (!(System.Object.Equals(_int, value)))
                {
                    OnPropertyChanging("Int", _int, "_int");
                    _int = value;
                    OnPropertyChanged("Int");
                }
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (!(_text == value))
                {
                    OnPropertyChanging("Text", _text, "_text");
                    _text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        #endregion

        protected GlobalSettings() { /* require use of factory methods */ }

        #region Settings access

        /// <summary>
        /// The row key of a setting: section and key joined by an underscore.
        /// </summary>
        public static string KeyNameFromPair(string section, string key)
        {
            return section + "_" + key;
        }

        /// <summary>
        /// Registers the mappings and creates the ObjectSpace of the settings' database key now,
        /// which runs the database reset handlers; bReset drops the cached settings first.
        /// </summary>
        public static void ForceDatabaseInitialization()
        {
            ForceDatabaseInitialization(false);
        }

        public static void ForceDatabaseInitialization(bool bReset)
        {
            // Reading the schema category runs RetrieveBase's type initializer, which registers
            // this assembly's mappings for the database keys.
            GetSchemaCategory();
            if (bReset)
                GlobalSettingsCache.Base.ClearCache();
            Cfg.GetObjectSpace(DatabaseKey);
        }

        public static int ReadSetting(string section, string key, int nDefault)
        {
            return ReadSetting(TransactionContext.GetTransactionContext(DatabaseKey), section, key, nDefault);
        }

        public static int ReadSetting(TransactionContext transaction, string section, string key, int nDefault)
        {
            return ReadByKey(transaction, KeyNameFromPair(section, key), nDefault);
        }

        private static int ReadByKey(TransactionContext transaction, string keyName, int nDefault)
        {
            GlobalSettings setting = transaction.GetObject<GlobalSettings>(keyName);
            return (setting != null && setting.Int.HasValue) ? setting.Int.Value : nDefault;
        }

        public static void WriteSetting(string section, string key, int nValue)
        {
            TransactionContext.ExecuteInTransaction(DatabaseKey, delegate(TransactionContext transaction)
            {
                WriteSetting(transaction, section, key, nValue);
            });
        }

        public static void WriteSetting(TransactionContext transaction, string section, string key, int nValue)
        {
            WriteByKey(transaction, KeyNameFromPair(section, key), nValue);
        }

        private static void WriteByKey(TransactionContext transaction, string keyName, int nValue)
        {
            GlobalSettings setting = transaction.GetObject<GlobalSettings>(keyName);
            if (setting == null)
            {
                setting = Create();
                setting.KeyName = keyName;
            }
            setting.Int = nValue;
            setting.Update(transaction);
        }

        public static void DeleteByKey(string keyName)
        {
            TransactionContext.ExecuteInTransaction(DatabaseKey, delegate(TransactionContext transaction)
            {
                transaction.ExecuteCommand("DELETE FROM GlobalSettings WHERE KeyName = {0}", keyName);
            });
        }

        #endregion

        #region Commands

        /// <summary>
        /// Reads an integer setting (arguments: database key, key name, default) from the
        /// database of another key.
        /// </summary>
        [Serializable()]
        public class ReadCommand : CommandWithArg<int, ReadCommand, string, string, int>
        {
            protected override void DataPortal_Execute()
            {
                _result = ReadByKey(TransactionContext.GetTransactionContext(_arg), _arg2, _arg3);
            }
        }

        /// <summary>
        /// Writes an integer setting (arguments: database key, key name, value) in the database of
        /// another key.
        /// </summary>
        [Serializable()]
        public class WriteCommand : CommandWithArg<bool, WriteCommand, string, string, int>
        {
            protected override void DataPortal_Execute()
            {
                TransactionContext.ExecuteInTransaction(_arg, delegate(TransactionContext transaction)
                {
                    WriteByKey(transaction, _arg2, _arg3);
                });
                _result = true;
            }
        }

        #endregion

        public override object GetPrimaryKeyValue()
        {
            return _keyName;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_keyName";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_keyName": return _keyName;
                    case "_int": return _int;
                    case "_text": return _text;
                    case "_globalsettingsAdddate": return _globalsettingsAdddate;
                    case "_globalsettingsAdduid": return _globalsettingsAdduid;
                    case "_globalsettingsUpdatedate": return _globalsettingsUpdatedate;
                    case "_globalsettingsUpdateuid": return _globalsettingsUpdateuid;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_keyName": _keyName = (string)value; break;
                    case "_int": _int = (int?)value; break;
                    case "_text": _text = (string)value; break;
                    case "_globalsettingsAdddate": _globalsettingsAdddate = (DateTime?)value; break;
                    case "_globalsettingsAdduid": _globalsettingsAdduid = (string)value; break;
                    case "_globalsettingsUpdatedate": _globalsettingsUpdatedate = (DateTime?)value; break;
                    case "_globalsettingsUpdateuid": _globalsettingsUpdateuid = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(GlobalSettings other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_keyName, other._keyName);
        }
    }
}
