using System;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Lots of an item: creates a lot, and finds the lot to assume when an item has exactly one
    /// active lot that has not expired (the current lot, read by GetCurrentLotNo/Number).
    /// </summary>
    [Serializable]
    public class LotNumberManager : TransactionableObject<LotNumberManager>
    {
        private LotNumber _current;

        private LotNumberManager()
        {
        }

        /// <summary>Creates the lot of the item; its key (LotNo).</summary>
        public int CreateLotNumber(string itemNumber, string lotNumber)
        {
            LotNumber lot = LotNumber.Create();
            lot.LotItemNumber = itemNumber;
            lot.LotNumberMember = lotNumber;
            lot = lot.Save();
            _current = lot;
            return lot.LotNo;
        }

        /// <summary>The key of the item's only active, unexpired lot; 0 when there is none or more than one.</summary>
        public int GetSingletonLotNo(string itemNumber)
        {
            DateTime today = DateTimeHelper.CurrentDate;
            var lots = LotNumber.GetList("LotItemNumber = {0} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", "LotNo", itemNumber)
                .Where(l => l.LotExpirationDate == null || l.LotExpirationDate.Value.Date >= today).ToList();
            _current = lots.Count == 1 ? lots[0] : null;
            return _current == null ? 0 : _current.LotNo;
        }

        /// <summary>
        /// Moves the transaction to another lot: the transaction (and the checkout an issue made)
        /// carries the new lot, and its quantity moves from the old lot's total to the new one's
        /// as the transaction type moved it (LotNumber.GetLotTransInfo).
        /// </summary>
        public static void AdjustLotNumber(TRANS trans, int lotNo)
        {
            int? oldLotNo = trans.LotNo;
            if (oldLotNo == lotNo)
                return;
            int moved = LotNumber.GetLotTransInfo(trans.TypeDescription).Sign * (trans.Quantity ?? 0);
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("UPDATE TRANS SET LotNo = {0} WHERE Transnumber = {1}", lotNo, trans.Transnumber);
                if (moved < 0)
                {
                    string employee = string.IsNullOrEmpty(trans.IssuedTo) ? trans.Employee : trans.IssuedTo;
                    tx.ExecuteCommand("UPDATE CHECKOUT SET LotNo = {0} WHERE Employee = {1} AND Item = {2} AND CribBin = {3} AND DateIssued = {4}",
                        lotNo, employee, trans.Item, trans.CribBin, trans.Transdate);
                }
                if (moved != 0)
                {
                    if (oldLotNo.GetValueOrDefault() != 0)
                        tx.ExecuteCommand("UPDATE LotNumber SET LotTotalQuantity = COALESCE(LotTotalQuantity, 0) - {0} WHERE LotNo = {1}", moved, oldLotNo.Value);
                    tx.ExecuteCommand("UPDATE LotNumber SET LotTotalQuantity = COALESCE(LotTotalQuantity, 0) + {0} WHERE LotNo = {1}", moved, lotNo);
                }
            });
        }

        public int GetCurrentLotNo()
        {
            return _current == null ? 0 : _current.LotNo;
        }

        public string GetCurrentLotNumber()
        {
            return _current == null ? string.Empty : _current.LotNumberMember;
        }
    }
}
