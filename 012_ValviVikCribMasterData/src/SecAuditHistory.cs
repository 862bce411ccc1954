using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A change of an employee's security (table SecAuditHistory): the group or function given or
    /// taken away (SecAuditType), for which crib scope, by whom (SecAuditUID) and when. Read through
    /// the VSecAuditHistory view with its names; cribs refer to it by Crib.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class SecAuditHistory : PersistBase<SecAuditHistory>, Wilson.ORMapper.IObjectHelper, IComparable<SecAuditHistory>
    {
        private int _secAuditHistoryNo;
        private string _employeeId;
        private int? _securityGrpId;
        private int? _functionId;
        private int? _crib;
        private byte? _secScopeType;
        private string _secAuditUID;
        private DateTime? _secAuditDate;
        private byte? _secAuditType;

        [DataObjectField(true, true)]
        public int SecAuditHistoryNo
        {
            get { return _secAuditHistoryNo; }
        }

        public string EmployeeId
        {
            get { return _employeeId; }
            set
            {
                if (!Equals(_employeeId, value))
                {
                    OnPropertyChanging("EmployeeId", _employeeId, "_employeeId");
                    _employeeId = value;
                    OnPropertyChanged("EmployeeId");
                }
            }
        }

        public int? SecurityGrpId
        {
            get { return _securityGrpId; }
            set
            {
                if (!Equals(_securityGrpId, value))
                {
                    OnPropertyChanging("SecurityGrpId", _securityGrpId, "_securityGrpId");
                    _securityGrpId = value;
                    OnPropertyChanged("SecurityGrpId");
                }
            }
        }

        public int? FunctionId
        {
            get { return _functionId; }
            set
            {
                if (!Equals(_functionId, value))
                {
                    OnPropertyChanging("FunctionId", _functionId, "_functionId");
                    _functionId = value;
                    OnPropertyChanged("FunctionId");
                }
            }
        }

        public int? Crib
        {
            get { return _crib; }
            set
            {
                if (!Equals(_crib, value))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        public byte? SecScopeType
        {
            get { return _secScopeType; }
            set
            {
                if (!Equals(_secScopeType, value))
                {
                    OnPropertyChanging("SecScopeType", _secScopeType, "_secScopeType");
                    _secScopeType = value;
                    OnPropertyChanged("SecScopeType");
                }
            }
        }

        public string SecAuditUID
        {
            get { return _secAuditUID; }
            set
            {
                if (!Equals(_secAuditUID, value))
                {
                    OnPropertyChanging("SecAuditUID", _secAuditUID, "_secAuditUID");
                    _secAuditUID = value;
                    OnPropertyChanged("SecAuditUID");
                }
            }
        }

        public DateTime? SecAuditDate
        {
            get { return _secAuditDate; }
            set
            {
                if (!Equals(_secAuditDate, value))
                {
                    OnPropertyChanging("SecAuditDate", _secAuditDate, "_secAuditDate");
                    _secAuditDate = value;
                    OnPropertyChanged("SecAuditDate");
                }
            }
        }

        public byte? SecAuditType
        {
            get { return _secAuditType; }
            set
            {
                if (!Equals(_secAuditType, value))
                {
                    OnPropertyChanging("SecAuditType", _secAuditType, "_secAuditType");
                    _secAuditType = value;
                    OnPropertyChanged("SecAuditType");
                }
            }
        }

        protected SecAuditHistory() { /* require use of factory methods */ }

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
                    case "_securityGrpId": return _securityGrpId;
                    case "_functionId": return _functionId;
                    case "_crib": return _crib;
                    case "_secScopeType": return _secScopeType;
                    case "_secAuditUID": return _secAuditUID;
                    case "_secAuditDate": return _secAuditDate;
                    case "_secAuditType": return _secAuditType;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_secAuditHistoryNo": _secAuditHistoryNo = Convert.ToInt32(value); break;
                    case "_employeeId": _employeeId = (string)value; break;
                    case "_securityGrpId": _securityGrpId = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_functionId": _functionId = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_crib": _crib = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_secScopeType": _secScopeType = value == null ? (byte?)null : Convert.ToByte(value); break;
                    case "_secAuditUID": _secAuditUID = (string)value; break;
                    case "_secAuditDate": _secAuditDate = value == null ? (DateTime?)null : Convert.ToDateTime(value); break;
                    case "_secAuditType": _secAuditType = value == null ? (byte?)null : Convert.ToByte(value); break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(SecAuditHistory other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_secAuditHistoryNo, other._secAuditHistoryNo);
        }
    }
}
