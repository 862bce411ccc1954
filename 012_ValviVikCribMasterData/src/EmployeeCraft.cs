/*
 * Holds one employee-to-craft row with an int key and two strings, built like the other employee
 * link rows. It has column setters that notify callers, a field-name indexer for the mapper that
 * bypasses notifications, and a CompareTo ordered by key. The same field-name strings tie
 * GetPrimaryKeyMember, the OnPropertyChanging calls and the indexer cases together.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A craft of an employee.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EmployeeCraft : PersistBase<EmployeeCraft>, Csla.WORMapper.Util.IDeferredDelete, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeCraft>
    {
        #region DeferredDelete Property
        /// <summary>
        /// Held in the CSLA property store, not in a field, so the mapper indexer has no case for
        /// it.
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
        private int _employeeCraftNo;
        private string _employeeID;
        private string _craftCode;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EmployeeCraftNo
        {
            get { return _employeeCraftNo; }
            set
            {
                if (!(_employeeCraftNo == value))
                {
                    // The old value and the field name go to OnPropertyChanging before the field
                    // changes, so the base class is handed the value being replaced.
                    OnPropertyChanging("EmployeeCraftNo", _employeeCraftNo, "_employeeCraftNo");
                    _employeeCraftNo = value;
                    OnPropertyChanged("EmployeeCraftNo");
                }
            }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                if (!(_employeeID == value))
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        public string CraftCode
        {
            get { return _craftCode; }
            set
            {
                // Null and the empty string are different values here, so switching a craft code
                // between them raises both events.
                if (!(_craftCode == value))
                {
                    OnPropertyChanging("CraftCode", _craftCode, "_craftCode");
                    _craftCode = value;
                    OnPropertyChanged("CraftCode");
                }
            }
        }

        #endregion

        protected EmployeeCraft() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _employeeCraftNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_employeeCraftNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_employeeCraftNo": return _employeeCraftNo;
                    case "_employeeID": return _employeeID;
                    case "_craftCode": return _craftCode;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null arriving while IsLoading is true is dropped and the field keeps its
                // value. The same null outside loading goes into the switch, where the string
                // cases take it and the int case throws.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Writes straight to the field, so no change events are raised, even outside
                    // loading.
                    case "_employeeCraftNo": _employeeCraftNo = (int)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_craftCode": _craftCode = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeCraft other)
        {
            // Keys compare as ints, so equal numbers give 0 even for two different objects.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_employeeCraftNo, other._employeeCraftNo);
        }
    }
}
