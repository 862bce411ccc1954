/*
 * Represents one extended permission row for an employee: an int key, the employee ID, and an
 * optional function number, crib number and site ID. Unlike the other employee link rows, it has
 * no DeferredDelete flag and does not implement IDeferredDelete. Public setters raise change
 * events only on a real change, comparing the nullable ints through Object.Equals and the strings
 * with ==. The mapper reads and writes the five fields through the IObjectHelper indexer by field
 * name, bypassing those events.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A permission granted to an employee for one crib or site.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EmployeeSecurityExt : PersistBase<EmployeeSecurityExt>, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeSecurityExt>
    {
        #region fields
        private int _employeeSecurityExtNo;
        private string _employeeID;
        /// <summary>
        /// Nullable, so a row may carry no function number; the same holds for _crib, and _siteID
        /// may be null.
        /// </summary>
        private int? _functionID;
        private int? _crib;
        private string _siteID;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EmployeeSecurityExtNo
        {
            get { return _employeeSecurityExtNo; }
            set
            {
                if (!(_employeeSecurityExtNo == value))
                {
                    OnPropertyChanging("EmployeeSecurityExtNo", _employeeSecurityExtNo, "_employeeSecurityExtNo");
                    _employeeSecurityExtNo = value;
                    OnPropertyChanged("EmployeeSecurityExtNo");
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

        public int? FunctionID
        {
            get { return _functionID; }
            set
            {
                // Object.Equals on the boxed values treats null and null as equal but null and 0
                // as different, so setting FunctionID from null to 0 notifies.
                if (!(System.Object.Equals(_functionID, value)))
                {
                    OnPropertyChanging("FunctionID", _functionID, "_functionID");
                    _functionID = value;
                    OnPropertyChanged("FunctionID");
                }
            }
        }

        public int? Crib
        {
            get { return _crib; }
            set
            {
                if (!(System.Object.Equals(_crib, value)))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        public string SiteID
        {
            get { return _siteID; }
            set
            {
                // The string comparison is ordinal, so a site ID differing only in letter case
                // counts as a change.
                if (!(_siteID == value))
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        #endregion

        /// <summary>
        /// Protected, so code outside the class and its subclasses can't create rows with new.
        /// </summary>
        protected EmployeeSecurityExt() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _employeeSecurityExtNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_employeeSecurityExtNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_employeeSecurityExtNo": return _employeeSecurityExtNo;
                    case "_employeeID": return _employeeID;
                    case "_functionID": return _functionID;
                    case "_crib": return _crib;
                    case "_siteID": return _siteID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Skipping nulls during a load leaves the nullable fields as they were. On a fresh
                // object they are null anyway, while the key stays 0.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_employeeSecurityExtNo": _employeeSecurityExtNo = (int)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    // The cast accepts a boxed int or null; any other boxed numeric type, such as
                    // a long, throws InvalidCastException.
                    case "_functionID": _functionID = (int?)value; break;
                    case "_crib": _crib = (int?)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeSecurityExt other)
        {
            // Sorting a list of these rows orders it by key number, for example 2 before 10, not
            // by employee or crib.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_employeeSecurityExtNo, other._employeeSecurityExtNo);
        }
    }
}
