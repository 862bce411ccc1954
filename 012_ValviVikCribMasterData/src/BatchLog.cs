/*
 * Maps one row of a batch transaction log to a change-tracked business object stored through the
 * WORMapper layer. Static queries count or load the rows whose status code is 0 or 2, optionally
 * only those for one home crib. Each column has a private field and a property whose setter raises
 * changing and changed notifications that name the field. Each field also has a case in the
 * IObjectHelper indexer, which reads and writes fields by those same name strings without any
 * notification. The field _batchLogNo is the primary key and decides both CompareTo and the
 * tie-break in CompareForTransactionOrder. Employee and issued-to names are looked up lazily
 * through cached description helpers, and audit history rows are exposed as a related child list.
 */
namespace ValviVik.CribMaster.Data
{
    using Csla;
    using Csla.Core;
    using Csla.WORMapper;
    using Csla.WORMapper.Util;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ValviVik.CribMaster;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.Util;
    using Wilson.ORMapper;

    /// <summary>
    /// Declares the same permission string for all four permission types. DataObject(true) exposes
    /// the class to design-time data source tooling. Serializable means every instance field,
    /// including the two lazily built description helpers, is serialized along with the object.
    /// </summary>
    [PermissionAttribute(PermissionType.Delete, "Transaction:Batch Transactions"),
    PermissionAttribute(PermissionType.Edit, "Transaction:Batch Transactions"),
    PermissionAttribute(PermissionType.Execute, "Transaction:Batch Transactions"),
    PermissionAttribute(PermissionType.Read, "Transaction:Batch Transactions"),
    DataObject(true),
    Serializable]
    public class BatchLog : PersistBase<BatchLog>, IBatchId, IUserValuePrefix, ValviVik.CribMaster.Data.Util.IActiveRecord, IObjectHelper, IComparable<BatchLog>
    {
        /// <summary>
        /// Transaction mode strings. Because they are public const, their values are copied into
        /// each referencing assembly at compile time, so changing one means rebuilding those
        /// callers. Most are five characters long; TRANS_ADJUST is six.
        /// </summary>
        public const string TRANS_ISSUE = "ISSUE";
        public const string TRANS_BULK = "BULK";
        public const string TRANS_RETURN = "RETUR";
        public const string TRANS_RETURNNEW = "RETNE";
        public const string TRANS_RETURNCALIBRATION = "RETCA";
        public const string TRANS_RETURNSCRAP = "RETSC";
        public const string TRANS_RETURNUNUSABLE = "RETUN";
        public const string TRANS_COUNT = "COUNT";
        public const string TRANS_TRANSFER = "TRANS";
        public const string TRANS_TRACK = "TRACK";
        public const string TRANS_STOCK = "STOCK";
        public const string TRANS_RECEIVE = "RECVE";
        public const string TRANS_ADJUST = "ADJUST";

        /// <summary>
        /// Both description helpers stay null until their name property is first read. After that,
        /// one instance each is kept for the object's lifetime, so the employee and issued-to
        /// lookups never share a helper.
        /// </summary>
        private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _employeeDescription = null;
        private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _issuedToDescription = null;
        /// <summary>
        /// Primary key value, returned by GetPrimaryKeyValue. Its field name string is also what
        /// GetPrimaryKeyMember returns and what the IObjectHelper indexer matches, so renaming the
        /// field means updating those strings as well.
        /// </summary>
        private int _batchLogNo = 0;
        /// <summary>
        /// Reference and nullable fields start as null rather than an empty string or zero, so a
        /// value that was never set reads as no value.
        /// </summary>
        private string _batchDeviceId = default(string);
        private int _batchSequenceNo = 0;
        private string _batchEmployee = default(string);
        private string _batchMode = default(string);
        private string _batchIssuedTo = default(string);
        private string _batchWOID = default(string);
        private string _batchUser1 = default(string);
        private string _batchUser2 = default(string);
        private string _batchUser3 = default(string);
        private string _batchUser4 = default(string);
        private string _batchUser5 = default(string);
        private string _batchUser6 = default(string);
        private string _batchItemQualifier = default(string);
        /// <summary>
        /// Nullable value fields start as null, not zero. IsActiveRecord and IsStatus treat a null
        /// status as 0.
        /// </summary>
        private int? _batchQuantity = default(int?);
        private int? _batchStatusCode = default(int?);
        /// <summary>
        /// The four date fields are passed to StripMilliseconds when set through their properties,
        /// but not when set through the IObjectHelper indexer.
        /// </summary>
        private DateTime? _batchStatusDate = default(DateTime?);
        private DateTime? _batchTransDate = default(DateTime?);
        private int? _batchPONumber = default(int?);
        private string _batchLogMsg = default(string);
        private int? _batchLogBatchId = default(int?);
        private short? _batchCrib = default(short?);
        private string _batchReasonCode = default(string);
        private string _batchTransferID = default(string);
        private short? _batchHomeCrib = default(short?);
        private int? _batchRFIDTransNo = default(int?);
        private int? _batchRFIDNo = default(int?);
        private DateTime? _batchlogAdddate = default(DateTime?);
        private string _batchlogAdduid = default(string);
        private DateTime? _batchlogUpdatedate = default(DateTime?);
        private string _batchlogUpdateuid = default(string);

        /// <summary>
        /// Registered once per type in the static initializer. AuditHistory passes it to
        /// GetRelatedChildList as the descriptor of that child list.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

        /// <summary>
        /// Counts rows whose status column is 0 or 2 across all cribs. The other three query
        /// methods use the same status filter text, so changing which codes are selected means
        /// editing all four, plus IsActiveRecord to keep them in step.
        /// </summary>
        public static int GetUnreconciledBatchTransactionsCount()
        {
            return WORMapperBusinessBase<BatchLog>.Count(
				"BATCHSTATUSCODE = 0 OR BATCHSTATUSCODE = 2");
        }

        /// <summary>
        /// Formats the crib number into the filter text before counting. Because crib is an int,
        /// the inserted text is only digits and an optional minus sign; for example, crib 3 yields
        /// "(BATCHSTATUSCODE = 0 OR BATCHSTATUSCODE = 2) AND BATCHHOMECRIB = 3". The parentheses
        /// keep the OR grouped, so the crib condition applies to both status values.
        /// </summary>
        public static int GetUnreconciledBatchTransactionsCount(int crib)
        {
            return WORMapperBusinessBase<BatchLog>.Count(
				string.Format("(BATCHSTATUSCODE = 0 OR BATCHSTATUSCODE = 2) AND BATCHHOMECRIB = {0}", crib));
        }

        /// <summary>
        /// Loads the matching rows as a list instead of counting them, using the same filter as the
        /// unscoped count.
        /// </summary>
        public static WORMapperBusinessListBase<BatchLog> GetUnreconciledBatchTransactions()
        {
            return WORMapperBusinessBase<BatchLog>.GetList(
				"BATCHSTATUSCODE = 0 OR BATCHSTATUSCODE = 2");
        }

        /// <summary>
        /// Unlike the crib-scoped count, this overload does not fill the {0} placeholder itself. It
        /// passes the filter, an empty second argument and the crib number as separate arguments to
        /// GetList.
        /// </summary>
        public static WORMapperBusinessListBase<BatchLog> GetUnreconciledBatchTransactions(int crib)
        {
            return WORMapperBusinessBase<BatchLog>.GetList(
				"(BATCHSTATUSCODE = 0 OR BATCHSTATUSCODE = 2) AND BATCHHOMECRIB = {0}",
				string.Empty,
				crib);
        }

        /// <summary>
        /// Compares the status with the enum member's underlying int. A null status compares as 0,
        /// so a row with no status matches whichever member, if any, has the value 0.
        /// </summary>
        public bool IsStatus(BatchStatusCode status)
        {
            return ((this.BatchStatusCode.GetValueOrDefault(0) == (int)status));
        }

        #region IComparable<BatchLog> Members

        // Ensure that it sorts the batches in correct sequence
        public int CompareTo(BatchLog other)
        {
            // Orders by BatchLogNo ascending and ignores every other field. For example, log
            // numbers 5 and 9 give -1, and two objects both numbered 7 compare equal. Reading
            // other._batchLogNo means a null argument throws NullReferenceException.
            return _batchLogNo == other._batchLogNo ? 0 : _batchLogNo > other._batchLogNo ? 1 : -1;
        }

        #endregion

        #region public fields
        /// <summary>
        /// Builds the helper for the Name column of EMPLOYEE on first access. On every read it then
        /// asks that helper for the description of the current BatchEmployee value, so a changed
        /// employee shows up on the next read without resetting the helper. EditorBrowsable
        /// Advanced hides the property from default IntelliSense listings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string EmployeeName
        {
            get
            {
                if (_employeeDescription == null)
                {
                    _employeeDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE>("Name");
                }

                return _employeeDescription.GetDescription(_batchEmployee);
            }
        }

        /// <summary>
        /// Follows the same lazy pattern as EmployeeName but with its own helper, keyed by
        /// BatchIssuedTo instead of BatchEmployee.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string IssuedToName
        {
            get
            {
                if (_issuedToDescription == null)
                {
                    _issuedToDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE>("Name");
                }

                return _issuedToDescription.GetDescription(_batchIssuedTo);
            }
        }
        #endregion

        #region IBatchId Members

        /// <summary>
        /// Public route to BatchLogBatchId, whose own setter is internal. Assignment goes through
        /// that setter, so change notifications fire under the name BatchLogBatchId, not BatchId.
        /// </summary>
        public int? BatchId
        {
            get
            {
                return this.BatchLogBatchId;
            }
            set
            {
                this.BatchLogBatchId = value;
            }
        }
        #endregion

        #region IUserValuePrefix Members

        /// <summary>
        /// Explicit implementation, reachable only through an IUserValuePrefix reference. It
        /// returns a constant whatever the object's state.
        /// </summary>
        string IUserValuePrefix.UserValuePrefix
        {
            get
            {
                return "Batch";
            }
        }

        #endregion

        #region IActiveRecord Members

        /// <summary>
        /// True when the status is null, 0 or 2, the same codes the static queries select. In the
        /// second test a null status lifts to false, but null has already made the first test true.
        /// </summary>
        public bool IsActiveRecord
        {
            get
            {
                return this.BatchStatusCode.GetValueOrDefault(0) == 0 || this.BatchStatusCode == 2;
            }
        }

        #endregion // IActiveRecord Members

        /// <summary>
        /// DataObjectField(true, true, false) marks this as the primary key, an identity column and
        /// not nullable, for data-bound controls. The setter is internal, so code outside this
        /// assembly cannot change the key, while the indexer writes the field directly during
        /// mapping.
        /// </summary>
        [DataObjectField(true, true, false)]
        [ReadOnly(true)]
        [DisplayColumn("No.", 22)]
        public int BatchLogNo
        {
            get { return _batchLogNo; }
            internal set
            {
                // Every setter follows one pattern: skip when the value is unchanged, report the
                // old value and field name before assigning, then announce the property name. The
                // field name strings are the same ones the IObjectHelper cases use.
                if (_batchLogNo != value)
                {
                    OnPropertyChanging("BatchLogNo", _batchLogNo, "_batchLogNo");
                    _batchLogNo = value;
                    OnPropertyChanged("BatchLogNo");
                }
            }
        }
        /// <summary>
        /// The ReadOnly(true) columns with internal setters, such as device, sequence, mode and
        /// message, can be assigned only inside this assembly or through the indexer. Bound editors
        /// show them as read-only.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Device", 1)]
        public string BatchDeviceId
        {
            get { return _batchDeviceId; }
            internal set
            {
                if (_batchDeviceId != value)
                {
                    OnPropertyChanging("BatchDeviceId", _batchDeviceId, "_batchDeviceId");
                    _batchDeviceId = value;
                    OnPropertyChanged("BatchDeviceId");
                }
            }
        }
        [ReadOnly(true)]
        [DisplayColumn("Sequence", 2)]
        public int BatchSequenceNo
        {
            get { return _batchSequenceNo; }
            internal set
            {
                if (_batchSequenceNo != value)
                {
                    OnPropertyChanging("BatchSequenceNo", _batchSequenceNo, "_batchSequenceNo");
                    _batchSequenceNo = value;
                    OnPropertyChanged("BatchSequenceNo");
                }
            }
        }
        /// <summary>
        /// Public setter. A new value changes what EmployeeName returns on its next read, because
        /// that property looks up the current field each time.
        /// </summary>
        [DisplayColumn("Employee", 5)]
        public string BatchEmployee
        {
            get { return _batchEmployee; }
            set
            {
                if (_batchEmployee != value)
                {
                    OnPropertyChanging("BatchEmployee", _batchEmployee, "_batchEmployee");
                    _batchEmployee = value;
                    OnPropertyChanged("BatchEmployee");
                }
            }
        }
        [ReadOnly(true)]
        [DisplayColumn("Mode", 0)]
        public string BatchMode
        {
            get { return _batchMode; }
            internal set
            {
                if (_batchMode != value)
                {
                    OnPropertyChanging("BatchMode", _batchMode, "_batchMode");
                    _batchMode = value;
                    OnPropertyChanged("BatchMode");
                }
            }
        }
        /// <summary>
        /// Drives IssuedToName in the same way BatchEmployee drives EmployeeName.
        /// </summary>
        [DisplayColumn("Issued To", 6)]
        public string BatchIssuedTo
        {
            get { return _batchIssuedTo; }
            set
            {
                if (_batchIssuedTo != value)
                {
                    OnPropertyChanging("BatchIssuedTo", _batchIssuedTo, "_batchIssuedTo");
                    _batchIssuedTo = value;
                    OnPropertyChanged("BatchIssuedTo");
                }
            }
        }
        [DisplayColumn("WO", 7)]
        public string BatchWOID
        {
            get { return _batchWOID; }
            set
            {
                if (_batchWOID != value)
                {
                    OnPropertyChanging("BatchWOID", _batchWOID, "_batchWOID");
                    _batchWOID = value;
                    OnPropertyChanged("BatchWOID");
                }
            }
        }
        /// <summary>
        /// The six user fields take any string, including null, with no validation here. They share
        /// the same setter pattern and differ only in their field.
        /// </summary>
        [DisplayColumn("User1", 15)]
        public string BatchUser1
        {
            get { return _batchUser1; }
            set
            {
                if (_batchUser1 != value)
                {
                    OnPropertyChanging("BatchUser1", _batchUser1, "_batchUser1");
                    _batchUser1 = value;
                    OnPropertyChanged("BatchUser1");
                }
            }
        }
        [DisplayColumn("User2", 16)]
        public string BatchUser2
        {
            get { return _batchUser2; }
            set
            {
                if (_batchUser2 != value)
                {
                    OnPropertyChanging("BatchUser2", _batchUser2, "_batchUser2");
                    _batchUser2 = value;
                    OnPropertyChanged("BatchUser2");
                }
            }
        }
        [DisplayColumn("User3", 17)]
        public string BatchUser3
        {
            get { return _batchUser3; }
            set
            {
                if (_batchUser3 != value)
                {
                    OnPropertyChanging("BatchUser3", _batchUser3, "_batchUser3");
                    _batchUser3 = value;
                    OnPropertyChanged("BatchUser3");
                }
            }
        }
        [DisplayColumn("User4", 18)]
        public string BatchUser4
        {
            get { return _batchUser4; }
            set
            {
                if (_batchUser4 != value)
                {
                    OnPropertyChanging("BatchUser4", _batchUser4, "_batchUser4");
                    _batchUser4 = value;
                    OnPropertyChanged("BatchUser4");
                }
            }
        }
        [DisplayColumn("User5", 19)]
        public string BatchUser5
        {
            get { return _batchUser5; }
            set
            {
                if (_batchUser5 != value)
                {
                    OnPropertyChanging("BatchUser5", _batchUser5, "_batchUser5");
                    _batchUser5 = value;
                    OnPropertyChanged("BatchUser5");
                }
            }
        }
        [DisplayColumn("User6", 20)]
        public string BatchUser6
        {
            get { return _batchUser6; }
            set
            {
                if (_batchUser6 != value)
                {
                    OnPropertyChanging("BatchUser6", _batchUser6, "_batchUser6");
                    _batchUser6 = value;
                    OnPropertyChanged("BatchUser6");
                }
            }
        }
        [DisplayColumn("Item Qualifier", 8)]
        public string BatchItemQualifier
        {
            get { return _batchItemQualifier; }
            set
            {
                if (_batchItemQualifier != value)
                {
                    OnPropertyChanging("BatchItemQualifier", _batchItemQualifier, "_batchItemQualifier");
                    _batchItemQualifier = value;
                    OnPropertyChanged("BatchItemQualifier");
                }
            }
        }
		/// <summary>
		/// For nullable fields the != check uses lifted equality. Null to null is no change, but
		/// null to 0 is a change and raises both notifications.
		/// </summary>
		[DisplayColumn("Quantity", 9)]
        public int? BatchQuantity
        {
            get { return _batchQuantity; }
            set
            {
                if (_batchQuantity != value)
                {
                    OnPropertyChanging("BatchQuantity", _batchQuantity, "_batchQuantity");
                    _batchQuantity = value;
                    OnPropertyChanged("BatchQuantity");
                }
             }
        }
		/// <summary>
		/// Setting this to 0 or 2 makes IsActiveRecord true. Any other non-null value makes it
		/// false, and IsStatus then matches only the enum member with that value.
		/// </summary>
		[DisplayColumn("Status", 21)]
        public int? BatchStatusCode
        {
            get { return _batchStatusCode; }
            set
            {
				if (_batchStatusCode != value)
				{
					OnPropertyChanging("BatchStatusCode", _batchStatusCode, "_batchStatusCode");
					_batchStatusCode = value;
					OnPropertyChanged("BatchStatusCode");
				}
            }
        }
        /// <summary>
        /// The change check compares the untrimmed input. The stored field is then passed by
        /// reference to StripMilliseconds before OnPropertyChanged, so handlers see the value as
        /// StripMilliseconds leaves it.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Processed", 14)]
        public DateTime? BatchStatusDate
        {
            get { return _batchStatusDate; }
            internal set
            {
				if (_batchStatusDate != value)
				{
					OnPropertyChanging("BatchStatusDate", _batchStatusDate, "_batchStatusDate");
					_batchStatusDate = value;
					ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref this._batchStatusDate);
					OnPropertyChanged("BatchStatusDate");
				}
            }
        }
        /// <summary>
        /// Set the same way as BatchStatusDate. CompareForTransactionOrder sorts on this date
        /// first, whenever both objects have one.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Date", 10)]
        public DateTime? BatchTransDate
        {
            get { return _batchTransDate; }
            internal set
            {
                if (_batchTransDate != value)
                {
                    OnPropertyChanging("BatchTransDate", _batchTransDate, "_batchTransDate");
                    _batchTransDate = value;
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref this._batchTransDate);
                    OnPropertyChanged("BatchTransDate");
                }
            }
        }
        /// <summary>
        /// Public setter with no DisplayColumn attribute, unlike most editable columns above.
        /// </summary>
        public int? BatchPONumber
        {
            get { return _batchPONumber; }
            set
            {
                if (_batchPONumber != value)
                {
                    OnPropertyChanging("BatchPONumber", _batchPONumber, "_batchPONumber");
                    _batchPONumber = value;
                    OnPropertyChanged("BatchPONumber");
                }
            }
        }
        /// <summary>
        /// Set only inside this assembly or through the indexer.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Message", 11)]
        public string BatchLogMsg
        {
            get { return _batchLogMsg; }
            internal set
            {
                if (_batchLogMsg != value)
                {
                    OnPropertyChanging("BatchLogMsg", _batchLogMsg, "_batchLogMsg");
                    _batchLogMsg = value;
                    OnPropertyChanged("BatchLogMsg");
                }
            }
        }
        /// <summary>
        /// Backing property for BatchId. Outside this assembly, its internal setter can be reached
        /// only through that public interface property.
        /// </summary>
        [ReadOnly(true)]
        public int? BatchLogBatchId
        {
            get { return _batchLogBatchId; }
            internal set
            {
                if (_batchLogBatchId != value)
                {
                    OnPropertyChanging("BatchLogBatchId", _batchLogBatchId, "_batchLogBatchId");
                    _batchLogBatchId = value;
                    OnPropertyChanged("BatchLogBatchId");
                }
            }
        }
        /// <summary>
        /// A separate column from BatchHomeCrib below. The crib-scoped static queries filter on
        /// BATCHHOMECRIB, not on this value.
        /// </summary>
        [DisplayColumn("Crib", 4)]
        public short? BatchCrib
        {
            get { return _batchCrib; }
            set
            {
                if (_batchCrib != value)
                {
                    OnPropertyChanging("BatchCrib", _batchCrib, "_batchCrib");
                    _batchCrib = value;
                    OnPropertyChanged("BatchCrib");
                }
            }
        }
        [DisplayColumn("Reason", 12)]
        public string BatchReasonCode
        {
            get { return _batchReasonCode; }
            set
            {
                if (_batchReasonCode != value)
                {
                    OnPropertyChanging("BatchReasonCode", _batchReasonCode, "_batchReasonCode");
                    _batchReasonCode = value;
                    OnPropertyChanged("BatchReasonCode");
                }
            }
        }
        [ReadOnly(true)]
        [DisplayColumn("Transfer ID", 13)]
        public string BatchTransferID
        {
            get { return _batchTransferID; }
            internal set
            {
                if (_batchTransferID != value)
                {
                    OnPropertyChanging("BatchTransferID", _batchTransferID, "_batchTransferID");
                    _batchTransferID = value;
                    OnPropertyChanged("BatchTransferID");
                }
            }
        }
        [DisplayColumn("Home Crib", 3)]
        public short? BatchHomeCrib
        {
            get { return _batchHomeCrib; }
            set
            {
                if (_batchHomeCrib != value)
                {
                    OnPropertyChanging("BatchHomeCrib", _batchHomeCrib, "_batchHomeCrib");
                    _batchHomeCrib = value;
                    OnPropertyChanged("BatchHomeCrib");
                }
            }
        }
        /// <summary>
        /// The two RFID numbers have internal setters; only BatchRFIDNo has a display column.
        /// </summary>
        [ReadOnly(true)]
        public int? BatchRFIDTransNo
        {
            get { return _batchRFIDTransNo; }
            internal set
            {
                if (_batchRFIDTransNo != value)
                {
                    OnPropertyChanging("BatchRFIDTransNo", _batchRFIDTransNo, "_batchRFIDTransNo");
                    _batchRFIDTransNo = value;
                    OnPropertyChanged("BatchRFIDTransNo");
                }
            }
        }
        [ReadOnly(true)]
        [DisplayColumn("RFID No.", 25)]
        public int? BatchRFIDNo
        {
            get { return _batchRFIDNo; }
            internal set
            {
                if (_batchRFIDNo != value)
                {
                    OnPropertyChanging("BatchRFIDNo", _batchRFIDNo, "_batchRFIDNo");
                    _batchRFIDNo = value;
                    OnPropertyChanged("BatchRFIDNo");
                }
            }
        }
        /// <summary>
        /// The audit stamps have public setters, and their dates are trimmed like the other dates.
        /// Nothing in this class assigns them itself.
        /// </summary>
        public DateTime? BatchLogAdddate
        {
            get { return _batchlogAdddate; }
            set
            {
				if (_batchlogAdddate != value)
				{
					OnPropertyChanging("BatchLogAdddate", _batchlogAdddate, "_batchlogAdddate");
					_batchlogAdddate = value;
					ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref this._batchlogAdddate);
					OnPropertyChanged("BatchLogAdddate");
				}
            }
        }
        public string BatchLogAdduid
        {
            get { return _batchlogAdduid; }
            set
            {
                if (_batchlogAdduid != value)
                {
                    OnPropertyChanging("BatchLogAdduid", _batchlogAdduid, "_batchlogAdduid");
                    _batchlogAdduid = value;
                    OnPropertyChanged("BatchLogAdduid");
                }
            }
        }
        /// <summary>
        /// Uses the same trim-then-notify order as BatchLogAdddate.
        /// </summary>
        public DateTime? BatchLogUpdatedate
        {
            get { return _batchlogUpdatedate; }
            set
            {
				if (_batchlogUpdatedate != value)
				{
					OnPropertyChanging("BatchLogUpdatedate", _batchlogUpdatedate, "_batchlogUpdatedate");
					_batchlogUpdatedate = value;
					ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref this._batchlogUpdatedate);
					OnPropertyChanged("BatchLogUpdatedate");
				}
            }
        }
        public string BatchLogUpdateuid
        {
            get { return _batchlogUpdateuid; }
            set
            {
                if (_batchlogUpdateuid != value)
                {
                    OnPropertyChanging("BatchLogUpdateuid", _batchlogUpdateuid, "_batchlogUpdateuid");
                    _batchlogUpdateuid = value;
                    OnPropertyChanged("BatchLogUpdateuid");
                }
            }
        }

        #region Construction
        /// <summary>
        /// The protected parameterless constructor passes nothing to the base. The public overload
        /// forwards startTracking unchanged to the base constructor.
        /// </summary>
        protected BatchLog( ) : base( ) { }

        public BatchLog(bool startTracking) : base(startTracking) { }
        #endregion

        #region MemberControl Methods
        /// <summary>
        /// Returns the key boxed as an int, so a caller comparing or unboxing it must use int, not
        /// long.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _batchLogNo;
        }

        /// <summary>
        /// Names the field, not the property, matching the indexer case, so the key can be read and
        /// written by this string.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_batchLogNo";
        }
        #endregion

        #region Relationships
        [Browsable( false )]
        [ReadOnly( true )]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            // Fetched through the base class with the statically registered property info on each
            // read. Whether the list is kept between reads is left to GetRelatedChildList.
            get
            {
                return this.GetRelatedChildList<TableAuditHistory>( AuditHistoryProperty );
            }
        }

        protected override void AddReferentialIntegrityRules()
        {
            // Registers TableAuditHistory as a related table with the given key description
            // string, passed through unchanged including its embedded newline. The Ignore and
            // StringKey flags are combined with a bitwise OR.
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='BATCHLOG'", IntegrityRule.Ignore | IntegrityRule.StringKey);
        }

        #endregion
        #region IObjectHelper Members

        /// <summary>
        /// Field-name indexer for name-based access. The getter boxes value-type fields, so the key
        /// comes back as a boxed int and a null nullable comes back as null. Names must match
        /// exactly: "_batchLogAdddate" with a capital L throws, because the cases use
        /// "_batchlogAdddate".
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_batchLogNo":
                        return _batchLogNo;
                    case "_batchDeviceId":
                        return _batchDeviceId;
                    case "_batchSequenceNo":
                        return _batchSequenceNo;
                    case "_batchEmployee":
                        return _batchEmployee;
                    case "_batchMode":
                        return _batchMode;
                    case "_batchIssuedTo":
                        return _batchIssuedTo;
                    case "_batchWOID":
                        return _batchWOID;
                    case "_batchUser1":
                        return _batchUser1;
                    case "_batchUser2":
                        return _batchUser2;
                    case "_batchUser3":
                        return _batchUser3;
                    case "_batchUser4":
                        return _batchUser4;
                    case "_batchUser5":
                        return _batchUser5;
                    case "_batchUser6":
                        return _batchUser6;
                    case "_batchItemQualifier":
                        return _batchItemQualifier;
                    case "_batchQuantity":
                        return _batchQuantity;
                    case "_batchStatusCode":
                        return _batchStatusCode;
                    case "_batchStatusDate":
                        return _batchStatusDate;
                    case "_batchTransDate":
                        return _batchTransDate;
                    case "_batchPONumber":
                        return _batchPONumber;
                    case "_batchLogMsg":
                        return _batchLogMsg;
                    case "_batchLogBatchId":
                        return _batchLogBatchId;
                    case "_batchCrib":
                        return _batchCrib;
                    case "_batchReasonCode":
                        return _batchReasonCode;
                    case "_batchTransferID":
                        return _batchTransferID;
                    case "_batchHomeCrib":
                        return _batchHomeCrib;
                    case "_batchRFIDTransNo":
                        return _batchRFIDTransNo;
                    case "_batchRFIDNo":
                        return _batchRFIDNo;
                    case "_batchlogAdddate":
                        return _batchlogAdddate;
                    case "_batchlogAdduid":
                        return _batchlogAdduid;
                    case "_batchlogUpdatedate":
                        return _batchlogUpdatedate;
                    case "_batchlogUpdateuid":
                        return _batchlogUpdateuid;
                    default:
                        // Any name without a case ends up here, including property names such as
                        // "BatchLogNo".
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While the base reports loading, a null value is dropped and the field keeps its
                // current value. For example, a null quantity leaves _batchQuantity at null, and a
                // null _batchLogNo leaves it at 0. Outside loading, null reaches the casts:
                // nullable and string fields accept it, but (int)null for _batchLogNo or
                // _batchSequenceNo throws NullReferenceException.
                if (value == null && base.IsLoading)
                {
                    return;
                }
                // Each cast unboxes exactly, so the value must already have the field's type; a
                // boxed long for _batchLogNo or a boxed int for _batchCrib throws
                // InvalidCastException. These assignments skip the property setters, so no change
                // notifications fire and dates are not passed to StripMilliseconds.
                switch (memberName)
                {
                    case "_batchLogNo":
                        _batchLogNo = (int)value;
                        break;
                    case "_batchDeviceId":
                        _batchDeviceId = (string)value;
                        break;
                    case "_batchSequenceNo":
                        _batchSequenceNo = (int)value;
                        break;
                    case "_batchEmployee":
                        _batchEmployee = (string)value;
                        break;
                    case "_batchMode":
                        _batchMode = (string)value;
                        break;
                    case "_batchIssuedTo":
                        _batchIssuedTo = (string)value;
                        break;
                    case "_batchWOID":
                        _batchWOID = (string)value;
                        break;
                    case "_batchUser1":
                        _batchUser1 = (string)value;
                        break;
                    case "_batchUser2":
                        _batchUser2 = (string)value;
                        break;
                    case "_batchUser3":
                        _batchUser3 = (string)value;
                        break;
                    case "_batchUser4":
                        _batchUser4 = (string)value;
                        break;
                    case "_batchUser5":
                        _batchUser5 = (string)value;
                        break;
                    case "_batchUser6":
                        _batchUser6 = (string)value;
                        break;
                    case "_batchItemQualifier":
                        _batchItemQualifier = (string)value;
                        break;
                    case "_batchQuantity":
                        _batchQuantity = (int?)value;
                        break;
                    case "_batchStatusCode":
                        _batchStatusCode = (int?)value;
                        break;
                    case "_batchStatusDate":
                        _batchStatusDate = (DateTime?)value;
                        break;
                    case "_batchTransDate":
                        _batchTransDate = (DateTime?)value;
                        break;
                    case "_batchPONumber":
                        _batchPONumber = (int?)value;
                        break;
                    case "_batchLogMsg":
                        _batchLogMsg = (string)value;
                        break;
                    case "_batchLogBatchId":
                        _batchLogBatchId = (int?)value;
                        break;
                    case "_batchCrib":
                        _batchCrib = (short?)value;
                        break;
                    case "_batchReasonCode":
                        _batchReasonCode = (string)value;
                        break;
                    case "_batchTransferID":
                        _batchTransferID = (string)value;
                        break;
                    case "_batchHomeCrib":
                        _batchHomeCrib = (short?)value;
                        break;
                    case "_batchRFIDTransNo":
                        _batchRFIDTransNo = (int?)value;
                        break;
                    case "_batchRFIDNo":
                        _batchRFIDNo = (int?)value;
                        break;
                    case "_batchlogAdddate":
                        _batchlogAdddate = (DateTime?)value;
                        break;
                    case "_batchlogAdduid":
                        _batchlogAdduid = (string)value;
                        break;
                    case "_batchlogUpdatedate":
                        _batchlogUpdatedate = (DateTime?)value;
                        break;
                    case "_batchlogUpdateuid":
                        _batchlogUpdateuid = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
                return;
            }
        }
        #endregion

        /// <summary>
        /// Static comparison with the Comparison&lt;BatchLog&gt; shape, so it can be passed to
        /// List&lt;T&gt;.Sort. It orders by transaction date only when both dates are present; a
        /// missing date on either side, or equal dates, falls back to BatchLogNo. For example, b1
        /// at 10:00:05 with No. 7 and b2 at 10:00:05 with No. 3 give a date result of 0, then 7
        /// against 3 gives a positive result, so b2 sorts first.
        /// </summary>
        public static int CompareForTransactionOrder(BatchLog b1, BatchLog b2)
        {
            int compareResult = 0;

            // Sorting by transaction date, since batch date is too gross of a measurement to sort by
            if (b1.BatchTransDate.HasValue && b2.BatchTransDate.HasValue)
            {
                compareResult = b1.BatchTransDate.Value.CompareTo(b2.BatchTransDate.Value);
            }

            // Ties on date, and pairs where a date is missing, are settled by log number. The
            // result is 0 only when the numbers also match.
            if (compareResult == 0)
            {
                compareResult = b1.BatchLogNo.CompareTo(b2.BatchLogNo);
            }

            return compareResult;
        }
    }
}
