/*
 * Holds one process-wide offset between the machine clock and an assigned current time, set
 * through CurrentTime and applied by ConvertToLocalTime. Example: with the clock at 10:05,
 * assigning 10:00 stores 5 minutes. CurrentTime then reads 5 minutes behind the clock, and
 * ConvertToLocalTime(10:00) returns 10:05.
 */
using System;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.BOL
{
    public static class LocalDateTimeHelper
    {
        static LocalDateTimeHelper()
        {
            LocalDateTimeHelper.Offset = new TimeSpan(0);
        }

        public static DateTime CurrentTime
        {
            get
            {
                return DateTime.Now.Subtract(LocalDateTimeHelper.Offset);
            }
            set
            {
                LocalDateTimeHelper.Offset = DateTime.Now.Subtract(value);
            }
        }

        public static DateTime ConvertToLocalTime(DateTime time)
        {
            return time.Add(LocalDateTimeHelper.Offset);
        }

        public static DateTime? ConvertToLocalTime(DateTime? time)
        {
            if (time.HasValue)
            {
                return time.Value.Add(LocalDateTimeHelper.Offset);
            }
            return null;
        }

        private static TimeSpan Offset { get; set; }
    }
}
