using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Selects the pending orders that wait for review (review screen of the purchasing
    /// requirements): orders of cribs that review their orders, of the current crib (with the
    /// crib-less orders an integration brings) or of all cribs.
    /// </summary>
    [Serializable]
    public class ReviewOrdersSelector
    {
        private WORMapperEditableRootList<PendingOrder> _pendingOrders;

        public ReviewOrdersSelector(PurchaseActionType action)
        {
            Action = action;
            SelectionFlags = PendingOrder.SelectionFlags.ThisCribOrIntegration;
        }

        public PurchaseActionType Action { get; private set; }
        public PendingOrder.SelectionFlags SelectionFlags { get; set; }
        public bool IncludeAutoPurchase { get; set; }

        /// <summary>The selected orders, read on first use with the settings then held.</summary>
        public WORMapperEditableRootList<PendingOrder> PendingOrders
        {
            get
            {
                if (_pendingOrders == null)
                {
                    string filter = "(TYPE IS NULL OR TYPE = 0) AND PENDINGORDERTYPE IN (0,1,4) AND (CRIB IS NULL OR CRIB IN (SELECT CRIB FROM CRIB WHERE CRIB.ORDERREVIEWOPTION=1))";
                    if ((SelectionFlags & PendingOrder.SelectionFlags.AllOrders) == 0)
                        filter += " AND (CRIB = {0} OR CRIB IS NULL)";
                    if (!IncludeAutoPurchase)
                        filter += " AND NOT EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.RECNUMBER = PENDINGORDER.ALTVENDORNO AND ALTVENDOR.AUTOPURCHASE = 1)";
                    _pendingOrders = WORMapperEditableRootList<PendingOrder>.Create();
                    _pendingOrders.AddRange(WORMapperBusinessBase<PendingOrder>.GetEditableRootList(filter, "ITEMNUMBER", Crib.CurrentCribNo));
                }
                return _pendingOrders;
            }
        }

        /// <summary>Drops the selection so the next read selects again.</summary>
        public void ResetPendingOrderList()
        {
            _pendingOrders = null;
        }
    }
}
