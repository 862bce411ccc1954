using System;

namespace ValviVik.CribMaster.Data
{
    public partial class RecoveryBillDetail
    {
        public STATION BinObject
        {
            get { return string.IsNullOrEmpty(RecBillCribBin) ? null : STATION.Get(RecBillCribBin); }
        }

        public INVENTRY ItemObject
        {
            get { return string.IsNullOrEmpty(RecBillItemNumber) ? null : INVENTRY.Get(RecBillItemNumber); }
        }

        /// <summary>The consigned quantity of the line's bin, the most a hand-made line may bill.</summary>
        public int? EffectiveConsignedQuantity
        {
            get { STATION bin = BinObject; return bin == null ? null : bin.ConsignedQuantity; }
        }

        /// <summary>A changed item drops a bin that holds another item.</summary>
        public void SyncItemData()
        {
            STATION bin = BinObject;
            if (bin != null && !string.Equals(bin.Item, RecBillItemNumber))
                RecBillCribBin = null;
        }

        /// <summary>A changed bin prices the line at the bin's consigned price and caps its quantity.</summary>
        public void SyncCribBinData()
        {
            STATION bin = BinObject;
            if (bin == null)
                return;
            RecBillPrice = bin.ConsignedPrice;
            int max = bin.ConsignedQuantity.GetValueOrDefault();
            if (RecoveryQuantity.GetValueOrDefault() > max)
                RecoveryQuantity = max;
        }
    }
}
