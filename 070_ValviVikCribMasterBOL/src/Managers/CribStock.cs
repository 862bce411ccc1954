using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The stock rules the issue, return and kiosk transactions share: an issue takes the quantity
    /// out of the bin, writes an ISSUE row to TRANS and checks the items out to the employee (a
    /// serial ID becomes checked out); a return puts it back, writes a RETURN row and lowers or
    /// ends the checkout (a serial ID becomes checked in); an adjustment adds what was stocked.
    /// </summary>
    internal static class CribStock
    {
        public const string IssueType = "ISSUE";
        public const string ReturnType = "RETURN";
        public const string AdjustType = "ADJUST";
        public const string CountType = "COUNT";
        public const string TransferType = "TRANSFER";

        /// <summary>The values a transaction row carries besides bin, item and quantity.</summary>
        public class Entry
        {
            public string EmployeeID;
            public string IssuedTo;
            public string SerialID;
            public string User1, User2, User3, User4, User5, User6;
            public int? WONo;
            public int? LotNo;
            public int? ReservationNo;
            public int? BatchId;
            public int? RFIDNo;
            public string ReasonCode;
            public string Comment;
            public DateTime TransDate = DateTimeHelper.CurrentTime;
        }

        public static int Issue(TransactionContext tx, STATION bin, int quantity, Entry entry)
        {
            return Issue(tx, bin, quantity, true, entry);
        }

        /// <summary>An issue; moveStock false leaves the bin quantity as it is.</summary>
        public static int Issue(TransactionContext tx, STATION bin, int quantity, bool moveStock, Entry entry)
        {
            if (moveStock)
                tx.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) - {0} WHERE CribBin = {1}", quantity, bin.CribBin);
            Data.Util.Utilities.StripMilliseconds(ref entry.TransDate); // to the second, as TRANS and CHECKOUT keep it: a cancel finds the checkout by it
            int transNumber = WriteTrans(tx, bin, IssueType, quantity, entry);
            // The checkout is written as the record, so its rules (employee, item, bin, quantity) refuse an issue they do not allow.
            CHECKOUT checkout = CHECKOUT.Create();
            checkout.Employee = string.IsNullOrEmpty(entry.IssuedTo) ? entry.EmployeeID : entry.IssuedTo; checkout.Item = bin.Item; checkout.Quantity = (short)quantity; checkout.CribBin = bin.CribBin; checkout.SerialID = entry.SerialID;
            checkout.User1 = entry.User1; checkout.User2 = entry.User2; checkout.User3 = entry.User3; checkout.User4 = entry.User4; checkout.User5 = entry.User5; checkout.User6 = entry.User6;
            checkout.DateIssued = entry.TransDate; checkout.LotNo = entry.LotNo; checkout.CheckOutRFIDNo = entry.RFIDNo;
            checkout.Update(tx);
            if (!string.IsNullOrEmpty(entry.SerialID))
                tx.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, DateLastIssue = {1} WHERE SerialID = {2}", (int)GaugeStatuses.CheckedOut, entry.TransDate, entry.SerialID);
            return transNumber;
        }

        /// <summary>
        /// Puts quantity back into the checkout's bin; toStock false (trace only, scrap, lost ...)
        /// ends the checkout without raising the bin. A serial ID takes the given status.
        /// </summary>
        public static int Return(TransactionContext tx, CHECKOUT checkout, int quantity, bool toStock, GaugeStatuses serialStatus, Entry entry)
        {
            STATION bin = STATION.Get(checkout.CribBin);
            if (toStock)
                tx.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, checkout.CribBin);
            int transNumber = WriteTrans(tx, bin, ReturnType, quantity, entry);
            if ((checkout.Quantity ?? 0) <= quantity)
                tx.ExecuteCommand("DELETE FROM CHECKOUT WHERE Id = {0}", checkout.Id);
            else
                tx.ExecuteCommand("UPDATE CHECKOUT SET Quantity = Quantity - {0} WHERE Id = {1}", quantity, checkout.Id);
            if (!string.IsNullOrEmpty(checkout.SerialID))
                tx.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, StatusDate = {1} WHERE SerialID = {2}", (int)serialStatus, entry.TransDate, checkout.SerialID);
            return transNumber;
        }

        public static int Adjust(TransactionContext tx, STATION bin, int quantity, Entry entry)
        {
            tx.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, bin.CribBin);
            return WriteTrans(tx, bin, AdjustType, quantity, entry);
        }

        /// <summary>
        /// Moves quantity from one bin to another (a serial ID moves with it) and writes a
        /// TRANSFER row on the to-bin naming the from-bin.
        /// </summary>
        public static int Transfer(TransactionContext tx, string cribBinFrom, string cribBinTo, int quantity, string serialID, int? lotNo)
        {
            tx.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) - {0} WHERE CribBin = {1}", quantity, cribBinFrom);
            tx.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, cribBinTo);
            if (!string.IsNullOrEmpty(serialID))
                tx.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0} WHERE SerialID = {1}", cribBinTo, serialID);
            int transNumber = WriteTrans(tx, STATION.Get(cribBinTo), TransferType, quantity, new Entry { EmployeeID = EMPLOYEE.GetCurrentUserId(), SerialID = serialID, LotNo = lotNo });
            tx.ExecuteCommand("UPDATE TRANS SET OtherCribBin = {0} WHERE Transnumber = {1}", cribBinFrom, transNumber);
            return transNumber;
        }

        /// <summary>The next batch number of TRANS.</summary>
        public static int NextBatchId(TransactionContext tx)
        {
            object last = tx.ExecuteScalar("SELECT MAX(BatchId) FROM TRANS");
            return (last == null || last is DBNull ? 0 : Convert.ToInt32(last)) + 1;
        }

        /// <summary>Writes a TRANS row of the bin without moving stock.</summary>
        public static int Record(TransactionContext tx, STATION bin, string type, int quantity, Entry entry)
        {
            return WriteTrans(tx, bin, type, quantity, entry);
        }

        private static int WriteTrans(TransactionContext tx, STATION bin, string type, int quantity, Entry entry)
        {
            tx.ExecuteCommand("INSERT INTO TRANS (CribBin, Crib, Item, Employee, IssuedTo, Quantity, Transdate, Transtime, TypeDescription, SerialID, User1, User2, User3, User4, User5, User6, WONo, LotNo, ReservationNo, BatchId, Binqty, Status, TransRFIDNo, TransReasonCode, TransComment) "
                + "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, (SELECT BinQuantity FROM STATION WHERE CribBin = {20}), 0, {21}, {22}, {23})",
                bin.CribBin, (int)bin.Crib, bin.Item, entry.EmployeeID, string.IsNullOrEmpty(entry.IssuedTo) ? entry.EmployeeID : entry.IssuedTo, quantity,
                entry.TransDate, entry.TransDate.ToString("hh:mmtt"), type, entry.SerialID,
                entry.User1, entry.User2, entry.User3, entry.User4, entry.User5, entry.User6, entry.WONo, entry.LotNo, entry.ReservationNo, entry.BatchId, bin.CribBin, entry.RFIDNo, entry.ReasonCode, entry.Comment);
            return Convert.ToInt32(tx.ExecuteScalar("SELECT MAX(Transnumber) FROM TRANS"));
        }
    }
}
