using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Closes the books on a recovery bill: an approved bill's lines are sold out of consignment
    /// (the bins' consigned quantity drops and a SELL row records each line) and the bill becomes
    /// paid. A bill in any other state is left as it is.
    /// </summary>
    public static class SellTransaction
    {
        public const string SellType = "SELL";

        public static RecoveryBill ProcessRecoveryBill(RecoveryBill bill)
        {
            if (!bill.IsStatus(RecoveryBillStatus.Approved))
                return bill;
            string employee = EMPLOYEE.GetCurrentUserId();
            DateTime now = DateTimeHelper.CurrentTime;
            TransactionContext.ExecuteInTransaction("Base", tx =>
            {
                foreach (RecoveryBillDetail line in bill.RecoveryBillDetailList)
                {
                    int quantity = line.RecoveryQuantity.GetValueOrDefault();
                    STATION bin = line.BinObject;
                    if (quantity <= 0 || bin == null)
                        continue;
                    tx.ExecuteCommand("UPDATE STATION SET ConsignedQuantity = CASE WHEN COALESCE(ConsignedQuantity, 0) > {0} THEN ConsignedQuantity - {0} ELSE 0 END WHERE CribBin = {1}", quantity, bin.CribBin);
                    CribStock.Record(tx, bin, SellType, quantity, new CribStock.Entry { EmployeeID = employee, TransDate = now });
                }
                tx.ExecuteCommand("UPDATE RecoveryBill SET RecBillStatusNo = {0}, RecBillStatusDate = {1} WHERE RecoveryBillNo = {2}", (int)RecoveryBillStatus.Paid, now, bill.RecoveryBillNo);
            });
            return RecoveryBill.Get(bill.RecoveryBillNo);
        }
    }
}
