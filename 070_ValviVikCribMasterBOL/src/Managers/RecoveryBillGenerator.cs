/*
 * Builds SQL filters that limit bins, and items having such bins, to consigned stock in cribs of
 * one site; a null site ID is formatted as an empty string.
 */
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>What a recovery bill of a site may hold: its consigned (recovery-managed) bins and their items.</summary>
    public static class RecoveryBillGenerator
    {
        public static SQLFilterBuilder GetSiteManagedBinFilter(string siteID)
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // COALESCE counts a null CONSIGNMENTOPTION as 0, so those bins are left out.
            filter.AppendFormat("COALESCE(CONSIGNMENTOPTION, 0) <> 0 AND CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID = {0})", siteID ?? string.Empty);
            return filter;
        }

        public static SQLFilterBuilder GetSiteManagedItemFilter(string siteID)
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // Refers to INVENTRY.ITEMNUMBER, so this filter only works in a query over INVENTRY.
            filter.AppendFormat("EXISTS (SELECT * FROM STATION WHERE STATION.ITEM = INVENTRY.ITEMNUMBER AND COALESCE(STATION.CONSIGNMENTOPTION, 0) <> 0 AND STATION.CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID = {0}))", siteID ?? string.Empty);
            return filter;
        }
    }
}
