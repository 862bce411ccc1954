using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Looks for the stock of a purchasing run's orders before they are bought. A surplus bin of
    /// the item in another crib of the order's site gives an open transfer (LocalSurplus) of
    /// what it holds, up to the order's quantity, and the order asks for that much less; an order
    /// the transfers fill leaves the run as OpenTransfer. With checkOffsite, an order still open
    /// whose common item has a surplus bin at another site (data warehouse) leaves the run as
    /// OffSiteAvailable, for the off-site needs list. Purchaser is the run without the orders
    /// that left it.
    /// </summary>
    public class PurchaseTransferGenerator
    {
        private PurchaseTransferGenerator()
        {
        }

        public Purchaser Purchaser { get; private set; }

        /// <summary>The transfers made.</summary>
        public int TransferCount { get; private set; }

        /// <summary>The orders left to the off-site needs list.</summary>
        public int OffSiteCount { get; private set; }

        public static PurchaseTransferGenerator AutoTransfers(Purchaser purchaser, bool checkOffsite)
        {
            PurchaseTransferGenerator result = new PurchaseTransferGenerator();
            List<EachOrderData> removed = new List<EachOrderData>();
            bool warehouse = checkOffsite && SiteProfile.GetCurrentSiteNo() > 0;
            string employee = EMPLOYEE.GetCurrentUserId();
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                foreach (EachOrderData order in purchaser.EachOrderList)
                {
                    int need = order.Quantity.GetValueOrDefault();
                    if (need <= 0 || string.IsNullOrEmpty(order.ItemNumber) || order.Crib == null)
                        continue;
                    IList<STATION> surplus = STATION.GetReadOnlyList(
                        "ITEM={0} AND ISSURPLUS=1 AND BINQUANTITY>0 AND CRIB<>{1} AND CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID=(SELECT SITEID FROM CRIB WHERE CRIB={1}))",
                        "CRIBBIN", order.ItemNumber, (int)order.Crib.Value);
                    foreach (STATION bin in surplus)
                    {
                        if (need <= 0)
                            break;
                        int quantity = Math.Min(need, bin.BinQuantity.GetValueOrDefault());
                        DateTime now = DateTimeHelper.CurrentTime;
                        tx.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, CribFrom, CribTo, TransferStatus, TransferType, OrderingEmployee, PendingOrderID) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})",
                            now, now.ToLongTimeString(), order.ItemNumber, quantity, bin.CribBin, order.CribBin, (int)bin.Crib, (int)order.Crib.Value,
                            (int)TransferStatus.TransferStatusValues.Open, (int)Transfers.TransferTypes.LocalSurplus, employee, order.Id);
                        need -= quantity;
                        result.TransferCount++;
                    }
                    if (need <= 0)
                    {
                        PendingOrder.SetPendingOrderType(tx, order.Id, PendingOrderType.Types.OpenTransfer);
                        removed.Add(order);
                        continue;
                    }
                    if (need != order.Quantity.GetValueOrDefault())
                    {
                        tx.ExecuteCommand("UPDATE PendingOrder SET Quantity = {0} WHERE Id = {1}", need, order.Id);
                        order.Quantity = need;
                    }
                    if (warehouse)
                    {
                        STATION orderBin = string.IsNullOrEmpty(order.CribBin) ? null : STATION.Get(order.CribBin);
                        if (orderBin != null && orderBin.CINo.HasValue)
                        {
                            SQLFilterBuilder filter = ValviVik.CribMaster.Data.DW.STATION.GetSurplusBinFilter(orderBin.CINo.Value, 1);
                            filter.AppendFormat(" AND SITENO<>{0}", SiteProfile.GetCurrentSiteNo());
                            if (WORMapperBusinessBase<ValviVik.CribMaster.Data.DW.STATION>.GetReadOnlyList(filter.GetFilterString(), string.Empty, filter.Parameters).Count > 0)
                            {
                                PendingOrder.SetPendingOrderType(tx, order.Id, PendingOrderType.Types.OffSiteAvailable);
                                removed.Add(order);
                                result.OffSiteCount++;
                            }
                        }
                    }
                }
            });
            result.Purchaser = purchaser.ExtractSpecificList(purchaser.EachOrderList, o => !removed.Contains(o));
            return result;
        }
    }
}
