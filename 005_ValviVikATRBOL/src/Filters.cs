/*
 * Builds a SQL WHERE fragment that limits bins to the cribs in MyCribs, or returns an empty string
 * when there is no current employee.
 */
using System;
using System.Text;
using ValviVik.ATR.BOL;
using Csla.WORMapper;
using CommonResources;
using ValviVik.ATR.Data;
using System.Data.SqlClient;

namespace ValviVik.ATR.BOL
{
    public static class Filters
    {
        public static string StationBinFilter()
        {
            return StationBinFilter(true, false, false);
        }

        public static string StationBinFilter(bool withoutTemps, bool showReturnOnlyCribs, bool applySupplier)
        {
            StringBuilder builder = new StringBuilder();
            bool notFirst = false;
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                builder.Append("(");
                foreach (string cribName in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
                {
                    // Cribs flagged to skip issue are left out unless return-only cribs are
                    // requested.
                    if (!ValviVik.ATR.BOL.Properties.Settings.GetSkipIssue(cribName) || showReturnOnlyCribs)
                    {
                        if (notFirst)
                            builder.Append(" OR ");

                        // Crib names go into the filter as written; for example, cribs 1 and 3
                        // give "((Crib = 1) OR (Crib = 3))".
                        builder.AppendFormat("(Crib = {0})", cribName);
                        notFirst = true;
                    }
                }

                builder.Append(")");


                if (!notFirst)
                {
                    // Replaces the empty "()" that the loop leaves when no crib qualified, since
                    // that would not be a valid condition.
                    builder = new StringBuilder("Crib=0"); // no bins visible
                }

                // Wraps the crib condition and also admits only bins whose BinType is null or
                // anything other than Temporary.
                if (withoutTemps)
                    builder = new StringBuilder(String.Format("({0}) AND (BinType IS NULL OR BinType <> {1}) ", 
                        builder.ToString(), (int)CribMaster.Data.STATION.BinTypes.Temporary));
            }
           return builder.ToString();
        }
    }
}
