using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// One pending order as the purchasing screens work it: the stored PendingOrder row plus the
    /// quantity to order now. Rows held in a Purchaser's EachOrderList.
    /// </summary>
    [Serializable]
    public class EachOrderData : PendingOrder
    {
        /// <summary>Inspection state of an order built from a failed receipt.</summary>
        public enum InspectionState
        {
            NotSet,
            Pending,
            Passed,
            Failed
        }

        private readonly Guid _uniqueId = Guid.NewGuid();
        private int? _orderQuantity;
        private int? _originalQuantity;
        private bool _isNewManualOrder;
        private SelectionFlags _state;
        private InspectionState _currentStatus;

        protected EachOrderData()
        {
        }

        #region Factory Methods

        public static new EachOrderData Create()
        {
            return DataPortal.Create<EachOrderData>();
        }

        /// <summary>
        /// The order for the pending row the view row names. existing: the row stays the stored
        /// one (saved and purchased under its own key); otherwise a new row with its values.
        /// </summary>
        public static EachOrderData Create(VPendingWithAltVendor pending, bool existing)
        {
            PendingOrder row = PendingOrder.Get(pending.Id);
            EachOrderData result = Create();
            if (row != null)
                result.LoadFrom(row, existing);
            return result;
        }

        internal static EachOrderData Create(PendingOrder row)
        {
            EachOrderData result = Create();
            result.LoadFrom(row, true);
            return result;
        }

        /// <summary>Takes the stored values of the row without raising the item sync.</summary>
        private void LoadFrom(PendingOrder row, bool existing)
        {
            foreach (FieldInfo f in typeof(PendingOrder).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.FieldType == typeof(string) || f.FieldType.IsValueType)
                    f.SetValue(this, f.GetValue(row));
            }
            if (!existing)
                Id = 0;
            _originalQuantity = Quantity ?? NeedQuantity;
            // the rules broken when it was created empty are checked again on the values taken
            ((IRecheckRules)this).RecheckRules();
            if (existing)
                MarkOld();
            else
                MarkDirty();
        }

        #endregion

        #region Properties

        /// <summary>The stored key, null while the order is not saved.</summary>
        [Browsable(false)]
        public int? ID
        {
            get { return IsNew ? (int?)null : Id; }
        }

        /// <summary>The quantity to put on the PO now; null leaves the order out.</summary>
        [DisplayColumn("Order Qty", 0)]
        public int? OrderQuantity
        {
            get { return _orderQuantity; }
            set
            {
                if (_orderQuantity != value)
                {
                    _orderQuantity = value;
                    OnPropertyChanged("OrderQuantity");
                }
            }
        }

        /// <summary>The quantity the order was asked for when it was loaded.</summary>
        public int? OriginalQuantity
        {
            get { return _originalQuantity ?? Quantity ?? NeedQuantity; }
        }

        /// <summary>The unit cost of this order.</summary>
        public decimal? ThisCost
        {
            get { return Cost; }
            set { Cost = value; }
        }

        /// <summary>The order's item description (Description1).</summary>
        public string ItemDescription
        {
            get { return Description1; }
            set { Description1 = value; }
        }

        public string Comment
        {
            get { return Comments; }
            set { Comments = value; }
        }

        public string UPCCode
        {
            get { return PendingOrderUPCCode; }
            set { PendingOrderUPCCode = value; }
        }

        /// <summary>When the order was made (PendingOrderDate).</summary>
        public DateTime? Ordered
        {
            get { return PendingOrderDate; }
            set { PendingOrderDate = value; }
        }

        public DateTime? Promised
        {
            get { return DatePromised; }
            set { DatePromised = value; }
        }

        public DateTime? Required
        {
            get { return DateRequired; }
            set { DateRequired = value; }
        }

        /// <summary>The name of the order's supplier.</summary>
        public string VendorName
        {
            get { return SupplierName; }
        }

        /// <summary>The supplier's price schedule (price breaks) for the item.</summary>
        public AltVendor PS
        {
            get { return AltVendor; }
        }

        [Browsable(false)]
        public INVENTRY InventoryItem
        {
            get { return ItemObject; }
        }

        [Browsable(false)]
        public bool IsNewOrder
        {
            get { return IsNew; }
        }

        [Browsable(false)]
        public bool IsNewManualOrder
        {
            get { return _isNewManualOrder; }
            set { _isNewManualOrder = value; }
        }

        [Browsable(false)]
        public SelectionFlags State
        {
            get { return _state; }
            set { _state = value; }
        }

        [Browsable(false)]
        public InspectionState CurrentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }

        #endregion

        #region Methods

        public object GetUniqueId()
        {
            return _uniqueId;
        }

        /// <summary>The key of the supplier/site group the order falls in.</summary>
        public string GetVendorHashKey()
        {
            return AVendor.MakeHashKey(VendorNumber, GetSiteID());
        }

        public SQLFilterBuilder GetWOFilter()
        {
            return GetWOFilterForReview();
        }

        public SQLFilterBuilder GetStationFilter(PurchaseActionType action)
        {
            return GetStationFilter(action, ItemNumber, InventoryItem);
        }

        /// <summary>
        /// The bins an order of the item may go to: the item's own bins, no staging bins, in
        /// cribs the user may purchase for.
        /// </summary>
        public static SQLFilterBuilder GetStationFilter(PurchaseActionType action, string itemNumber, INVENTRY item)
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            bool useParenthesis = false;
            if (!String.IsNullOrEmpty(itemNumber))
            {
                filter.AppendFormat("(BinType IS NULL OR BinType NOT IN (1, 3)) AND (ITEM={0}", itemNumber);
                useParenthesis = true;
            }
            SecurityManager.Global.AppendCribAccessFilterEx(filter, "CRIB", "Purchasing:Review Requirements (Add Items)");
            if (useParenthesis)
                filter.Append(')');
            return filter;
        }

        /// <summary>Prices the order from the supplier's breaks for the quantity ordered.</summary>
        public void SetPrice()
        {
            if (CostFlag.GetValueOrDefault() == 1 || PS == null)
                return;
            Cost = PS.GetCost(OrderQuantity ?? QuantityForCost.GetValueOrDefault());
        }

        /// <summary>Moves the order to another supplier line of the item.</summary>
        public void SetSupplier(VAltVendorWithBlanketPO supplier)
        {
            SetVendorFields(AltVendor.Get(supplier.RecNumber));
            SetPrice();
        }

        /// <summary>Runs the price-expiration rule again (time passes while a screen is open).</summary>
        public void RecheckPriceExpiration()
        {
            ValidationRules.CheckRules("AltVendorNo");
        }

        #endregion

        #region Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<EachOrderData>(CheckPriceExpiration, "AltVendorNo");
        }

        /// <summary>A supplier price past its expiration date is a warning on the order.</summary>
        private static bool CheckPriceExpiration(EachOrderData target, RuleArgs e)
        {
            AltVendor vendor = target.AltVendor;
            if (vendor != null && vendor.PriceExpiration != null && vendor.PriceExpiration.Value <= DateTimeHelper.CurrentTime)
            {
                e.Severity = RuleSeverity.Warning;
                e.Description = string.Format("The price of item {0} from supplier {1} expired on {2:d}.", target.ItemNumber, target.VendorNumber, vendor.PriceExpiration.Value);
                return false;
            }
            return true;
        }

        #endregion
    }

    /// <summary>The orders of a Purchaser.</summary>
    [Serializable]
    public class EachOrderDataList : BusinessListBase<EachOrderDataList, EachOrderData>, Csla.WORMapper.IChild
    {
        internal EachOrderDataList()
        {
            MarkAsChild();
        }

        /// <summary>Saves one order row on its own.</summary>
        public void SaveItem(EachOrderData item)
        {
            int index = IndexOf(item);
            EachOrderData saved = (EachOrderData)item.Save();
            if (index >= 0 && !ReferenceEquals(saved, item))
            {
                bool raise = RaiseListChangedEvents;
                RaiseListChangedEvents = false;
                this[index] = saved;
                RaiseListChangedEvents = raise;
            }
        }

        public object GetParent()
        {
            return Parent;
        }

        bool Csla.WORMapper.IChild.IsChild
        {
            get { return IsChild; }
        }

        public object GetRootObject()
        {
            object root = this;
            while (root is Csla.WORMapper.IChild && ((Csla.WORMapper.IChild)root).GetParent() != null)
                root = ((Csla.WORMapper.IChild)root).GetParent();
            return root;
        }
    }
}
