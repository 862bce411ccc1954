/*
 * Maps one audit-history row for the Wilson ORMapper through PersistBase. Each row holds a table,
 * field and key, the PreviousValue and CurrentValue of that field, and AuditDate and AuditUID. The
 * row number is the identity key, which GetPrimaryKeyValue returns and CompareTo sorts by. Public
 * setters raise change notifications only on a real change. The IObjectHelper indexer moves field
 * values in and out by member name without them.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// One audited change of a field (written by PersistBase.SaveAuditData).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class TableAuditHistory : PersistBase<TableAuditHistory>, Wilson.ORMapper.IObjectHelper, IComparable<TableAuditHistory>
    {
        #region fields
        private int _auditHistoryNo;
        private string _tableName;
        private string _fieldName;
        private string _keyValue;
        private string _currentValue;
        private string _previousValue;
        private DateTime? _auditDate;
        private string _auditUID;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks a primary key that is also an identity column, so the database generates the
        /// number. A new instance holds the int default 0 until a value is set.
        /// </summary>
        [DataObjectField(true, true)]
        public int AuditHistoryNo
        {
            get { return _auditHistoryNo; }
            set
            {
                // Uses plain int comparison, so setting the same number again raises no events.
                if (!(_auditHistoryNo == value))
                {
                    OnPropertyChanging("AuditHistoryNo", _auditHistoryNo, "_auditHistoryNo");
                    _auditHistoryNo = value;
                    OnPropertyChanged("AuditHistoryNo");
                }
            }
        }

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

        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                if (!(_fieldName == value))
                {
                    OnPropertyChanging("FieldName", _fieldName, "_fieldName");
                    _fieldName = value;
                    OnPropertyChanged("FieldName");
                }
            }
        }

        public string KeyValue
        {
            get { return _keyValue; }
            set
            {
                if (!(_keyValue == value))
                {
                    OnPropertyChanging("KeyValue", _keyValue, "_keyValue");
                    _keyValue = value;
                    OnPropertyChanged("KeyValue");
                }
            }
        }

        /// <summary>
        /// CurrentValue and PreviousValue are both strings, so whatever the audited field's type,
        /// its values are stored and compared here as text.
        /// </summary>
        public string CurrentValue
        {
            get { return _currentValue; }
            set
            {
                if (!(_currentValue == value))
                {
                    OnPropertyChanging("CurrentValue", _currentValue, "_currentValue");
                    _currentValue = value;
                    OnPropertyChanged("CurrentValue");
                }
            }
        }

        public string PreviousValue
        {
            get { return _previousValue; }
            set
            {
                if (!(_previousValue == value))
                {
                    OnPropertyChanging("PreviousValue", _previousValue, "_previousValue");
                    _previousValue = value;
                    OnPropertyChanged("PreviousValue");
                }
            }
        }

        public DateTime? AuditDate
        {
            get { return _auditDate; }
            set
            {
                // Compares the DateTime? through Object.Equals: null to null counts as no change,
                // while a date to null counts as one.
                if (!(System.Object.Equals(_auditDate, value)))
                {
                    OnPropertyChanging("AuditDate", _auditDate, "_auditDate");
                    _auditDate = value;
                    OnPropertyChanged("AuditDate");
                }
            }
        }

        public string AuditUID
        {
            get { return _auditUID; }
            set
            {
                if (!(_auditUID == value))
                {
                    OnPropertyChanging("AuditUID", _auditUID, "_auditUID");
                    _auditUID = value;
                    OnPropertyChanged("AuditUID");
                }
            }
        }

        #endregion

        protected TableAuditHistory() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            // Returns the int key boxed, matching the object return type the base class declares.
            return _auditHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // Names the field, not the property, because the indexer's cases are keyed by field
            // names.
            return "_auditHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Each case returns the raw field; a member name without a case throws, so adding
                // a mapped field means adding a case here and in the setter.
                switch (memberName)
                {
                    case "_auditHistoryNo": return _auditHistoryNo;
                    case "_tableName": return _tableName;
                    case "_fieldName": return _fieldName;
                    case "_keyValue": return _keyValue;
                    case "_currentValue": return _currentValue;
                    case "_previousValue": return _previousValue;
                    case "_auditDate": return _auditDate;
                    case "_auditUID": return _auditUID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null during loading is dropped before the switch. For _auditHistoryNo this
                // also avoids unboxing null into an int, which throws. Outside loading, a null for
                // that member still reaches the cast.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_auditHistoryNo": _auditHistoryNo = (int)value; break;
                    case "_tableName": _tableName = (string)value; break;
                    case "_fieldName": _fieldName = (string)value; break;
                    case "_keyValue": _keyValue = (string)value; break;
                    case "_currentValue": _currentValue = (string)value; break;
                    case "_previousValue": _previousValue = (string)value; break;
                    // Writes go straight to the fields, so no change events fire for values set
                    // through the indexer.
                    case "_auditDate": _auditDate = (DateTime?)value; break;
                    case "_auditUID": _auditUID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(TableAuditHistory other)
        {
            // Sorts by row number in numeric order, so a sorted list follows key order. The other
            // row must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_auditHistoryNo, other._auditHistoryNo);
        }
    }
}
