/*
 * Loads the holiday-type custom date ranges into a dictionary keyed by day, and treats a date as a
 * work day only when no loaded holiday covers it.
 */
using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Holidays: the custom date ranges of the holiday type (CUSTOMDATERANGE_TYPE_HOLIDAY).</summary>
    public static class HolidayManager
    {
        /// <summary>The holiday dates, loaded once, by day.</summary>
        public class HolidayCacheDictionary : Dictionary<DateTime, string>
        {
            public void Load()
            {
                // Load replaces the contents, so calling it again reloads them.
                Clear();
                foreach (CustomDateRange range in WORMapperBusinessBase<CustomDateRange>.GetReadOnlyList("RangeType = {0}", string.Empty,
                    ReportScheduleInterval.CUSTOMDATERANGE_TYPE_HOLIDAY))
                {
                    // A range without a begin date is skipped, and one without an end date covers
                    // only its begin day.
                    if (range.BeginDate == null)
                        continue;
                    DateTime last = (range.EndDate ?? range.BeginDate).Value.Date;
                    // Days are added inclusively, so a three-day range adds three keys; where
                    // ranges overlap, the later range's name wins.
                    for (DateTime day = range.BeginDate.Value.Date; day <= last; day = day.AddDays(1))
                        this[day] = range.RangeName;
                }
            }

            public bool IsWorkDay(DateTime date)
            {
                // The time of day is dropped, so any moment of a holiday counts as not a work day.
                return !ContainsKey(date.Date);
            }
        }
    }
}
