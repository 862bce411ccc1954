using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// "Fill crib to maximum": for each orderable bin of a site (or of one crib) below its
    /// maximum, the quantity that brings stock plus what is on order up to the maximum, and a
    /// pending order for it.
    /// </summary>
    [Serializable]
    public class FillCribToMax
    {
        private List<FillBin> _binList;

        public static FillCribToMax Create(string siteID, int? cribNo)
        {
            return new FillCribToMax { SiteID = siteID, CribNo = cribNo };
        }

        public string SiteID { get; set; }
        public int? CribNo { get; set; }

        /// <summary>The bins to fill, read on first use.</summary>
        public List<FillBin> BinList
        {
            get
            {
                if (_binList == null)
                {
                    _binList = new List<FillBin>();
                    string filter = "COALESCE(MAXIMUM, 0) > COALESCE(BINQUANTITY, 0) + COALESCE(ONORDER, 0) AND COALESCE(STOPORDERING, 0) = 0 AND ITEM IS NOT NULL";
                    filter += CribNo.HasValue
                        ? " AND CRIB = {0}"
                        : " AND CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID = {1})";
                    foreach (STATION bin in STATION.GetList(filter, "CRIBBIN", CribNo.GetValueOrDefault(), SiteID))
                        _binList.Add(new FillBin(bin));
                }
                return _binList;
            }
        }

        /// <summary>One bin to fill.</summary>
        [Serializable]
        public class FillBin
        {
            internal FillBin(STATION bin)
            {
                CribBin = bin.CribBin;
                ItemNumber = bin.Item;
                Crib = bin.Crib;
                SuggestedQuantity = bin.Maximum.GetValueOrDefault() - bin.BinQuantity.GetValueOrDefault() - bin.OnOrder.GetValueOrDefault();
            }

            public string CribBin { get; private set; }
            public string ItemNumber { get; private set; }
            public int? Crib { get; private set; }
            public int SuggestedQuantity { get; set; }

            /// <summary>Writes the pending order that fills the bin.</summary>
            public void DoFill()
            {
                PendingOrder order = WORMapperBusinessBase<PendingOrder>.Create();
                order.ItemNumber = ItemNumber;
                order.CribBin = CribBin;
                if (Crib.HasValue)
                    order.Crib = (short)Crib.Value;
                order.NeedQuantity = SuggestedQuantity;
                order.SuggestedQuantity = SuggestedQuantity;
                STATION bin = STATION.Get(CribBin);
                AltVendor vendor = bin == null ? null : (bin.PrimaryVendor ?? (bin.InventoryItem == null ? null : bin.InventoryItem.PrimaryVendor));
                order.SetVendorFields(vendor);
                order.Save();
            }
        }
    }
}
