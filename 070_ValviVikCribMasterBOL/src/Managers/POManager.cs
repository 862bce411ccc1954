using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Purchase order actions of the report runs.</summary>
    public static class POManager
    {
        /// <summary>
        /// Whether a line may be received into another bin than its own: not at all, into a bin
        /// of the line's crib area chosen in a dialog, or into any bin the user may receive into
        /// (preferred).
        /// </summary>
        public enum AltReceiveOption
        {
            Disallow = 0,
            Dialog = 1,
            Preferred = 2
        }

        /// <summary>The alternate-bin receive option (Purchasing/AltBinReceiveOption).</summary>
        public static AltReceiveOption AltBinReceiveOption
        {
            get { return (AltReceiveOption)ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "AltBinReceiveOption", 0); }
        }

        /// <summary>Counts one more print of the PO.</summary>
        public static void IncrementPrintCount(int poNumber)
        {
            SQLCommandParams.Execute("UPDATE PO SET PrintCount = COALESCE(PrintCount, 0) + 1 WHERE PONumber = {0}", "Base", (object)poNumber);
        }

        /// <summary>
        /// Merges a purchase order into another of the same supplier: its lines move to the
        /// other PO and it is deleted.
        /// </summary>
        public static void MergePO(int intoPONumber, int fromPONumber)
        {
            var into = WORMapperBusinessBase<ValviVik.CribMaster.Data.PO>.Get(intoPONumber);
            var from = WORMapperBusinessBase<ValviVik.CribMaster.Data.PO>.Get(fromPONumber);
            if (into == null || from == null || intoPONumber == fromPONumber)
                throw new System.InvalidOperationException(string.Format("PO {0} cannot be merged into PO {1}.", fromPONumber, intoPONumber));
            if (!string.Equals(into.Vendor, from.Vendor, System.StringComparison.OrdinalIgnoreCase))
                throw new System.InvalidOperationException(string.Format("PO {0} is not of the supplier of PO {1}.", fromPONumber, intoPONumber));
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("UPDATE PODETAIL SET PONumber = {0} WHERE PONumber = {1}", intoPONumber, fromPONumber);
                tx.ExecuteCommand("DELETE FROM PO WHERE PONumber = {0}", fromPONumber);
            });
        }

        /// <summary>
        /// What is on order for a bin: the quantity not yet received on the lines for it of POs
        /// that are ordered or partly received.
        /// </summary>
        public static int ComputeOnOrder(string cribBin)
        {
            return WORMapperBusinessBase<ValviVik.CribMaster.Data.PODETAIL>.Sum<int>(
                "Quantity - COALESCE(Received, 0)",
                "CribBin = {0} AND PONumber IN (SELECT PONumber FROM PO WHERE POStatusNo IN ({1}, {2}))",
                cribBin, (int)ValviVik.CribMaster.Data.POStatuses.Ordered, (int)ValviVik.CribMaster.Data.POStatuses.Partial);
        }
    }
}
