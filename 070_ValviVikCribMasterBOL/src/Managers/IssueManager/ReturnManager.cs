/*
 * Gathers the bins of one return, requires an employee ID and at least one bin, and posts the bins
 * inside the transaction that Update is given. Update assigns a batch number first if none is
 * held, so every bin of the save shares it along with one timestamp. A bin with a checkout goes
 * through CribStock.Return, possibly followed by a transfer to another bin and a home crib change.
 * A bin without a checkout adds straight to its station's quantity and is recorded as a return.
 * Posted bins are marked IsCommitted, while NoSave and Issue bins are skipped and left unmarked.
 */
using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// A return of checkouts by an employee. Saving returns each bin of ReturnList (see
    /// CribStock.Return) in one transaction; a NoSave or Issue bin writes nothing.
    /// </summary>
    [Serializable]
    public class ReturnManager : TransactionableObject<ReturnManager>
    {
        private string _employeeID;
        private string _scannedEmployeeID;
        private string _itemNumber;
        private string _serialID;
        private string _user1, _user2, _user3, _user4, _user5, _user6;
        /// <summary>
        /// Created once and never replaced; ReturnList and SingleCheckOut both work on this same
        /// list.
        /// </summary>
        private ReturnBinList _returnList = new ReturnBinList();

        private ReturnManager()
        {
        }

        /// <summary>The TRANS batch of the return; the first save gives it one.</summary>
        public int? BatchId { get; set; }

        public string EmployeeID
        {
            get { return _employeeID; }
            set { if (_employeeID != value) { _employeeID = value; PropertyHasChanged("EmployeeID"); } }
        }

        /// <summary>The employee whose badge was scanned for the return.</summary>
        public string ScannedEmployeeID
        {
            get { return _scannedEmployeeID; }
            set { if (_scannedEmployeeID != value) { _scannedEmployeeID = value; PropertyHasChanged("ScannedEmployeeID"); } }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set { if (_itemNumber != value) { _itemNumber = value; PropertyHasChanged("ItemNumber"); } }
        }

        public string SerialID
        {
            get { return _serialID; }
            set { if (_serialID != value) { _serialID = value; PropertyHasChanged("SerialID"); } }
        }

        public string User1 { get { return _user1; } set { if (_user1 != value) { _user1 = value; PropertyHasChanged("User1"); } } }
        public string User2 { get { return _user2; } set { if (_user2 != value) { _user2 = value; PropertyHasChanged("User2"); } } }
        public string User3 { get { return _user3; } set { if (_user3 != value) { _user3 = value; PropertyHasChanged("User3"); } } }
        public string User4 { get { return _user4; } set { if (_user4 != value) { _user4 = value; PropertyHasChanged("User4"); } } }
        public string User5 { get { return _user5; } set { if (_user5 != value) { _user5 = value; PropertyHasChanged("User5"); } } }
        public string User6 { get { return _user6; } set { if (_user6 != value) { _user6 = value; PropertyHasChanged("User6"); } } }

        public ReturnBinList ReturnList { get { return _returnList; } }

        /// <summary>The one checkout of a single return: the list holds it alone.</summary>
        public ReturnBin SingleCheckOut
        {
            // With several bins, this gives only the first one.
            get { return _returnList.Count == 0 ? null : _returnList[0]; }
            set
            {
                // Setting this drops every other bin; setting null leaves the list empty, which
                // breaks ReturnListRequired.
                _returnList.Clear();
                if (value != null)
                    _returnList.Add(value);
                // Raises the change under ReturnList so that the empty-list rule reruns.
                PropertyHasChanged("ReturnList");
            }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "EmployeeID");
            ValidationRules.AddRule<ReturnManager>(ReturnListRequired, "ReturnList");
        }

        private static bool ReturnListRequired(ReturnManager target, RuleArgs e)
        {
            if (target._returnList.Count == 0)
            {
                e.Description = "Nothing is being returned.";
                return false;
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            // One time is used for every entry posted in this save.
            DateTime now = DateTimeHelper.CurrentTime;
            // A BatchId of 0 is treated like no batch, so a new one is taken inside the same
            // transaction.
            if (BatchId == null || BatchId.Value == 0)
                BatchId = CribStock.NextBatchId(transaction);
            foreach (ReturnBin bin in _returnList)
            {
                // These bins write nothing and keep IsCommitted false.
                if (bin.Action == ReturnCodes.NoSave || bin.Action == ReturnCodes.Issue)
                    continue;
                if (bin.CurrentCheckOut == null)
                {
                    // Loads the station before the UPDATE raises its quantity and passes it to
                    // CribStock.Record as the bin of the return.
                    Data.STATION into = Data.STATION.Get(bin.CribBin);
                    // COALESCE counts a null BinQuantity as 0; for example, null plus 3 becomes 3.
                    transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", bin.Quantity, bin.CribBin);
                    CribStock.Record(transaction, into, CribStock.ReturnType, bin.Quantity, new CribStock.Entry
                    {
                        EmployeeID = _employeeID,
                        User1 = _user1, User2 = _user2, User3 = _user3, User4 = _user4, User5 = _user5, User6 = _user6,
                        LotNo = bin.LotNo, BatchId = BatchId, ReasonCode = bin.TransReasonCode, TransDate = now
                    });
                    bin.IsCommitted = true;
                    continue;
                }
                // The return's user fields win, and any that are null fall back to the checkout's;
                // for example, a null _user1 with a checkout User1 of "X" records "X".
                var entry = new CribStock.Entry
                {
                    EmployeeID = _employeeID,
                    IssuedTo = bin.CurrentCheckOut.Employee,
                    SerialID = bin.CurrentCheckOut.SerialID,
                    User1 = _user1 ?? bin.CurrentCheckOut.User1, User2 = _user2 ?? bin.CurrentCheckOut.User2, User3 = _user3 ?? bin.CurrentCheckOut.User3,
                    User4 = _user4 ?? bin.CurrentCheckOut.User4, User5 = _user5 ?? bin.CurrentCheckOut.User5, User6 = _user6 ?? bin.CurrentCheckOut.User6,
                    LotNo = bin.LotNo,
                    BatchId = BatchId,
                    ReasonCode = bin.TransReasonCode,
                    TransDate = now
                };
                // Whether stock goes back and which status a serial takes both come from the bin's
                // Action.
                CribStock.Return(transaction, bin.CurrentCheckOut, bin.Quantity, bin.ReturnsToStock, bin.SerialStatus, entry);
                string checkoutBin = bin.CurrentCheckOut.CribBin;
                // A transfer happens only for a return to stock into a bin other than the
                // checkout's, compared without case, so "a-1" against "A-1" makes no transfer. An
                // unset CribBin falls back to the checkout's bin and never transfers.
                if (bin.ReturnsToStock && !string.IsNullOrEmpty(bin.CribBin) && !string.Equals(bin.CribBin, checkoutBin, StringComparison.OrdinalIgnoreCase))
                    CribStock.Transfer(transaction, checkoutBin, bin.CribBin, bin.Quantity, bin.CurrentCheckOut.SerialID, bin.LotNo);
                // Only a checkout with a serial ID, and a bin with HomeCrib set, changes the
                // serial's home crib.
                if (bin.HomeCrib.HasValue && !string.IsNullOrEmpty(bin.CurrentCheckOut.SerialID))
                    transaction.ExecuteCommand("UPDATE ItemSerial SET HomeCrib = {0} WHERE SerialID = {1}", bin.HomeCrib.Value, bin.CurrentCheckOut.SerialID);
                bin.IsCommitted = true;
            }
        }
    }
}
