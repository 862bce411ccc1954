/*
 * Create reads the pending order's item, bin and crib, plus the source site, crib bin, crib, CINo
 * and bin quantity of the warehouse station, into read-only properties. It then sets Quantity to
 * what can be taken. Only Quantity can be changed afterwards. On save, Update inserts one off-site
 * Transfers row linked to the order by PendingOrderID, and marks the order OpenTransfer in the
 * same transaction.
 */
using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Fills an order from a surplus bin at another site (a data warehouse bin): saved, it asks
    /// for a transfer (OffSiteSurplus, off site) of Quantity from that site's bin into the
    /// order's bin, and the order, now waiting on the transfer, becomes an OpenTransfer.
    /// </summary>
    [Serializable]
    public class OffsiteTransfer : TransactionableObject<OffsiteTransfer>
    {
        private int _pendingOrderID;
        private int _quantity;

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private OffsiteTransfer()
        {
        }

        public static OffsiteTransfer Create(PendingOrder order, ValviVik.CribMaster.Data.DW.STATION source)
        {
            OffsiteTransfer result = Create();
            result._pendingOrderID = order.Id;
            result.ItemNumber = order.ItemNumber;
            result.ToCribBin = order.CribBin;
            result.ToCrib = order.Crib.GetValueOrDefault();
            result.FromSiteNo = source.SiteNo;
            result.FromSiteName = source.SiteName;
            result.FromCribBin = source.CribBin;
            result.FromCrib = source.Crib;
            result.CINo = source.CINo;
            result.Available = source.BinQuantity.GetValueOrDefault();
            // Uses SuggestedQuantity, or Quantity when that is null, capped by what the source bin
            // holds. Example: suggested null, Quantity 10, bin 6 gives 6; suggested 4, bin 6 gives
            // 4.
            result._quantity = Math.Min(order.SuggestedQuantity ?? order.Quantity.GetValueOrDefault(), result.Available);
            // The values above are set without PropertyHasChanged, so the new object is marked
            // changed explicitly.
            result.MarkDirty();
            return result;
        }

        public string ItemNumber { get; private set; }
        public int FromSiteNo { get; private set; }
        public string FromSiteName { get; private set; }
        public string FromCribBin { get; private set; }
        public int FromCrib { get; private set; }
        public string ToCribBin { get; private set; }
        public int ToCrib { get; private set; }
        public int? CINo { get; private set; }

        /// <summary>What the other site's bin holds.</summary>
        public int Available { get; private set; }

        public int Quantity
        {
            get { return _quantity; }
            set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } }
        }

        public override void Update(TransactionContext transaction)
        {
            // One reading of the clock fills both the date and the time columns.
            DateTime now = DateTimeHelper.CurrentTime;
            // FromSiteNo is the source station's site and ToSiteNo the current site; the order's
            // id goes into PendingOrderID.
            transaction.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, CribFrom, CribTo, TransferStatus, TransferType, FromSiteNo, ToSiteNo, CINo, OrderingEmployee, PendingOrderID) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14})",
                now, now.ToLongTimeString(), ItemNumber, _quantity, FromCribBin, ToCribBin, FromCrib, ToCrib,
                (int)TransferStatus.TransferStatusValues.OffSite, (int)Transfers.TransferTypes.OffSiteSurplus,
                FromSiteNo, SiteProfile.GetCurrentSiteNo(), CINo, EMPLOYEE.GetCurrentUserId(), _pendingOrderID);
            // Runs in the same transaction as the insert, so the transfer and the order's new type
            // are written together.
            PendingOrder.SetPendingOrderType(transaction, _pendingOrderID, PendingOrderType.Types.OpenTransfer);
        }
    }
}
