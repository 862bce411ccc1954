using System;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// Computes a gauge's next certify date from its last certification and its interval (days,
    /// months or years); a gauge certified by use has no date. Initialize makes it the calculator
    /// that Gauge.RecalcGaugeDates uses.
    /// </summary>
    public class GaugeDateCalculator : IGaugeDateCalculator
    {
        public static void Initialize()
        {
            GaugeDateCalculatorProxy.Proxy = new GaugeDateCalculator();
        }

        /// <summary>Sets NextCertifyDate; 1 when it changed, else 0.</summary>
        public int RecalcGaugeDates(Gauge g)
        {
            DateTime? next = null;
            DateTime? last = g.GetLastCertifyDate() ?? g.CertifyIntervalBaseDate;
            if (last.HasValue)
            {
                int interval = g.CertifyInterval;
                switch (g.CertifyIntervalType)
                {
                    case Gauge.IntervalTypes.Days:
                        next = last.Value.AddDays(interval);
                        break;
                    case Gauge.IntervalTypes.Months:
                        next = last.Value.AddMonths(interval);
                        break;
                    case Gauge.IntervalTypes.Years:
                        next = last.Value.AddYears(interval);
                        break;
                }
            }
            if (g.NextCertifyDate == next)
                return 0;
            g.NextCertifyDate = next;
            return 1;
        }
    }

    /// <summary>
    /// The site's own serial rules (ItemSerial.AdditionalRulesProxy); this site adds none.
    /// </summary>
    public class ItemSerialRules : IAddBusinessRulesProxy
    {
        public static void Initialize()
        {
            ItemSerial.AdditionalRulesProxy = new ItemSerialRules();
            // The serial's status is changed through a StatusSetter (the serial page binds it).
            ItemSerial.StatusSetterFactory = StatusSetter.CreateFor;
        }

        public void AddBusinessRules(Csla.Validation.ValidationRules rules)
        {
        }
    }
}
