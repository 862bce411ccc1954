/*
 * Models one row granting an employee a crib, with an int key, the employee ID, the crib number
 * and an optional one-byte access option. The column setters notify through OnPropertyChanging and
 * OnPropertyChanged only when the value really changes. The IObjectHelper indexer gives the mapper
 * direct field access by field name with no events. The nullable access option compares with
 * Object.Equals, while the int and string columns use ==, and CompareTo sorts rows by the key
 * number alone.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// EmployeeCrib persistent class (table EmployeeCrib).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EmployeeCrib : PersistBase<EmployeeCrib>, Csla.WORMapper.Util.IDeferredDelete, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeCrib>
    {
        #region DeferredDelete Property
        /// <summary>
        /// One registration shared by all instances; the stored flag lives in the CSLA property
        /// store and has no case in the indexer.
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
        private int _employeeCribNo;
        private string _employeeID;
        private int _crib;
        /// <summary>
        /// Null means no option is stored; otherwise the type allows 0 to 255.
        /// </summary>
        private byte? _cribAccessOption;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EmployeeCribNo
        {
            get { return _employeeCribNo; }
            set
            {
                if (!(_employeeCribNo == value))
                {
                    OnPropertyChanging("EmployeeCribNo", _employeeCribNo, "_employeeCribNo");
                    _employeeCribNo = value;
                    OnPropertyChanged("EmployeeCribNo");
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

        public int Crib
        {
            get { return _crib; }
            set
            {
                // Crib numbers compare as ints, so setting the same crib again does nothing.
                if (!(_crib == value))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        public byte? CribAccessOption
        {
            get { return _cribAccessOption; }
            set
            {
                // Object.Equals boxes both sides: two nulls are equal, while null against 0
                // differs, so clearing a stored 0 raises the events.
                if (!(System.Object.Equals(_cribAccessOption, value)))
                {
                    OnPropertyChanging("CribAccessOption", _cribAccessOption, "_cribAccessOption");
                    _cribAccessOption = value;
                    OnPropertyChanged("CribAccessOption");
                }
            }
        }

        #endregion

        protected EmployeeCrib() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _employeeCribNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_employeeCribNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_employeeCribNo": return _employeeCribNo;
                    case "_employeeID": return _employeeID;
                    case "_crib": return _crib;
                    case "_cribAccessOption": return _cribAccessOption;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null while loading is ignored, so _cribAccessOption keeps its prior value
                // instead of being set to null explicitly; on a fresh object that prior value is
                // null.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_employeeCribNo": _employeeCribNo = (int)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_crib": _crib = (int)value; break;
                    // The unboxing cast takes only a boxed byte or null; a boxed int of the same
                    // number throws InvalidCastException.
                    case "_cribAccessOption": _cribAccessOption = (byte?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeCrib other)
        {
            // Rows with keys 5 and 5 compare as 0, and a null other throws when its key is read.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_employeeCribNo, other._employeeCribNo);
        }
    }
}
