/*
 * Supplies one comparer object that orders stations, receive items and transfer requests by bin
 * text, so the same instance can be passed to a sort of any of those three types.
 */
using System;
using System.Collections.Generic;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.ATR.Controls.Interfaces
{
    public class Sorter : IComparer<STATION>, IComparer<ReceiveOneItem>, IComparer<TransferRequest>
    {
        // =============================================================================
        public virtual int Compare(STATION x, STATION y)
        {
            return String.Compare(x.CribBin, y.CribBin);
        }
        // =============================================================================
        public virtual int Compare(ReceiveOneItem x, ReceiveOneItem y)
        {
            return String.Compare(x.CribBin, y.CribBin);
        }
        // =============================================================================
        public virtual int Compare(TransferRequest x, TransferRequest y)
        {
            // Transfer requests sort by their destination bin, CribBinTo, not by a source bin.
            return String.Compare(x.CribBinTo, y.CribBinTo);
        }
    }
}
