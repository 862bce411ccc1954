/*
 * Holds one uploaded RFID tag transaction as a child of a set. Two rules validate it: RFIDNo must
 * name a tag that has a CribBin, and EmployeeID must not be empty. Each setter raises
 * PropertyHasChanged only on a real change, which re-runs the rules for that property. The owning
 * set fills TransNumber and calls MarkSaved after writing the transaction. A transaction that is
 * not written can be logged with WriteToBatchLog instead, which fills BatchLogNo, and ErrorMessage
 * reports why it was held back.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// One RFID tag transaction a kiosk uploads: the tag (RFIDNo, which must exist and be
    /// assigned to a bin), what happened to it, by whom and when. One that cannot be saved is
    /// kept in BatchLog for later (WriteToBatchLog).
    /// </summary>
    [Serializable]
    public class RFIDTransaction : TransactionableObject<RFIDTransaction>
    {
        private int _crib;
        private string _employeeID;
        private string _user1, _user2, _user3, _user4, _user5, _user6;
        private int _rfidNo;
        private DateTime _transDate;
        private RFIDTransType _transType;
        private string _deviceID;
        private int _deviceSequenceNo;
        private bool _isStale;
        private int? _woNo;
        private string _transReasonCode;
        private int? _transNumber;
        private int? _batchLogNo;
        private string _errorMessage;

        private RFIDTransaction()
        {
            // Marked as a child so that it is saved through its owning set.
            MarkAsChild();
        }

        public static new RFIDTransaction Create()
        {
            var result = new RFIDTransaction();
            // Rules are checked at once, so a fresh object, with RFIDNo 0 and no employee, already
            // has both rules broken.
            result.ValidationRules.CheckRules();
            return result;
        }

        public int Crib { get { return _crib; } set { if (_crib != value) { _crib = value; PropertyHasChanged("Crib"); } } }
        public string EmployeeID { get { return _employeeID; } set { if (_employeeID != value) { _employeeID = value; PropertyHasChanged("EmployeeID"); } } }
        public string User1 { get { return _user1; } set { if (_user1 != value) { _user1 = value; PropertyHasChanged("User1"); } } }
        public string User2 { get { return _user2; } set { if (_user2 != value) { _user2 = value; PropertyHasChanged("User2"); } } }
        public string User3 { get { return _user3; } set { if (_user3 != value) { _user3 = value; PropertyHasChanged("User3"); } } }
        public string User4 { get { return _user4; } set { if (_user4 != value) { _user4 = value; PropertyHasChanged("User4"); } } }
        public string User5 { get { return _user5; } set { if (_user5 != value) { _user5 = value; PropertyHasChanged("User5"); } } }
        public string User6 { get { return _user6; } set { if (_user6 != value) { _user6 = value; PropertyHasChanged("User6"); } } }
        public int RFIDNo { get { return _rfidNo; } set { if (_rfidNo != value) { _rfidNo = value; PropertyHasChanged("RFIDNo"); } } }
        /// <summary>
        /// A value left at default(DateTime) is replaced by the current time when the set saves.
        /// </summary>
        public DateTime TransDate { get { return _transDate; } set { if (_transDate != value) { _transDate = value; PropertyHasChanged("TransDate"); } } }
        public RFIDTransType TransType { get { return _transType; } set { if (_transType != value) { _transType = value; PropertyHasChanged("TransType"); } } }
        public string DeviceID { get { return _deviceID; } set { if (_deviceID != value) { _deviceID = value; PropertyHasChanged("DeviceID"); } } }
        public int DeviceSequenceNo { get { return _deviceSequenceNo; } set { if (_deviceSequenceNo != value) { _deviceSequenceNo = value; PropertyHasChanged("DeviceSequenceNo"); } } }
        /// <summary>The kiosk held the transaction past its time.</summary>
        public bool IsStale { get { return _isStale; } set { if (_isStale != value) { _isStale = value; PropertyHasChanged("IsStale"); } } }
        public int? WoNo { get { return _woNo; } set { if (_woNo != value) { _woNo = value; PropertyHasChanged("WoNo"); } } }
        public string TransReasonCode { get { return _transReasonCode; } set { if (_transReasonCode != value) { _transReasonCode = value; PropertyHasChanged("TransReasonCode"); } } }

        /// <summary>The tag RFIDNo names; null for none.</summary>
        public RFID RFIDObject
        {
            // The tag is read from the database on every access with nothing cached, and 0 skips
            // the lookup.
            get { return _rfidNo == 0 ? null : WORMapperBusinessBase<RFID>.Get(_rfidNo); }
        }

        /// <summary>
        /// Sets the tag's status, last crib, time and employee to what saving this transaction
        /// writes for it (issued after an issue, in stock after anything else). The tag is not
        /// saved here.
        /// </summary>
        public void UpdateRFIDToMatch(RFID rfid)
        {
            // Issue maps to Issued, and every other type, returns included, maps to Stock. The
            // crib given is the transaction's Crib, not the crib of the tag's bin.
            rfid.SetStatus(_transType == RFIDTransType.Issue ? RFIDStatus.Issued : RFIDStatus.Stock, _crib, _transDate, _employeeID);
        }

        /// <summary>
        /// Set by the owning set from the CribStock call that wrote this transaction; null until
        /// then.
        /// </summary>
        public int? TransNumber { get { return _transNumber; } internal set { _transNumber = value; } }
        /// <summary>
        /// Filled only by WriteToBatchLog, and only once its insert has run.
        /// </summary>
        public int? BatchLogNo { get { return _batchLogNo; } }

        /// <summary>Why the transaction was not saved: its broken rules, or the save's error.</summary>
        public string ErrorMessage
        {
            // An error set by the save takes precedence over broken rules. A valid transaction
            // with no error gives null.
            get { return _errorMessage ?? (BrokenRulesCollection.Count > 0 ? BrokenRulesCollection.ToString() : null); }
            internal set { _errorMessage = value; }
        }

        internal void MarkSaved()
        {
            // MarkOld clears the new and dirty flags, so the parent set's IsDirty stops counting
            // this transaction.
            MarkOld();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<RFIDTransaction>(RFIDAssigned, "RFIDNo");
            ValidationRules.AddRule(CommonRules.StringRequired, "EmployeeID");
        }

        private static bool RFIDAssigned(RFIDTransaction target, RuleArgs e)
        {
            // RFIDNo 0 counts as no tag without a database read. A tag found with an empty CribBin
            // fails in the same way.
            RFID tag = target._rfidNo == 0 ? null : WORMapperBusinessBase<RFID>.Get(target._rfidNo);
            if (tag == null || string.IsNullOrEmpty(tag.CribBin))
            {
                e.Description = string.Format("RFID tag {0} is unassigned or does not exist.", target._rfidNo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the transaction in BatchLog with its broken rules as the message; a tag that is
        /// unassigned or missing cannot be kept and throws.
        /// </summary>
        public RFIDTransaction WriteToBatchLog()
        {
            // The log row needs the tag's CribBin, so a broken RFIDNo rule, meaning no tag or no
            // bin, leaves nothing to log.
            if (System.Linq.Enumerable.Any(BrokenRulesCollection, r => r.Property == "RFIDNo"))
                throw new InvalidOperationException(BrokenRulesCollection.ToString());
            // Read outside the transaction below; the rule check above means this tag has a bin.
            RFID tag = WORMapperBusinessBase<RFID>.Get(_rfidNo);
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                object last = tx.ExecuteScalar("SELECT MAX(BatchLogNo) FROM BatchLog");
                // The next log number is the current maximum plus one. On an empty table MAX gives
                // NULL, so numbering starts at 1.
                int batchLogNo = (last == null || last is DBNull ? 0 : Convert.ToInt32(last)) + 1;
                // Quantity is written as 1, the mode is the TransType name, the work order is its
                // number as text or null, the item qualifier is the tag's bin, and the message is
                // the broken rules as text.
                tx.ExecuteCommand("INSERT INTO BatchLog (BatchLogNo, BatchDeviceId, BatchSequenceNo, BatchEmployee, BatchMode, BatchWOID, BatchUser1, BatchUser2, BatchUser3, BatchUser4, BatchUser5, BatchUser6, BatchItemQualifier, BatchQuantity, BatchTransDate, BatchLogMsg, BatchCrib, BatchReasonCode) "
                    + "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, 1, {13}, {14}, {15}, {16})",
                    batchLogNo, _deviceID, _deviceSequenceNo, _employeeID, _transType.ToString(), _woNo == null ? null : _woNo.ToString(),
                    _user1, _user2, _user3, _user4, _user5, _user6, tag.CribBin, _transDate, BrokenRulesCollection.ToString(), _crib, _transReasonCode);
                // Assigned inside the delegate, so BatchLogNo stays null if the insert throws.
                _batchLogNo = batchLogNo;
            });
            return this;
        }
    }
}
