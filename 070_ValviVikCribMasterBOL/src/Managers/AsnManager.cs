/*
 * Receives the open detail lines of an advance shipping notice inside the caller's transaction.
 * Create(scanCode) sets the notice that the save will read. Update then walks the notice's open
 * lines, one by one. For each line it adds the quantity to the purchase order line's bin and
 * records a receive transaction. It then lowers the order line's outstanding quantity and marks
 * the detail received. IsASNScanCodeValid can be called beforehand to tell an unknown notice from
 * one that has no open lines left.
 */
using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Receives an advance shipping notice by its scan code: each open detail line
    /// (CurrentStatus 0) receives its quantity on its purchase order line, into that line's bin,
    /// and is marked received (1).
    /// </summary>
    [Serializable]
    public class AsnManager : TransactionableObject<AsnManager>
    {
        /// <summary>
        /// Queries also treat a NULL CurrentStatus as open.
        /// </summary>
        public const byte DetailOpen = 0;
        public const byte DetailReceived = 1;

        public AsnManager()
        {
        }

        public static AsnManager Create(string scanCode)
        {
            AsnManager result = Create();
            result.ScanCode = scanCode;
            return result;
        }

        public string ScanCode { get; private set; }

        /// <summary>How many detail lines the save received.</summary>
        public int ReceivedCount { get; private set; }

        public override bool ForceUpdate
        {
            get { return true; }
        }

        /// <summary>-1: no such notice; 0: all of it received; else the number of open detail lines.</summary>
        public static int IsASNScanCodeValid(string scanCode)
        {
            // Counts the lines in every status, so 0 here means no notice has this scan code.
            int all = WORMapperBusinessBase<ASNDETAIL>.Count("ScanCode = {0}", scanCode);
            if (all == 0)
                return -1;
            // Example: a notice with 3 lines, one of them received, returns 2.
            return WORMapperBusinessBase<ASNDETAIL>.Count("ScanCode = {0} AND (CurrentStatus IS NULL OR CurrentStatus = {1})", scanCode, DetailOpen);
        }

        public override void Update(TransactionContext transaction)
        {
            // One time stamp and one employee are used for every line received in this save.
            DateTime now = DateTimeHelper.CurrentTime;
            string employee = EMPLOYEE.GetCurrentUserId();
            // Reset so that the count covers only this save.
            ReceivedCount = 0;
            // Ordered by ASNDetailID so the lines post in a fixed order.
            foreach (ASNDETAIL detail in WORMapperBusinessBase<ASNDETAIL>.GetList("ScanCode = {0} AND (CurrentStatus IS NULL OR CurrentStatus = {1})", "ASNDetailID", ScanCode, DetailOpen))
            {
                // A detail with no purchase order line, or a line with no bin or an unknown bin,
                // is skipped. It stays open and is not counted.
                PODETAIL line = detail.PODOriginalSeqNo.HasValue ? WORMapperBusinessBase<PODETAIL>.Get(detail.PODOriginalSeqNo.Value) : null;
                STATION bin = line == null || string.IsNullOrEmpty(line.CribBin) ? null : STATION.Get(line.CribBin);
                int quantity = detail.Quantity ?? 0;
                // A NULL, zero or negative quantity is skipped in the same way.
                if (bin == null || quantity <= 0)
                    continue;
                // COALESCE makes a NULL bin quantity count as 0.
                transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, bin.CribBin);
                CribStock.Record(transaction, bin, ReceiveSelector.ReceiveType, quantity, new CribStock.Entry { EmployeeID = employee, TransDate = now });
                // Example: an order line of 10 that receives 4 drops to 6. A later receipt of 6
                // brings it to 0, and the next statement then stamps Received. Over-receipt goes
                // negative and is stamped as well.
                transaction.ExecuteCommand("UPDATE PODETAIL SET Quantity = Quantity - {0} WHERE ID = {1}", quantity, line.ID);
                transaction.ExecuteCommand("UPDATE PODETAIL SET Received = {0} WHERE ID = {1} AND Quantity <= 0", now, line.ID);
                // Marked last, in the same transaction as the stock writes.
                transaction.ExecuteCommand("UPDATE ASNDETAIL SET CurrentStatus = {0} WHERE ASNDetailID = {1}", DetailReceived, detail.ASNDetailID);
                ReceivedCount++;
            }
        }
    }
}
