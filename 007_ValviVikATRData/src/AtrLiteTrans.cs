/*
 * Holds one locally queued RFID or crib transaction as a record mapped to the database through the
 * Wilson/CSLA mapper, along with its upload status. Each mapped column has a backing field and a
 * property whose setter reports old and new values through OnPropertyChanging and
 * OnPropertyChanged. The mapper reads and writes the same fields by name through the IObjectHelper
 * indexer, which skips those notifications. Read-only helpers load the related inventory item,
 * employee name and RFID status row on demand, and two validation rules check issue quantity and
 * reason codes. TryToFindRFIDNo turns an OtherRfidNo, set by SwapRfid, into a real RFIDNo by way
 * of the LocalRFID cache and then the RFID table.
 */
using System;
using System.Data;
using System.ComponentModel;
using Wilson.ORMapper;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using CommonResources;
using ValviVik.ATR.Data;

#pragma warning disable 1591

namespace ValviVik.ATR.Data {
    // BEGIN-USER-CODE AtrLiteTransClass
    // END-USER-CODE

	[Serializable()]
	[DataObject(true)]
	[ForceLocal()]
	public class AtrLiteTrans : PersistBase<AtrLiteTrans>, IObjectHelper, IComparable<AtrLiteTrans>
    {
        // BEGIN-USER-CODE 
        // END-USER-CODE
        public enum TransUpdateStatus : byte
        {
            /// <summary>
            /// The byte values that UpdateStatus stores. UpdateStatusDesc casts the stored byte to
            /// this enum, so a value not listed here, such as 7, prints as the number "7" rather
            /// than a name.
            /// </summary>
            Unknown = 0,
            Pending = 1,
            Uploaded = 2,
            Failed = 3
        }

        // Other names the callers give the UpdateStatus, Stale and Mode values.
        public enum UpdateStatusValues : byte
        {
            /// <summary>
            /// Upload and Pending are both stored as 1, so code that tests either name matches the
            /// same rows.
            /// </summary>
            Upload = (byte)TransUpdateStatus.Pending,
            Uploaded = (byte)TransUpdateStatus.Uploaded,
            BadTransaction = (byte)TransUpdateStatus.Failed
        }

        /// <summary>
        /// Both members have the value 1, so converting the value back to text may give either
        /// name.
        /// </summary>
        public enum UpdateStatuses : byte
        {
            Pending = (byte)TransUpdateStatus.Pending,
            NeedsToBeUpdated = (byte)TransUpdateStatus.Pending
        }

        /// <summary>
        /// ReadyToProcess shares the stored byte 1 with Pending, and Processed shares the byte 2
        /// with Uploaded.
        /// </summary>
        public enum StatusTypes : byte
        {
            ReadyToProcess = (byte)TransUpdateStatus.Pending,
            Processed = (byte)TransUpdateStatus.Uploaded
        }

        public enum StaleFlags : byte
        {
            /// <summary>
            /// Marked is the only Stale value named here.
            /// </summary>
            Marked = 1
        }

        /// <summary>
        /// The static class only wraps an UpdateStatus enum, where Local is the same byte 1 as
        /// Pending and Uploaded is 2.
        /// </summary>
        public static class AtrLiteTransStatusChange
        {
            public enum UpdateStatus : byte
            {
                Local = (byte)TransUpdateStatus.Pending,
                Uploaded = (byte)TransUpdateStatus.Uploaded
            }
        }

        public enum Modes : byte
        {
            /// <summary>
            /// These members copy the numeric values of RFIDTransType, so a Mode written through
            /// them casts straight back in TransType and ModeDesc.
            /// </summary>
            Issue = (byte)CribMaster.Data.RFIDTransType.Issue,
            Return = (byte)CribMaster.Data.RFIDTransType.Return
        }

        // Mode of a queued transaction for a tag returned locally while the central data has it
        // elsewhere: 9, the next value after the 8 that a bulk issue stores in Mode.
        public enum TransactionMode : byte
        {
            Fifo = 9
        }

        /// <summary>
        /// Filled by the ItemObject getter on the first read that finds a non-empty Item, then
        /// reused on later reads.
        /// </summary>
        private Inventry _inv;
        /// <summary>
        /// Filled by RfidStatusRecord on the first read while RFIDNo has a value, then reused on
        /// later reads.
        /// </summary>
        private CribMaster.Data.VRFIDSTATUS _rfidStatusRecord;
        /// <summary>
        /// The primary key. GetPrimaryKeyValue returns it and GetPrimaryKeyMember names it as "_id"
        /// for the mapper.
        /// </summary>
        private int _id;
        private string _employeeID;
        /// <summary>
        /// The byte? fields are compared in their setters after casting to int?, so null equals
        /// null and any two equal numbers match.
        /// </summary>
        private byte? _mode;
        private string _user1;
        private string _user2;
        private string _user3;
        private string _user4;
        private string _user5;
        private string _user6;
        private DateTime? _transTime;
        private int? _rFIDNo;
        private byte? _updateStatus;
        private byte? _stale;
        private string _cribBin;
        private string _item;
        private int? _quantity;
        private string _typeDescription;
        private string _serialID;
        private int? _wONo;
        private int? _otherRfidNo;
        private string _message;
        private int? _lotNo;
        private string _issuedTo;
        private string _transReasonCode;
        private string _statusReasonCode;
        private int? _cCUserNo;
        private string _confirmationNumber;
        private byte? _approvalStatus;
        private string _authReferenceCode;
        private int? _reservationDetailNo;

        /// <summary>
        /// Gets a new instance through the mapper's factory and sets Crib on it. Crib has no case
        /// in the IObjectHelper indexer, so only this in-memory property carries it.
        /// </summary>
        public static AtrLiteTrans Create(int crib)
        {
            AtrLiteTrans retVal = WORMapperBusinessBase<AtrLiteTrans>.Create();
            retVal.Crib = crib;
            return retVal;
        }

        // BEGIN-USER-CODE TrimMessage
        public void SetTrimmedMessage(string msg)
        {
            // Cuts msg down to the length of the Message column. It then assigns through the
            // property so that the change notifications still fire.
            Message = Csla.WORMapper.WORMapperBusinessBase<AtrLiteTrans>.TrimToFitDatabaseField(msg, "Message");
        }
        // END-USER-CODE

        public CribMaster.Data.RFIDTransType TransType
        {
            get
            {
                // A null Mode becomes 0 before the cast, so a transaction with no mode reports
                // whatever RFIDTransType member has the value 0.
                return (CribMaster.Data.RFIDTransType)Mode.GetValueOrDefault();
            }
        }

        public string ModeDesc
        {
            get
            {
                // Takes the name of the RFIDTransType member, or the plain number when the stored
                // byte matches no member.
                return ((CribMaster.Data.RFIDTransType)Mode.GetValueOrDefault()).ToString();
            }
        }

        public string UpdateStatusDesc
        {
            get
            {
                // A null UpdateStatus reads as 0, which prints as "Unknown".
                return ((TransUpdateStatus)UpdateStatus.GetValueOrDefault()).ToString();
            }
        }
        

        /// <summary>
        /// Overridden with an empty body, so deleting this record removes no other rows first.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        public string Description1
        {
            get
            {
                // Returns an empty string when Item is empty or the inventory lookup found
                // nothing. Description2 and ItemClass follow the same rule.
                if (ItemObject != null)
                {
                    return ItemObject.Description1;
                }

                return string.Empty;
            }
        }

        public string Description2
        {
            get
            {
                if (ItemObject != null)
                {
                    return ItemObject.Description2;
                }

                return string.Empty;
            }
        }

        public string ItemClass
        {
            get
            {
                if (ItemObject != null)
                {
                    return ItemObject.ItemClass;
                }

                return string.Empty;
            }
        }

        public Inventry ItemObject
        {
            get
            {
                // A failed lookup leaves _inv null, so the next read queries again. A successful
                // lookup is kept and reused.
                if (_inv == null && !string.IsNullOrEmpty(_item))
                {
                    _inv = Csla.WORMapper.WORMapperBusinessBase<Inventry>.Get(_item);
                }

                return _inv;
            }
        }

        public int NetQuantity
        {
            get 
            {
                // Anything other than ISSUE counts as stock going back, including a null Mode
                // unless ISSUE is 0. For example, a Return with Quantity 3 gives -3, an ISSUE with
                // Quantity 3 gives 3, and a null Quantity gives 0 either way.
                if (TransType != CribMaster.Data.RFIDTransType.ISSUE)
                {
                    return -1 * Quantity.GetValueOrDefault();
                }

                return Quantity.GetValueOrDefault();
            }
        }

        public void SwapRfid(LocalRFID otherRfid)
        {
            // The other tag's local number is copied, so TryToFindRFIDNo can resolve the real
            // RFIDNo from the cache later.
            OtherRfidNo = otherRfid.LocalRFIDNo;
        }

        public string EmployeeName
        {
            get
            {
                // Reads the Name field of the Employee keyed by EmployeeID on every call, with no
                // caching. An empty EmployeeID skips the query.
                if (!String.IsNullOrEmpty(EmployeeID))
                {
                    return Csla.WORMapper.WORMapperBusinessBase<Employee>.GetField
                       <string>("Name", EmployeeID);
                }

                return string.Empty;
            }
        }

        public CribMaster.Data.VRFIDSTATUS RfidStatusRecord
        {
            get
            {
                // Nothing is queried while RFIDNo is null, and the property returns null until a
                // later read finds RFIDNo set.
                if (_rfidStatusRecord == null)
                {
                    if (RFIDNo.HasValue)
                    {
                        // Fetches the first status row whose RFIDNO equals this transaction's
                        // RFIDNo.
                        _rfidStatusRecord =
                            CribMaster.Data.VRFIDSTATUS.GetFirst("RFIDNO = {0}",
                                                                 "RFIDNO",
                                                                 RFIDNo.Value);
                    }
                }

                return _rfidStatusRecord;
            }
        }

        // BEGIN-USER-CODE 

        internal bool TryToFindRFIDNo()
        {
            // Returns true only when RFIDNo ends up with a value. Every other path leaves RFIDNo
            // unchanged and returns false, so callers can try again later.
            bool results = false;

            //if we already have a proper value we don't need to do any looking
            if (RFIDNo.HasValue)
            {
                results = true;
            }
            else
            {
                //if the otherRFIDNo is set, we need to do a dance to retreive the rfidno
                if (OtherRfidNo.HasValue)
                {
                    // Searches the shared LocalRFID cache for the entry whose LocalRFIDNo equals
                    // the number that SwapRfid stored in OtherRfidNo.
                    LocalRFID localRFID = LocalRFID.GlobalCache.LocateCacheEntry((LocalRFID lr) => { return lr.LocalRFIDNo == OtherRfidNo.Value; });
                    if (localRFID != null)
                    {
                        //we've found the local RFID value in the list, either from the db or the cache
                        //if the LocalRFID already has rfidno filled out, bingo we can set the value 
                        //and call it a day
                        if (localRFID.RFIDNo.HasValue)
                        {
                            // The cached entry already knows the real number. Copying it and
                            // clearing OtherRfidNo leaves RfidTrans true through RFIDNo alone.
                            RFIDNo = localRFID.RFIDNo;
                            OtherRfidNo = null;
                            results = true;
                        }
                        else
                        {
                            // The entry has only the tag text, so the RFID table is searched by
                            // that text.
                            try
                            {
                                //if no rfidno, we need to use the String RFID value and find it again
                                CribMaster.Data.RFID rfid =
                                    CribMaster.Data.RFID.GetFirst("RFID = {0}",
                                                                    "RFID",
                                                                    localRFID.RFID);

                                //we found the RFID
                                //set our values and cache it
                                if (rfid != null)
                                {
                                    //set the RFIDNo on it and cache it
                                    localRFID.RFIDNo = RFIDNo = rfid.RFIDNo;
                                    // OtherRfidNo is cleared only after RFIDNo has been set. A
                                    // failed lookup therefore keeps the local number for the next
                                    // attempt.
                                    OtherRfidNo = null;
                                    results = true;
                                    // Writes the updated entry back to the shared cache, so later
                                    // transactions for the same tag resolve at the earlier branch
                                    // without a database query.
                                    localRFID = LocalRFID.GlobalCache.WriteCache(localRFID);
                                }

                            }
                            catch
                            {
                                // Any exception from the lookup is treated as not found. A lookup
                                // that returns no row also leaves results false.
                                results = false;
                            }
                        }
                    }
                    else //localrfidno wasn't found in the db or cache
                    {
                        results = false;
                    }
                }
                else //no even otherrfidno was populated
                {
                    results = false;
                }
            }

            return results;
        }

        /// <summary>
        /// Crib has no case in the IObjectHelper indexer. It is set by Create and read through
        /// CribId.
        /// </summary>
        public int Crib { get; set; }

        // Second name of Crib.
        public int CribId
        {
            get { return Crib; }
        }

        // A transaction on an RFID tag.
        public bool RfidTrans
        {
            get { return RFIDNo.HasValue || OtherRfidNo.HasValue; }
        }

        /// <summary>
        /// Rules are attached by property name. Changing Quantity rechecks the bin capacity, and
        /// changing Mode rechecks the reason-code rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            //rules are executed by field, therefore when Quantity is updated, we can
            //check it against the bin, 
            ValidationRules.AddRule<AtrLiteTrans>(CheckQuantityAgainstStation, "Quantity");

            ValidationRules.AddRule<AtrLiteTrans>(ReasonCodeRequiredX, "Mode");
            // Running the Mode rules also triggers the rules registered under the dependent name
            // given here.
            ValidationRules.AddDependentProperty("Mode", "TransReason");
        }

        /// <summary>
        /// A static delegate shared by every instance. Callers supply it to say which transaction
        /// types need a reason code, and while it is null the reason-code rule always passes.
        /// </summary>
        public static Func<CribMaster.Data.RFIDTransType, bool> ReasonCodeRequired { get; set; }

        /// <summary>
        /// Fails with a warning when the delegate says the current TransType needs a reason and
        /// TransReasonCode is empty. For example, if the delegate returns true for Return, a Return
        /// with no code breaks the rule, while the same Return with a code passes.
        /// </summary>
        private static bool ReasonCodeRequiredX(AtrLiteTrans target, RuleArgs args)
        {
            if (AtrLiteTrans.ReasonCodeRequired == null) return true;

            if (AtrLiteTrans.ReasonCodeRequired.Invoke(target.TransType))
            {
                if (string.IsNullOrEmpty(target.TransReasonCode))
                {
                    args.Severity = RuleSeverity.Warning;
                    args.Description = CribMaster.BOL.Properties.Resources.IDS_REASONCODEREQUIRED;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only issues with a CribBin are checked. Everything else passes at once.
        /// </summary>
        private static bool CheckQuantityAgainstStation(AtrLiteTrans target,
                                                           RuleArgs args)
        {
            //short circuit if:
            //1) transtype isn't issue
            //2) cribbin didn't get set for some reason
            if (target.TransType != CribMaster.Data.RFIDTransType.ISSUE ||
                string.IsNullOrEmpty(target.CribBin)) return true;

            // Reads BinQuantity from the STATION row keyed by CribBin. A missing row or a null
            // value becomes 0, so any positive issue quantity then triggers the warning.
            int bincap =
                WORMapperBusinessBase<STATION>.GetField
                   <int?>("BinQuantity", target.CribBin).GetValueOrDefault();

            // For example, with a bin quantity of 10, an issue of 12 gives the warning and an
            // issue of 10 passes.
            if (target.Quantity.GetValueOrDefault() > bincap)
            {
                args.Severity = RuleSeverity.Warning;
                args.Description = ATRMessage.The_issue_quantity_is_greater_than_the_bin_quantity;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tag transactions print the tag number, and other transactions print bin, item and
        /// quantity instead. The "F" format writes the full date and time, and a null time prints
        /// as empty.
        /// </summary>
        public override string ToString()
        {
            //this way it echo's the serialized object in the logfile when necessary
            if (RFIDNo.HasValue)
            {
                return string.Format("Mode-{0} : RfidNo-{1} : Employee-{2} : TimeStamp: {3:F}",
                                       ModeDesc,
                                       RFIDNo,
                                       EmployeeID,
                                       _transTime);
            }
            else
            {
                return string.Format("Mode-{0} : CribBin-{1} : Item-{2} : Employee-{3} : Quantity-{4}, TimeStamp: {5:F}",
                                       ModeDesc,
                                       CribBin,
                                       Item,
                                       EmployeeID,
                                       Quantity,
                                       _transTime);
            }
        }

        /// <summary>
        /// Only passes the call through to base.Save and returns what it returns.
        /// </summary>
        public override AtrLiteTrans Save()
        {
            return base.Save();
        }

        // END-USER-CODE

      protected AtrLiteTrans()
      {
      }

      /// <summary>
      /// Passes startTracking to the base constructor.
      /// </summary>
      public AtrLiteTrans(bool startTracking)
      : base(startTracking)
      { }
      
      public override object GetPrimaryKeyValue()
      {
        return _id;
      }
      
      protected override string GetPrimaryKeyMember()
      {
        return "_id";
      }

        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and identity column for
        /// data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
              return _id;
            }
            set
            {
                // This pattern is shared by every mapped setter. Nothing happens when the value is
                // unchanged. Otherwise OnPropertyChanging gets the old value and the backing field
                // name before the assignment, and OnPropertyChanged follows it.
                if (_id != value)
                {
                    this.OnPropertyChanging("Id", _id, "_id");
                    _id = value;
                    OnPropertyChanged("Id");
                }

            }
        }

        public string EmployeeID
        {
            get
            {
              return _employeeID;
            }
            set
            {
                if (_employeeID != value)
                {
                    this.OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }

            }
        }

        public byte? Mode
        {
            get
            {
              return _mode;
            }
            set
            {
                // Both sides are cast to int? before comparing. Null against null counts as
                // unchanged, and null against 0 counts as changed.
                if ((int?) _mode != (int?) value)
                {
                    this.OnPropertyChanging("Mode", _mode, "_mode");
                    _mode = value;
                    OnPropertyChanged("Mode");
                }

            }
        }

        public string User1
        {
            get
            {
              return _user1;
            }
            set
            {
                if (_user1 != value)
                {
                    this.OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }

            }
        }

        public string User2
        {
            get
            {
              return _user2;
            }
            set
            {
                if (_user2 != value)
                {
                    this.OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }

            }
        }

        public string User3
        {
            get
            {
              return _user3;
            }
            set
            {
                if (_user3 != value)
                {
                    this.OnPropertyChanging("User3", _user3, "_user3");
                    _user3 = value;
                    OnPropertyChanged("User3");
                }

            }
        }

        public string User4
        {
            get
            {
              return _user4;
            }
            set
            {
                if (_user4 != value)
                {
                    this.OnPropertyChanging("User4", _user4, "_user4");
                    _user4 = value;
                    OnPropertyChanged("User4");
                }

            }
        }

        public string User5
        {
            get
            {
              return _user5;
            }
            set
            {
                if (_user5 != value)
                {
                    this.OnPropertyChanging("User5", _user5, "_user5");
                    _user5 = value;
                    OnPropertyChanged("User5");
                }

            }
        }

        public string User6
        {
            get
            {
              return _user6;
            }
            set
            {
                if (_user6 != value)
                {
                    this.OnPropertyChanging("User6", _user6, "_user6");
                    _user6 = value;
                    OnPropertyChanged("User6");
                }

            }
        }

        public DateTime? TransTime
        {
            get
            {
              return _transTime;
            }
            set
            {
                // The comparison runs before the milliseconds are removed. For example, with
                // 10:00:00.000 stored, setting 10:00:00.500 counts as a change and raises both
                // notifications, even though the stored value ends up as 10:00:00 again.
                if (_transTime != value)
                {
                    this.OnPropertyChanging("TransTime", _transTime, "_transTime");
                    _transTime = value;
                    //the upload transactions are compared to rfidstatustransactions to see if
                    //anything has been out of sync, so the stored times must not carry
                    //milliseconds that the database would round differently
                    Util.Utilities.StripMilliseconds(ref _transTime);
                    OnPropertyChanged("TransTime");
                }

            }
        }

        /// <summary>
        /// Once set, this makes TryToFindRFIDNo return true at once, and RfidStatusRecord can query
        /// the status row.
        /// </summary>
        public int? RFIDNo
        {
            get
            {
              return _rFIDNo;
            }
            set
            {
                if (_rFIDNo != value)
                {
                    this.OnPropertyChanging("RFIDNo", _rFIDNo, "_rFIDNo");
                    _rFIDNo = value;
                    OnPropertyChanged("RFIDNo");
                }

            }
        }

        public byte? UpdateStatus
        {
            get
            {
              return _updateStatus;
            }
            set
            {
                if ((int?) _updateStatus != (int?) value)
                {
                    this.OnPropertyChanging("UpdateStatus", _updateStatus, "_updateStatus");
                    _updateStatus = value;
                    OnPropertyChanged("UpdateStatus");
                }

            }
        }

        public byte? Stale
        {
            get
            {
              return _stale;
            }
            set
            {
                if ((int?) _stale != (int?) value)
                {
                    this.OnPropertyChanging("Stale", _stale, "_stale");
                    _stale = value;
                    OnPropertyChanged("Stale");
                }

            }
        }

        public string CribBin
        {
            get
            {
              return _cribBin;
            }
            set
            {
                if (_cribBin != value)
                {
                    this.OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }

            }
        }

        public string Item
        {
            get
            {
              return _item;
            }
            set
            {
                if (_item != value)
                {
                    this.OnPropertyChanging("Item", _item, "_item");
                    _item = value;
                    OnPropertyChanged("Item");
                }

            }
        }

        /// <summary>
        /// CheckQuantityAgainstStation is registered under this property name, and NetQuantity
        /// gives this value its sign from the mode.
        /// </summary>
        public int? Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                if (_quantity != value)
                {
                    this.OnPropertyChanging("Quantity", (object)_quantity, "_quantity");
                    _quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }

        public string TypeDescription
        {
            get
            {
              return _typeDescription;
            }
            set
            {
                if (_typeDescription != value)
                {
                    this.OnPropertyChanging("TypeDescription", _typeDescription, "_typeDescription");
                    _typeDescription = value;
                    OnPropertyChanged("TypeDescription");
                }

            }
        }

        public string SerialID
        {
            get
            {
              return _serialID;
            }
            set
            {
                if (_serialID != value)
                {
                    this.OnPropertyChanging("SerialID", _serialID, "_serialID");
                    _serialID = value;
                    OnPropertyChanged("SerialID");
                }

            }
        }

        public int? WONo
        {
            get
            {
              return _wONo;
            }
            set
            {
                if (_wONo != value)
                {
                    this.OnPropertyChanging("WONo", (object)_wONo, "_wONo");
                    _wONo = value;
                    this.OnPropertyChanged("WONo");
                }

            }
        }

        /// <summary>
        /// Set by SwapRfid to a local tag number. TryToFindRFIDNo clears it after it copies the
        /// real number into RFIDNo.
        /// </summary>
        public int? OtherRfidNo
        {
            get
            {
              return _otherRfidNo;
            }
            set
            {
                if (_otherRfidNo != value)
                {
                    this.OnPropertyChanging("OtherRfidNo", (object)_otherRfidNo, "_otherRfidNo");
                    _otherRfidNo = value;
                    this.OnPropertyChanged("OtherRfidNo");
                }

            }
        }

        /// <summary>
        /// Assigning here does not shorten the text. SetTrimmedMessage cuts it to the column length
        /// first.
        /// </summary>
        public string Message
        {
            get
            {
              return _message;
            }
            set
            {
                if (_message != value)
                {
                    this.OnPropertyChanging("Message", _message, "_message");
                    _message = value;
                    OnPropertyChanged("Message");
                }

            }
        }

        public int? LotNo
        {
            get
            {
              return _lotNo;
            }
            set
            {
                if (_lotNo != value)
                {
                    this.OnPropertyChanging("LotNo", (object)_lotNo, "_lotNo");
                    _lotNo = value;
                    this.OnPropertyChanged("LotNo");
                }

            }
        }

        public string IssuedTo
        {
            get
            {
              return _issuedTo;
            }
            set
            {
                if (_issuedTo != value)
                {
                    this.OnPropertyChanging("IssuedTo", _issuedTo, "_issuedTo");
                    _issuedTo = value;
                    OnPropertyChanged("IssuedTo");
                }

            }
        }

        /// <summary>
        /// ReasonCodeRequiredX reads this field when the delegate marks the current TransType as
        /// needing a reason.
        /// </summary>
        public string TransReasonCode
        {
            get
            {
              return _transReasonCode;
            }
            set
            {
                if (_transReasonCode != value)
                {
                    this.OnPropertyChanging("TransReasonCode", _transReasonCode, "_transReasonCode");
                    _transReasonCode = value;
                    OnPropertyChanged("TransReasonCode");
                }

            }
        }

        public string StatusReasonCode
        {
            get
            {
              return _statusReasonCode;
            }
            set
            {
                if (_statusReasonCode != value)
                {
                    this.OnPropertyChanging("StatusReasonCode", _statusReasonCode, "_statusReasonCode");
                    _statusReasonCode = value;
                    OnPropertyChanged("StatusReasonCode");
                }

            }
        }

        public int? CCUserNo
        {
            get
            {
              return _cCUserNo;
            }
            set
            {
                if (_cCUserNo != value)
                {
                    this.OnPropertyChanging("CCUserNo", (object)_cCUserNo, "_cCUserNo");
                    _cCUserNo = value;
                    this.OnPropertyChanged("CCUserNo");
                }

            }
        }

        public string ConfirmationNumber
        {
            get
            {
              return _confirmationNumber;
            }
            set
            {
                if (_confirmationNumber != value)
                {
                    this.OnPropertyChanging("ConfirmationNumber", _confirmationNumber, "_confirmationNumber");
                    _confirmationNumber = value;
                    OnPropertyChanged("ConfirmationNumber");
                }

            }
        }

        public byte? ApprovalStatus
        {
            get
            {
              return _approvalStatus;
            }
            set
            {
                if ((int?) _approvalStatus != (int?) value)
                {
                    this.OnPropertyChanging("ApprovalStatus", _approvalStatus, "_approvalStatus");
                    _approvalStatus = value;
                    OnPropertyChanged("ApprovalStatus");
                }

            }
        }

        public string AuthReferenceCode
        {
            get
            {
              return _authReferenceCode;
            }
            set
            {
                if (_authReferenceCode != value)
                {
                    this.OnPropertyChanging("AuthReferenceCode", _authReferenceCode, "_authReferenceCode");
                    _authReferenceCode = value;
                    OnPropertyChanged("AuthReferenceCode");
                }

            }
        }

        public int? ReservationDetailNo
        {
            get
            {
              return _reservationDetailNo;
            }
            set
            {
                if (_reservationDetailNo != value)
                {
                    this.OnPropertyChanging("ReservationDetailNo", (object)_reservationDetailNo, "_reservationDetailNo");
                    _reservationDetailNo = value;
                    this.OnPropertyChanged("ReservationDetailNo");
                }

            }
        }


      /// <summary>
      /// Gives the mapper access to the fields by their backing field names, not by property names.
      /// Reads and writes here bypass the setters, so they raise no change notifications and apply
      /// no millisecond stripping to _transTime.
      /// </summary>
      object IObjectHelper.this[string memberName]
      {
        get
        {
          switch (memberName)
          {
            case "_id":
              return _id;
            case "_employeeID":
              return _employeeID;
            case "_mode":
              return _mode;
            case "_user1":
              return _user1;
            case "_user2":
              return _user2;
            case "_user3":
              return _user3;
            case "_user4":
              return _user4;
            case "_user5":
              return _user5;
            case "_user6":
              return _user6;
            case "_transTime":
              return _transTime;
            case "_rFIDNo":
              return _rFIDNo;
            case "_updateStatus":
              return _updateStatus;
            case "_stale":
              return _stale;
            case "_cribBin":
              return _cribBin;
            case "_item":
              return _item;
            case "_quantity":
              return _quantity;
            case "_typeDescription":
              return _typeDescription;
            case "_serialID":
              return _serialID;
            case "_wONo":
              return _wONo;
            case "_otherRfidNo":
              return _otherRfidNo;
            case "_message":
              return _message;
            case "_lotNo":
              return _lotNo;
            case "_issuedTo":
              return _issuedTo;
            case "_transReasonCode":
              return _transReasonCode;
            case "_statusReasonCode":
              return _statusReasonCode;
            case "_cCUserNo":
              return _cCUserNo;
            case "_confirmationNumber":
              return _confirmationNumber;
            case "_approvalStatus":
              return _approvalStatus;
            case "_authReferenceCode":
              return _authReferenceCode;
            case "_reservationDetailNo":
              return _reservationDetailNo;
          }
          // Reached only for a name with no case above, which means a mapped member was added
          // without a matching case here.
          throw new Exception( string.Format( "Mapping: IObjectHelper Get is missing member case {0}", memberName ) );
        }
        set
        {
          // While the object is loading, a null value is ignored and the field keeps its current
          // value. This also keeps the non-nullable _id from being unboxed from null during
          // loading.
          if (value == null && this.IsLoading)
            return;
          switch (memberName)
          {
            case "_id":
              // Each cast must match the boxed type exactly. For example, a boxed int handed to a
              // byte? field throws InvalidCastException instead of converting.
              _id = ( int ) value;
              break;
            case "_employeeID":
              _employeeID = ( string ) value;
              break;
            case "_mode":
              _mode = ( byte? ) value;
              break;
            case "_user1":
              _user1 = ( string ) value;
              break;
            case "_user2":
              _user2 = ( string ) value;
              break;
            case "_user3":
              _user3 = ( string ) value;
              break;
            case "_user4":
              _user4 = ( string ) value;
              break;
            case "_user5":
              _user5 = ( string ) value;
              break;
            case "_user6":
              _user6 = ( string ) value;
              break;
            case "_transTime":
              _transTime = ( DateTime? ) value;
              break;
            case "_rFIDNo":
              _rFIDNo = ( int? ) value;
              break;
            case "_updateStatus":
              _updateStatus = ( byte? ) value;
              break;
            case "_stale":
              _stale = ( byte? ) value;
              break;
            case "_cribBin":
              _cribBin = ( string ) value;
              break;
            case "_item":
              _item = ( string ) value;
              break;
            case "_quantity":
              _quantity = ( int? ) value;
              break;
            case "_typeDescription":
              _typeDescription = ( string ) value;
              break;
            case "_serialID":
              _serialID = ( string ) value;
              break;
            case "_wONo":
              _wONo = ( int? ) value;
              break;
            case "_otherRfidNo":
              _otherRfidNo = ( int? ) value;
              break;
            case "_message":
              _message = ( string ) value;
              break;
            case "_lotNo":
              _lotNo = ( int? ) value;
              break;
            case "_issuedTo":
              _issuedTo = ( string ) value;
              break;
            case "_transReasonCode":
              _transReasonCode = ( string ) value;
              break;
            case "_statusReasonCode":
              _statusReasonCode = ( string ) value;
              break;
            case "_cCUserNo":
              _cCUserNo = ( int? ) value;
              break;
            case "_confirmationNumber":
              _confirmationNumber = ( string ) value;
              break;
            case "_approvalStatus":
              _approvalStatus = ( byte? ) value;
              break;
            case "_authReferenceCode":
              _authReferenceCode = ( string ) value;
              break;
            case "_reservationDetailNo":
              _reservationDetailNo = ( int? ) value;
              break;
            default:
              // Writing an unknown name throws, just as reading one does, so every mapped field
              // needs a case in both switches.
              throw new Exception( string.Format( "Mapping: IObjectHelper Set is missing member case {0}", memberName ) );
          }
        }
      }
      
      /// <summary>
      /// Orders records by primary key alone. For example, ids 5 and 9 give -1, and equal ids give
      /// 0 even when the other fields differ. other must not be null, since its _id is read
      /// directly.
      /// </summary>
      public int CompareTo(AtrLiteTrans other)
      {
        if (this._id == other._id)
          return 0;
        if (this._id > other._id)
          return 1;
        return -1;
      }
    }
    
    

    // BEGIN-USER-CODE
    // END-USER-CODE
}
#pragma warning restore 1591
