using System;
using System.ComponentModel;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Whether changes of a table are audited (table TABLEAUDIT).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    [DatabaseReset("OnDatabaseReset", "Base")]
    public partial class TableAudit : PersistBase<TableAudit>, Wilson.ORMapper.IObjectHelper, IComparable<TableAudit>
    {
        #region fields
        private string _tableName;
        private byte? _tableAuditType;
        private int? _tableAuditSchemaID;
        #endregion

        #region Public Properties
        [DataObjectField(true, false)]
        [ValviVik.CribMaster.Util.DisplayColumn("Table Name", 0)]
        public string TableName
        {
            get { return _tableName; }
            set
            {
                if (!(_tableName == value))
                {
                    OnPropertyChanging("TableName", _tableName, "_tableName");
                    _tableName = value;
                    OnPropertyChanged("TableName");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Audit Type", 1)]
        public byte? TableAuditType
        {
            get { return _tableAuditType; }
            set
            {
                if (!(System.Object.Equals(_tableAuditType, value)))
                {
                    OnPropertyChanging("TableAuditType", _tableAuditType, "_tableAuditType");
                    _tableAuditType = value;
                    OnPropertyChanged("TableAuditType");
                }
            }
        }

        public int? TableAuditSchemaID
        {
            get { return _tableAuditSchemaID; }
            set
            {
                if (!(System.Object.Equals(_tableAuditSchemaID, value)))
                {
                    OnPropertyChanging("TableAuditSchemaID", _tableAuditSchemaID, "_tableAuditSchemaID");
                    _tableAuditSchemaID = value;
                    OnPropertyChanged("TableAuditSchemaID");
                }
            }
        }

        #endregion

        protected TableAudit() { /* require use of factory methods */ }

        /// <summary>
        /// Raised after the audit settings are read, so entities can narrow the audit-history
        /// rules that depend on them.
        /// </summary>
        public static event EventHandler OnAuditRulesLoaded;

        private string _overrideDatabaseKey;

        /// <summary>
        /// The database key the row is saved under when it is not the default one.
        /// </summary>
        public string OverrideDatabaseKey
        {
            get { return _overrideDatabaseKey; }
            set { _overrideDatabaseKey = value; }
        }

        public static void RaiseAuditRulesLoaded()
        {
            EventHandler handler = OnAuditRulesLoaded;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the connection is established (after the schema upgrade): loads the audit rules.
        /// </summary>
        public static void OnDatabaseReset(string databaseKey)
        {
            LoadAuditRules(databaseKey);
        }

        /// <summary>
        /// Reads the TableAudit rows into the audit rules of their tables (the row's type is the
        /// DataAuditType of the table), then raises OnAuditRulesLoaded.
        /// </summary>
        public static void LoadAuditRules(string databaseKey)
        {
            AuditRules.Clear(databaseKey);
            foreach (TableAudit item in GetList("1=1", "TableName"))
            {
                Type type = DataHelper.Global.GetEntityType(item.TableName);
                if (type != null && item.TableAuditType.HasValue)
                    AuditRules.AddRule(type, (DataAuditType)item.TableAuditType.Value).TableName = item.TableName;
            }
            RaiseAuditRulesLoaded();
        }

        /// <summary>
        /// A saved or deleted row (the Table Auditing Options page) takes effect at once.
        /// </summary>
        protected override void OnSaved(TransactionContext transaction)
        {
            base.OnSaved(transaction);
            LoadAuditRules(transaction.DatabaseKey);
        }

        protected override void OnDeleted(TransactionContext transaction)
        {
            base.OnDeleted(transaction);
            LoadAuditRules(transaction.DatabaseKey);
        }

        public override object GetPrimaryKeyValue()
        {
            return _tableName;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_tableName";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_tableName": return _tableName;
                    case "_tableAuditType": return _tableAuditType;
                    case "_tableAuditSchemaID": return _tableAuditSchemaID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_tableName": _tableName = (string)value; break;
                    case "_tableAuditType": _tableAuditType = (byte?)value; break;
                    case "_tableAuditSchemaID": _tableAuditSchemaID = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(TableAudit other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_tableName, other._tableName);
        }
    }
}

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// The audit types a TableAudit row takes (DataAuditType: TableLevel stamps who and when,
    /// FieldLevel keeps each field's history), the lookup of its TableAuditType column.
    /// </summary>
    [Serializable]
    public class TableAuditTypeList : Csla.WORMapper.EnumNameValueListBase<DataAuditType, int, TableAuditTypeList>
    {}
}
