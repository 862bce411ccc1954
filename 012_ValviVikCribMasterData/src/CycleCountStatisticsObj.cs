/*
 * Computes cycle-count statistics for one cycle count setting in one crib and schedules uncounted
 * bins by inserting rows into ItemInventory. The calls build on each other in order. CalcDates
 * fixes the cycle and subcycle windows from the settings and today's date. CalcCurrentlyScheduled
 * runs count queries bounded by those dates. CalcBinsToSched derives the remaining and to-schedule
 * numbers from the counts. ScheduleBins uses those numbers, inserts rows and recomputes. A static
 * list and a static cache are shared by the whole process, and the static List helpers run one
 * step over every object in the list.
 */
using System;
using System.Collections.Generic;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    public class CycleCountStatisticsObj
    {
        /// <summary>
        /// Holds the one cache instance returned by CacheCribBin to every caller.
        /// </summary>
        private class SingletonCacheCribBin
        {
            public static CycleCountStatisticsCache _singleton = new CycleCountStatisticsCache();
        }

        private class SingletonStatisticsList
        {
            /// <summary>
            /// The process-wide statistics list; the static List helpers iterate it, and callers
            /// add and remove entries.
            /// </summary>
            public static System.Collections.Generic.List<CycleCountStatisticsObj> _singleton = new System.Collections.Generic.List<CycleCountStatisticsObj>();
        }

        public static int MaxCache = 20;

        /// <summary>
        /// Negative sentinels passed as nBins to ScheduleBins: -1 leaves no row limit, date filter
        /// or ordering, so every matching bin not already in ItemInventory is inserted; -2 means
        /// RemainBins; -3 means BinsToSched.
        /// </summary>
        private const int SCHED_COUNTALL = -1;
        private const int SCHED_COUNTREMAIN = -2;
        private const int SCHED_COUNTNORMAL = -3;

        private CycleCountSettings _settings = null;

        public static CycleCountStatisticsCache CacheCribBin
        {
            get { return SingletonCacheCribBin._singleton; }
        }

        public static System.Collections.Generic.List<CycleCountStatisticsObj> CCStatisticsList
        {
            get { return SingletonStatisticsList._singleton; }
        }

        /// <summary>
        /// -1 marks a counter as not yet calculated; BinsToSched and Init keep their defaults of 0
        /// and false.
        /// </summary>
        public CycleCountStatisticsObj(CycleCountSettings settings)
        {
            TotalBins = -1;
            SchedBins = -1;
            CountedBins = -1;
            SchedPartial = -1;
            CountPartial = -1;
            RemainBins = -1;
            RemainDays = -1;
            RemainCycles = -1;
            _settings = settings;
        }

        public CycleCountSettings CacheObject
        {
            get { return _settings; }
        }

        #region Properties
        /// <summary>
        /// Count this object represents
        /// </summary>
        public int TotalBins { get; set; }

        /// <summary>
        /// Total bins scheduled for this date period
        /// </summary>
        public int SchedBins { get; set; }

        /// <summary>
        /// Total bins counted for this date period
        /// </summary>
        public int CountedBins { get; set; }

        /// <summary>
        /// Scheduled for subcycle date range
        /// </summary>
        public int SchedPartial { get; set; }

        /// <summary>
        /// Bins not counted this cycle and not already scheduled, floored at 0 by CalcBinsToSched.
        /// </summary>
        public int RemainBins { get; set; }
        /// <summary>
        /// Number of bins to put on the normal ICR schedule
        /// </summary>
        public int BinsToSched { get; set; }

        /// <summary>
        /// Bins counted since BeginPartial, the start of the current subcycle.
        /// </summary>
        public int CountPartial { get; set; }

        /// <summary>
        /// Days Remaining in Current Cycle
        /// </summary>
        public int RemainDays { get; set; }

        /// <summary>
        /// Cycles Remaining In Current Cycle
        /// </summary>
        public int RemainCycles { get; set; }

        /// <summary>
        /// If all of our logic has been done
        /// </summary>
        public bool Init { get; set; }

        /// <summary>
        /// End Date of Total Cycle - Not Beginning of Cycle
        /// </summary>
        public DateTime EndDateTotal { get; set; }

        /// <summary>
        /// Start of the count cycle
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Beginning of Subcycle
        /// </summary>
        public DateTime BeginPartial { get; set; }

        /// <summary>
        /// Ending of subcycle
        /// </summary>
        public DateTime EndPartial { get; set; }

        /// <summary>
        /// Start Date for override count
        /// </summary>
        public DateTime? ResetDate { get; set; }

        /// <summary>
        /// In multi-crib, what crib are we looking at
        /// </summary>
        public int Crib { get; set; }

        public string CribBin { get; set; }
        #endregion
        /// <summary>
        /// Moves the cycle end forward one full cycle; with no duration it does nothing.
        /// </summary>
        private void AdvanceEndDate()
        {
            if (CacheObject.CycleDuration.HasValue == true)
            {
                EndDateTotal = EndDateTotal.AddMonths((Int32)CacheObject.CycleDuration);
            }
        }

        /// <summary>
        /// Finds the current subcycle by slicing back from the cycle end in subcycle-length steps.
        /// Example: 45 days remain and the subcycle is 7 days, so 45/7 = 6 with remainder 3,
        /// RemainCycles becomes 7, BeginPartial is the end minus 49 days and EndPartial is 7 days
        /// later, and that window contains today.
        /// </summary>
        public void CalcDates()
        {
            // With no end date nothing is set and all dates keep their defaults.
            if (CacheObject.CycleEndDate == null)
                return;
            EndDateTotal = CacheObject.CycleEndDate.GetValueOrDefault();
            ResetDate = CacheObject.OvrCycleStartDate;

            DateTime nDate = DateTimeHelper.CurrentDate;

            // Advancing happens only for a positive duration; without that guard the loop below
            // would never end. Otherwise a past end date stays put and RemainDays becomes
            // negative.
            if (CacheObject.CycleDuration.GetValueOrDefault(0) > 0)
            {
                while (nDate >= EndDateTotal)
                    AdvanceEndDate();
            }

            BeginDate = EndDateTotal;
            // A null duration subtracts zero months, making BeginDate equal to EndDateTotal.
            BeginDate = BeginDate.AddMonths(-CacheObject.CycleDuration.GetValueOrDefault());
            TimeSpan d = EndDateTotal - nDate;
            // This is the divisor below, so a zero subcycle length raises DivideByZeroException.
            Int32 nDur = CacheObject.GetSubcycleDuration();
            RemainDays = d.Days;
            RemainCycles = d.Days / nDur;
            // Rounds up, so a partial subcycle at the start still counts as one.
            if ((d.Days % nDur) != 0)
                RemainCycles++;
            TimeSpan nPartial = new TimeSpan(RemainCycles * nDur, 0, 0, 0);
            BeginPartial = EndDateTotal.Subtract(nPartial);
            // An override start is dropped if it is not after the computed start of a repeating
            // cycle. Otherwise it replaces BeginDate and can push the subcycle start later.
            if (ResetDate != null)
            {
                if (ResetDate.Value <= BeginDate && CacheObject.CycleDuration.GetValueOrDefault(0) > 0)
                    ResetDate = null;
                if (ResetDate != null)
                {
                    BeginDate = ResetDate.Value;
                    if (ResetDate.Value > BeginPartial)
                        BeginPartial = ResetDate.Value;
                }
            }
            // The subcycle never starts before the cycle, nor ends after it.
            if (BeginPartial < BeginDate)
                BeginPartial = BeginDate;
            EndPartial = BeginPartial.AddDays(nDur);
            if (EndPartial > EndDateTotal)
                EndPartial = EndDateTotal;
        }

        public static void CalcCurrentlyScheduledList()
        {
            foreach (CycleCountStatisticsObj cc in CCStatisticsList)
                cc.CalcCurrentlyScheduled();
        }

        /// <summary>
        /// Requires CalcDates first, because the filters use BeginDate and BeginPartial. If it is
        /// skipped, both stay at DateTime.MinValue and the date filters match every row.
        /// </summary>
        public void CalcCurrentlyScheduled()
        {
            try
            {
                //get total number of bins that match
                SQLFilterBuilder f = new SQLFilterBuilder();
                f.AppendFormat("SELECT COUNT(*) FROM VStationForCycleCount WHERE CountType = 1 AND CycleCountClassNo = {0} AND Crib = {1}", CacheObject.CycleCountClassNo, Crib);
                TotalBins = SQLCommandScalarParamsEx<System.Int32>.ExecuteScalar(f.GetFilterString(), f.Parameters);

                //get number already scheduled that match
                SchedBins = SQLCommandScalarParamsEx<System.Int32>.ExecuteScalar("SELECT COUNT(*) AS GETCOUNT FROM ItemInventory WHERE Crib = {0} AND CycleCountSettingsNo={1}", Crib, CacheObject.CycleCountSettingsNo);
                // Unlike SchedBins, this counts only rows requested since the current subcycle
                // started.
                SchedPartial = SQLCommandScalarParamsEx<System.Int32>.ExecuteScalar("SELECT COUNT(*) AS GETCOUNT FROM ItemInventory WHERE Crib = {0} AND CycleCountSettingsNo={1} AND DateRequested >= {2}", Crib, CacheObject.CycleCountSettingsNo, BeginPartial);

                //get number already counted
                SQLFilterBuilder f2 = new SQLFilterBuilder(f);
                f2.AppendFormat(" AND DateLastCount >= {0}", BeginDate);
                CountedBins = SQLCommandScalarParamsEx<System.Int32>.ExecuteScalar(f2.GetFilterString(), f2.Parameters);

                // The builder itself is reused here; the subcycle filter is appended to f, which
                // is not read again afterward.
                f2 = f;
                f2.AppendFormat(" AND DateLastCount >= {0}", BeginPartial);
                CountPartial = SQLCommandScalarParamsEx<System.Int32>.ExecuteScalar(f2.GetFilterString(), f2.Parameters);

                Init = true;
            }
            catch (Exception)
            {
                // The counters go back to the not-calculated sentinel and Init is cleared before
                // the exception is rethrown to the caller.
                TotalBins = -1;
                SchedBins = -1;
                CountedBins = -1;
                RemainBins = -1;
                Init = false;
                throw;
            }
        }

        public static void CalcBinsToSchedList()
        {
            foreach (CycleCountStatisticsObj cc in CCStatisticsList)
                cc.CalcBinsToSched();
        }

        /// <summary>
        /// Example, not ordered All: TotalBins 100 and CountedBins 30 give RemainBins 70. With 7
        /// subcycles left that is 10 per subcycle. SchedPartial 3 brings it to 7 and CountPartial 2
        /// to 5. SchedBins 20 then leaves RemainBins 50.
        /// </summary>
        public void CalcBinsToSched()
        {
            // Bins not counted this cycle; queued bins are taken off at the end.
            RemainBins = TotalBins - CountedBins;
            // Ordered All schedules everything in one go, but only within the last subcycle;
            // earlier subcycles get 0.
            if (CacheObject.BinSequenceOption.GetValueOrDefault() == (byte)OrderType.All)
            {
                if (RemainDays <= CacheObject.GetSubcycleDuration() || RemainCycles == 0)
                    BinsToSched = RemainBins;
                else
                    BinsToSched = ((int)0);
            }
            else
            {
                if (RemainCycles != 0)
                    BinsToSched = ((int)(RemainBins / RemainCycles));
                else
                    BinsToSched = RemainBins;
            }
            // Each subtraction floors at 0; equal values also give 0.
            if (BinsToSched > SchedPartial)
                BinsToSched -= SchedPartial;
            else
                BinsToSched = ((int)0);

            if (BinsToSched > CountPartial)
                BinsToSched -= CountPartial;
            else
                BinsToSched = ((int)0);

            if (RemainBins > SchedBins)
                RemainBins -= SchedBins;
            else
                RemainBins = ((int)0);
        }

        /// <summary>
        /// The class id serves as the display text, and an empty string is returned when no
        /// settings are attached.
        /// </summary>
        public override string ToString()
        {
            if (CacheObject != null)
                return CacheObject.CycleCountClassId;
            else
                return "";
        }

        /// <summary>
        /// Returns the number of bins requested after sentinels are resolved, not the number of
        /// rows inserted; the inserted count h is added to SchedBins instead.
        /// </summary>
        public int ScheduleBins(TransactionContext context, int nBins, OrderType nType, bool bAutomatic)
        {
            // None falls back to the settings' sequence option, treated as 0 when unset.
            if (nType == OrderType.None)
                nType = (OrderType)CacheObject.BinSequenceOption.GetValueOrDefault((byte)0);
            if (nBins == SCHED_COUNTNORMAL)
            {
                if (nType == OrderType.All)
                {
                    if (RemainDays <= CacheObject.GetSubcycleDuration() || RemainCycles == 0)
                        nBins = BinsToSched;
                    else
                        nBins = 0;
                }
                else
                    nBins = BinsToSched;
            }
            else if (nBins == SCHED_COUNTREMAIN)
                nBins = RemainBins;
            if (nBins == 0)
                return nBins;
            // The INSERT prefix is kept apart and prepended last, so that the Oracle wrapper at
            // 425 lands between INSERT ... SELECT and the inner column list.
            System.Text.StringBuilder sb1;
            SQLFilterBuilder f = new SQLFilterBuilder();
            DateTime nNow = DateTimeHelper.Now;
            sb1 = new System.Text.StringBuilder("INSERT INTO ItemInventory (CribBin, Crib, ItemNumber, BinQuantity, DateRequested, DateDue, CycleCountSettingsNo) SELECT");
            if (nBins > 0 && nType != OrderType.All)
            {
                if (!context.IsOracleDatabase())
                {
                    // On SQL Server the row limit goes before the column list; Oracle gets a
                    // ROWNUM wrapper at 423 instead.
                    f += " TOP " + Convert.ToString(nBins) + " ";
                }
            }
            // DateRequested is now and DateDue is the end of the current subcycle, both stored
            // without milliseconds.
            f.AppendFormat(" CribBin, Crib, VSTATIONFORCYCLECOUNT.ItemNumber, BinQuantity, {0}, {1}, {2} FROM ", nNow.StripMilliseconds(), EndPartial.StripMilliseconds(), CacheObject.CycleCountSettingsNo);
            if (nType != OrderType.Cost)
                f.Append("VSTATIONFORCYCLECOUNT WHERE ");
            else
                f.Append("VSTATIONFORCYCLECOUNT LEFT OUTER JOIN AltVendor ON VSTATIONFORCYCLECOUNT.AltVendorNo = AltVendor.RecNumber WHERE ");
            f.AppendFormat("( CycleCountClassNo = {0} and CountType = 1 AND Crib = {1} AND", CacheObject.CycleCountClassNo, Crib);
            // Limits the candidates to bins never counted or last counted before the cycle began.
            if (nBins == SCHED_COUNTREMAIN || nBins > 0)
                f.AppendFormat(" (DateLastCount Is Null Or DateLastCount <  {0}) AND ", BeginDate);
            // Bins already present in ItemInventory are skipped, so repeated calls never insert a
            // duplicate bin.
            f.Append("(NOT EXISTS (SELECT CribBin From ItemInventory WHERE ItemInventory.CribBin = VSTATIONFORCYCLECOUNT.CribBin))) ");
            // Ordering only matters when a row limit applies; the CribBin tiebreak keeps the
            // chosen rows deterministic.
            if (nBins > 0 && nType != OrderType.All)
            {
                switch (nType)
                {
                    case OrderType.Oldest:
                        f.Append("ORDER BY DateLastCount, CribBin");
                        break;
                    case OrderType.Fewest:
                        f.Append("ORDER BY BinQuantity, CribBin");
                        break;
                    case OrderType.Proximity:
                        f.Append("ORDER BY CribBin");
                        break;
                    case OrderType.Cost:
                        if (context.IsOracleDatabase())
                            f.Append("ORDER BY AltVendor.Cost DESC NULLS LAST, CribBin");
                        else
                            f.Append("ORDER BY AltVendor.Cost DESC, CribBin");
                        break;
                    default:
                        break;
                }
            }
            if (context.IsOracleDatabase() && nBins > 0 && nType != OrderType.All)
            {
                // ROWNUM is assigned before ORDER BY within one query, so the limit is applied in
                // an outer query over the already ordered rows.
                f.Insert(0, " * FROM ( SELECT ");
                f.AppendFormat(" ) WHERE ROWNUM <= {0}", nBins);
            }
            f.Insert(0, sb1.ToString());
            int h = context.ExecuteCommand<ItemInventory>(f.GetFilterString(), f.Parameters);
            SchedBins += h;
            // Recomputing brings BinsToSched and RemainBins up to date with the new SchedBins.
            CalcBinsToSched();
            return nBins;
        }
    }
}
