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
    public partial class EmployeeCrib : PersistBase<EmployeeCrib>, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeCrib>
    {
        #region fields
        private int _employeeCribNo;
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
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_employeeCribNo": _employeeCribNo = (int)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeCrib other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_employeeCribNo, other._employeeCribNo);
        }
    }
}
