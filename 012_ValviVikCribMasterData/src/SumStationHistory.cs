/*
 * Builds a read-only usage summary for one bin by adding up the records of a group of bins. Get
 * first sums the 24 monthly slots over the StationHistory rows picked by
 * STATION.GetStationHistoryFilter. It then walks every STATION whose CRIBBIN or PRIMARYCRIBBIN
 * equals the bin, adding this month's usage and keeping the latest of each date through Latest.
 * All results sit behind private setters and the private _prev array, so Get is the only code here
 * that fills an instance.
 */
using System;
using System.Collections.Generic;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The usage of a summary bin: the monthly history (Prev1..Prev24), this month's usage and
    /// the last issue/receipt/recalculation dates, summed (dates: latest) over the bin and the
    /// bins whose primary bin it is.
    /// </summary>
    [Serializable]
    public class SumStationHistory
    {
        /// <summary>
        /// Index 0 is never written or read, so slot i backs Prev{i} directly. A slot stays null
        /// until some history row has a value for that month.
        /// </summary>
        private readonly int?[] _prev = new int?[25];

        public static SumStationHistory Get(STATION bin)
        {
            SumStationHistory result = new SumStationHistory();
            SQLFilterBuilder filter = STATION.GetStationHistoryFilter(bin.CribBin, STATION.BinTypes.Primary, true);
            foreach (StationHistory history in StationHistory.GetList(filter.GetFilterString(), string.Empty, filter.Parameters))
            {
                // Null months are skipped rather than added, because adding a null int? would turn
                // the running sum back to null. For example, Prev3 values 5, null and 7 give 12,
                // and all-null rows leave the slot null.
                int?[] prev = history.Prev;
                for (int i = 1; i <= 24; i++)
                    if (prev[i].HasValue)
                        result._prev[i] = result._prev[i].GetValueOrDefault() + prev[i];
            }
            // The bin id fills both placeholders, so the bin's own row and every row naming it as
            // primary come back in one call.
            foreach (STATION member in STATION.GetList("CRIBBIN = {0} OR PRIMARYCRIBBIN = {1}", "CRIBBIN", bin.CribBin, bin.CribBin))
            {
                // Uses the same null-skipping sum as the history slots, so usage stays null only
                // if no member has a value.
                if (member.UsageThisMonth.HasValue)
                    result.UsageThisMonth = result.UsageThisMonth.GetValueOrDefault() + member.UsageThisMonth;
                result.DateLastIssue = Latest(result.DateLastIssue, member.DateLastIssue);
                result.DateLastReceipt = Latest(result.DateLastReceipt, member.DateLastReceipt);
                result.DateLastRecalculated = Latest(result.DateLastRecalculated, member.DateLastRecalculated);
            }
            return result;
        }

        /// <summary>
        /// Returns the later of two dates, ignoring a missing one: a present date always wins over
        /// null, and on equal dates the first argument is kept.
        /// </summary>
        private static DateTime? Latest(DateTime? a, DateTime? b)
        {
            if (!a.HasValue) return b;
            if (!b.HasValue) return a;
            return a.Value >= b.Value ? a : b;
        }

        public int? UsageThisMonth { get; private set; }
        public DateTime? DateLastIssue { get; private set; }
        public DateTime? DateLastReceipt { get; private set; }
        public DateTime? DateLastRecalculated { get; private set; }

        public int? Prev1 { get { return _prev[1]; } }
        public int? Prev2 { get { return _prev[2]; } }
        public int? Prev3 { get { return _prev[3]; } }
        public int? Prev4 { get { return _prev[4]; } }
        public int? Prev5 { get { return _prev[5]; } }
        public int? Prev6 { get { return _prev[6]; } }
        public int? Prev7 { get { return _prev[7]; } }
        public int? Prev8 { get { return _prev[8]; } }
        public int? Prev9 { get { return _prev[9]; } }
        public int? Prev10 { get { return _prev[10]; } }
        public int? Prev11 { get { return _prev[11]; } }
        public int? Prev12 { get { return _prev[12]; } }
        public int? Prev13 { get { return _prev[13]; } }
        public int? Prev14 { get { return _prev[14]; } }
        public int? Prev15 { get { return _prev[15]; } }
        public int? Prev16 { get { return _prev[16]; } }
        public int? Prev17 { get { return _prev[17]; } }
        public int? Prev18 { get { return _prev[18]; } }
        public int? Prev19 { get { return _prev[19]; } }
        public int? Prev20 { get { return _prev[20]; } }
        public int? Prev21 { get { return _prev[21]; } }
        public int? Prev22 { get { return _prev[22]; } }
        public int? Prev23 { get { return _prev[23]; } }
        public int? Prev24 { get { return _prev[24]; } }
    }
}
