/*
 * Saves a kiosk's uploaded ATRTransaction items as one batch. Update draws a single batch number
 * from CribStock.NextBatchId, builds a CribStock.Entry for each transaction and sends it to the
 * issue, adjust or return path according to its TransType. It then stores the returned number on
 * the transaction and marks the transaction saved. Returns go through the private Return helper,
 * which finds the checkout to close and picks the resulting gauge status. TransactionBatchId is
 * filled only after every transaction has gone through, so it stays null if any call throws.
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
    /// The transactions a kiosk uploads at once. Saving writes them in one database
    /// transaction under one TRANS batch number (TransactionBatchId): an issue takes stock out of
    /// the bin and checks it out (CribStock.Issue), a return ends the oldest matching checkout
    /// (the returns to stock put it back, the others set it aside), an adjustment adds the
    /// stocked quantity; NoSave writes nothing.
    /// </summary>
    [Serializable]
    public class ATRTransactionSet : TransactionableObject<ATRTransactionSet>
    {
        private string _deviceID;
        private int? _transactionBatchId;
        /// <summary>
        /// The list is handed out as is, and callers add transactions to it directly. IsDirty looks
        /// into it, so changes held only in the transactions count as changes of the set.
        /// </summary>
        private readonly List<ATRTransaction> _transactionList = new List<ATRTransaction>();

        private ATRTransactionSet()
        {
        }

        public string DeviceID
        {
            get { return _deviceID; }
            set { if (_deviceID != value) { _deviceID = value; PropertyHasChanged("DeviceID"); } }
        }

        public List<ATRTransaction> TransactionList { get { return _transactionList; } }

        public int? TransactionBatchId { get { return _transactionBatchId; } }

        public override bool IsDirty { get { return base.IsDirty || _transactionList.Any(t => t.IsDirty); } }

        public override void Update(TransactionContext transaction)
        {
            // One batch number is drawn before the loop, so every transaction of the upload
            // carries the same BatchId, whatever its kind.
            int batchId = CribStock.NextBatchId(transaction);
            foreach (ATRTransaction trans in _transactionList)
            {
                // NoSave transactions get no entry and no TransNumber, and they are not marked
                // saved.
                if (trans.TransType == ATRTransType.NoSave)
                    continue;
                STATION bin = STATION.Get(trans.CribBin);
                // An empty serial ID is stored as null so that Return can tell serialized returns
                // apart. A TransDate left at default(DateTime) takes the current time instead.
                var entry = new CribStock.Entry
                {
                    EmployeeID = trans.EmployeeID,
                    IssuedTo = trans.IssuedTo,
                    SerialID = string.IsNullOrEmpty(trans.SerialID) ? null : trans.SerialID,
                    User1 = trans.User1, User2 = trans.User2, User3 = trans.User3,
                    User4 = trans.User4, User5 = trans.User5, User6 = trans.User6,
                    WONo = trans.WoNo,
                    LotNo = trans.LotNo,
                    ReservationNo = trans.ReservationDetailNo,
                    BatchId = batchId,
                    TransDate = trans.TransDate == default(DateTime) ? Csla.WORMapper.Util.DateTimeHelper.CurrentTime : trans.TransDate
                };
                switch (trans.TransType)
                {
                    case ATRTransType.Issue:
                    case ATRTransType.DescrIssue:
                        trans.TransNumber = CribStock.Issue(transaction, bin, trans.Quantity, entry);
                        break;
                    case ATRTransType.Adjustment:
                        trans.TransNumber = CribStock.Adjust(transaction, bin, trans.Quantity, entry);
                        break;
                    // NoSave was skipped earlier, so every kind not named above goes to Return.
                    default:
                        trans.TransNumber = Return(transaction, trans, entry);
                        break;
                }
                trans.MarkSaved();
            }
            _transactionBatchId = batchId;
        }

        /// <summary>
        /// Closes the checkout that matches the return and gives back the number CribStock.Return
        /// produces.
        /// </summary>
        private static int Return(TransactionContext transaction, ATRTransaction trans, CribStock.Entry entry)
        {
            // The checkout is looked up under IssuedTo when the kiosk gave one, and otherwise
            // under the employee who made the transaction.
            string employee = string.IsNullOrEmpty(trans.IssuedTo) ? trans.EmployeeID : trans.IssuedTo;
            // With a serial ID the checkout is matched by serial alone, whoever holds it. Without
            // one it is matched by employee and bin. In both cases the first row ordered by
            // DateIssued is taken.
            CHECKOUT checkout = string.IsNullOrEmpty(entry.SerialID)
                ? WORMapperBusinessBase<CHECKOUT>.GetList("Employee = {0} AND CribBin = {1}", "DateIssued", employee, trans.CribBin).FirstOrDefault()
                : WORMapperBusinessBase<CHECKOUT>.GetList("SerialID = {0}", "DateIssued", entry.SerialID).FirstOrDefault();
            if (checkout == null)
                throw new InvalidOperationException(string.Format("No checkout of bin {0} to {1} to return.", trans.CribBin, employee));
            // The entry is credited to the employee on the checkout found, who for a serial match
            // can differ from the kiosk's IssuedTo.
            entry.IssuedTo = checkout.Employee;
            GaugeStatuses status;
            bool toStock = false;
            switch (trans.TransType)
            {
                case ATRTransType.Unusable: status = GaugeStatuses.Unusable; break;
                case ATRTransType.Scrap: status = GaugeStatuses.Scrapped; break;
                case ATRTransType.InRepair: status = GaugeStatuses.InRepair; break;
                // Any other return kind is checked in, and only ReturnTraceOnly leaves toStock
                // false, so nothing goes back into the bin for it.
                default: status = GaugeStatuses.CheckedIn; toStock = trans.TransType != ATRTransType.ReturnTraceOnly; break;
            }
            // The quantity is capped at what the checkout holds: returning 5 against a checkout of
            // 3 passes 3, and a checkout with no quantity passes 0.
            return CribStock.Return(transaction, checkout, Math.Min(trans.Quantity, checkout.Quantity ?? 0), toStock, status, entry);
        }
    }
}
