using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Returning checked-out items for rework.</summary>
    public static class Rework
    {
        public const string ReworkType = "REWORK";

        /// <summary>
        /// Sends the quantity of a checkout to rework: the checkout ends for that quantity, the
        /// rework bin's pending rework grows by it and a REWORK transaction (with the reason)
        /// records it on the checkout's bin.
        /// </summary>
        [Serializable]
        public class ItemToRework : TransactionableObject<ItemToRework>
        {
            public ItemToRework()
            {
            }

            public static ItemToRework Create(string cribBin, int quantity, string transType, string reasonCode, int checkoutId)
            {
                ItemToRework result = Create();
                result.CribBin = cribBin;
                result.Quantity = quantity;
                result.TransType = transType;
                result.ReasonCode = reasonCode;
                result.CheckoutId = checkoutId;
                return result;
            }

            public string CribBin { get; private set; }
            public int Quantity { get; private set; }
            public string TransType { get; private set; }
            public string ReasonCode { get; private set; }
            public int CheckoutId { get; private set; }

            /// <summary>The bin whose pending rework takes the quantity.</summary>
            public string ReworkCribBin { get; set; }

            public STATION StationObject
            {
                get { return string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin); }
            }

            public override bool ForceUpdate
            {
                get { return true; }
            }

            /// <summary>
            /// The rework bin is a bin, in the same crib, of the item that this item is reworked
            /// into; else the checkout's own bin.
            /// </summary>
            public void InitializeDefaultReworkBin()
            {
                STATION station = StationObject;
                INVENTRY item = station == null ? null : station.InventoryItem;
                INVENTRY newItem = item == null ? null : item.GetNewItemForReworkedItem();
                STATION reworkBin = newItem == null ? null
                    : STATION.GetFirst("Item = {0} AND Crib = {1}", "CribBin", newItem.ItemNumber, station.Crib);
                ReworkCribBin = reworkBin != null ? reworkBin.CribBin : CribBin;
            }

            public override void Update(TransactionContext transaction)
            {
                CHECKOUT checkout = WORMapperBusinessBase<CHECKOUT>.Get(CheckoutId);
                if (checkout == null)
                    throw new InvalidOperationException(string.Format("Checkout {0} does not exist.", CheckoutId));
                STATION bin = StationObject;
                string reworkBin = string.IsNullOrEmpty(ReworkCribBin) ? CribBin : ReworkCribBin;
                if ((checkout.Quantity ?? 0) <= Quantity)
                    transaction.ExecuteCommand("DELETE FROM CHECKOUT WHERE Id = {0}", CheckoutId);
                else
                    transaction.ExecuteCommand("UPDATE CHECKOUT SET Quantity = Quantity - {0} WHERE Id = {1}", Quantity, CheckoutId);
                transaction.ExecuteCommand("UPDATE STATION SET PendingRework = COALESCE(PendingRework, 0) + {0} WHERE CribBin = {1}", Quantity, reworkBin);
                if (bin != null)
                    CribStock.Record(transaction, bin, ReworkType, Quantity, new CribStock.Entry
                    {
                        EmployeeID = EMPLOYEE.GetCurrentUserId(),
                        IssuedTo = checkout.Employee,
                        SerialID = checkout.SerialID,
                        LotNo = checkout.LotNo,
                        ReasonCode = ReasonCode
                    });
            }
        }

        /// <summary>
        /// Scraps a quantity of a bin's items, taken from the bin's stock or from its pending
        /// rework (the operation): that quantity drops and a SCRAP row (with the reason) records
        /// it leaving the bin.
        /// </summary>
        [Serializable]
        public class BinToScrap : TransactionableObject<BinToScrap>
        {
            public const string ScrapType = "SCRAP";

            public enum Operation
            {
                ScrapBin,
                ScrapBinFromPendingRework
            }

            public BinToScrap()
            {
            }

            public static BinToScrap Create(string cribBin, Operation operation)
            {
                BinToScrap result = Create();
                result.CribBin = cribBin;
                result.ScrapOperation = operation;
                return result;
            }

            public string CribBin { get; private set; }
            public Operation ScrapOperation { get; private set; }
            public int Quantity { get; set; }
            public string ReasonCode { get; set; }

            public STATION StationObject
            {
                get { return string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin); }
            }

            /// <summary>What the operation scraps from: the bin quantity or the pending rework.</summary>
            public int Available
            {
                get
                {
                    STATION bin = StationObject;
                    if (bin == null)
                        return 0;
                    return ScrapOperation == Operation.ScrapBin ? bin.BinQuantity.GetValueOrDefault() : bin.PendingRework.GetValueOrDefault();
                }
            }

            public override bool ForceUpdate
            {
                get { return true; }
            }

            public override void Update(TransactionContext transaction)
            {
                STATION bin = StationObject;
                if (bin == null)
                    throw new InvalidOperationException(string.Format("Bin {0} does not exist.", CribBin));
                if (Quantity < 1 || Quantity > Available)
                    throw new InvalidOperationException(string.Format("The quantity must be between 1 and {0}.", Available));
                if (ScrapOperation == Operation.ScrapBin)
                    transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) - {0} WHERE CribBin = {1}", Quantity, bin.CribBin);
                else
                    transaction.ExecuteCommand("UPDATE STATION SET PendingRework = COALESCE(PendingRework, 0) - {0} WHERE CribBin = {1}", Quantity, bin.CribBin);
                CribStock.Record(transaction, bin, ScrapType, -Quantity, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId(), ReasonCode = ReasonCode });
            }
        }
    }
}
