using System;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// Serial ID and gauge helpers.
    /// </summary>
    public static class SerialItemManager
    {
        /// <summary>
        /// The certify interval type of a gauge (its override, else its item gauge's) as a
        /// number; value is the uses (or days used) allowed before the next certify and interval
        /// the certify interval. Null, with both null, when there is no gauge. The gauge reads its
        /// item gauge (the one passed) itself.
        /// </summary>
        public static int? TypedGetCertifyIntervalType(Gauge gauge, InventryGauge inventryGauge, out int? value, out int? interval)
        {
            value = null;
            interval = null;
            if (gauge == null)
                return null;
            value = gauge.CertifyIntervalMaxUsage;
            interval = gauge.CertifyInterval;
            return (int)gauge.CertifyIntervalType;
        }
    }
}
