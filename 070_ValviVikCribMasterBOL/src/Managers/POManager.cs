using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Purchase order actions of the report runs.</summary>
    public static class POManager
    {
        /// <summary>Counts one more print of the PO.</summary>
        public static void IncrementPrintCount(int poNumber)
        {
            SQLCommandParams.Execute("UPDATE PO SET PrintCount = COALESCE(PrintCount, 0) + 1 WHERE PONumber = @p0", "Base", (object)poNumber);
        }
    }
}
