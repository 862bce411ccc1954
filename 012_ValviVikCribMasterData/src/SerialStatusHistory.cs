using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A status change of a serial.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class SerialStatusHistory : PersistBase<SerialStatusHistory>, Wilson.ORMapper.IObjectHelper, IComparable<SerialStatusHistory>
    {
        #region fields
        private int _serialStatusHistoryNo;
        private string _serialId;
        private string _parentId;
        private string _serialIDEmployee;
        private string _employeeId;
        private string _cribBin;
        private int? _status;
        private string _statusReasonCode;
        private DateTime? _statusDate;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [ValviVik.CribMaster.Util.DisplayColumn("History No.", -1)]
        public int SerialStatusHistoryNo
        {
            get { return _serialStatusHistoryNo; }
            set
            {
                if (!(_serialStatusHistoryNo == value))
                {
                    OnPropertyChanging("SerialStatusHistoryNo", _serialStatusHistoryNo, "_serialStatusHistoryNo");
                    _serialStatusHistoryNo = value;
                    OnPropertyChanged("SerialStatusHistoryNo");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Serial Id", 5)]
        public string SerialId
        {
            get { return _serialId; }
            set
            {
                if (!(_serialId == value))
                {
                    OnPropertyChanging("SerialId", _serialId, "_serialId");
                    _serialId = value;
                    OnPropertyChanged("SerialId");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Parent ID", 6)]
        public string ParentId
        {
            get { return _parentId; }
            set
            {
                if (!(_parentId == value))
                {
                    OnPropertyChanging("ParentId", _parentId, "_parentId");
                    _parentId = value;
                    OnPropertyChanged("ParentId");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Serial ID Employee", 7)]
        public string SerialIDEmployee
        {
            get { return _serialIDEmployee; }
            set
            {
                if (!(_serialIDEmployee == value))
                {
                    OnPropertyChanging("SerialIDEmployee", _serialIDEmployee, "_serialIDEmployee");
                    _serialIDEmployee = value;
                    OnPropertyChanged("SerialIDEmployee");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Employee ID", 3)]
        public string EmployeeId
        {
            get { return _employeeId; }
            set
            {
                if (!(_employeeId == value))
                {
                    OnPropertyChanging("EmployeeId", _employeeId, "_employeeId");
                    _employeeId = value;
                    OnPropertyChanged("EmployeeId");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Crib-Bin", 4)]
        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (!(_cribBin == value))
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Status", 0)]
        public int? Status
        {
            get { return _status; }
            set
            {
                if (!(System.Object.Equals(_status, value)))
                {
                    OnPropertyChanging("Status", _status, "_status");
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Reason Code", 2)]
        public string StatusReasonCode
        {
            get { return _statusReasonCode; }
            set
            {
                if (!(_statusReasonCode == value))
                {
                    OnPropertyChanging("StatusReasonCode", _statusReasonCode, "_statusReasonCode");
                    _statusReasonCode = value;
                    OnPropertyChanged("StatusReasonCode");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Status Date", 1)]
        public DateTime? StatusDate
        {
            get { return _statusDate; }
            set
            {
                if (!(System.Object.Equals(_statusDate, value)))
                {
                    OnPropertyChanging("StatusDate", _statusDate, "_statusDate");
                    _statusDate = value;
                    OnPropertyChanged("StatusDate");
                }
            }
        }

        #endregion

        protected SerialStatusHistory() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _serialStatusHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_serialStatusHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_serialStatusHistoryNo": return _serialStatusHistoryNo;
                    case "_serialId": return _serialId;
                    case "_parentId": return _parentId;
                    case "_serialIDEmployee": return _serialIDEmployee;
                    case "_employeeId": return _employeeId;
                    case "_cribBin": return _cribBin;
                    case "_status": return _status;
                    case "_statusReasonCode": return _statusReasonCode;
                    case "_statusDate": return _statusDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_serialStatusHistoryNo": _serialStatusHistoryNo = (int)value; break;
                    case "_serialId": _serialId = (string)value; break;
                    case "_parentId": _parentId = (string)value; break;
                    case "_serialIDEmployee": _serialIDEmployee = (string)value; break;
                    case "_employeeId": _employeeId = (string)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_status": _status = (int?)value; break;
                    case "_statusReasonCode": _statusReasonCode = (string)value; break;
                    case "_statusDate": _statusDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(SerialStatusHistory other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_serialStatusHistoryNo, other._serialStatusHistoryNo);
        }
    }
}
