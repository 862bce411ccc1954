/*
 * Sums ordering overrides taken from one or more stations into nullable totals and writes those
 * totals back onto a station. AddFrom adds each station value that is set, treating an empty total
 * as zero, and leaves a total null when no station supplied that field, so "no override" is kept
 * distinct from zero. CopyTo then assigns all eight totals, nulls included, to a target station.
 * ClearOrderingParameters is static and nulls the same eight fields directly on a station.
 */
using System.Data.SqlClient;
using ValviVik.CribMaster.Util;
using Csla;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using System.Security.Principal;

namespace ValviVik.CribMaster.Data.Util
{
    class OrderingParameters
    {
        public OrderingParameters()
        {
            // Every total starts null, meaning no station has contributed to it yet.
            Clear();
        }

        /// <summary>
        /// Seeds the totals from a single station; further stations can be summed in with AddFrom.
        /// </summary>
        public OrderingParameters(STATION pStation)
            : this()
        {
            AddFrom(pStation);
        }

        /// <summary>
        /// Example: totals all null; a station with OverrideOrderPoint 5 gives 5, a second with 3
        /// gives 8, and a third with a null order point leaves 8, while fields no station set
        /// remain null.
        /// </summary>
        public void AddFrom(STATION pStation)
        {
            if (pStation.OverrideAvgLeadTime.HasValue)
                OverrideAvgLeadTime = (OverrideAvgLeadTime ?? 0) + pStation.OverrideAvgLeadTime;
            if (pStation.OverrideMaxLeadTime.HasValue)
                OverrideMaxLeadTime = (OverrideMaxLeadTime ?? 0) + pStation.OverrideMaxLeadTime;
            if (pStation.OverrideMonthlyUsage.HasValue)
                OverrideMonthlyUsage = (OverrideMonthlyUsage ?? 0) + pStation.OverrideMonthlyUsage;
            if (pStation.OverrideOrderPoint.HasValue)
                OverrideOrderPoint = (OverrideOrderPoint ?? 0) + pStation.OverrideOrderPoint;
            if (pStation.OverrideOrderQuantity.HasValue)
                OverrideOrderQuantity = (OverrideOrderQuantity ?? 0) + pStation.OverrideOrderQuantity;
            if (pStation.OverrideSafetyStock.HasValue)
                OverrideSafetyStock = (OverrideSafetyStock ?? 0) + pStation.OverrideSafetyStock;
            if (pStation.OverrideExcessFloor.HasValue)
                OverrideExcessFloor = (OverrideExcessFloor ?? 0) + pStation.OverrideExcessFloor;
            if (pStation.CriticalPoint.HasValue)
                CriticalPoint = (CriticalPoint ?? 0) + pStation.CriticalPoint;
        }

        /// <summary>
        /// Private, so the totals can only be changed through AddFrom and Clear and read out
        /// through CopyTo.
        /// </summary>
        int? OverrideAvgLeadTime { get; set; }
        int? OverrideMaxLeadTime { get; set; }
        int? OverrideMonthlyUsage { get; set; }
        int? OverrideOrderPoint { get; set; }
        int? OverrideOrderQuantity { get; set; }
        int? OverrideSafetyStock { get; set; }
        int? OverrideExcessFloor { get; set; }
        int? CriticalPoint { get; set; }

        private void Clear()
        {
            OverrideAvgLeadTime = null;
            OverrideMaxLeadTime = null;
            OverrideMonthlyUsage = null;
            OverrideOrderPoint = null;
            OverrideOrderQuantity = null;
            OverrideSafetyStock = null;
            OverrideExcessFloor = null;
            CriticalPoint = null;
        }

        public static void ClearOrderingParameters(STATION pStation)
        {
            pStation.OverrideAvgLeadTime =  null;
            pStation.OverrideMaxLeadTime =  null;
            pStation.OverrideMonthlyUsage =  null;
            pStation.OverrideOrderPoint =  null;
            pStation.OverrideOrderQuantity =  null;
            pStation.OverrideSafetyStock =  null;
            pStation.OverrideExcessFloor =  null;
            pStation.CriticalPoint =  null;
        }

        /// <summary>
        /// Overwrites every field on the target, so a total that no station set clears any override
        /// the target already had.
        /// </summary>
        public void CopyTo(STATION pStation)
        {
            pStation.OverrideAvgLeadTime = OverrideAvgLeadTime;
            pStation.OverrideMaxLeadTime = OverrideMaxLeadTime;
            pStation.OverrideMonthlyUsage = OverrideMonthlyUsage;
            pStation.OverrideOrderPoint = OverrideOrderPoint;
            pStation.OverrideOrderQuantity = OverrideOrderQuantity;
            pStation.OverrideSafetyStock = OverrideSafetyStock;
            pStation.OverrideExcessFloor = OverrideExcessFloor;
            pStation.CriticalPoint = CriticalPoint;
        }
    }
}
