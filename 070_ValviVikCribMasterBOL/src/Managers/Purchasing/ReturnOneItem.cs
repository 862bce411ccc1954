using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// One item to send back to its vendor. Saved, it becomes a return order (a pending order of
    /// type Return) that the purchasing run puts on a return purchase order.
    /// </summary>
    [Serializable]
    public class ReturnOneItem : TransactionableObject<ReturnOneItem>
    {
        protected ReturnOneItem()
        {
        }

        public string ItemNumber { get; set; }
        public string CribBin { get; set; }
        public int Quantity { get; set; }
        public string VendorNumber { get; set; }
        public string Comments { get; set; }

        /// <summary>The row the save created (the pending order, or the PO line).</summary>
        public int NewRecordID { get; protected set; }

        public override void Update(TransactionContext transaction)
        {
            INVENTRY item = string.IsNullOrEmpty(ItemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(ItemNumber);
            transaction.ExecuteCommand("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Crib, Type, NeedQuantity, Quantity, Description1, Comments, PendingOrderType, PendingOrderDate) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {5}, {6}, {7}, {8}, {9})",
                VendorNumber, ItemNumber, CribBin, string.IsNullOrEmpty(CribBin) ? Crib.CurrentCribNo : STATION.CribOf(CribBin), (int)PoType.Types.Return, Quantity,
                item == null ? null : item.Description1, Comments, (int)PendingOrderType.Types.PendingOrder, DateTimeHelper.Now);
            NewRecordID = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(Id) FROM PendingOrder"));
        }
    }

    /// <summary>
    /// A return put straight on an existing purchase order: saved, it adds a return line to the
    /// PO (NewRecordID is the line).
    /// </summary>
    [Serializable]
    public class ReturnOneItemExistingPO : ReturnOneItem
    {
        protected ReturnOneItemExistingPO()
        {
        }

        public int PONumber { get; private set; }

        public static ReturnOneItemExistingPO Create(int poNumber)
        {
            ReturnOneItemExistingPO result = new ReturnOneItemExistingPO();
            result.PONumber = poNumber;
            result.Quantity = 1;
            result.ValidationRules.CheckRules();
            return result;
        }

        public override void Update(TransactionContext transaction)
        {
            INVENTRY item = string.IsNullOrEmpty(ItemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(ItemNumber);
            transaction.ExecuteCommand("INSERT INTO PODETAIL (PONumber, Item, ItemDescription, Quantity, CribBin, VendorNumber, Comments, Type, DateOrdered) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})",
                PONumber, ItemNumber, item == null ? null : item.Description1, Quantity, CribBin, VendorNumber, Comments, (int)PoType.Types.Return, DateTimeHelper.Now);
            NewRecordID = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(ID) FROM PODETAIL"));
        }
    }

    /// <summary>
    /// Takes back the receipt of a PO line: saved, the quantity given leaves the bin it was
    /// received into (a RECEIVE row of minus that quantity) and the line, keeping its quantity,
    /// is no longer received.
    /// </summary>
    [Serializable]
    public class UnReceiveOneItem : TransactionableObject<UnReceiveOneItem>
    {
        private int _poDetailID;
        [NonSerialized]
        private PODETAIL _detail;

        private UnReceiveOneItem()
        {
        }

        public static UnReceiveOneItem Create(PODETAIL detail)
        {
            UnReceiveOneItem result = Create();
            result._poDetailID = detail.ID;
            result._detail = detail;
            result.PONumber = detail.PONumber ?? 0;
            result.Item = detail.Item;
            result.CribBin = string.IsNullOrEmpty(detail.ReceivedToCribBin) ? detail.CribBin : detail.ReceivedToCribBin;
            result.Received = detail.Received;
            result.UnReceiveQuantity = detail.Quantity ?? 0;
            result.MarkDirty();
            return result;
        }

        public int PONumber { get; private set; }
        public string Item { get; private set; }
        /// <summary>The bin the line was received into.</summary>
        public string CribBin { get; private set; }
        public DateTime? Received { get; private set; }
        public int UnReceiveQuantity { get; set; }

        public override void Update(TransactionContext transaction)
        {
            STATION bin = string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin);
            if (bin != null && UnReceiveQuantity > 0)
            {
                transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) - {0} WHERE CribBin = {1}", UnReceiveQuantity, CribBin);
                CribStock.Record(transaction, bin, ReceiveSelector.ReceiveType, -UnReceiveQuantity, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId() });
            }
            transaction.ExecuteCommand("UPDATE PODETAIL SET Received = NULL, ReceivedToCribBin = NULL WHERE ID = {0}", _poDetailID);
        }

        /// <summary>Saved, the line it was made from (the one its PO's page shows) is read again.</summary>
        public override UnReceiveOneItem Save()
        {
            UnReceiveOneItem saved = base.Save();
            if (_detail != null)
                PODETAIL.Refresh(_detail);
            return saved;
        }
    }
}
