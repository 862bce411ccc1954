/*
 * Holds one kiosk-uploaded transaction as a CSLA child business object. Each setter calls
 * PropertyHasChanged only on a real change, which marks the object dirty and reruns that
 * property's rules. Create checks every rule at once, so a fresh object starts out invalid until
 * bin, employee, quantity and type are set. TransNumber and BatchLogNo are set only from inside
 * this assembly, and MarkSaved clears the new and dirty state. CreateReceipt then writes a receipt
 * row keyed by TransNumber.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// One transaction a kiosk uploads: what it did (TransType) with how many of which bin, by
    /// and for whom. A valid one is of a known type and names an existing bin, an employee and a
    /// quantity above none; saving its set gives it the number of the TRANS row written
    /// (TransNumber).
    /// </summary>
    [Serializable]
    public class ATRTransaction : BusinessBase<ATRTransaction>
    {
        private int _crib;
        private string _cribBin;
        private string _employeeID;
        private string _issuedTo;
        private int _deviceSequenceNo;
        private string _serialID;
        private int _quantity;
        private DateTime _transDate;
        /// <summary>
        /// The default is 0, which no ATRTransType member has, so an unset type fails
        /// KnownTransType.
        /// </summary>
        private ATRTransType _transType;
        private string _user1, _user2, _user3, _user4, _user5, _user6;
        private int? _lotNo;
        private int? _reservationDetailNo;
        private int? _woNo;
        private string _transReasonCode;
        private string _statusChangeReasonCode;
        private int? _transNumber;
        private int? _batchLogNo;

        private ATRTransaction()
        {
            // As a child object it is saved through its parent; CSLA refuses Save on a child
            // directly.
            MarkAsChild();
        }

        public static ATRTransaction Create()
        {
            var result = new ATRTransaction();
            // Checking the rules on the defaults breaks four of them: the bin is null, the
            // employee is null, the quantity is 0 with type 0, and type 0 is not defined. IsValid
            // is therefore false from the start.
            result.ValidationRules.CheckRules();
            return result;
        }

        public int Crib { get { return _crib; } set { if (_crib != value) { _crib = value; PropertyHasChanged("Crib"); } } }
        public string CribBin { get { return _cribBin; } set { if (_cribBin != value) { _cribBin = value; PropertyHasChanged("CribBin"); } } }
        public string EmployeeID { get { return _employeeID; } set { if (_employeeID != value) { _employeeID = value; PropertyHasChanged("EmployeeID"); } } }
        public string IssuedTo { get { return _issuedTo; } set { if (_issuedTo != value) { _issuedTo = value; PropertyHasChanged("IssuedTo"); } } }
        /// <summary>The kiosk's own number of the transaction, to match the answer back.</summary>
        public int DeviceSequenceNo { get { return _deviceSequenceNo; } set { if (_deviceSequenceNo != value) { _deviceSequenceNo = value; PropertyHasChanged("DeviceSequenceNo"); } } }
        public string SerialID { get { return _serialID; } set { if (_serialID != value) { _serialID = value; PropertyHasChanged("SerialID"); } } }
        /// <summary>
        /// The quantity rule also reads TransType but is attached only to Quantity. Switching
        /// TransType to NoSave reruns just the TransType rule, so an earlier quantity failure stays
        /// until Quantity changes or the rules are checked again.
        /// </summary>
        public int Quantity { get { return _quantity; } set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } } }
        public DateTime TransDate { get { return _transDate; } set { if (_transDate != value) { _transDate = value; PropertyHasChanged("TransDate"); } } }
        public ATRTransType TransType { get { return _transType; } set { if (_transType != value) { _transType = value; PropertyHasChanged("TransType"); } } }
        public string User1 { get { return _user1; } set { if (_user1 != value) { _user1 = value; PropertyHasChanged("User1"); } } }
        public string User2 { get { return _user2; } set { if (_user2 != value) { _user2 = value; PropertyHasChanged("User2"); } } }
        public string User3 { get { return _user3; } set { if (_user3 != value) { _user3 = value; PropertyHasChanged("User3"); } } }
        public string User4 { get { return _user4; } set { if (_user4 != value) { _user4 = value; PropertyHasChanged("User4"); } } }
        public string User5 { get { return _user5; } set { if (_user5 != value) { _user5 = value; PropertyHasChanged("User5"); } } }
        public string User6 { get { return _user6; } set { if (_user6 != value) { _user6 = value; PropertyHasChanged("User6"); } } }
        public int? LotNo { get { return _lotNo; } set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } } }
        public int? ReservationDetailNo { get { return _reservationDetailNo; } set { if (_reservationDetailNo != value) { _reservationDetailNo = value; PropertyHasChanged("ReservationDetailNo"); } } }
        public int? WoNo { get { return _woNo; } set { if (_woNo != value) { _woNo = value; PropertyHasChanged("WoNo"); } } }
        public string TransReasonCode { get { return _transReasonCode; } set { if (_transReasonCode != value) { _transReasonCode = value; PropertyHasChanged("TransReasonCode"); } } }
        public string StatusChangeReasonCode { get { return _statusChangeReasonCode; } set { if (_statusChangeReasonCode != value) { _statusChangeReasonCode = value; PropertyHasChanged("StatusChangeReasonCode"); } } }

        /// <summary>The TRANS row the save wrote; null before.</summary>
        public int? TransNumber { get { return _transNumber; } internal set { _transNumber = value; } }

        /// <summary>The batch log row of a transaction kept for later; null when none.</summary>
        public int? BatchLogNo { get { return _batchLogNo; } internal set { _batchLogNo = value; } }

        /// <summary>
        /// MarkOld clears IsNew and the dirty flag, so a later save has nothing left to write for
        /// this child.
        /// </summary>
        internal void MarkSaved()
        {
            MarkOld();
        }

        protected override void AddBusinessRules()
        {
            // BinExists calls STATION.Get each time CribBin changes, not only at save.
            ValidationRules.AddRule<ATRTransaction>(BinExists, "CribBin");
            // StringRequired fails on null and on an empty string.
            ValidationRules.AddRule(CommonRules.StringRequired, "EmployeeID");
            ValidationRules.AddRule<ATRTransaction>(QuantityRequired, "Quantity");
            ValidationRules.AddRule<ATRTransaction>(KnownTransType, "TransType");
        }

        private static bool KnownTransType(ATRTransaction target, RuleArgs e)
        {
            // IsDefined accepts only declared values. Kiosk modes 7, 8 and 9, for example, are
            // rejected here.
            if (!Enum.IsDefined(typeof(ATRTransType), target._transType))
            {
                // The int cast prints the raw number, for example "Unknown transaction type 8."
                e.Description = string.Format("Unknown transaction type {0}.", (int)target._transType);
                return false;
            }
            return true;
        }

        private static bool BinExists(ATRTransaction target, RuleArgs e)
        {
            // A null or empty bin short-circuits before STATION.Get, so no lookup is made for it.
            if (string.IsNullOrEmpty(target._cribBin) || STATION.Get(target._cribBin) == null)
            {
                e.Description = string.Format("Bin '{0}' does not exist.", target._cribBin);
                return false;
            }
            return true;
        }

        private static bool QuantityRequired(ATRTransaction target, RuleArgs e)
        {
            // For example, quantity 0 with NoSave passes, while quantity 0 or -1 with Issue fails.
            if (target._quantity <= 0 && target._transType != ATRTransType.NoSave)
            {
                e.Description = "The quantity must be more than 0.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the card payment receipt of the saved transaction (a TransReceipt row for its
        /// TRANS number): who paid, where the receipt goes, the card's last digits and type, the
        /// three taxes and the total.
        /// </summary>
        public void CreateReceipt(string name, string email, DateTime transDate, DateTime receiptDate, string cardNumber, string cardType,
            string tax1Label, string tax2Label, string tax3Label, decimal tax1Rate, decimal tax2Rate, decimal tax3Rate,
            decimal? total, string orderID, bool emailReceipt)
        {
            // The insert uses _transNumber as it stands, which is null until a save sets
            // TransNumber. Call this only after that save. It runs in its own transaction on the
            // "Base" connection.
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                // Placeholders {0} to {15} map positionally to the column list. Adding a column
                // means extending both the columns and the arguments in the same order.
                tx.ExecuteCommand("INSERT INTO TransReceipt (TransNo, Name, Email, TransDate, ReceiptDate, CardNumber, CardType, Tax1Label, Tax2Label, Tax3Label, Tax1Rate, Tax2Rate, Tax3Rate, Total, OrderID, EmailReceipt) "
                    + "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15})",
                    _transNumber, name, email, transDate, receiptDate, cardNumber, cardType, tax1Label, tax2Label, tax3Label,
                    tax1Rate, tax2Rate, tax3Rate, total, orderID, emailReceipt);
            });
        }

        public override string ToString()
        {
            // For example, "Issue A1 x3 E100". An undefined type prints as its number instead of a
            // name.
            return string.Format("{0} {1} x{2} {3}", _transType, _cribBin, _quantity, _employeeID);
        }
    }
}
