/*
 * Persists login history rows keyed by an integer identity LoginHistoryNo, each recording an
 * employee ID, a login time and an optional update status byte. Property setters report real
 * changes through OnPropertyChanging and OnPropertyChanged, while the IObjectHelper indexer lets
 * the mapper read and write the private fields by name without those notifications.
 */
using System.ComponentModel;
using Csla;
using Csla.WORMapper;

using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
    [System.Serializable]
    [Csla.WORMapper.ForceLocal]
    [DataObject(true)]
    public class LoginHistory : PersistBase<LoginHistory>, Wilson.ORMapper.IObjectHelper, System.IComparable<LoginHistory>
    {
        #region Members

        private int _loginHistoryNo;

        /// <summary>
        /// Key and identity per DataObjectField(true, true); this and EmployeeID have internal
        /// setters, so only this assembly can change them.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public int LoginHistoryNo
        {
            get { return _loginHistoryNo; }
            internal set
            {
                if (_loginHistoryNo != value)
                {
                    OnPropertyChanging("LoginHistoryNo", _loginHistoryNo, nameof(_loginHistoryNo));
                    _loginHistoryNo = value;
                    OnPropertyChanged(nameof(LoginHistoryNo));
                }
            }
        }


        private string _employeeID;

        [ReadOnly(true)]
        public string EmployeeID
        {
            get { return _employeeID; }
            internal set
            {
                if (_employeeID != value)
                {
                    OnPropertyChanging("EmployeeID", _employeeID, nameof(_employeeID));
                    _employeeID = value;
                    OnPropertyChanged(nameof(EmployeeID));
                }
            }
        }


        private System.DateTime _loginDate;

        public System.DateTime LoginDate
        {
            get { return _loginDate; }

            set
            {
                if (_loginDate != value)
                {
                    OnPropertyChanging("LoginDate", _loginDate, nameof(_loginDate));
                    _loginDate = value;
                    // Normalized in place through the ref after the change check, so the check
                    // compares the value as passed in.
                    Util.Utilities.StripMilliseconds(ref _loginDate);
                    OnPropertyChanged(nameof(LoginDate));
                }
            }
        }


        /// <summary>
        /// Nullable byte, so a missing status stays distinct from 0.
        /// </summary>
        private byte? _updateStatus;

        public byte? UpdateStatus
        {
            get { return _updateStatus; }

            set
            {
                if (_updateStatus != value)
                {
                    OnPropertyChanging("UpdateStatus", _updateStatus, nameof(_updateStatus));
                    _updateStatus = value;
                    OnPropertyChanged(nameof(UpdateStatus));
                }
            }
        }

        #endregion
        #region Factory Methods

        protected LoginHistory()
        { /* require use of factory methods */ }

        /// <summary>
        /// Passes startTracking straight to the PersistBase constructor.
        /// </summary>
        public LoginHistory(bool startTracking) : base(startTracking)
        { }

        #endregion

        #region ORMapper Methods

        public override object GetPrimaryKeyValue()
        { return _loginHistoryNo; }

        protected override string GetPrimaryKeyMember()
        { return nameof(_loginHistoryNo); }

        /// <summary>
        /// Maps all four private fields by name and throws, naming the member, for any other name.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case nameof(_loginHistoryNo): return _loginHistoryNo;
                    case nameof(_employeeID): return _employeeID;
                    case nameof(_loginDate): return _loginDate;
                    case nameof(_updateStatus): return _updateStatus;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Nulls are skipped while loading, so _loginHistoryNo and _loginDate keep their
                // defaults instead of failing to unbox; outside loading a null for either would
                // throw on the cast.
                if (value == null && IsLoading)
                { return; }
                switch (memberName)
                {
                    case nameof(_loginHistoryNo): _loginHistoryNo = (int)value; break;
                    case nameof(_employeeID): _employeeID = (string)value; break;
                    case nameof(_loginDate): _loginDate = (System.DateTime)value; break;
                    case nameof(_updateStatus): _updateStatus = (byte?)value; break;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by LoginHistoryNo with comparisons rather than subtraction; equal numbers give 0,
        /// and 12 against 7 gives 1.
        /// </summary>
        public int CompareTo(LoginHistory other)
        {
            return _loginHistoryNo == other._loginHistoryNo ?
                0 : _loginHistoryNo > other._loginHistoryNo ? 1 : -1;
        }

        #endregion
    }
}
