/*
 * Extension helpers that split a sequence into fixed-size pages and cut DateTime values to whole
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.ATR.Data.Util
{
    public static class Utilities
    {
        public static IEnumerable<IEnumerable<T>> Paged<T>(
            this IEnumerable<T> someEnumerable,
              int pageSize)
        {
          // Integer division, so 10 items with pageSize 4 give maxPage 2 (pages of 4, 4, 2), and a
          // pageSize of 0 throws.
          var maxPage = someEnumerable.Count() / pageSize;
          for (int pageIdx = 0;
            pageIdx <= maxPage;
            pageIdx++)
          {
            var e = someEnumerable.Skip(pageIdx * pageSize)
              .Take(pageSize);
            // When the count divides evenly, as with 8 items by 4, the final index yields an empty
            // page, so the loop stops here.
            if (e.Count() == 0)
                break;
            yield return e;
          }
        }

        public static void StripMilliseconds(ref DateTime time)
        {
            // Ticks below one millisecond stay when Millisecond is 0, and a rebuilt value has Kind
            // Unspecified.
            if (time.Millisecond > 0)
            {
                time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
            }
        }

        public static void StripMilliseconds(ref DateTime? time)
        {
            if (time.HasValue)
            {
                if (time.Value.Millisecond > 0)
                {
                    DateTime t = time.Value;
                    time = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
                }
            }
        }
    }
}
