using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>What an order detail screen asks of the object that selected its orders.</summary>
    public interface IPendingOrderSelector
    {
        PurchaseActionType Action { get; }
        SQLFilterBuilder GetItemFilter();
    }

    /// <summary>
    /// The purchasing run: selects the pending orders for an action, groups them by supplier and
    /// site (AVendorList) and, on Save, puts the ordered quantities on new purchase orders.
    /// </summary>
    [Serializable]
    public partial class Purchaser : TransactionableObject<Purchaser>, IPendingOrderSelector
    {
        private PurchaseActionType _action;
        private EachOrderDataList _eachOrderList;
        private AVendorEditableRootList _aVendorList;
        private readonly List<int> _newPONumberList = new List<int>();

        protected Purchaser()
        {
            NewPOStatus = POStatuses.Ordered;
        }

        #region Factory Methods

        public static Purchaser Create(PurchaseActionType action)
        {
            Purchaser result = Create();
            result._action = action;
            return result;
        }

        /// <summary>A return run whose orders the caller adds (failed inspections).</summary>
        public static Purchaser CreateForFailInspectionReturnPO()
        {
            Purchaser result = Create(PurchaseActionType.Return);
            result._eachOrderList = new EachOrderDataList();
            result.AttachList();
            result.NewPOStatus = POStatuses.Quote;
            return result;
        }

        #endregion

        #region Selection

        public PurchaseActionType Action
        {
            get { return _action; }
        }

        public bool AllBuyers { get; set; }
        public PendingOrder.SelectionFlags SelectionFlags { get; set; }
        public bool IncludeAutoPurchase { get; set; }
        public int? BatchId { get; set; }
        public POStatuses NewPOStatus { get; set; }
        public bool AddToOriginalPOforReturns { get; set; }

        /// <summary>The orders of the run, selected on first use with the settings then held.</summary>
        public EachOrderDataList EachOrderList
        {
            get
            {
                if (_eachOrderList == null)
                {
                    _eachOrderList = new EachOrderDataList();
                    foreach (PendingOrder row in PendingOrder.GetList(GetSelectionFilter(), "VENDORNUMBER, ITEMNUMBER", GetSelectionParameters()))
                        _eachOrderList.Add(EachOrderData.Create(row));
                    AttachList();
                }
                return _eachOrderList;
            }
        }

        private void AttachList()
        {
            ((Csla.Core.IEditableCollection)_eachOrderList).SetParent(this);
        }

        private string GetSelectionFilter()
        {
            string filter = _action == PurchaseActionType.Return
                ? "TYPE = " + (int)PoType.Types.Return
                : "(TYPE IS NULL OR TYPE = 0)";
            if ((SelectionFlags & PendingOrder.SelectionFlags.Global) == 0)
                filter += " AND CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID = (SELECT SITEID FROM CRIB WHERE CRIB = {0}))";
            if ((SelectionFlags & PendingOrder.SelectionFlags.Approved) != 0)
                filter += " AND NOT (PENDINGORDERTYPE IN (0,1,4) AND CRIB IN (SELECT CRIB FROM CRIB WHERE CRIB.ORDERREVIEWOPTION=1))";
            if ((SelectionFlags & PendingOrder.SelectionFlags.ThisCribOrIntegration) != 0)
                filter += " AND CRIB = {0}";
            if (!IncludeAutoPurchase)
                filter += " AND NOT EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.RECNUMBER = PENDINGORDER.ALTVENDORNO AND ALTVENDOR.AUTOPURCHASE = 1)";
            else if (AutoPurchaseOnly)
                filter += " AND EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.RECNUMBER = PENDINGORDER.ALTVENDORNO AND ALTVENDOR.AUTOPURCHASE = 1)";
            if (BatchId != null)
                filter = "(" + filter + ") OR PENDINGORDERBATCHID = {1}";
            return filter;
        }

        private object[] GetSelectionParameters()
        {
            return new object[] { SelectionCrib ?? Crib.CurrentCribNo, BatchId.GetValueOrDefault() };
        }

        public SQLFilterBuilder GetItemFilter()
        {
            return "(ItemType <> 1 OR ReworkedItemNumber IS NOT NULL) AND EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = INVENTRY.ITEMNUMBER)";
        }

        /// <summary>A purchaser of the orders the predicate keeps, same settings.</summary>
        public Purchaser ExtractSpecificList(IEnumerable<EachOrderData> orders, Func<EachOrderData, bool> predicate)
        {
            Purchaser result = Create(_action);
            result.AllBuyers = AllBuyers;
            result.SelectionFlags = SelectionFlags;
            result.IncludeAutoPurchase = IncludeAutoPurchase;
            result.BatchId = BatchId;
            result.NewPOStatus = NewPOStatus;
            result.AddToOriginalPOforReturns = AddToOriginalPOforReturns;
            result._eachOrderList = new EachOrderDataList();
            foreach (EachOrderData order in orders.Where(predicate).ToList())
                result._eachOrderList.Add(order);
            result.AttachList();
            // the kept orders' supplier groups go along, with the PO header typed for them
            if (_aVendorList != null)
            {
                result._aVendorList = new AVendorEditableRootList();
                foreach (AVendor vendor in _aVendorList.Where(v => result._eachOrderList.Any(x => x.GetVendorHashKey() == v.HashKey)))
                    result._aVendorList.Add(vendor);
            }
            return result;
        }

        public void ChangeSupplier(object id, VAltVendorWithBlanketPO supplier)
        {
            EachOrderData order = EachOrderList.FirstOrDefault(x => object.Equals(x.GetUniqueId(), id));
            if (order != null)
            {
                order.SetSupplier(supplier);
                _aVendorList = null;
            }
        }

        #endregion

        #region Supplier groups

        /// <summary>The supplier/site groups of the orders.</summary>
        public AVendorEditableRootList AVendorList
        {
            get
            {
                if (_aVendorList == null)
                {
                    _aVendorList = new AVendorEditableRootList();
                    foreach (EachOrderData order in EachOrderList)
                    {
                        if (_aVendorList.Find(order.GetVendorHashKey()) == null)
                            _aVendorList.Add(new AVendor(order.VendorNumber, order.GetSiteID()));
                    }
                    ComputeVendorTotals();
                }
                return _aVendorList;
            }
        }

        public void ComputeVendorTotals()
        {
            decimal taxRate = GlobalSettingsCache.SalesTax;
            foreach (AVendor vendor in AVendorList)
            {
                decimal total = 0, tax = 0, max = 0;
                foreach (EachOrderData order in EachOrderList.Where(x => x.GetVendorHashKey() == vendor.HashKey))
                {
                    decimal cost = order.Cost.GetValueOrDefault();
                    decimal line = order.OrderQuantity.GetValueOrDefault() * cost;
                    total += line;
                    if (order.SalesTaxable.GetValueOrDefault() != 0)
                        tax += line * taxRate;
                    max += order.OriginalQuantity.GetValueOrDefault() * cost;
                }
                vendor.SetTotals(total, tax, max);
            }
        }

        #endregion

        #region Purchase

        public List<int> NewPONumberList
        {
            get { return _newPONumberList; }
        }

        public int FirstPoNumber
        {
            get { return _newPONumberList.Count == 0 ? 0 : _newPONumberList.Min(); }
        }

        public int LastPoNumber
        {
            get { return _newPONumberList.Count == 0 ? 0 : _newPONumberList.Max(); }
        }

        /// <summary>The orders that go on a PO: a quantity to order and not dealt with yet.</summary>
        private IEnumerable<EachOrderData> OrdersToPurchase
        {
            get
            {
                return EachOrderList.Where(x => (x.State & PendingOrder.SelectionFlags.Closed) == 0 && x.OrderQuantity.GetValueOrDefault() > 0);
            }
        }

        /// <summary>Checks the rules of every order to purchase; the save goes only if all hold.</summary>
        public void PrePurchaseCheck()
        {
            foreach (EachOrderData order in OrdersToPurchase)
                ((IRecheckRules)order).RecheckRules();
            foreach (AVendor vendor in AVendorList)
                vendor.ErrorMessage = null;
            MarkDirty();
        }

        public override bool IsValid
        {
            get { return base.IsValid && OrdersToPurchase.All(x => x.IsValid); }
        }

        public override bool ForceUpdate
        {
            get { return true; }
        }

        public override void Update(TransactionContext transaction)
        {
            _newPONumberList.Clear();
            PoType.Types poType = _action == PurchaseActionType.Return ? PoType.Types.Return : PoType.Types.Purchase;
            DateTime now = DateTimeHelper.CurrentTime;

            foreach (var group in OrdersToPurchase.GroupBy(x => x.GetVendorHashKey()).ToList())
            {
                EachOrderData first = group.First();
                AVendor vendor = AVendorList.Find(group.Key);
                if (!WORMapperBusinessBase<VENDOR>.Exists(first.VendorNumber))
                {
                    if (vendor != null)
                        vendor.ErrorMessage = string.Format("Supplier '{0}' does not exist; no purchase order was made for it.", first.VendorNumber);
                    continue;
                }

                int? poNumber = null;
                foreach (EachOrderData order in group)
                {
                    int lineOnPO;
                    if (_action == PurchaseActionType.Return && AddToOriginalPOforReturns && order.OriginalPODetail != null)
                    {
                        PODETAIL original = PODETAIL.Get(order.OriginalPODetail.Value);
                        lineOnPO = original == null || original.PONumber == null ? NewPO(transaction, ref poNumber, first.VendorNumber, poType, vendor) : original.PONumber.Value;
                    }
                    else
                    {
                        lineOnPO = NewPO(transaction, ref poNumber, first.VendorNumber, poType, vendor);
                    }

                    transaction.ExecuteCommand("INSERT INTO PODETAIL (PONumber, Item, ItemDescription, Description2, Quantity, Cost, CribBin, VendorNumber, VendorItemNumber, AltVendorNo, Comments, ConfirmNumber, PromisedDate, RequiredDate, RequiresInspection, Special, Type, ReqDetNo, DateOrdered, User1, User2, User3, User4, User5, User6) " +
                        "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24})",
                        lineOnPO, order.ItemNumber, order.Description1, order.Description2, order.OrderQuantity.Value, order.Cost, order.CribBin, order.VendorNumber,
                        order.VendorItemNumber, order.AltVendorNo, order.Comments, order.ConfirmNumber, order.DatePromised, order.DateRequired, order.RequiresInspection,
                        order.Special, (int)poType, order.ReqDetNo, now, order.User1, order.User2, order.User3, order.User4, order.User5, order.User6);

                    if (!order.IsNew)
                    {
                        if (order.OrderQuantity.Value >= order.OriginalQuantity.GetValueOrDefault())
                            transaction.ExecuteCommand("DELETE FROM PENDINGORDER WHERE ID = {0}", order.Id);
                        else
                            transaction.ExecuteCommand("UPDATE PENDINGORDER SET QUANTITY = {0}, SUGGESTEDQUANTITY = NULL WHERE ID = {1}",
                                order.OriginalQuantity.GetValueOrDefault() - order.OrderQuantity.Value, order.Id);
                    }
                    order.State |= PendingOrder.SelectionFlags.Closed;
                }
            }
        }

        /// <summary>The run's PO for the supplier, made on its first line with the supplier group's header.</summary>
        private int NewPO(TransactionContext transaction, ref int? poNumber, string vendorNumber, PoType.Types poType, AVendor vendor)
        {
            AVendor header = vendor ?? new AVendor(vendorNumber, null);
            if (poNumber == null)
            {
                transaction.ExecuteCommand("INSERT INTO PO (Vendor, POStatusNo, Type, Terms, Shipping, DateRequired, EMailAddress, EdiPhone, FaxPhone, VendorPO, Freight, Comments, BillTo1, BillTo2, BillTo3, BillTo4, ShipTo1, ShipTo2, ShipTo3, ShipTo4, Address1, Address2, Address3, Address4, PODate, SiteID) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25})",
                    vendorNumber, (int)NewPOStatus, (int)poType, header.Terms, header.Shipping, header.DateRequired, header.EMailAddress, header.EdiPhone, header.FaxPhone,
                    header.VendorPO, header.Freight, header.Comment, header.Bill1, header.Bill2, header.Bill3, header.Bill4, header.ShipTo1, header.ShipTo2, header.ShipTo3, header.ShipTo4,
                    header.Address1, header.Address2, header.Address3, header.Address4, DateTimeHelper.CurrentTime, header.SiteID);
                poNumber = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(PONumber) FROM PO"));
                // A PO No. left "Auto" (empty) is the new PO's own number.
                if (string.IsNullOrEmpty(header.VendorPO))
                    transaction.ExecuteCommand("UPDATE PO SET VendorPO = {0} WHERE PONumber = {1}", poNumber.Value.ToString(), poNumber.Value);
                _newPONumberList.Add(poNumber.Value);
            }
            return poNumber.Value;
        }

        #endregion
    }

    /// <summary>The orders of one supplier at one site, with their totals.</summary>
    [Serializable]
    public class AVendor
    {
        private decimal _orderTotal;
        private decimal _salesTax;
        private decimal _orderMax;

        public AVendor(string vendorNumber, string siteID)
        {
            VendorNumber = vendorNumber;
            SiteID = siteID;
            // The header of the PO to make starts from the supplier's and the site's values.
            VENDOR vendor = string.IsNullOrEmpty(vendorNumber) ? null : VENDOR.Get(vendorNumber);
            if (vendor != null)
            {
                Terms = vendor.Terms;
                Shipping = vendor.Shipping;
                DateRequired = vendor.Daterequired;
                EMailAddress = vendor.EMailAddress;
                EdiPhone = vendor.EDIPhone;
                FaxPhone = vendor.FaxPhone;
                Comment = vendor.POComment;
                Address1 = vendor.PurchaseAddress1;
                Address2 = vendor.PurchaseAddress2;
            }
            SiteProfile site = SiteProfile.Get(string.IsNullOrEmpty(siteID) ? "DEFAULT" : siteID);
            if (site != null)
            {
                Bill1 = site.SiteBillTo1;
                Bill2 = site.SiteBillTo2;
                Bill3 = site.SiteBillTo3;
                Bill4 = site.SiteBillTo4;
                ShipTo1 = site.SiteShipTo1;
                ShipTo2 = site.SiteShipTo2;
                ShipTo3 = site.SiteShipTo3;
                ShipTo4 = site.SiteShipTo4;
            }
        }

        internal static string MakeHashKey(string vendorNumber, string siteID)
        {
            return (vendorNumber ?? string.Empty) + "\n" + (siteID ?? string.Empty);
        }

        [DisplayColumn("Supplier", 0)]
        public string VendorNumber { get; private set; }
        [DisplayColumn("Site ID", 1)]
        public string SiteID { get; private set; }

        [Browsable(false)]
        public string HashKey
        {
            get { return MakeHashKey(VendorNumber, SiteID); }
        }

        [DisplayColumn("Order Total", 3)]
        public decimal OrderTotal
        {
            get { return _orderTotal; }
        }

        [DisplayColumn("Sales Tax", 4)]
        public decimal SalesTax
        {
            get { return _salesTax; }
        }

        [DisplayColumn("Order With Tax", 5)]
        public decimal OrderWithTax
        {
            get { return _orderTotal + _salesTax; }
        }

        [DisplayColumn("Order Max", 6)]
        public decimal OrderMax
        {
            get { return _orderMax; }
        }

        /// <summary>The header the supplier's new PO takes (what the buyer sees and types).</summary>
        [DisplayColumn("Terms", -1)]
        public string Terms { get; set; }
        [DisplayColumn("Shipping Instructions", -1)]
        public string Shipping { get; set; }
        [DisplayColumn("Date Required", -1)]
        public string DateRequired { get; set; }
        [DisplayColumn("EMail Address", -1)]
        public string EMailAddress { get; set; }
        [DisplayColumn("Edi Phone", -1)]
        public string EdiPhone { get; set; }
        [DisplayColumn("Fax Phone", -1)]
        public string FaxPhone { get; set; }
        /// <summary>The supplier's PO number; empty ("Auto"), the new PO takes its own number.</summary>
        [DisplayColumn("PO #", 2)]
        public string VendorPO { get; set; }
        [DisplayColumn("Freight", -1)]
        public decimal? Freight { get; set; }
        [DisplayColumn("Comments", -1)]
        public string Comment { get; set; }
        [DisplayColumn("Bill To 1", -1)]
        public string Bill1 { get; set; }
        [DisplayColumn("Bill To 2", -1)]
        public string Bill2 { get; set; }
        [DisplayColumn("Bill To 3", -1)]
        public string Bill3 { get; set; }
        [DisplayColumn("Bill To 4", -1)]
        public string Bill4 { get; set; }
        [DisplayColumn("Ship To 1", -1)]
        public string ShipTo1 { get; set; }
        [DisplayColumn("Ship To 2", -1)]
        public string ShipTo2 { get; set; }
        [DisplayColumn("Ship To 3", -1)]
        public string ShipTo3 { get; set; }
        [DisplayColumn("Ship To 4", -1)]
        public string ShipTo4 { get; set; }
        [DisplayColumn("Address1", -1)]
        public string Address1 { get; set; }
        [DisplayColumn("Address2", -1)]
        public string Address2 { get; set; }
        [DisplayColumn("Address3", -1)]
        public string Address3 { get; set; }
        [DisplayColumn("Address4", -1)]
        public string Address4 { get; set; }

        /// <summary>Why no PO was made for the supplier in the last save, else empty.</summary>
        [Browsable(false)]
        public string ErrorMessage { get; set; }

        internal void SetTotals(decimal total, decimal tax, decimal max)
        {
            _orderTotal = total;
            _salesTax = tax;
            _orderMax = max;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(SiteID) ? VendorNumber : VendorNumber + " / " + SiteID;
        }
    }

    /// <summary>The supplier/site groups of a Purchaser.</summary>
    [Serializable]
    public class AVendorEditableRootList : BindingList<AVendor>
    {
        public AVendor Find(string hashKey)
        {
            return this.FirstOrDefault(x => x.HashKey == hashKey);
        }
    }
}
