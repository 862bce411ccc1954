/*
 * Caches per-bin cycle count statistics keyed by CribBin, with a capacity of 20. LoadStatistics
 * finds a bin's count class, from the station's override or else from its inventory item, and gets
 * the matching CycleCountSettings. It reuses the entry in the shared CycleCountSettings.ClassCache
 * when that entry was loaded for the same crib. ReadCache is the usual entry point: it checks the
 * cache and loads on a miss. It computes dates for an object not yet dated, and substitutes a
 * shared placeholder built from default new settings when the bin has no cycle count class.
 */
using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.NameValueLists;

namespace ValviVik.CribMaster.Data
{
    public class CycleCountStatisticsCache : ObjectCacheBase<CycleCountStatisticsObj, string>
    {
        private CycleCountStatisticsObj _nullCCSObj = null;

        internal CycleCountStatisticsCache()
        {
            // Placeholder returned by ReadCache for bins without statistics, so ReadCache never
            // returns null.
            _nullCCSObj = new CycleCountStatisticsObj(WORMapperBusinessBase<CycleCountSettings>.CreateChild(new WORMapperBusinessBase<CycleCountSettings>.CreateCriteria(KeyGenerateType.DefaultNew)));
            Capacity = 20;
        }

        /// <summary>
        /// Retrieve the specific object for our cache
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override CycleCountStatisticsObj GetObject(string key)
        {
            // Used on a cache miss when only the key is known; the key is loaded as a station.
            STATION station = WORMapperBusinessBase<STATION>.Get(key);
            return LoadStatistics(station);
        }

        protected CycleCountStatisticsObj LoadStatistics(STATION s)
        {
            CycleCountStatisticsObj cc = null;
            // A station with CountType 0 that is not serialized is not cycle counted, so null is
            // returned; serialized stations go on even with CountType 0.
            if (s.CountType.GetValueOrDefault(0) == 0)
            {
                if (!s.IsSerialized)
                {
                    return cc;
                }
            }
            int nClass = 0;
            if (s.OvrCycleCountClassNo.HasValue == true)
            {
                nClass = s.OvrCycleCountClassNo.Value;
            }
            else if (s.InventoryItem != null)
            {
                nClass = s.InventoryItem.CycleCountClassNo.GetValueOrDefault(0);
            }
            // Class 0 means no class was found, and the method returns null.
            if (nClass != 0)
            {
                int nCrib = s.Crib;
                CycleCountSettings c = null;
                bool lReload;
                // ClassCache holds one settings object per class and reuses it only when it was
                // last loaded for this crib. Example: class 3 cached for crib 1 but requested for
                // crib 2 sets lReload and forces a new query.
                lock (CycleCountSettings.ClassCache)
                {
                    if (CycleCountSettings.ClassCache.ContainsKey(nClass) == true && (c = CycleCountSettings.ClassCache[nClass]) != null)
                        lReload = nCrib != c.Crib;
                    else
                        lReload = true;
                }
                if (lReload == true)
                {
                    // Selects the row for this class and crib or, when no such row exists, the
                    // class's crib-0 row as a default. The query runs outside the lock, so two
                    // threads may both load, and the later one replaces the earlier entry.
                    c = WORMapperBusinessBase<CycleCountSettings>.GetFirst("CYCLECOUNTCLASSNO={0} AND CRIB={1} OR (CRIB=0 AND CYCLECOUNTCLASSNO={2} AND NOT EXISTS (SELECT * FROM CYCLECOUNTSETTINGS WHERE CYCLECOUNTCLASSNO={3} AND CRIB={4}))", "", new object[] { nClass, nCrib, nClass, nClass, nCrib });

                    if (c == null) 
                    {
                        string m;
                        CycleCountClass cCls = CycleCountClassList.GetDescription(nClass);
                        if (cCls != null)
                            m = string.Format("Cycle count settings missing for count class '{0}' - {1} [#{2}]", cCls.CycleCountClassID, cCls.Description, cCls.CycleCountClassNo);
                        else
                            m = string.Format("Cycle count settings missing for unknown count class #{0}", nClass);

                        // Settings missing for a class in use stop the load with an error that
                        // names the class when its description can be found.
                        throw new InvalidOperationException(m);
                    }                  
                    lock (CycleCountSettings.ClassCache)
                    {
                        CycleCountSettings.ClassCache.Remove(nClass);
                        CycleCountSettings.ClassCache.Add(nClass, c);
                    }
                    // The crib is stamped on the settings so the check above can tell which crib
                    // this cached entry belongs to.
                    c.Crib = nCrib;
                }
                cc = new CycleCountStatisticsObj(c);
                cc.CribBin = s.CribBin;
            }
            return cc;
        }

        /// <summary>
        /// See if cache can retrieve a specific station for us without factory
        /// </summary>
        /// <param name="s"></param>
        /// <param name="bComputeDates"></param>
        /// <returns></returns>
        public CycleCountStatisticsObj ReadCache(STATION s, bool bComputeDates)
        {
            CycleCountStatisticsObj cc;
            // A miss loads the statistics and stores the result, even a null one, under the bin.
            if (PeekCache(s.CribBin, out cc) == false)
            {
                cc = LoadStatistics(s);
                CacheObject(s.CribBin, cc);
            }

            if (cc != null)
            {
                // RemainCycles still at its constructor value of -1 means CalcDates has not run or
                // could not set it, so dates are computed when requested.
                if (cc != null && bComputeDates && cc.RemainCycles == -1)
                    cc.CalcDates();
            }
            else
                cc = _nullCCSObj;
            return cc;
        }
    }
}
