/*
 * Holds one status history entry of a request or request line as a mapped object of eleven fields:
 * a key, the request and line numbers, two status codes, a reason code, a date, employee and
 * assignee identifiers and an approval option. Each property setter compares the old and new
 * values and, only when they differ, calls OnPropertyChanging with the property name, the old
 * value and the field name, stores the value and calls OnPropertyChanged. The IObjectHelper
 * indexer reads and writes the same fields by their field-name strings without notifications, and
 * the key _reqStatHistoryNo drives GetPrimaryKeyValue, GetPrimaryKeyMember and CompareTo.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A status change of a request or request line.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class RequestStatusHistory : PersistBase<RequestStatusHistory>, Wilson.ORMapper.IObjectHelper, IComparable<RequestStatusHistory>
    {
        #region fields
        private int _reqStatHistoryNo;
        private int? _reqNo;
        private int? _reqDetNo;
        /// <summary>
        /// Not nullable, unlike the line status below it, so a null sent while loading leaves it at
        /// 0 instead of storing null.
        /// </summary>
        private byte _reqStatusNo;
        private byte? _reqDetStatusNo;
        private string _reqDetStatusReasonCode;
        private DateTime? _reqStatusDate;
        private string _reqStatEmployeeID;
        private string _reqStatEmployeeName;
        private string _reqStatAssignedToID;
        private byte? _reqStatApprovalOption;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks this property to data-binding tools as the primary key and identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int ReqStatHistoryNo
        {
            get { return _reqStatHistoryNo; }
            set
            {
                // Plain == serves the non-nullable key, while the nullable properties below use
                // Object.Equals, which also equates two nulls.
                if (!(_reqStatHistoryNo == value))
                {
                    OnPropertyChanging("ReqStatHistoryNo", _reqStatHistoryNo, "_reqStatHistoryNo");
                    _reqStatHistoryNo = value;
                    OnPropertyChanged("ReqStatHistoryNo");
                }
            }
        }

        public int? ReqNo
        {
            get { return _reqNo; }
            set
            {
                if (!(System.Object.Equals(_reqNo, value)))
                {
                    OnPropertyChanging("ReqNo", _reqNo, "_reqNo");
                    _reqNo = value;
                    OnPropertyChanged("ReqNo");
                }
            }
        }

        public int? ReqDetNo
        {
            get { return _reqDetNo; }
            set
            {
                if (!(System.Object.Equals(_reqDetNo, value)))
                {
                    OnPropertyChanging("ReqDetNo", _reqDetNo, "_reqDetNo");
                    _reqDetNo = value;
                    OnPropertyChanged("ReqDetNo");
                }
            }
        }

        public byte ReqStatusNo
        {
            get { return _reqStatusNo; }
            set
            {
                if (!(_reqStatusNo == value))
                {
                    OnPropertyChanging("ReqStatusNo", _reqStatusNo, "_reqStatusNo");
                    _reqStatusNo = value;
                    OnPropertyChanged("ReqStatusNo");
                }
            }
        }

        public byte? ReqDetStatusNo
        {
            get { return _reqDetStatusNo; }
            set
            {
                if (!(System.Object.Equals(_reqDetStatusNo, value)))
                {
                    OnPropertyChanging("ReqDetStatusNo", _reqDetStatusNo, "_reqDetStatusNo");
                    _reqDetStatusNo = value;
                    OnPropertyChanged("ReqDetStatusNo");
                }
            }
        }

        public string ReqDetStatusReasonCode
        {
            get { return _reqDetStatusReasonCode; }
            set
            {
                // String == compares by value and ordinally, so "A" against "a" raises a change
                // while an equal copy of the same text does not.
                if (!(_reqDetStatusReasonCode == value))
                {
                    OnPropertyChanging("ReqDetStatusReasonCode", _reqDetStatusReasonCode, "_reqDetStatusReasonCode");
                    _reqDetStatusReasonCode = value;
                    OnPropertyChanged("ReqDetStatusReasonCode");
                }
            }
        }

        public DateTime? ReqStatusDate
        {
            get { return _reqStatusDate; }
            set
            {
                // DateTime equality compares ticks only, so two dates that differ only in
                // DateTimeKind count as equal and raise no notifications.
                if (!(System.Object.Equals(_reqStatusDate, value)))
                {
                    OnPropertyChanging("ReqStatusDate", _reqStatusDate, "_reqStatusDate");
                    _reqStatusDate = value;
                    OnPropertyChanged("ReqStatusDate");
                }
            }
        }

        public string ReqStatEmployeeID
        {
            get { return _reqStatEmployeeID; }
            set
            {
                if (!(_reqStatEmployeeID == value))
                {
                    OnPropertyChanging("ReqStatEmployeeID", _reqStatEmployeeID, "_reqStatEmployeeID");
                    _reqStatEmployeeID = value;
                    OnPropertyChanged("ReqStatEmployeeID");
                }
            }
        }

        public string ReqStatEmployeeName
        {
            get { return _reqStatEmployeeName; }
            set
            {
                if (!(_reqStatEmployeeName == value))
                {
                    OnPropertyChanging("ReqStatEmployeeName", _reqStatEmployeeName, "_reqStatEmployeeName");
                    _reqStatEmployeeName = value;
                    OnPropertyChanged("ReqStatEmployeeName");
                }
            }
        }

        public string ReqStatAssignedToID
        {
            get { return _reqStatAssignedToID; }
            set
            {
                if (!(_reqStatAssignedToID == value))
                {
                    OnPropertyChanging("ReqStatAssignedToID", _reqStatAssignedToID, "_reqStatAssignedToID");
                    _reqStatAssignedToID = value;
                    OnPropertyChanged("ReqStatAssignedToID");
                }
            }
        }

        public byte? ReqStatApprovalOption
        {
            get { return _reqStatApprovalOption; }
            set
            {
                if (!(System.Object.Equals(_reqStatApprovalOption, value)))
                {
                    // A nullable byte keeps "no value" apart from 0: going from null to 0 counts
                    // as a change, since Object.Equals(null, 0) is false.
                    OnPropertyChanging("ReqStatApprovalOption", _reqStatApprovalOption, "_reqStatApprovalOption");
                    _reqStatApprovalOption = value;
                    OnPropertyChanged("ReqStatApprovalOption");
                }
            }
        }

        #endregion

        /// <summary>
        /// Fields start at their defaults: the key and ReqStatusNo at 0, all the others null.
        /// </summary>
        protected RequestStatusHistory() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _reqStatHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reqStatHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Each case returns the field boxed; a nullable without a value comes back as a
                // plain null reference.
                switch (memberName)
                {
                    case "_reqStatHistoryNo": return _reqStatHistoryNo;
                    case "_reqNo": return _reqNo;
                    case "_reqDetNo": return _reqDetNo;
                    case "_reqStatusNo": return _reqStatusNo;
                    case "_reqDetStatusNo": return _reqDetStatusNo;
                    case "_reqDetStatusReasonCode": return _reqDetStatusReasonCode;
                    case "_reqStatusDate": return _reqStatusDate;
                    case "_reqStatEmployeeID": return _reqStatEmployeeID;
                    case "_reqStatEmployeeName": return _reqStatEmployeeName;
                    case "_reqStatAssignedToID": return _reqStatAssignedToID;
                    case "_reqStatApprovalOption": return _reqStatApprovalOption;
                    // An unmapped name throws, so adding a field means adding a case here, a case
                    // in the setter and a property.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null is ignored and the field keeps its current value; at other
                // times null goes on to the casts, where nullable and string fields store it.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Writes through this indexer skip OnPropertyChanging and OnPropertyChanged,
                    // unlike the property setters.
                    case "_reqStatHistoryNo": _reqStatHistoryNo = (int)value; break;
                    case "_reqNo": _reqNo = (int?)value; break;
                    case "_reqDetNo": _reqDetNo = (int?)value; break;
                    // Unboxing needs the exact type: the value must be a boxed byte, and a boxed
                    // int fails here with InvalidCastException; the byte? case below also accepts
                    // null.
                    case "_reqStatusNo": _reqStatusNo = (byte)value; break;
                    case "_reqDetStatusNo": _reqDetStatusNo = (byte?)value; break;
                    case "_reqDetStatusReasonCode": _reqDetStatusReasonCode = (string)value; break;
                    case "_reqStatusDate": _reqStatusDate = (DateTime?)value; break;
                    case "_reqStatEmployeeID": _reqStatEmployeeID = (string)value; break;
                    case "_reqStatEmployeeName": _reqStatEmployeeName = (string)value; break;
                    case "_reqStatAssignedToID": _reqStatAssignedToID = (string)value; break;
                    case "_reqStatApprovalOption": _reqStatApprovalOption = (byte?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(RequestStatusHistory other)
        {
            // Sorts entries by key ascending, e.g. 12 before 15; a null other fails as soon as its
            // field is read.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_reqStatHistoryNo, other._reqStatHistoryNo);
        }
    }
}
