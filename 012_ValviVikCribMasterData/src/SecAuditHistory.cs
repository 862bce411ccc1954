using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A row of the security audit history (SecAuditHistory): who changed whose security access,
    /// of what scope, when, and for which site or crib. The rows are written by SQL
    /// (EmployeeSite); the entity is the table the crib and site referential integrity rules
    /// name, and VSecAuditHistory is the view that lists it.
    /// </summary>
    [Serializable]
    [DataObject(true)]
    public class SecAuditHistory : PersistBase<SecAuditHistory>, Wilson.ORMapper.IObjectHelper, IComparable<SecAuditHistory>
    {
        private int _secAuditHistoryNo;
        private string _employeeId;
        private byte? _secScopeType;
        private string _secAuditUID;
        private DateTime? _secAuditDate;
        private byte? _secAuditType;
        private int? _securityGrpId;
        private int? _functionId;
        private int? _crib;
        private string _siteID;

        protected SecAuditHistory()
        { /* Require use of factory methods */ }

        [DataObjectField(true, true)]
        public int SecAuditHistoryNo
        {
            get { return _secAuditHistoryNo; }
        }

        public string EmployeeId
        {
            get { return _employeeId; }
            set { if (_employeeId != value) { OnPropertyChanging("EmployeeId", _employeeId, "_employeeId"); _employeeId = value; OnPropertyChanged("EmployeeId"); } }
        }

        public byte? SecScopeType
        {
            get { return _secScopeType; }
            set { if (_secScopeType != value) { OnPropertyChanging("SecScopeType", _secScopeType, "_secScopeType"); _secScopeType = value; OnPropertyChanged("SecScopeType"); } }
        }

        public string SecAuditUID
        {
            get { return _secAuditUID; }
            set { if (_secAuditUID != value) { OnPropertyChanging("SecAuditUID", _secAuditUID, "_secAuditUID"); _secAuditUID = value; OnPropertyChanged("SecAuditUID"); } }
        }

        public DateTime? SecAuditDate
        {
            get { return _secAuditDate; }
            set { if (_secAuditDate != value) { OnPropertyChanging("SecAuditDate", _secAuditDate, "_secAuditDate"); _secAuditDate = value; OnPropertyChanged("SecAuditDate"); } }
        }

        public byte? SecAuditType
        {
            get { return _secAuditType; }
            set { if (_secAuditType != value) { OnPropertyChanging("SecAuditType", _secAuditType, "_secAuditType"); _secAuditType = value; OnPropertyChanged("SecAuditType"); } }
        }

        public int? SecurityGrpId
        {
            get { return _securityGrpId; }
            set { if (_securityGrpId != value) { OnPropertyChanging("SecurityGrpId", _securityGrpId, "_securityGrpId"); _securityGrpId = value; OnPropertyChanged("SecurityGrpId"); } }
        }

        public int? FunctionId
        {
            get { return _functionId; }
            set { if (_functionId != value) { OnPropertyChanging("FunctionId", _functionId, "_functionId"); _functionId = value; OnPropertyChanged("FunctionId"); } }
        }

        public int? Crib
        {
            get { return _crib; }
            set { if (_crib != value) { OnPropertyChanging("Crib", _crib, "_crib"); _crib = value; OnPropertyChanged("Crib"); } }
        }

        public string SiteID
        {
            get { return _siteID; }
            set { if (_siteID != value) { OnPropertyChanging("SiteID", _siteID, "_siteID"); _siteID = value; OnPropertyChanged("SiteID"); } }
        }

        public override object GetPrimaryKeyValue()
        {
            return _secAuditHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_secAuditHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_secAuditHistoryNo": return _secAuditHistoryNo;
                    case "_employeeId": return _employeeId;
                    case "_secScopeType": return _secScopeType;
                    case "_secAuditUID": return _secAuditUID;
                    case "_secAuditDate": return _secAuditDate;
                    case "_secAuditType": return _secAuditType;
                    case "_securityGrpId": return _securityGrpId;
                    case "_functionId": return _functionId;
                    case "_crib": return _crib;
                    case "_siteID": return _siteID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // loading an optional column 'value' may be null
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_secAuditHistoryNo": _secAuditHistoryNo = (int)value; break;
                    case "_employeeId": _employeeId = (string)value; break;
                    case "_secScopeType": _secScopeType = (byte?)value; break;
                    case "_secAuditUID": _secAuditUID = (string)value; break;
                    case "_secAuditDate": _secAuditDate = (DateTime?)value; break;
                    case "_secAuditType": _secAuditType = (byte?)value; break;
                    case "_securityGrpId": _securityGrpId = (int?)value; break;
                    case "_functionId": _functionId = (int?)value; break;
                    case "_crib": _crib = (int?)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(SecAuditHistory other)
        {
            return _secAuditHistoryNo.CompareTo(other._secAuditHistoryNo);
        }
    }
}
