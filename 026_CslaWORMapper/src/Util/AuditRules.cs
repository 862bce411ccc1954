/*
 * Holds per-type audit settings in a static registry: each registered type gets one
 * AuditTableRules entry with a table-level audit type plus per-field AuditFieldRule entries. Table
 * rules must be created through AddRule(Type, DataAuditType) before any column rule can be added
 * for that type. AuditingEnabled reads the combined level of a type's rules and caches the yes/no
 * answer per type. Clear removes rules either for every type or only for types whose database key
 * matches the one given.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// One column's audit setting; rules sort by ColumnName, so CompareTo needs ColumnName set on
    /// both rules being compared.
    /// </summary>
    public class AuditFieldRule : IComparable<AuditFieldRule>
    {
        private String _columnName;
        private DataAuditType _auditType;
        private String _mappedFieldName;

        public AuditFieldRule()
        {
        }

        public String ColumnName
        {
            get{ return this._columnName; }
            set{ this._columnName = value; }
        }

        public DataAuditType AuditType
        {
            get{ return this._auditType; }
            set{ this._auditType = value; }
        }

        public String MappedFieldName
        {
            get { return this._mappedFieldName; }
            set { this._mappedFieldName = value; }
        }

        #region IComparable<AuditFieldRule> Members

        public int CompareTo(AuditFieldRule other)
        {
            return this.ColumnName.CompareTo(other.ColumnName);
        }

        #endregion
    }

    /// <summary>
    /// Static registry mapping each business object type to its AuditTableRules.
    /// </summary>
    public class AuditRules
    {
        public const String AUDIT_DISABLED_KEY = "AuditDisabled";

        private static Dictionary<Type, AuditTableRules> _managers = new Dictionary<Type, AuditTableRules>();
        private static object _syncLockCache = new object();
        /// <summary>
        /// Per-type cache of AuditingEnabled results; guarded by _syncLockCache and never cleared
        /// by either Clear overload.
        /// </summary>
        private static Dictionary<Type, bool> _auditEnabledCache;

        /// <summary>
        /// Returns the type's rules under a lock on the dictionary; with create false an unknown
        /// type yields null, with create true a new empty entry is registered and returned.
        /// </summary>
        internal static AuditTableRules GetRules(Type objectType, bool create)
        {
            AuditTableRules mgr = null;
            lock (_managers)
            {
                if(!_managers.TryGetValue(objectType, out mgr) & create)
                {
                    mgr = new AuditTableRules();
                    _managers.Add(objectType, mgr);
                }
            }
            return mgr;
        }

        public static AuditTableRules GetRules(Type objectType)
        {
            return GetRules(objectType, false);
        }

        public static IEnumerable<Type> GetRegisteredTypes()
        {
            if (_managers != null)
            {
                return _managers.Keys;
            }
            return new List<Type>(0);
        }

        public static bool RulesExistFor(Type objectType)
        {
            return _managers.ContainsKey(objectType);
        }

        /// <summary>
        /// Removes only types whose Cfg database key equals databaseKey; the keys are copied to a
        /// list first because removing from a Dictionary while enumerating it throws.
        /// </summary>
        public static void Clear(string databaseKey)
        {
            if (_managers != null && _managers.Count > 0)
            {
                List<Type> dbtypes = new List<Type>(_managers.Keys);
                foreach (Type type in dbtypes)
                {
                    if (String.Equals(databaseKey, Cfg.GetDatabaseKey(type)))
                    {
                        _managers.Remove(type);
                    }
                }
            }
        }

        public static void Clear()
        {
            _managers.Clear();
        }

        /// <summary>
        /// Creates the type's entry if needed, or reuses it, and overwrites its table-level audit
        /// type; field rules added earlier are kept.
        /// </summary>
        public static AuditTableRules AddRule(Type objectType, DataAuditType nAuditType)
        {
            AuditTableRules mgr = GetRules(objectType, true);
            mgr.TableAuditType = nAuditType;
            return mgr;
        }

        /// <summary>
        /// Throws if no table rules exist yet for the type. The rule is stored under the column's
        /// mapped field name, not under ColumnName. For an unknown column the error is logged and
        /// an empty, unregistered rule is returned rather than thrown.
        /// </summary>
        public static AuditFieldRule AddRule(Type objectType, string ColumnName, DataAuditType nAuditType)
        {
            // First, we need to validate the column name
            AuditTableRules mgr = GetRules(objectType, false);
            if (mgr == null)
                throw new InvalidOperationException(
                    String.Format("Table audit rules not found for table '{0}', column '{1}'",
                    objectType.Name, ColumnName));

            // Get the dictionary column for have the column name 
            DataColumnInfo colInfo = DatabaseHelper.GetColumnInfo(objectType, ColumnName);

            AuditFieldRule rule = new AuditFieldRule();
            if (colInfo != null)
            {
                rule.ColumnName = ColumnName;
                rule.MappedFieldName = colInfo.MappedFieldName;
                rule.AuditType = nAuditType;
                mgr[colInfo.MappedFieldName] = rule;
                return rule;
            }
            string msg = String.Format("AddRule: Invalid column name {0} for type {1}", ColumnName, objectType);
            Cfg.Logger.Error(msg);
            return rule;
        }

        /// <summary>
        /// Double-checked creation of the cache dictionary under _syncLockCache.
        /// </summary>
        private static Dictionary<Type, bool> AuditEnabledCache
        {
            get
            {
                if (_auditEnabledCache == null)
                {
                    lock (_syncLockCache)
                    {
                        if (_auditEnabledCache == null)
                        {
                            _auditEnabledCache = new Dictionary<Type, bool>();
                        }
                    }
                }
                return _auditEnabledCache;
            }
        }

        /// <summary>
        /// The lookup and the store each take the lock, but the command runs outside it, so two
        /// threads missing on the same type can both execute it; the later store simply overwrites
        /// with its result.
        /// </summary>
        public static bool AuditingEnabled(Type objectType)
        {
            bool res;
            bool found;
            lock (_syncLockCache)
            {
                found = AuditEnabledCache.TryGetValue(objectType, out res);
            }
            if (!found)
            {
                res = AuditingEnabledCommand.Execute(objectType);
                lock (_syncLockCache)
                {
                    AuditEnabledCache[objectType] = res;
                }
            }
            return res;
        }

        #region AuditingEnabledCommand

        /// <summary>
        /// Answers true only when rules exist for the type and their combined MaxAuditLevel is not
        /// None; the type comes in through _arg and the answer goes out through _result.
        /// </summary>
        [Serializable]
        class AuditingEnabledCommand : CommandWithArg<bool, AuditingEnabledCommand, Type>
        {
            protected override void DataPortal_Execute()
            {
                bool res = false;
                AuditTableRules mgr = GetRules(_arg, false);
                if (mgr != null && mgr.MaxAuditLevel != DataAuditType.None)
                {
                    res = true;
                }
                _result = res;
            }
        }

        #endregion
    }

    /// <summary>
    /// Audit settings for one type: a table-level audit type, a maximum audit length defaulting to
    /// 255, and field rules keyed by mapped field name.
    /// </summary>
    public class AuditTableRules
    {
        public const int DefaultMaxAuditLength = 255;


        private String _tableName;
        private DataAuditType _tableAuditType;
        private int _maxAuditLength = DefaultMaxAuditLength;
        /// <summary>
        /// Keyed by mapped field name; _fieldList is a sorted copy built from it on demand.
        /// </summary>
        private Dictionary<String, AuditFieldRule> _fieldLookup;
        private List<AuditFieldRule> _fieldList;

        public AuditTableRules()
        {
            
        }

        public String TableName
        {
            get{ return this._tableName; }
            set{ this._tableName = value; }
        }

        public DataAuditType TableAuditType
        {
            get{ return this._tableAuditType; }
            set{ this._tableAuditType = value; }
        }

        public int MaxAuditLength
        {
            get { return this._maxAuditLength; }
            set { this._maxAuditLength = value; }
        }

        public Dictionary<String, AuditFieldRule> FieldLookup
        {
            get
            {
                // Lazy create if no fields are specified
                if (_fieldLookup == null)
                {
                    _fieldLookup = new Dictionary<string, AuditFieldRule>();
                }
                return this._fieldLookup;
            }
        }

        /// <summary>
        /// Built once from the lookup and cached until the indexer setter discards it; when there
        /// are no field rules it returns null, and nothing is cached, so each later read rebuilds.
        /// </summary>
        public List<AuditFieldRule> FieldList
        {
            get
            {
                // Lazy create if it doesn't exist
                if (_fieldList == null)
                {
                    _fieldList = GetSortedFieldList();
                }
                return _fieldList;
            }
        }

        /// <summary>
        /// Copies the rules into an array and sorts it with AuditFieldRule.CompareTo, giving
        /// ascending ColumnName order.
        /// </summary>
        private List<AuditFieldRule> GetSortedFieldList()
        {
            if (this._fieldLookup != null && this._fieldLookup.Count > 0)
            {
                AuditFieldRule[] rules = new AuditFieldRule[this._fieldLookup.Count];
                this._fieldLookup.Values.CopyTo(rules, 0);
                List<AuditFieldRule> fromSorted = new List<AuditFieldRule>(this._fieldLookup.Count);

                Array.Sort(rules);
                fromSorted.AddRange(rules);
                return fromSorted;
            }
            return null;
        }

        /// <summary>
        /// Highest AuditType among the field rules, or None if there are none; the loop stops as
        /// soon as FieldLevel is reached, since no rule can raise the result beyond that.
        /// </summary>
        public DataAuditType MaxFieldAuditLevel
        {
            get
            {
                DataAuditType  testType = DataAuditType.None;

                if (this._fieldLookup != null)
                {
                    foreach (AuditFieldRule val in this._fieldLookup.Values)
                    {
                        if (val.AuditType > testType)
                        {
                          testType = val.AuditType;
                          if (testType == DataAuditType.FieldLevel)
                          {
                              break;
                          }
                        }
                    }
                }

                return testType;
            }
        }
            
        /// <summary>
        /// Starts from the table level; field rules are consulted only when that is below
        /// FieldLevel, and can only raise the result. Example: table None with one field rule at
        /// FieldLevel gives FieldLevel.
        /// </summary>
        public DataAuditType MaxAuditLevel
        {
            get
            {
                DataAuditType maxValue = this.TableAuditType;

                if (maxValue < DataAuditType.FieldLevel)
                {
                    DataAuditType testValue = MaxFieldAuditLevel;

                    if (testValue > maxValue)
                        maxValue = testValue;
                }
                return maxValue;
            }        
        }

        public AuditFieldRule this[String fieldName]
        {
            get 
            { 
                if (FieldLookup.ContainsKey(fieldName))
                {
                    return FieldLookup[fieldName];
                }
                return null;
            }

            // Adding or replacing a rule discards the cached sorted list so the next FieldList
            // read re-sorts with the change included.
            set 
            { 
                FieldLookup[fieldName] = value;
                // If list is created, clear it because of access by index
                _fieldList = null;
            }
        }

        public override string ToString()
        {
            return String.Format("AuditTableRules: {0}, {1}, Count({2})", TableName, TableAuditType, FieldLookup.Count);
        }
    }
}
