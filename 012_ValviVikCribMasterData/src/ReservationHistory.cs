/*
 * Holds one reservation status history record: which reservation, which employee, what status, and
 * when. Code outside the assembly can only read it. The O/R mapper reads and writes the fields
 * directly through the string-keyed IObjectHelper indexer, which bypasses the property setters.
 * Internal code that uses the setters raises changing and changed notifications to the base class.
 * The history number is the key, reported to the base both as a value and as a field name, and
 * CompareTo orders records by that same number.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Serialization;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class ReservationHistory :
        PersistBase<ReservationHistory>,
        Wilson.ORMapper.IObjectHelper,
        IComparable<ReservationHistory>
    {

        /// <summary>
        /// The field name is also the string that GetPrimaryKeyMember returns and a case label in
        /// the indexer, so renaming it means changing all three.
        /// </summary>
        private int _reservationHistoryNo;
        /// <summary>
        /// DataObjectField flags this as the primary key and an identity column.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("No.", 4)]
        public int ReservationHistoryNo
        {
            get { return _reservationHistoryNo; }
            internal set {
                // Notifications fire only on an actual change, and OnPropertyChanging receives the
                // old value and the field name before the write.
                if (_reservationHistoryNo != value)
                {
                    OnPropertyChanging("ReservationHistoryNo", _reservationHistoryNo, "_reservationHistoryNo");
                    _reservationHistoryNo = value;
                    OnPropertyChanged("ReservationHistoryNo");
                }
            }
        }

        private int? _reservationNo;
        [ReadOnly(true)]
        public int? ReservationNo
        {
            get { return _reservationNo; }
            internal set {
                if (_reservationNo != value)
                {
                    OnPropertyChanging("ReservationNo", _reservationNo, "_reservationNo");
                    _reservationNo = value;
                    OnPropertyChanged("ReservationNo");
                }
            }
        }

        private string _reservationEmployeeId;
        [ReadOnly(true)]
        [DisplayColumn("Employee ID", 2)]
        public string ReservationEmployeeId
        {
            get { return _reservationEmployeeId; }
            internal set {
                if (_reservationEmployeeId != value)
                {
                    OnPropertyChanging("ReservationEmployeeId", _reservationEmployeeId, "_reservationEmployeeId");
                    _reservationEmployeeId = value;
                    OnPropertyChanged("ReservationEmployeeId");
                }
            }
        }

        private DateTime? _reservationStatusDate;
        [ReadOnly(true)]
        [DisplayColumn("Date", 1)]
        public DateTime? ReservationStatusDate
        {
            get { return _reservationStatusDate; }
            internal set
            {
                if (!_reservationStatusDate.Equals(value))
                {
                    OnPropertyChanging("ReservationStatusDate", _reservationStatusDate, "_reservationStatusDate");
                    _reservationStatusDate = value;
					// StripMilliseconds gets the field by reference only after the equality test
					// and the OnPropertyChanging call, so both of those see the incoming value as
					// passed, not the result of that call.
					ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _reservationStatusDate);
                    OnPropertyChanged("ReservationStatusDate");
                }
            }
        }

        /// <summary>
        /// ReservationStatus defines the byte codes, e.g. 3 for Closed.
        /// </summary>
        private byte? _reservationStatusNo;
        [ReadOnly(true)]
        [DisplayColumn("Status", 0)]
        public byte? ReservationStatusNo
        {
            get { return _reservationStatusNo; }
            internal set {
                if (_reservationStatusNo != value)
                {
                    OnPropertyChanging("ReservationStatusNo", _reservationStatusNo, "_reservationStatusNo");
                    _reservationStatusNo = value;
                    OnPropertyChanged("ReservationStatusNo");
                }
            }
        }

        /// <summary>
        /// There is no setter and no notification here; only the mapper indexer assigns this field.
        /// </summary>
        private string _reservationEmployeeName;
        [DisplayColumn("Name", 3)]
        public string ReservationEmployeeName
        {
            get { return _reservationEmployeeName; }
        }

        /// <summary>
        /// Fields start at their defaults: 0 for the key and null for the rest.
        /// </summary>
        protected ReservationHistory()
        {
        }

        /// <summary>
        /// startTracking is passed straight to the PersistBase constructor.
        /// </summary>
        public ReservationHistory(bool startTracking) : base(startTracking)
        {
        }

        /// <summary>
        /// A record whose key was never set reports 0.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _reservationHistoryNo;
        }

        /// <summary>
        /// This string must match the field name and the indexer case label exactly.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_reservationHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reservationHistoryNo": return _reservationHistoryNo;
                    case "_reservationNo": return _reservationNo;
                    case "_reservationEmployeeId": return _reservationEmployeeId;
                    case "_reservationStatusDate": return _reservationStatusDate;
                    case "_reservationStatusNo": return _reservationStatusNo;
                    case "_reservationEmployeeName": return _reservationEmployeeName;

                    // Any name not listed throws, so adding a field means adding a case to both
                    // get and set.
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // During load, a null value is skipped and the field keeps its value, so the
                // non-nullable key is never unboxed from null. Outside loading, null for
                // _reservationHistoryNo throws NullReferenceException, while the nullable fields
                // accept null.
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    // These writes go straight to the fields, so unlike the properties they raise
                    // no notifications and never call StripMilliseconds.
                    case "_reservationHistoryNo": _reservationHistoryNo = (int)value; break;
                    case "_reservationNo": _reservationNo = (int?)value; break;
                    case "_reservationEmployeeId": _reservationEmployeeId = (string)value; break;
                    case "_reservationStatusDate": _reservationStatusDate = (DateTime?)value; break;
                    case "_reservationStatusNo": _reservationStatusNo = (byte?)value; break;
                    case "_reservationEmployeeName": _reservationEmployeeName = (string)value; break;

                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #region IComparable<ReservationHistory> Members

        public int CompareTo(ReservationHistory other)
        {
            // Only the history number is compared: 5 against 7 gives -1, 7 against 5 gives 1, and
            // equal numbers give 0 even when the other fields differ. A null other throws
            // NullReferenceException.
            if (_reservationHistoryNo == other._reservationHistoryNo)
                return 0;
            else if (_reservationHistoryNo > other._reservationHistoryNo)
                return 1;
            else
                return -1;
        }

        #endregion
    }
}
