using System;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// SecAuditHistory persistent class: one security change (EmployeeSite writes site access
    /// changes here); Crib and SiteProfile restrict their deletes on its rows, VSecAuditHistory shows them.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class SecAuditHistory : PersistBase<SecAuditHistory>, IObjectHelper, IComparable<SecAuditHistory>
    {
        private int _secAuditHistoryNo;
        private int? _securityGrpId;
        private int? _functionId;
        private string _employeeId;
        private int? _crib;
        private string _siteID;
        private byte? _secAuditType;
        private string _secAuditUID;
        private DateTime? _secAuditDate;
        private byte? _secScopeType;

        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SecAuditHistoryNo
        {
            get { return _secAuditHistoryNo; }
            internal set
            {
                if (!(System.Object.Equals(_secAuditHistoryNo, value)))
                {
                    OnPropertyChanging("SecAuditHistoryNo", _secAuditHistoryNo, "_secAuditHistoryNo");
                    _secAuditHistoryNo = value;
                    OnPropertyChanged("SecAuditHistoryNo");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public int? SecurityGrpId
        {
            get { return _securityGrpId; }
            internal set
            {
                if (!(System.Object.Equals(_securityGrpId, value)))
                {
                    OnPropertyChanging("SecurityGrpId", _securityGrpId, "_securityGrpId");
                    _securityGrpId = value;
                    OnPropertyChanged("SecurityGrpId");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public int? FunctionId
        {
            get { return _functionId; }
            internal set
            {
                if (!(System.Object.Equals(_functionId, value)))
                {
                    OnPropertyChanging("FunctionId", _functionId, "_functionId");
                    _functionId = value;
                    OnPropertyChanged("FunctionId");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public string EmployeeId
        {
            get { return _employeeId; }
            internal set
            {
                if (!(System.Object.Equals(_employeeId, value)))
                {
                    OnPropertyChanging("EmployeeId", _employeeId, "_employeeId");
                    _employeeId = value;
                    OnPropertyChanged("EmployeeId");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public int? Crib
        {
            get { return _crib; }
            internal set
            {
                if (!(System.Object.Equals(_crib, value)))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public string SiteID
        {
            get { return _siteID; }
            internal set
            {
                if (!(System.Object.Equals(_siteID, value)))
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public byte? SecAuditType
        {
            get { return _secAuditType; }
            internal set
            {
                if (!(System.Object.Equals(_secAuditType, value)))
                {
                    OnPropertyChanging("SecAuditType", _secAuditType, "_secAuditType");
                    _secAuditType = value;
                    OnPropertyChanged("SecAuditType");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public string SecAuditUID
        {
            get { return _secAuditUID; }
            internal set
            {
                if (!(System.Object.Equals(_secAuditUID, value)))
                {
                    OnPropertyChanging("SecAuditUID", _secAuditUID, "_secAuditUID");
                    _secAuditUID = value;
                    OnPropertyChanged("SecAuditUID");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public DateTime? SecAuditDate
        {
            get { return _secAuditDate; }
            internal set
            {
                if (!(System.Object.Equals(_secAuditDate, value)))
                {
                    OnPropertyChanging("SecAuditDate", _secAuditDate, "_secAuditDate");
                    _secAuditDate = value;
                    OnPropertyChanged("SecAuditDate");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public byte? SecScopeType
        {
            get { return _secScopeType; }
            internal set
            {
                if (!(System.Object.Equals(_secScopeType, value)))
                {
                    OnPropertyChanging("SecScopeType", _secScopeType, "_secScopeType");
                    _secScopeType = value;
                    OnPropertyChanged("SecScopeType");
                }
            }
        }

        protected SecAuditHistory() { } // Used by ORM Data Source

        public override object GetPrimaryKeyValue()
        {
            return _secAuditHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_secAuditHistoryNo";
        }

        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_secAuditHistoryNo": return _secAuditHistoryNo;
                    case "_securityGrpId": return _securityGrpId;
                    case "_functionId": return _functionId;
                    case "_employeeId": return _employeeId;
                    case "_crib": return _crib;
                    case "_siteID": return _siteID;
                    case "_secAuditType": return _secAuditType;
                    case "_secAuditUID": return _secAuditUID;
                    case "_secAuditDate": return _secAuditDate;
                    case "_secScopeType": return _secScopeType;
                    default: throw new Exception(string.Format("Mapping: {0} Get is missing member case {1}", "IObjectHelper", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_secAuditHistoryNo": _secAuditHistoryNo = (int)value; break;
                    case "_securityGrpId": _securityGrpId = (int?)value; break;
                    case "_functionId": _functionId = (int?)value; break;
                    case "_employeeId": _employeeId = (string)value; break;
                    case "_crib": _crib = (int?)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    case "_secAuditType": _secAuditType = (byte?)value; break;
                    case "_secAuditUID": _secAuditUID = (string)value; break;
                    case "_secAuditDate": _secAuditDate = (DateTime?)value; break;
                    case "_secScopeType": _secScopeType = (byte?)value; break;
                    default: throw new Exception(string.Format("Mapping: {0} Set is missing member case {1}", "IObjectHelper", memberName));
                }
            }
        }

        public int CompareTo(SecAuditHistory other)
        {
            return _secAuditHistoryNo.CompareTo(other._secAuditHistoryNo);
        }
    }
}
