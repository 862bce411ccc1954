/*
 * Holds one row of the login history as a persisted object: an employee ID, an optional date and
 * an optional numeric event type, keyed by an integer number that has a getter only. Setters tell
 * the base class about a change only when the value really differs, passing the old value and the
 * backing field's name. The mapper reads and writes the fields directly by field name through the
 * IObjectHelper indexer, which skips those notifications. Rows sort by their key number.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A login event of an employee (table LoginHistory): when and what (LoginEventType); the
    /// agent purges old rows.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class LoginHistory : PersistBase<LoginHistory>, Wilson.ORMapper.IObjectHelper, IComparable<LoginHistory>
    {
        /// <summary>
        /// The key; with no public setter it is written only by the mapper through the indexer
        /// below.
        /// </summary>
        private int _loginHistoryNo;
        private string _employeeID;
        private DateTime? _loginHistoryDate;
        private int? _loginEventType;

        public int LoginHistoryNo
        {
            get { return _loginHistoryNo; }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                // Equals(object, object) copes with null on either side, so setting null over null
                // raises no events.
                if (!Equals(_employeeID, value))
                {
                    // The base class is told the old value and the field name before the field
                    // changes, and OnPropertyChanged follows only after the write.
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        public DateTime? LoginHistoryDate
        {
            get { return _loginHistoryDate; }
            set
            {
                if (!Equals(_loginHistoryDate, value))
                {
                    OnPropertyChanging("LoginHistoryDate", _loginHistoryDate, "_loginHistoryDate");
                    _loginHistoryDate = value;
                    OnPropertyChanged("LoginHistoryDate");
                }
            }
        }

        public int? LoginEventType
        {
            get { return _loginEventType; }
            set
            {
                if (!Equals(_loginEventType, value))
                {
                    OnPropertyChanging("LoginEventType", _loginEventType, "_loginEventType");
                    _loginEventType = value;
                    OnPropertyChanged("LoginEventType");
                }
            }
        }

        protected LoginHistory() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _loginHistoryNo;
        }

        /// <summary>
        /// Must be the field name, not the property name, because it has to match a case of the
        /// indexer below.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_loginHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_loginHistoryNo": return _loginHistoryNo;
                    case "_employeeID": return _employeeID;
                    case "_loginHistoryDate": return _loginHistoryDate;
                    case "_loginEventType": return _loginEventType;
                    // An unknown name throws rather than returning null, so a mapping entry with
                    // no case here fails at once.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null database value leaves the field as it is (its default on a
                // fresh instance). Outside loading a null is written, and Convert.ToInt32(null)
                // makes the key 0.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Convert accepts any numeric type the provider returns, e.g. a boxed long 42
                    // becomes int 42, where a direct cast would throw.
                    case "_loginHistoryNo": _loginHistoryNo = Convert.ToInt32(value); break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_loginHistoryDate": _loginHistoryDate = value == null ? (DateTime?)null : Convert.ToDateTime(value); break;
                    case "_loginEventType": _loginEventType = value == null ? (int?)null : Convert.ToInt32(value); break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(LoginHistory other)
        {
            // Compares keys only, e.g. rows 3 and 7 give a negative result, so sorting puts row 3
            // first.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_loginHistoryNo, other._loginHistoryNo);
        }
    }
}
