/*
 * Represents one row linking an employee to a buyer group as a persistable object with an int key
 * and two string columns. The three column setters skip equal values. Otherwise they call
 * OnPropertyChanging with the old value and the field's name, assign, then call OnPropertyChanged.
 * The explicit IObjectHelper indexer reads and writes the same three fields by field name without
 * any notification. Field names appear as strings in the setters, in GetPrimaryKeyMember and in
 * the indexer cases, so a rename has to change all of them together.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A buyer group of an employee.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EmployeeBuyerGroup : PersistBase<EmployeeBuyerGroup>, Csla.WORMapper.Util.IDeferredDelete, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeBuyerGroup>
    {
        #region DeferredDelete Property
        /// <summary>
        /// Static, so it is registered once for the type. Its value sits in the CSLA property store
        /// rather than in a field, and the indexer below has no case for it.
        /// </summary>
        private static Csla.PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new Csla.PropertyInfo<bool>("DeferredDelete"));

        /// <summary>
        /// Set to delete the row when the employee's list is saved.
        /// </summary>
        public bool DeferredDelete
        {
            get { return GetProperty<bool>(DeferredDeleteProperty); }
            set { SetProperty<bool>(DeferredDeleteProperty, value); }
        }
        #endregion

        #region fields
        private int _employeeBuyerGroupNo;
        private string _employeeID;
        private string _buyerGroupID;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EmployeeBuyerGroupNo
        {
            get { return _employeeBuyerGroupNo; }
            set
            {
                // Assigning the number it already holds raises neither event.
                if (!(_employeeBuyerGroupNo == value))
                {
                    OnPropertyChanging("EmployeeBuyerGroupNo", _employeeBuyerGroupNo, "_employeeBuyerGroupNo");
                    _employeeBuyerGroupNo = value;
                    OnPropertyChanged("EmployeeBuyerGroupNo");
                }
            }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                // String == compares ordinal contents, so null and an empty string differ and
                // moving between them notifies.
                if (!(_employeeID == value))
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        public string BuyerGroupID
        {
            get { return _buyerGroupID; }
            set
            {
                if (!(_buyerGroupID == value))
                {
                    OnPropertyChanging("BuyerGroupID", _buyerGroupID, "_buyerGroupID");
                    _buyerGroupID = value;
                    OnPropertyChanged("BuyerGroupID");
                }
            }
        }

        #endregion

        protected EmployeeBuyerGroup() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _employeeBuyerGroupNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_employeeBuyerGroupNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_employeeBuyerGroupNo": return _employeeBuyerGroupNo;
                    case "_employeeID": return _employeeID;
                    case "_buyerGroupID": return _buyerGroupID;
                    // A member name without a case throws rather than returning null, so a mapping
                    // name with no matching case here shows up as an exception.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // During loading a null value leaves the field as it was, which is 0 for the key
                // on a fresh object. Outside loading, a null sent to the key case fails at the int
                // unboxing with NullReferenceException.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_employeeBuyerGroupNo": _employeeBuyerGroupNo = (int)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_buyerGroupID": _buyerGroupID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeBuyerGroup other)
        {
            // Orders by key number only, so keys 3 and 7 give a negative result. The other row's
            // field is read directly, so other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_employeeBuyerGroupNo, other._employeeBuyerGroupNo);
        }
    }
}
