/*
 * Mirrors CribMaster ItemSerial records into a locally persisted serial table keyed by the string
 * SerialID. Create and MatchInfo copy the CribMaster fields across, UpdateCount clears a checkout
 * and resets a serial's status and dates, and InventryObject lazily loads the related Inventry
 * item by ItemNumber. Any change to Status is pushed to the matching LocalRFID record, through
 * LocalRFID's global cache when the record is there and otherwise through a direct load and save.
 * The IObjectHelper indexer fills fields by name without triggering that propagation.
 */
using System.ComponentModel;
using System.Linq;

using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.ATR.Data.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Data
{
    [System.Serializable]
    [Csla.WORMapper.ForceLocal]
    [DataObject(true)]
    public class LocalSerial : PersistBase<LocalSerial>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, System.IComparable<LocalSerial>
    {
        #region Business Methods

        private Inventry _invItem;
        public Inventry InventryObject
        {
            get
            {
                // Loaded on first access from _itemNumber and then kept; a later ItemNumber change
                // does not reload it, and a null result is retried on the next read.
                if (_invItem == null)
                { _invItem = Csla.WORMapper.WORMapperBusinessBase<Inventry>.Get(_itemNumber); }

                return _invItem;
            }
        }

        /// <summary>
        /// Runs after each setter's real change; only a Status change does extra work, and
        /// base.OnPropertyChanged runs first so ordinary notification always happens.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // This guard stops propagation when no LocalRFID row has this SerialID; each Status
            // change costs at least this Count query.
            if (string.Equals(propertyName, nameof(Status)) && WORMapperBusinessBase<LocalRFID>.Count("SERIALID = {0}", SerialID) > 0)
            {
                // Reads the stored Status column of the LocalRFID row and compares it with the new
                // Status, so a row already holding that value is left untouched.
                int? oldStatus = WORMapperBusinessBase<LocalRFID>.GetField<int?>("Status", "SERIALID", SerialID);
                if (oldStatus != Status)
                {
                    LocalRFID objRFID = null;
                    // When the global cache exists and holds the record (SerialID matched
                    // case-insensitively), the update goes through WriteCache and the method
                    // returns, skipping the database path below.
                    if (LocalRFID.GlobalCache != null)
                    {
                        objRFID = LocalRFID.GlobalCache.GetList(false).Where(r =>
                            string.Equals(r.SerialID, SerialID, System.StringComparison.InvariantCultureIgnoreCase))
                            .FirstOrDefault();
                        if (objRFID != null)
                        {
                            objRFID.SerialStatus = Status;
                            objRFID = LocalRFID.GlobalCache.WriteCache(objRFID);
                            return;
                        }
                    }

                    // Fallback when there is no cache or the record is not cached: load the first
                    // LocalRFID row for this SerialID, set its SerialStatus and save it.
                    objRFID = WORMapperBusinessBase<LocalRFID>.GetFirst("SERIALID = {0}", "", SerialID);
                    if (objRFID != null)
                    {
                        objRFID.SerialStatus = Status;
                        // Save returns the saved instance, which replaces the local reference.
                        objRFID = objRFID.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved LocalSerial from an ItemSerial; the caller is responsible for saving.
        /// </summary>
        public static LocalSerial Create(ItemSerial src)
        {
            LocalSerial ls = WORMapperBusinessBase<LocalSerial>.Create();
            ls.SerialID = src.SerialID;
            MatchInfo(src, ls);
            return ls;
        }

        /// <summary>
        /// Copies go through the setters and so through OnPropertyChanged, meaning a differing
        /// Status here also updates the linked LocalRFID. Sequence and TransType are not copied and
        /// keep their current values.
        /// </summary>
        public static void MatchInfo(ItemSerial src, LocalSerial target)
        {
            target.SerialID = src.SerialID;
            target.ItemNumber = src.ItemNumber;
            target.CribBin = src.CribBin;
            target.SerialNumber = src.SerialNumber;
            target.Status = src.Status;
            target.Comments = src.Comments;
            target.StatusDate = src.StatusDate;
            target.ExpirationDate = src.ExpirationDate;
            target.DateLastCount = src.DateLastCount;
            target.SerialIDEmployee = src.SerialIDEmployee;
            target.AltScanCode = src.AltScanCode;
            target.DateLastIssue = src.DateLastIssue;
            target.NextCertifyDate = src.NextCertifyDate;
        }

        /// <summary>
        /// Adds nothing to the base fetch; it only delegates.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);
        }

        public static void UpdateCount(string key)
        {
            // Any checkout record for this serial is removed first; Delete followed by Save
            // persists the removal.
            var chkID = CHECKOUT.GetFirst("SerialID={0}", string.Empty, key);
            if (chkID != null)
            {
                chkID.Delete();
                chkID.Save();
            }

            // Then the local serial, if found, gets Status 1, StatusDate and DateLastCount from
            // DateTimeHelper.CurrentTime, and an empty employee; the Status change can update the
            // linked LocalRFID. Nothing is saved when IsValid is false, and a missing serial is
            // skipped without error.
            var objID = WORMapperBusinessBase<LocalSerial>.Get(key);
            if (objID != null)
            {
                objID.Status = 1;
                objID.StatusDate = DateTimeHelper.CurrentTime;
                objID.DateLastCount = DateTimeHelper.CurrentTime;
                objID.SerialIDEmployee = string.Empty;
                if (objID.IsValid)
                { objID = objID.Save(); }
            }

        }

        /// <summary>
        /// Compares the enum's integer value with Status, treating a null Status as 0; for example
        /// a null Status matches only a GaugeStatuses member whose value is 0.
        /// </summary>
        public bool IsStatus(GaugeStatuses status)
        { return (int)status == (Status ?? 0); }
        #endregion

        #region Members

        private string _serialID;

        /// <summary>
        /// DataObjectField(true, false) marks SerialID as primary key but not identity, so the key
        /// is assigned in code, as Create does from the ItemSerial.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string SerialID
        {
            get { return _serialID; }

            set
            {
                if (_serialID != value)
                {
                    OnPropertyChanging("SerialID", _serialID, nameof(_serialID));
                    _serialID = value;
                    OnPropertyChanged(nameof(SerialID));
                }
            }
        }


        private string _itemNumber;

        public string ItemNumber
        {
            get { return _itemNumber; }

            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, nameof(_itemNumber));
                    _itemNumber = value;
                    OnPropertyChanged(nameof(ItemNumber));
                }
            }
        }


        private string _cribBin;

        [ReadOnly(true)]
        public string CribBin
        {
            get { return _cribBin; }
            // Internal setter: only code in this assembly, such as MatchInfo, can change the bin.
            internal set
            {
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, nameof(_cribBin));
                    _cribBin = value;
                    OnPropertyChanged(nameof(CribBin));
                }
            }
        }


        private short? _sequence;

        public short? Sequence
        {
            get { return _sequence; }

            set
            {
                if (_sequence != value)
                {
                    OnPropertyChanging("Sequence", _sequence, nameof(_sequence));
                    _sequence = value;
                    OnPropertyChanged(nameof(Sequence));
                }
            }
        }


        private string _serialNumber;

        public string SerialNumber
        {
            get { return _serialNumber; }

            set
            {
                if (_serialNumber != value)
                {
                    OnPropertyChanging("SerialNumber", _serialNumber, nameof(_serialNumber));
                    _serialNumber = value;
                    OnPropertyChanged(nameof(SerialNumber));
                }
            }
        }


        private int? _status;

        /// <summary>
        /// ReadOnly(true) affects designers and property grids only; code can still set Status, and
        /// each change runs the LocalRFID propagation in OnPropertyChanged.
        /// </summary>
        [ReadOnly(true)]
        public int? Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    OnPropertyChanging("Status", _status, nameof(_status));
                    _status = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }


        private string _comments;

        public string Comments
        {
            get { return _comments; }

            set
            {
                if (_comments != value)
                {
                    OnPropertyChanging("Comments", _comments, nameof(_comments));
                    _comments = value;
                    OnPropertyChanged(nameof(Comments));
                }
            }
        }


        private System.DateTime? _statusDate;

        [ReadOnly(true)]
        public System.DateTime? StatusDate
        {
            get { return _statusDate; }
            set
            {
                if (_statusDate != value)
                {
                    OnPropertyChanging("StatusDate", _statusDate, nameof(_statusDate));
                    _statusDate = value;
                    // Normalized in place through the ref after the change check, as in the other
                    // date setters of this class.
                    Utilities.StripMilliseconds(ref _statusDate);
                    OnPropertyChanged(nameof(StatusDate));
                }
            }
        }


        private System.DateTime? _expirationDate;

        public System.DateTime? ExpirationDate
        {
            get { return _expirationDate; }

            set
            {
                if (_expirationDate != value)
                {
                    OnPropertyChanging("ExpirationDate", _expirationDate, nameof(_expirationDate));
                    _expirationDate = value;
                    Utilities.StripMilliseconds(ref _expirationDate);
                    OnPropertyChanged(nameof(ExpirationDate));
                }
            }
        }


        private System.DateTime? _dateLastCount;

        public System.DateTime? DateLastCount
        {
            get { return _dateLastCount; }

            set
            {
                if (_dateLastCount != value)
                {
                    OnPropertyChanging("DateLastCount", _dateLastCount, nameof(_dateLastCount));
                    _dateLastCount = value;
                    Utilities.StripMilliseconds(ref _dateLastCount);
                    OnPropertyChanged(nameof(DateLastCount));
                }
            }
        }


        private string _serialIDEmployee;

        [ReadOnly(true)]
        public string SerialIDEmployee
        {
            get { return _serialIDEmployee; }
            set
            {
                if (_serialIDEmployee != value)
                {
                    OnPropertyChanging("SerialIDEmployee", _serialIDEmployee, nameof(_serialIDEmployee));
                    _serialIDEmployee = value;
                    OnPropertyChanged(nameof(SerialIDEmployee));
                }
            }
        }


        private string _altScanCode;

        public string AltScanCode
        {
            get { return _altScanCode; }

            set
            {
                if (_altScanCode != value)
                {
                    OnPropertyChanging("AltScanCode", _altScanCode, nameof(_altScanCode));
                    _altScanCode = value;
                    OnPropertyChanged(nameof(AltScanCode));
                }
            }
        }


        private System.DateTime? _dateLastIssue;

        [ReadOnly(true)]
        public System.DateTime? DateLastIssue
        {
            get { return _dateLastIssue; }
            // Internal setter, so DateLastIssue changes only from within this assembly, for
            // example through MatchInfo.
            internal set
            {
                if (_dateLastIssue != value)
                {
                    OnPropertyChanging("DateLastIssue", _dateLastIssue, nameof(_dateLastIssue));
                    _dateLastIssue = value;
                    Utilities.StripMilliseconds(ref _dateLastIssue);
                    OnPropertyChanged(nameof(DateLastIssue));
                }
            }
        }


        private System.DateTime? _nextCertifyDate;

        public System.DateTime? NextCertifyDate
        {
            get { return _nextCertifyDate; }

            set
            {
                if (_nextCertifyDate != value)
                {
                    OnPropertyChanging("NextCertifyDate", _nextCertifyDate, nameof(_nextCertifyDate));
                    _nextCertifyDate = value;
                    Utilities.StripMilliseconds(ref _nextCertifyDate);
                    OnPropertyChanged(nameof(NextCertifyDate));
                }
            }
        }

        private short? _transType;

        public short? TransType
        {
            get { return _transType; }

            set
            {
                if (_transType != value)
                {
                    OnPropertyChanging("TransType", _transType, nameof(_transType));
                    _transType = value;
                    OnPropertyChanged(nameof(TransType));
                }
            }
        }

        #endregion

        #region Factory Methods

        protected LocalSerial()
        { /* require use of factory methods */ }

        #endregion

        #region ORMapper Methods

        public override object GetPrimaryKeyValue()
        { return _serialID; }

        protected override string GetPrimaryKeyMember()
        { return nameof(_serialID); }

        /// <summary>
        /// Mapper access to all fifteen fields by private name; direct field assignment means
        /// loading neither raises change notifications nor runs the Status propagation to
        /// LocalRFID, and unlisted names go to IObjectHelperUnknownGet or IObjectHelperUnknownSet.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case nameof(_serialID): return _serialID;
                    case nameof(_itemNumber): return _itemNumber;
                    case nameof(_cribBin): return _cribBin;
                    case nameof(_sequence): return _sequence;
                    case nameof(_serialNumber): return _serialNumber;
                    case nameof(_status): return _status;
                    case nameof(_comments): return _comments;
                    case nameof(_statusDate): return _statusDate;
                    case nameof(_expirationDate): return _expirationDate;
                    case nameof(_dateLastCount): return _dateLastCount;
                    case nameof(_serialIDEmployee): return _serialIDEmployee;
                    case nameof(_altScanCode): return _altScanCode;
                    case nameof(_dateLastIssue): return _dateLastIssue;
                    case nameof(_nextCertifyDate): return _nextCertifyDate;
                    case nameof(_transType): return _transType;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // A null while loading leaves the field unchanged, keeping whatever default or
                // earlier value it holds.
                if (value == null && IsLoading)
                { return; }
                switch (memberName)
                {
                    case nameof(_serialID): _serialID = (string)value; break;
                    case nameof(_itemNumber): _itemNumber = (string)value; break;
                    case nameof(_cribBin): _cribBin = (string)value; break;
                    case nameof(_sequence): _sequence = (short?)value; break;
                    case nameof(_serialNumber): _serialNumber = (string)value; break;
                    case nameof(_status): _status = (int?)value; break;
                    case nameof(_comments): _comments = (string)value; break;
                    case nameof(_statusDate): _statusDate = (System.DateTime?)value; break;
                    case nameof(_expirationDate): _expirationDate = (System.DateTime?)value; break;
                    case nameof(_dateLastCount): _dateLastCount = (System.DateTime?)value; break;
                    case nameof(_serialIDEmployee): _serialIDEmployee = (string)value; break;
                    case nameof(_altScanCode): _altScanCode = (string)value; break;
                    case nameof(_dateLastIssue): _dateLastIssue = (System.DateTime?)value; break;
                    case nameof(_nextCertifyDate): _nextCertifyDate = (System.DateTime?)value; break;
                    case nameof(_transType): _transType = (short?)value; break;
                    default:
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by SerialID with string.Compare's culture-sensitive comparison, where a null key
        /// sorts before any non-null one.
        /// </summary>
        public int CompareTo(LocalSerial other)
        {
            return string.Compare(_serialID, other._serialID);
        }

        #endregion
    }
}
