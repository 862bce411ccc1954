using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Moves a PO line that is not received yet to another supplier line of its item: the line
    /// goes to an open PO of that supplier with the same type and status, or to a new one, and
    /// takes the supplier's item number and price; a PO left without lines is deleted.
    /// </summary>
    [Serializable]
    public class ChangePODetailSupplier : TransactionableObject<ChangePODetailSupplier>
    {
        private int? _altVendorNo;

        public ChangePODetailSupplier()
        {
        }

        public static ChangePODetailSupplier Create(int poDetailId)
        {
            ChangePODetailSupplier result = Create();
            result.PODetailId = poDetailId;
            PODETAIL line = result.PODetail;
            result.PONumber = line == null ? 0 : line.PONumber.GetValueOrDefault();
            return result;
        }

        public int PODetailId { get; private set; }

        public PODETAIL PODetail
        {
            get { return PODETAIL.Get(PODetailId); }
        }

        /// <summary>The supplier line (AltVendor) the PO line goes to.</summary>
        public int? AltVendorNo
        {
            get { return _altVendorNo; }
            set
            {
                if (_altVendorNo != value)
                {
                    _altVendorNo = value;
                    PropertyHasChanged("AltVendorNo");
                }
            }
        }

        /// <summary>The PO that holds the line (after the save: the new supplier's).</summary>
        public int PONumber { get; private set; }

        /// <summary>The line's old PO was left empty and deleted.</summary>
        public bool DeleteExistingPO { get; private set; }

        /// <summary>The other supplier lines of the line's item.</summary>
        public WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> GetSupplierChoices()
        {
            PODETAIL line = PODetail;
            return VAltVendorWithBlanketPO.GetReadOnlyList("ITEMNUMBER = {0} AND RECNUMBER <> {1}", "VENDORNUMBER",
                line == null ? string.Empty : line.Item ?? string.Empty, line == null ? 0 : line.AltVendorNo.GetValueOrDefault());
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<ChangePODetailSupplier>(NewSupplierChosen, "AltVendorNo");
        }

        private static bool NewSupplierChosen(ChangePODetailSupplier target, RuleArgs e)
        {
            PODETAIL line = target.PODetail;
            if (target.AltVendorNo.GetValueOrDefault() == 0 || (line != null && line.AltVendorNo == target.AltVendorNo))
            {
                e.Description = "Choose another supplier for the line.";
                return false;
            }
            if (line == null || line.Received != null)
            {
                e.Description = "Only a line not yet received can change its supplier.";
                return false;
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            PODETAIL line = PODetail;
            PO oldPO = PO.Get(line.PONumber.Value);
            AltVendor vendor = AltVendor.Get(AltVendorNo.Value);

            PO target = PO.GetFirst("VENDOR = {0} AND TYPE = {1} AND POSTATUSNO = {2} AND PONUMBER <> {3}", "PONUMBER DESC",
                vendor.VendorNumber, (int)oldPO.Type.GetValueOrDefault(), (int)oldPO.POStatusNo.GetValueOrDefault(), oldPO.PONumber);
            int poNumber;
            if (target != null)
            {
                poNumber = target.PONumber;
            }
            else
            {
                transaction.ExecuteCommand("INSERT INTO PO (Vendor, POStatusNo, Type, SiteID) VALUES ({0}, {1}, {2}, {3})",
                    vendor.VendorNumber, oldPO.POStatusNo, oldPO.Type, oldPO.SiteID);
                poNumber = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(PONumber) FROM PO"));
            }

            transaction.ExecuteCommand("UPDATE PODETAIL SET PONumber = {0}, VendorNumber = {1}, AltVendorNo = {2}, VendorItemNumber = {3}, Cost = {4} WHERE ID = {5}",
                poNumber, vendor.VendorNumber, vendor.RecNumber, vendor.VendorItemNumber, vendor.GetCost(line.Quantity.GetValueOrDefault()), line.ID);

            DeleteExistingPO = transaction.ExecuteCommand(
                "DELETE FROM PO WHERE PONumber = {0} AND NOT EXISTS (SELECT * FROM PODETAIL WHERE PODETAIL.PONumber = {1})", oldPO.PONumber, oldPO.PONumber) > 0;
            PONumber = poNumber;
        }
    }
}
