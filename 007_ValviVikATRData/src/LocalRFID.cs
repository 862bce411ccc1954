/*
 * Represents one RFID tag row and what the tag is attached to: a crib bin, a serial ID, an item or
 * an employee. The row also holds the tag's in/out status, the last employee and crib, and an
 * upload status. Callers find a row by tag text with Create or IsEmployeeTag, then call
 * StatusChange to record a read. StatusChange ignores stale or repeated events, may hand the tag
 * to the new employee through the static RFIDShuffleTagOwnership hook, and marks the row Pending.
 * TagType decides which location field EffectiveCribBin reports, and the IObjectHelper indexer
 * lets the mapper read and write the backing fields by name.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using static ValviVik.CribMaster.Data.RFID;
using Wilson.ORMapper;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
    [Serializable]
    [ForceLocal]
    [System.ComponentModel.DataObject(true)]
    public class LocalRFID : 
        PersistBase<LocalRFID>, 
        IObjectHelper,
        IComparable<LocalRFID>
    {
        #region Fields

        /// <summary>
        /// Filled lazily by LocalItem from ItemNumber; it has no case in the IObjectHelper indexer
        /// below, so it is not mapped.
        /// </summary>
        private Inventry _localItem;
        private int _localRFIDNo;
        private int? _rFIDNo;
        private string _rFID;
        private string _employeeID;
        private string _itemNumber;
        private string _serialID;
        private int? _lotNo;
        private string _cribBin;
        private string _lastEmployee;
        private DateTime? _lastTransaction;
        private int? _lastCrib;
        private short? _status;
        private int? _readCount;
        private DateTime? _lastStatusChange;
        private byte? _updateStatus;
        private int? _assignedCrib;
        private string _serialIdCribBin;
        private int? _serialStatus;

        #endregion

        #region Enums

        /// <summary>
        /// Stored in Status as a short. The alias members share values with Unknown, In and Out, so
        /// Enum.ToString on such a value may print any of the names with that value, which affects
        /// ToString and the log text in StatusChange.
        /// </summary>
        public enum RFIDStatus : short
        {
            Unknown = 0,
            In = 1,
            Out = 2,
            // Other names the callers give these states.
            None = Unknown,
            Available = In,
            Returned = In,
            ReturnedToCrib = In,
            Return = In,
            STATUS_RETURN = In,
            Unavailable = Out,
            Issued = Out,
            Issue = Out,
            Removed = Out,
            STATUS_ISSUE = Out,
            // A tag seen that has no local record; never stored.
            Foreign = 3,
        }

        /// <summary>
        /// Stored in UpdateStatus; StatusChange sets it to 3 (Pending) each time it applies a
        /// change.
        /// </summary>
        public enum RFIDUpdateStatus : byte
        {
            Unknown = 0,
            Updated = 1,
            Failed = 2,
            Pending = 3,
        }

        // The name the uploader gives the uploaded UpdateStatus.
        public enum UpdateStatusValues : byte
        {
            Uploaded = (byte)RFIDUpdateStatus.Updated,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Static, so one cache is shared by every LocalRFID in the process; it stays null until
        /// something assigns it.
        /// </summary>
        public static LocalRfidCache GlobalCache { get; set; }

        /// <summary>
        /// Empty when there is no last employee; otherwise every read runs a fresh lookup of the
        /// Employee Name field keyed by LastEmployee.
        /// </summary>
        public string LastEmployeeName
        {
            get
            {
                return string.IsNullOrEmpty(LastEmployee) ? string.Empty : WORMapperBusinessBase<Employee>.GetField<string>("Name", this.LastEmployee);
            }
        }

        #endregion

        #region Business Methods
        /// <summary>
        /// When a row already has this tag, that row is returned; otherwise a new object is made
        /// with the tag upper-cased and Status 0 (Unknown). The lookup uses the tag exactly as
        /// passed while a new row stores it upper-cased, so whether mixed-case tags match depends
        /// on how the database compares text.
        /// </summary>
        internal static LocalRFID Create(string tagNumber)
        {
            if (!string.IsNullOrEmpty(WORMapperBusinessBase<LocalRFID>.GetField<string>("RFID", "RFID", tagNumber)))
              return WORMapperBusinessBase<LocalRFID>.GetFirst("RFID={0}", "RFID", tagNumber);
            LocalRFID localRfid = WORMapperBusinessBase<LocalRFID>.Create();
            localRfid.RFID = tagNumber.ToUpper();
            localRfid.Status = new short?((short)0);
            return localRfid;
        }

        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        /// <summary>
        /// The getter never returns null: when the switch is unset, or set to null, it yields a
        /// delegate that returns false, so StatusChange can call it without a check.
        /// </summary>
        public static Func<bool> RfidReturnEmployeeTrumpsTag
        {
            get => _rfidReturnEmployeeTrumpsTag ?? (() => false);
            set => _rfidReturnEmployeeTrumpsTag = value;
        }

        private static Func<bool> _rfidReturnEmployeeTrumpsTag = null;

        /// <summary>
        /// Status is shown through GetStatus, so a null Status prints as the name of value 0 or one
        /// of its aliases.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Local RfidNo {0} : RFIDNo {1} : RFID {2} : Status {3}", this.LocalRFIDNo, this.RFIDNo, this.RFID, this.GetStatus);
        }

        /// <summary>
        /// Returns true when the change is applied and false when it is ignored. Changes are made
        /// to this object only, and UpdateStatus becomes Pending so the change can be picked up
        /// later.
        /// </summary>
        public bool StatusChange(RFIDStatus status, string employee, int crib, AtrLiteTrans trans, DateTime changeTime, ref bool connected, out Exception connectionError)
        {
            // Ensure that an older transaction doesn't override a newer one
            connectionError = null;
            // && binds tighter than ||, so this rejects either a repeat (same status and the same
            // employee, ignoring case) or an event older than the last status change or the last
            // transaction. Comparing with a null stored time yields false, so a row with no
            // history is never rejected on time. Example: LastStatusChange 10:05 and changeTime
            // 10:04 returns false.
            if (status == this.GetStatus && string.Equals(employee, LastEmployee, StringComparison.CurrentCultureIgnoreCase) ||
              changeTime < this.LastStatusChange ||
              changeTime < this.LastTransaction)
                return false;
            // Format index 5 is the old status and index 2 is a full stack trace, so each attempt
            // is logged together with its call path.
            Logger.Log(typeof (LocalRFID), string.Format("Attempting to change LocalRfid {0} from status {5} to status {1}\r\nPrev Employee {3} - New Employee {4}\r\nat {2}", 
              (object) this, 
              (object) status, 
              (object) new System.Diagnostics.StackTrace(), 
              (object) this.EmployeeID, 
              (object) employee, 
              (object) this.GetStatus));
            // Ownership moves only when all of these hold: the switch is on, an Out (2) tag is
            // being returned In by someone other than LastEmployee, it is a crib-bin tag with no
            // serial ID, it comes back to the crib it was last taken from (a null LastCrib counts
            // as -1), and both a hook and a transaction exist. The hook runs before the fields
            // below are overwritten, so it still receives the previous employee.
            if (RfidReturnEmployeeTrumpsTag() && status == RFIDStatus.In && (this.Status == 2 && !string.IsNullOrEmpty(this.LastEmployee)
                && !this.LastEmployee.Equals(employee, StringComparison.CurrentCultureIgnoreCase)
                && string.IsNullOrEmpty(this.SerialID) 
                && !string.IsNullOrEmpty(this.CribBin)
                && (this.LastCrib ?? -1) == crib  
                && RFIDShuffleTagOwnership != null 
                && trans != null))
                RFIDShuffleTagOwnership(this, this.LastEmployee, trans);
            // These assignments go through the property setters, so each one raises change
            // notifications; LastStatusChange is also passed through StripMilliseconds there.
            this.Status = new short?((short)status);
            this.LastEmployee = employee;
            this.LastCrib = new int?(crib);
            this.LastStatusChange = new DateTime?(changeTime);
            // 3 is RFIDUpdateStatus.Pending.
            this.UpdateStatus = new byte?((byte)3);
            return true;
          }

        /// <summary>
        /// A null Status maps to 0 (Unknown); a stored number outside the enum is cast without a
        /// check.
        /// </summary>
        public RFIDStatus GetStatus => (RFIDStatus)this.Status.GetValueOrDefault();

        public RFIDUpdateStatus GetUpdateStatus() => (RFIDUpdateStatus)this.UpdateStatus.GetValueOrDefault();

        /// <summary>
        /// A static hook shared by all instances; while it is null, StatusChange never reassigns
        /// ownership.
        /// </summary>
        public static Action<LocalRFID, string, AtrLiteTrans> RFIDShuffleTagOwnership { get; set; }

        public Inventry LocalItem
        {
            get
            {
                // The loaded item is kept in _localItem. If the lookup returns null, it is tried
                // again on the next read.
                if (_localItem == null && !string.IsNullOrEmpty(ItemNumber)) 
                    _localItem = WORMapperBusinessBase<Inventry>.Get(ItemNumber);
                return _localItem;
            }
        }

        public string EffectiveCribBin
        {
            get
            {
                // Follows the priority order in TagType, so a row that has both CribBin and
                // ItemNumber reports CribBin. Employee and unknown tags have no bin and give an
                // empty string.
                switch (TagType)
                {
                    case TagTypes.CribBinTagType:
                        return CribBin;
                    case TagTypes.SerialIdTagType:
                        return SerialIdCribBin;
                    case TagTypes.ItemTagType:
                        return FindItemCribBin(ItemNumber);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Takes the first STATION whose ITEM equals the given item, or an empty string when no
        /// station matches.
        /// </summary>
        public static string FindItemCribBin(string item)
        {
            var station = WORMapperBusinessBase<STATION>.GetFirst("ITEM = {0}", "CRIBBIN", item ); // do not use dataportal here
            return station == null ? string.Empty : station.CribBin;
        }

        /// <summary>
        /// Fields are checked in a fixed order and the first non-empty one wins: CribBin, then
        /// SerialID, then ItemNumber, then EmployeeID. Example: an empty CribBin with SerialID "S1"
        /// and ItemNumber "X" gives SerialIdTagType.
        /// </summary>
        public TagTypes TagType
        {
            get
            {
                if (!string.IsNullOrEmpty(CribBin))
                    return TagTypes.CribBinTagType;
                if (!string.IsNullOrEmpty(SerialID))
                    return TagTypes.SerialIdTagType;
                if (!string.IsNullOrEmpty(ItemNumber))
                    return TagTypes.ItemTagType;
                return string.IsNullOrEmpty(EmployeeID) ? TagTypes.UnknownTagtype : TagTypes.EmployeeTagtype;
            }
        }

        /// <summary>
        /// Each read runs a separate Inventry field lookup; no value is kept between reads, and
        /// Description2 works the same way.
        /// </summary>
        public string Description1
        {
            get
            {
                if (string.IsNullOrEmpty(ItemNumber))
                    return string.Empty;
                return WORMapperBusinessBase<Inventry>.GetField<string>("Description1", ItemNumber);
            }
        }

        public string Description2
        {
            get
            {
                if (string.IsNullOrEmpty(ItemNumber))
                    return string.Empty;
                return WORMapperBusinessBase<Inventry>.GetField<string>("Description2", ItemNumber);
            }
        }

        /// <summary>
        /// employeeId is empty when no row matches the tag or the matching row has no EmployeeID.
        /// The method returns true only when employeeId is non-empty.
        /// </summary>
        public static bool IsEmployeeTag(string tagNumber, out string employeeId)
        {
            employeeId = string.Empty;
            LocalRFID localRfid = WORMapperBusinessBase<LocalRFID>.GetFirst("RFID = {0}", "RFID", tagNumber);
            if ((object)localRfid != null)
                employeeId = localRfid.EmployeeID;
            return !string.IsNullOrEmpty(employeeId);
        }
        #endregion

        #region Persisted Properties

        /// <summary>
        /// DataObjectField(true, true) marks this property as the primary key and an identity
        /// column for data binding. This setter, like every persisted property below, does nothing
        /// when the value is unchanged. Otherwise it passes the backing field name to
        /// OnPropertyChanging, which is the same key the IObjectHelper indexer uses.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int LocalRFIDNo
        {
            get { return _localRFIDNo; }
            set
            {
                if (_localRFIDNo != value)
                {
                    OnPropertyChanging("LocalRFIDNo", _localRFIDNo, "_localRFIDNo");
                    _localRFIDNo = value;
                    OnPropertyChanged("LocalRFIDNo");
                }
            }
        }

        public int? RFIDNo
        {
            get { return _rFIDNo; }
            set
            {
                if (_rFIDNo != value)
                {
                    OnPropertyChanging("RFIDNo", _rFIDNo, "_rFIDNo");
                    _rFIDNo = value;
                    OnPropertyChanged("RFIDNo");
                }
            }
        }

        public string RFID
        {
            get { return _rFID; }
            set
            {
                if (_rFID != value)
                {
                    OnPropertyChanging("RFID", _rFID, "_rFID");
                    _rFID = value;
                    OnPropertyChanged("RFID");
                }
            }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                if (_employeeID != value)
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        public string SerialID
        {
            get { return _serialID; }
            set
            {
                if (_serialID != value)
                {
                    OnPropertyChanging("SerialID", _serialID, "_serialID");
                    _serialID = value;
                    OnPropertyChanged("SerialID");
                }
            }
        }

        public int? LotNo
        {
            get { return _lotNo; }
            set
            {
                if (_lotNo != value)
                {
                    OnPropertyChanging("LotNo", _lotNo, "_lotNo");
                    _lotNo = value;
                    OnPropertyChanged("LotNo");
                }
            }
        }

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        public string LastEmployee
        {
            get { return _lastEmployee; }
            set
            {
                if (_lastEmployee != value)
                {
                    OnPropertyChanging("LastEmployee", _lastEmployee, "_lastEmployee");
                    _lastEmployee = value;
                    OnPropertyChanged("LastEmployee");
                }
            }
        }

        public DateTime? LastTransaction
        {
            get { return _lastTransaction; }
            set
            {
                if (_lastTransaction != value)
                {
                    OnPropertyChanging("LastTransaction", _lastTransaction, "_lastTransaction");
                    _lastTransaction = value;
                    // The value is passed by ref to StripMilliseconds after it is assigned and
                    // before OnPropertyChanged, so listeners see the adjusted value. The
                    // inequality check above compares the value before that adjustment.
                    Util.Utilities.StripMilliseconds(ref _lastTransaction);
                    OnPropertyChanged("LastTransaction");
                }
            }
        }

        public int? LastCrib
        {
            get { return _lastCrib; }
            set
            {
                if (_lastCrib != value)
                {
                    OnPropertyChanging("LastCrib", _lastCrib, "_lastCrib");
                    _lastCrib = value;
                    OnPropertyChanged("LastCrib");
                }
            }
        }

        public short? Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    OnPropertyChanging("Status", _status, "_status");
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        public int? ReadCount
        {
            get { return _readCount; }
            set
            {
                if (_readCount != value)
                {
                    OnPropertyChanging("ReadCount", _readCount, "_readCount");
                    _readCount = value;
                    OnPropertyChanged("ReadCount");
                }
            }
        }

        public DateTime? LastStatusChange
        {
            get { return _lastStatusChange; }
            set
            {
                if (_lastStatusChange != value)
                {
                    OnPropertyChanging("LastStatusChange", _lastStatusChange, "_lastStatusChange");
                    _lastStatusChange = value;
                    // Adjusted the same way as LastTransaction, so StatusChange compares against
                    // the adjusted stored time.
                    Util.Utilities.StripMilliseconds(ref _lastStatusChange);
                    OnPropertyChanged("LastStatusChange");
                }
            }
        }

        public byte? UpdateStatus
        {
            get { return _updateStatus; }
            set
            {
                if (_updateStatus != value)
                {
                    OnPropertyChanging("UpdateStatus", _updateStatus, "_updateStatus");
                    _updateStatus = value;
                    OnPropertyChanged("UpdateStatus");
                }
            }
        }

        public int? AssignedCrib
        {
            get { return _assignedCrib; }
            set
            {
                if (_assignedCrib != value)
                {
                    OnPropertyChanging("AssignedCrib", _assignedCrib, "_assignedCrib");
                    _assignedCrib = value;
                    OnPropertyChanged("AssignedCrib");
                }
            }
        }

        public string SerialIdCribBin
        {
            get { return _serialIdCribBin; }
            set
            {
                if (_serialIdCribBin != value)
                {
                    OnPropertyChanging("SerialIdCribBin", _serialIdCribBin, "_serialIdCribBin");
                    _serialIdCribBin = value;
                    OnPropertyChanged("SerialIdCribBin");
                }
            }
        }

        public int? SerialStatus
        {
            get { return _serialStatus; }
            set
            {
                if (_serialStatus != value)
                {
                    OnPropertyChanging("SerialStatus", _serialStatus, "_serialStatus");
                    _serialStatus = value;
                    OnPropertyChanged("SerialStatus");
                }
            }
        }

        #endregion

        #region Mapping

        protected LocalRFID()
        {
        }

        public LocalRFID(bool startTracking) : base(startTracking)
        {
        }

        /// <summary>
        /// Returns the same field that GetPrimaryKeyMember names.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _localRFIDNo;
        }

        /// <summary>
        /// This name must match the "_localRFIDNo" key in the IObjectHelper indexer.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_localRFIDNo";
        }

        /// <summary>
        /// Reads and writes the backing fields directly by field name, bypassing the property
        /// setters, so no change notifications are raised. Any new persisted field needs a case in
        /// both the get and set switches; otherwise access by its name throws.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_localRFIDNo": return _localRFIDNo;
                    case "_rFIDNo": return _rFIDNo;
                    case "_rFID": return _rFID;
                    case "_employeeID": return _employeeID;
                    case "_itemNumber": return _itemNumber;
                    case "_serialID": return _serialID;
                    case "_lotNo": return _lotNo;
                    case "_cribBin": return _cribBin;
                    case "_lastEmployee": return _lastEmployee;
                    case "_lastTransaction": return _lastTransaction;
                    case "_lastCrib": return _lastCrib;
                    case "_status": return _status;
                    case "_readCount": return _readCount;
                    case "_lastStatusChange": return _lastStatusChange;
                    case "_updateStatus": return _updateStatus;
                    case "_assignedCrib": return _assignedCrib;
                    case "_serialIdCribBin": return _serialIdCribBin;
                    case "_serialStatus": return _serialStatus;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null column value leaves the field as it is. Outside loading, a
                // null for _localRFIDNo would fail the int cast.
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_localRFIDNo": _localRFIDNo = (int)value; break;
                    case "_rFIDNo": _rFIDNo = (int?)value; break;
                    case "_rFID": _rFID = (string)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    case "_serialID": _serialID = (string)value; break;
                    case "_lotNo": _lotNo = (int?)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_lastEmployee": _lastEmployee = (string)value; break;
                    case "_lastTransaction": _lastTransaction = (DateTime?)value; break;
                    case "_lastCrib": _lastCrib = (int?)value; break;
                    case "_status": _status = (short?)value; break;
                    case "_readCount": _readCount = (int?)value; break;
                    case "_lastStatusChange": _lastStatusChange = (DateTime?)value; break;
                    case "_updateStatus": _updateStatus = (byte?)value; break;
                    case "_assignedCrib": _assignedCrib = (int?)value; break;
                    case "_serialIdCribBin": _serialIdCribBin = (string)value; break;
                    case "_serialStatus": _serialStatus = (int?)value; break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by LocalRFIDNo alone. Comparing the two values instead of subtracting them avoids
        /// overflow. A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(LocalRFID other)
        {
            if (_localRFIDNo == other._localRFIDNo)
                return 0;
            return _localRFIDNo > other._localRFIDNo ? 1 : -1;
        }

        #endregion
    }
}
