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
        /// What the gauge selection screen does with the gauges chosen.
        /// </summary>
        public enum GaugeItemActionType
        {
            SentToCAL,
            KitAssemblySentToCAL,
            ReturnFromCAL
        }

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

        /// <summary>
        /// Whether a gauge may be issued: not when its next certify date (or special certify
        /// date) has passed; the reason says why not. A gauge that is merely due within its
        /// reminder period may be issued, with the reason as a warning.
        /// </summary>
        /// <summary>
        /// After a certification: the gauge's next certify date is computed again and saved, so
        /// the serial (which reads it from its gauge) shows it too.
        /// </summary>
        public static void RecalcGaugeDates(Gauge gauge, ItemSerial serial)
        {
            new GaugeDateCalculator().RecalcGaugeDates(gauge);
            gauge.Save();
        }

        /// <summary>
        /// Why a gauge must be calibrated now: Scheduled when its certify date has passed, Usage
        /// when its uses (with the ones about to be added) reach the uses allowed; else None.
        /// </summary>
        public static Gauge.CalibrationReason IsDueForCalibration(Gauge gauge, InventryGauge inventryGauge, int pendingUses)
        {
            if (gauge == null)
                return Gauge.CalibrationReason.None;
            DateTime? due = gauge.NextCertifyDate;
            if (gauge.SpecialCertifyDate.HasValue && (!due.HasValue || gauge.SpecialCertifyDate < due))
                due = gauge.SpecialCertifyDate;
            if (due.HasValue && due.Value <= Csla.WORMapper.Util.DateTimeHelper.CurrentTime)
                return Gauge.CalibrationReason.Scheduled;
            int maxUsage = gauge.CertifyIntervalMaxUsage;
            if (maxUsage > 0 && gauge.UsageSinceLastCertify.GetValueOrDefault(0) + pendingUses >= maxUsage)
                return Gauge.CalibrationReason.Usage;
            return Gauge.CalibrationReason.None;
        }

        /// <summary>
        /// Sets the inactive days of the serial's gauge again: the whole days since the serial was
        /// last issued; null when it was never issued. The page that shows the gauge saves it.
        /// </summary>
        public static void RecalcInactiveDays(ItemSerial serial)
        {
            Gauge gauge = serial == null ? null : serial.Gauge;
            if (gauge == null)
                return;
            gauge.InactiveDays = serial.DateLastIssue.HasValue
                ? (int?)(Csla.WORMapper.Util.DateTimeHelper.CurrentTime.Date - serial.DateLastIssue.Value.Date).Days
                : null;
        }

        /// <summary>Whether the serial's gauge is scheduled for certification by the days it was used.</summary>
        public static bool DoesGaugeUseUsageDaysForCalibrationScheduling(ItemSerial serial)
        {
            Gauge gauge = serial == null ? null : Gauge.Get(serial.SerialID);
            return gauge != null && gauge.CertifyIntervalType == Gauge.IntervalTypes.DaysUsed;
        }

        /// <summary>Whether the gauge record of the serial ID may be issued (see CanIssueGauge(Gauge, out string)).</summary>
        public static bool CanIssueGauge(ItemSerial serial)
        {
            string reason;
            return CanIssueGauge(serial == null ? null : Gauge.Get(serial.SerialID), out reason);
        }

        public static bool CanIssueGauge(Gauge gauge, out string reason)
        {
            reason = null;
            if (gauge == null)
                return true;
            DateTime now = DateTime.Now;
            DateTime? due = gauge.NextCertifyDate;
            if (gauge.SpecialCertifyDate.HasValue && (!due.HasValue || gauge.SpecialCertifyDate < due))
                due = gauge.SpecialCertifyDate;
            if (due.HasValue && due.Value < now)
            {
                reason = string.Format("Gauge {0} was due for certification on {1:d}.", gauge.SerialId, due.Value);
                return false;
            }
            if (gauge.IsDueWithinReminderPeriod())
                reason = string.Format("Gauge {0} is due for certification on {1:d}.", gauge.SerialId, due);
            return true;
        }
    }
}
