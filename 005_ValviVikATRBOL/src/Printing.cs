// Stand-in for the kiosk's report printing (the report engine and the report layouts are not in
// the repository): each report request is written to the kiosk log instead of a printer.
namespace ValviVik.ATR.BOL
{
    public static class Printing
    {
        /// <summary>The receipt of an employee's uploaded transaction batch.</summary>
        public static void PrintIssueReceipt(string employee, int batchId)
        {
            ATRLiteManager.Logger.InfoFormat("Issue receipt for employee {0}, batch {1}: no report printer in this build", employee, batchId);
        }

        /// <summary>The report of the items out at this kiosk.</summary>
        public static void PrintNonRFIDItemsOutReport()
        {
            ATRLiteManager.Logger.InfoFormat("Items-out report for employee {0}: no report printer in this build", ATRLiteManager.Global.CurrentEmployee);
        }
    }
}
