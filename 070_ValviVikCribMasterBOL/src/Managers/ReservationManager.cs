using System;
using System.Collections.Generic;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Reservation rules the screens share: how a transaction moves a bin's stock, and putting
    /// substitute items in place of a reservation line.
    /// </summary>
    public static class ReservationManager
    {
        /// <summary>Raised when the reservation options are saved, so listeners read them again.</summary>
        public static event EventHandler ReservationOptionsChanged;

        /// <summary>The way a transaction type moves stock: nSign times its quantity is what the bin gained.</summary>
        public struct TransFactor
        {
            public int nSign;
        }

        // Types that put stock into the bin (+1) or take it out (-1); the others leave it as it is.
        private static readonly Dictionary<string, int> _signs = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "RECVE", 1 }, { "RETN", 1 }, { "RETNW", 1 }, { "RETUR", 1 }, { "RETURN", 1 }, { "RETNE", 1 }, { "RETKT", 1 },
            { "TRIN", 1 }, { "TRIX", 1 }, { "TRANS", 1 }, { "TRANSFER", 1 }, { "ADJUS", 1 }, { "ADJUST", 1 }, { "COUNT", 1 },
            { "ISSUE", -1 }, { "ISSRT", -1 }, { "ISSKT", -1 }, { "BULK", -1 }, { "CANCL", -1 }, { "TROUT", -1 },
        };

        public static TransFactor GetTransFactor(TRANS trans)
        {
            int nSign;
            string type = trans == null ? null : trans.TypeDescription;
            if (type == null || !_signs.TryGetValue(type.Trim(), out nSign))
                nSign = 0;
            return new TransFactor { nSign = nSign };
        }

        /// <summary>
        /// Adds a line for each substitute chosen (its bin or, for a crib summary, the first bin of
        /// the related item in that crib) and takes what they cover off the line replaced: the line
        /// goes when they cover all of it. No line given: the substitutes are only added.
        /// </summary>
        public static void SubstituteItems(Reservation reservation, ReservationDetail detail, IDictionary<object, int> selections)
        {
            int covered = 0;
            foreach (KeyValuePair<object, int> selection in selections)
            {
                if (selection.Value <= 0)
                    continue;
                STATION bin = null;
                int? usageType = null;
                VItemWithRelatedCribBin relatedBin = selection.Key as VItemWithRelatedCribBin;
                VCribRelatedItemSummary summary = selection.Key as VCribRelatedItemSummary;
                if (relatedBin != null)
                {
                    bin = STATION.Get(relatedBin.CribBin);
                    usageType = relatedBin.UsageType;
                }
                else if (summary != null)
                {
                    bin = STATION.GetFirst("CRIB={0} AND ITEM={1}", "CRIBBIN", summary.Crib, summary.RelatedItemNumber);
                    usageType = summary.UsageType;
                }
                if (bin == null)
                    continue;

                ReservationDetail line = reservation.ReservationDetailList.AddNew();
                line.Initialize(bin.Crib, bin.Item, bin.CribBin, selection.Value);
                if (detail != null)
                {
                    line.OriginalItemNumber = detail.ReservationItemNumber;
                    line.UsageType = (byte?)usageType;
                    // Usage charged to the replaced line's bin.
                    if (usageType == (int)UsageType.IssueToUsageCribBin)
                    {
                        line.UsageItemNumber = detail.ReservationItemNumber;
                        line.UsageCribBin = detail.ReservationCribBin;
                    }
                }
                covered += selection.Value;
            }

            if (detail != null && covered > 0)
            {
                if (covered >= detail.ReservationQuantity)
                    reservation.ReservationDetailList.Remove(detail);
                else
                    detail.ReservationQuantity -= covered;
            }
        }
    }
}
