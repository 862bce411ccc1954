/*
 * Writes a kiosk's RFID transactions as one batch. Update draws one batch number, resolves each
 * transaction's tag and the bin that tag is assigned to, and builds a CribStock.Entry from both.
 * It sends the entry to the issue, return or record path, then stamps the tag row with the
 * employee, crib, time and status and marks the transaction saved. BinQuantityOption is read once
 * per save. TransactionBatchId is filled only when every transaction has been written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// The RFID tag transactions a kiosk uploads at once, saved in one database transaction
    /// under one TRANS batch number. The tag names the bin (and serial ID): an issue checks one
    /// out, a return (usable, FOD, unusable) ends the oldest matching checkout; every other kind
    /// is recorded only. The bin quantities move only with BinQuantityOption.Always. Each tag
    /// takes the transaction's employee, crib, time and status (2 issued, 1 in).
    /// </summary>
    [Serializable]
    public class RFIDTransactionSet : TransactionableObject<RFIDTransactionSet>
    {
        private string _deviceID;
        private int? _transactionBatchId;
        private BinQuantityOption _binQuantityOption;
        private readonly List<RFIDTransaction> _transactionList = new List<RFIDTransaction>();

        private RFIDTransactionSet()
        {
        }

        public string DeviceID
        {
            get { return _deviceID; }
            set { if (_deviceID != value) { _deviceID = value; PropertyHasChanged("DeviceID"); } }
        }

        public BinQuantityOption BinQuantityOption
        {
            get { return _binQuantityOption; }
            set { if (_binQuantityOption != value) { _binQuantityOption = value; PropertyHasChanged("BinQuantityOption"); } }
        }

        public List<RFIDTransaction> TransactionList { get { return _transactionList; } }

        public int? TransactionBatchId { get { return _transactionBatchId; } }

        public override bool IsDirty { get { return base.IsDirty || _transactionList.Any(t => t.IsDirty); } }

        /// <summary>
        /// Same as Save, but gives the saved object back through an out parameter.
        /// </summary>
        public void Save(out RFIDTransactionSet saved)
        {
            saved = Save();
        }

        public override void Update(TransactionContext transaction)
        {
            int batchId = CribStock.NextBatchId(transaction);
            bool moveStock = _binQuantityOption == BinQuantityOption.Always;
            foreach (RFIDTransaction trans in _transactionList)
            {
                // The tag, not the transaction, supplies the bin, the serial ID and the lot, and
                // the RFIDNo rule of each transaction requires the tag to have a bin.
                RFID tag = WORMapperBusinessBase<RFID>.Get(trans.RFIDNo);
                STATION bin = STATION.Get(tag.CribBin);
                // A TransDate left at default(DateTime) becomes the current time. The same date
                // goes both into the entry and onto the tag row.
                DateTime date = trans.TransDate == default(DateTime) ? Csla.WORMapper.Util.DateTimeHelper.CurrentTime : trans.TransDate;
                var entry = new CribStock.Entry
                {
                    EmployeeID = trans.EmployeeID,
                    SerialID = string.IsNullOrEmpty(tag.SerialID) ? null : tag.SerialID,
                    User1 = trans.User1, User2 = trans.User2, User3 = trans.User3,
                    User4 = trans.User4, User5 = trans.User5, User6 = trans.User6,
                    WONo = trans.WoNo,
                    LotNo = tag.LotNo,
                    BatchId = batchId,
                    RFIDNo = trans.RFIDNo,
                    TransDate = date
                };
                switch (trans.TransType)
                {
                    case RFIDTransType.Issue:
                        // An issue always takes quantity 1, and moveStock decides whether the bin
                        // quantity is touched.
                        trans.TransNumber = CribStock.Issue(transaction, bin, 1, moveStock, entry);
                        break;
                    case RFIDTransType.Return:
                    case RFIDTransType.ReturnFod:
                    case RFIDTransType.ReturnUnusable:
                        // With a serial ID the checkout is found by serial. Without one it is
                        // found by this tag's number, or by the same bin and employee. The first
                        // row by DateIssued is taken.
                        CHECKOUT checkout = entry.SerialID != null
                            ? WORMapperBusinessBase<CHECKOUT>.GetList("SerialID = {0}", "DateIssued", entry.SerialID).FirstOrDefault()
                            : WORMapperBusinessBase<CHECKOUT>.GetList("CheckOutRFIDNo = {0} OR (CribBin = {1} AND Employee = {2})", "DateIssued", trans.RFIDNo, bin.CribBin, trans.EmployeeID).FirstOrDefault();
                        bool unusable = trans.TransType == RFIDTransType.ReturnUnusable;
                        // A return with no checkout to close is still recorded as a return. An
                        // unusable return never goes back to stock: with Always, Return and
                        // ReturnFod pass toStock true and CheckedIn, while ReturnUnusable passes
                        // false and Unusable.
                        trans.TransNumber = checkout == null
                            ? CribStock.Record(transaction, bin, CribStock.ReturnType, 1, entry)
                            : CribStock.Return(transaction, checkout, 1, moveStock && !unusable, unusable ? GaugeStatuses.Unusable : GaugeStatuses.CheckedIn, entry);
                        break;
                    default:
                        // Other kinds are recorded under their enum name in upper case, with
                        // quantity 1 and no checkout lookup.
                        trans.TransNumber = CribStock.Record(transaction, bin, trans.TransType.ToString().ToUpperInvariant(), 1, entry);
                        break;
                }
                // The tag row is matched by RFIDNo and stamped only after the stock call returns,
                // so a throwing call leaves it untouched. Its crib comes from the transaction's
                // Crib.
                transaction.ExecuteCommand("UPDATE RFID SET LastEmployee = {0}, LastCrib = {1}, LastTransaction = {2}, Status = {3} WHERE RFIDNo = {4}",
                    trans.EmployeeID, trans.Crib, date, trans.TransType == RFIDTransType.Issue ? 2 : 1, trans.RFIDNo);
                trans.MarkSaved();
            }
            _transactionBatchId = batchId;
        }
    }
}
