using System;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// Small helpers shared by the entities.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Log name for StaticLogger&lt;Utilities.Logger&gt;.
        /// </summary>
        public sealed class Logger
        {
        }

        /// <summary>
        /// The tables linked files belong to (LinkedFiles.TableType).
        /// </summary>
        public enum TableType
        {
            Item = 0,
            Station = 1,
            ItemSerial = 2,
            GaugeCertify = 3,
            Crib = 10,
        }

        /// <summary>
        /// Dates are stored to the second, so a value read back compares equal to the one written.
        /// </summary>
        public static DateTime StripMilliseconds(this DateTime value)
        {
            return new DateTime(value.Ticks - (value.Ticks % TimeSpan.TicksPerSecond), value.Kind);
        }

        public static void StripMilliseconds(ref DateTime value)
        {
            value = StripMilliseconds(value);
        }

        public static void StripMilliseconds(ref DateTime? value)
        {
            if (value.HasValue)
                value = StripMilliseconds(value.Value);
        }
    }
}

namespace ValviVik.CribMaster.Data.Util
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// True for null and for an empty string.
        /// </summary>
        public static bool IsNullOrEmpty(this object value)
        {
            return value == null || (value is string && ((string)value).Length == 0);
        }
    }
}
