using System.Collections.ObjectModel;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.Crystal.Interface;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Auto purchase (the agent): the orders of a crib, of a crib's site or of every site become POs,
    /// and each new PO gets a request to be sent to its supplier.
    /// </summary>
    public partial class Purchaser
    {
        /// <summary>The crib the selection is about (instead of the current crib).</summary>
        public int? SelectionCrib { get; set; }

        /// <summary>Only the orders whose supplier line is marked for auto purchase.</summary>
        public bool AutoPurchaseOnly { get; set; }

        /// <summary>Where the new POs are sent instead of their own addresses.</summary>
        public string OverrideDestination { get; set; }

        /// <summary>The send requests of the POs the last auto purchase made.</summary>
        public CmCrystalList PrintList { get; private set; }

        /// <summary>
        /// A purchase of the crib's orders (flags: None its site, Crib the crib alone, AllSites
        /// every site). A manual run takes every order; a scheduled one follows the Purchasing/
        /// AutoPurchase setting (1: only the orders marked for auto purchase).
        /// </summary>
        public static Purchaser CreateForAutoPurchase(bool manual, PendingOrder.SelectionFlags flags, int crib)
        {
            Purchaser p = Create(PurchaseActionType.Purchase);
            p.SelectionFlags = flags;
            p.SelectionCrib = crib;
            p.IncludeAutoPurchase = true;
            p.AutoPurchaseOnly = !manual && GlobalSettingsCache.AutoPurchase == 1;
            return p;
        }

        /// <summary>The scheduled auto purchase of every site; null when the setting turns it off.</summary>
        public static Purchaser AutoPurchase(bool manual)
        {
            if (!manual && GlobalSettingsCache.AutoPurchase == 0)
                return null;
            return AutoPurchase(CreateForAutoPurchase(manual, PendingOrder.SelectionFlags.AllSites, 0));
        }

        /// <summary>Makes the POs of the purchaser's orders and the send request of each.</summary>
        public static Purchaser AutoPurchase(Purchaser p)
        {
            string destination = p.OverrideDestination;
            if (p.EachOrderList.Count > 0)
            {
                p = p.Save();
            }
            p.OverrideDestination = destination;
            p.PrintList = new CmCrystalList();
            foreach (int poNumber in p.NewPONumberList)
            {
                PO po = PO.Get(poNumber);
                if (po == null)
                    continue;
                foreach (CmReportRequest crr in AddPOPrintRequest(po))
                {
                    if (!string.IsNullOrEmpty(destination))
                        crr.EMailAddress = destination;
                    p.PrintList.Add(crr);
                }
            }
            return p;
        }

        /// <summary>The request that sends a PO to its supplier's address.</summary>
        public static Collection<CmReportRequest> AddPOPrintRequest(PO po)
        {
            var requests = new Collection<CmReportRequest>();
            var crr = new CmReportRequest(po.PONumber, PrintCode.ServerEMail);
            crr.EMailAddress = po.EMailAddress;
            crr.Subject = "PO " + (string.IsNullOrEmpty(po.VendorPO) ? po.PONumber.ToString() : po.VendorPO);
            crr.AgentDescription = "Auto Deliver PO " + po.PONumber;
            requests.Add(crr);
            return requests;
        }
    }
}
