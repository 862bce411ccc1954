using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Option of a bin's consignment (STATION.ConsignmentOption).
    /// </summary>
    public enum ConsignmentOptions : byte
    {
        None = 0,
        Consigned = 1,
    }

    /// <summary>
    /// INVENTRY.Serialized values.
    /// </summary>
    public enum ItemIsSerializedOption
    {
        NotSerialized = 0,
        Serialized = 1,
    }

    /// <summary>
    /// ReservationDetail.ReservationDetailStatus values the bin code selects.
    /// </summary>
    public enum ReservationDetailStatus : short
    {
        Open = 0,
        BackOrdered = 1,
        Issued = 2,
    }

    /// <summary>
    /// The members of a bin that come with its key and its item: crib and bin of the key
    /// "crib-bin", the item's descriptions, the related rows, and the rules on the bin's links.
    /// </summary>
    public partial class STATION
    {
        /// <summary>
        /// Column names for Sum and Count.
        /// </summary>
        public static class Meta
        {
            public const string Quantity = "Quantity";
            public const string BinQuantity = "BinQuantity";
            public const string OnOrder = "OnOrder";
            public const string BinCapacity = "BinCapacity";
        }

        #region Crib bin key

        /// <summary>
        /// The crib of a crib bin "crib-bin" (e.g. "01-03" is crib 1).
        /// </summary>
        public static int CribOf(string cribBin)
        {
            if (string.IsNullOrEmpty(cribBin))
                return 0;
            int dash = cribBin.IndexOf('-');
            int crib;
            return int.TryParse(dash < 0 ? cribBin : cribBin.Substring(0, dash), out crib) ? crib : 0;
        }

        /// <summary>
        /// The crib of a crib bin; one that doesn't parse gives 0, or a FormatException when
        /// throwOnError.
        /// </summary>
        public static int CribOf(string cribBin, bool throwOnError)
        {
            int crib = CribOf(cribBin);
            if (crib == 0 && throwOnError)
                throw new FormatException(cribBin);
            return crib;
        }

        /// <summary>
        /// The bin part of a crib bin, after the first dash.
        /// </summary>
        public static string BinOf(string cribBin)
        {
            if (string.IsNullOrEmpty(cribBin))
                return cribBin;
            int dash = cribBin.IndexOf('-');
            return dash < 0 ? cribBin : cribBin.Substring(dash + 1);
        }

        public static string GetCribBin(int crib, string bin)
        {
            // the crib padded to two digits, as a crib's bin prefix (Crib.GetCribBinPrefix) and the CribBin rule have it
            return string.Format("{0:D2}-{1}", crib, bin);
        }

        /// <summary>
        /// Whether the bin of a crib bin is a temporary one (its name starts with "~").
        /// </summary>
        public static bool HasTemporaryBinName(string cribBin)
        {
            string bin = BinOf(cribBin);
            return !string.IsNullOrEmpty(bin) && bin.StartsWith("~", StringComparison.Ordinal);
        }

        /// <summary>
        /// Whether the crib bin is a tracking bin (a temporary bin that follows issued items).
        /// </summary>
        public static bool IsTrackingBin(string cribBin)
        {
            return HasTemporaryBinName(cribBin);
        }

        #endregion

        #region Type tests

        public bool IsBinType(BinTypes type)
        {
            return BinType.GetValueOrDefault((byte)BinTypes.Normal) == (byte)type;
        }

        public bool IsPriceType(PriceTypes type)
        {
            return PriceType.GetValueOrDefault((short)PriceTypes.Fixed) == (short)type;
        }

        #endregion

        #region Item lookup fields

        public string Description1 { get { return _description1; } }
        public string Description2 { get { return _description2; } }
        public short? ItemType { get { return _itemType; } }
        public int? Serialized { get { return _serialized; } }
        public int? DefaultQty { get { return _defaultQty; } }

        /// <summary>
        /// The quantity the last ComputeOrderNeed checked against the order point: the bin and
        /// checked-out quantity, for a primary bin with its secondary bins' added.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public int? QuantityForOrderCheck { get { return _quantityCalcedForOrderCheck; } }

        /// <summary>
        /// The price an issue from this bin costs: the bin's override, else the item's.
        /// </summary>
        public decimal IssuePrice
        {
            get
            {
                if (OverrideIssuePrice.HasValue)
                    return OverrideIssuePrice.Value;
                INVENTRY item = InventoryItem;
                return item != null ? item.IssuePrice : 0m;
            }
        }

        #endregion

        #region Related objects

        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty =
            (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("INVENTRYObject", "Item"));

        private static DependencyPropertyInfo<StationHistory, string> StationHistoryObjectProperty =
            (DependencyPropertyInfo<StationHistory, string>)RegisterProperty<StationHistory>(new DependencyPropertyInfo<StationHistory, string>("StationHistoryObject", "CribBin"));

        private static PropertyInfo<PagedEditableRootListBase<TRANS>> PagedTransactionListProperty =
            RegisterProperty<PagedEditableRootListBase<TRANS>>(new PropertyInfo<PagedEditableRootListBase<TRANS>>("PagedTransactionList"));

        private static PropertyInfo<WORMapperBusinessListBase<PendingPrice>> PendingPriceListProperty =
            RegisterProperty<WORMapperBusinessListBase<PendingPrice>>(new PropertyInfo<WORMapperBusinessListBase<PendingPrice>>("PendingPriceList"));

        private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty =
            RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));

        private static PropertyInfo<WORMapperBusinessListBase<PendingOrder>> PendingOrderListProperty =
            RegisterProperty<WORMapperBusinessListBase<PendingOrder>>(new PropertyInfo<WORMapperBusinessListBase<PendingOrder>>("PendingOrderList"));

        private static PropertyInfo<IBinQuantityChange> BinQuantityChangerProperty =
            RegisterProperty<IBinQuantityChange>(new PropertyInfo<IBinQuantityChange>("BinQuantityChanger"));

        /// <summary>
        /// The bin's transactions (TRANS rows with this CribBin), loaded as EMPLOYEE's are: STATION's
        /// rules hold no TRANS relation.
        /// </summary>
        public WORMapperBusinessListBase<TRANS> TransactionList
        {
            get
            {
                if (!FieldManager.FieldExists(TransactionListProperty))
                    LoadProperty(TransactionListProperty, TRANS.GetList("CribBin = {0}", "Transdate", CribBin));
                return GetProperty(TransactionListProperty);
            }
        }

        private static PropertyInfo<WORMapperBusinessListBase<PODETAIL>> PODetailListProperty =
            RegisterProperty<WORMapperBusinessListBase<PODETAIL>>(new PropertyInfo<WORMapperBusinessListBase<PODETAIL>>("PODetailList"));

        /// <summary>
        /// The bin's purchase order lines (the bin page's PO History tab), newest first.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public WORMapperBusinessListBase<PODETAIL> PODetailList
        {
            get
            {
                if (!FieldManager.FieldExists(PODetailListProperty))
                    LoadProperty(PODetailListProperty, PODETAIL.GetList("CribBin = {0}", "DateOrdered DESC", CribBin));
                return GetProperty(PODetailListProperty);
            }
        }

        public WORMapperBusinessListBase<PendingOrder> PendingOrderList
        {
            get { return GetRelatedChildList<PendingOrder>(PendingOrderListProperty, "CribBin"); }
        }

        /// <summary>
        /// The crib of the bin.
        /// </summary>
        public Crib CribObject
        {
            get { return Crib > 0 ? ValviVik.CribMaster.Data.Crib.Get((short)Crib) : null; }
        }

        /// <summary>
        /// The primary bin a secondary bin belongs to.
        /// </summary>
        public STATION PrimaryBin
        {
            get { return string.IsNullOrEmpty(PrimaryCribBin) ? null : Get(PrimaryCribBin); }
        }

        /// <summary>
        /// The bins this bin may name as its primary bin: the primary bins of its item in the
        /// primary crib of its crib.
        /// </summary>
        public SQLFilterBuilder GetPrimaryCribBinFilter()
        {
            return GetPrimaryCribBinFilter(Crib, Item);
        }

        /// <summary>The item's number after rework, as copied from the item.</summary>
        public string ReworkedItemNumber
        {
            get { return _reworkedItemNumber; }
        }

        /// <summary>The name of the item's type, as copied from the item.</summary>
        public string ItemTypeDescription
        {
            get
            {
                if (_itemType != null)
                    return ValviVik.CribMaster.Data.NameValueLists.ItemTypeList.GetList()[(short)_itemType].ToString();
                return String.Empty;
            }
        }

        /// <summary>
        /// The supplier entries the bin may take as its override: those of its item, keeping the
        /// current override and the item's default supplier.
        /// </summary>
        public WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> GetOverrideVendorList()
        {
            INVENTRY item = InventoryItem;
            SQLFilterBuilder filter = AltVendor.GetAltVendorListFilter(Item, false, OvrAltVendorNo.GetValueOrDefault(),
                item == null ? 0 : item.AltVendorNo.GetValueOrDefault());
            return WORMapperBusinessBase<VAltVendorWithBlanketPO>.GetReadOnlyList(filter.GetFilterString(), "BLANKETNUMBER, RECNUMBER", filter.Parameters);
        }

        public static SQLFilterBuilder GetPrimaryCribBinFilter(int crib, string item)
        {
            Crib cribObject = crib > 0 ? ValviVik.CribMaster.Data.Crib.Get((short)crib) : null;
            int primaryCrib = cribObject != null ? cribObject.GetPrimaryCrib() : crib;
            return new SQLFilterBuilder("CRIB={0} AND ITEM={1} AND BINTYPE={2}", primaryCrib, item, (int)BinTypes.Primary);
        }

        /// <summary>
        /// The bin's supplier: its override, else the item's primary supplier.
        /// </summary>
        public AltVendor PrimaryVendor
        {
            get
            {
                if (_primaryVendor == null)
                {
                    if (OvrAltVendorNo.GetValueOrDefault() != 0)
                        _primaryVendor = AltVendor.Get(OvrAltVendorNo.Value);
                    else if (InventoryItem != null)
                        _primaryVendor = InventoryItem.PrimaryVendor;
                }
                return _primaryVendor;
            }
        }

        /// <summary>
        /// The bin's supplier override (null when the bin uses the item's primary supplier).
        /// </summary>
        public AltVendor PrimaryVendorOverride
        {
            get { return OvrAltVendorNo.GetValueOrDefault() != 0 ? AltVendor.Get(OvrAltVendorNo.Value) : null; }
        }

        /// <summary>The name of the bin's override supplier, shown on the bin's Order Information tab.</summary>
        public string PrimaryVendorOverrideName => PrimaryVendorOverride?.VendorName ?? string.Empty;

        /// <summary>The number of the bin's primary supplier (its override, else the item's), shown on the bin's Order Information tab.</summary>
        public string PrimaryVendorNumber => PrimaryVendor?.VendorNumber ?? string.Empty;

        /// <summary>The case size of the bin's primary supplier, shown on the bin's Order Information tab.</summary>
        public int? PrimaryVendorCaseSize => PrimaryVendor?.CaseSize;

        public CycleCountStatisticsObj GetCycleCountStatisticsObject(bool bComputeDates)
        {
            return CycleCountStatisticsObj.CacheCribBin.ReadCache(this, bComputeDates);
        }

        /// <summary>
        /// Recomputes the consigned quantity and value of the bin from its quantity and price.
        /// </summary>
        public void CalcRecoveryManagedValues()
        {
            if (Consignment.GetValueOrDefault() != 0)
            {
                ConsignedQuantity = BinQuantity;
                ConsignedPrice = IssuePrice;
            }
        }

        /// <summary>
        /// The quantity the bin's pending orders still need.
        /// </summary>
        private int ComputeOnOrder()
        {
            int onOrder = 0;
            foreach (PendingOrder order in PendingOrderList)
                onOrder += order.NeedQuantity.GetValueOrDefault();
            return onOrder;
        }

        private void SetDefaultVendor()
        {
            _primaryVendor = null;
        }

        private void MarkResetPlantQuantity()
        {
            _ForceRecalc |= DelayedUpdateFlags.ResetPlantQuantity;
        }

        /// <summary>
        /// Sets the plant quantity (Quantity) again from what the bin holds plus what is checked
        /// out of it.
        /// </summary>
        public void ResetPlantQuantity()
        {
            Quantity = BinQuantity.GetValueOrDefault(0) + CHECKOUT.Sum<int>("Quantity", "CribBin = {0}", CribBin);
        }

        /// <summary>
        /// The lead times found from the receipts (items is how many receipts gave them), plus the
        /// supplier's build time.
        /// </summary>
        public void UpdateLeadTimes(int items, int days, int maxDays, int buildTime)
        {
            AvgLeadTime = days + buildTime;
            MaxLeadTime = Math.Max(days, maxDays) + buildTime;
        }

        private void OnCribSpaceIdChanged()
        {
            _ForceRecalc |= DelayedUpdateFlags.ComputeOrderNeed;
        }

        #endregion

        #region Rules on the bin's links

        private static bool Fail(RuleArgs e, RuleSeverity severity, string description)
        {
            e.Severity = severity;
            e.Description = description;
            return false;
        }

        /// <summary>
        /// An item may be put in a bin whose supplier override offers it.
        /// </summary>
        protected static bool AllowedItemForPreferredSupplier(STATION target, RuleArgs e)
        {
            AltVendor vendor = target.PrimaryVendorOverride;
            if (vendor != null && !string.IsNullOrEmpty(target.Item) && !string.Equals(vendor.ItemNumber, target.Item, StringComparison.OrdinalIgnoreCase))
                return Fail(e, RuleSeverity.Error, string.Format("Supplier item {0} does not supply item {1}", target.OvrAltVendorNo, target.Item));
            return true;
        }

        /// <summary>
        /// Only a secondary bin names a primary bin.
        /// </summary>
        protected static bool PrimaryCribBinNotAllowed(STATION target, RuleArgs e)
        {
            if (!target.IsBinType(BinTypes.Secondary) && !string.IsNullOrEmpty(target.PrimaryCribBin))
                return Fail(e, RuleSeverity.Error, "A primary bin can only be given for a secondary bin");
            return true;
        }

        protected static bool PrimaryCribBinRequired(STATION target, RuleArgs e)
        {
            if (target.IsBinType(BinTypes.Secondary) && string.IsNullOrEmpty(target.PrimaryCribBin))
                return Fail(e, RuleSeverity.Error, "A secondary bin needs a primary bin");
            return true;
        }

        protected static bool PrimaryCribBinMustMatchItem(STATION target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(target.PrimaryCribBin))
                return true;
            STATION primary = target.PrimaryBin;
            if (primary == null)
                return Fail(e, RuleSeverity.Error, string.Format("Primary bin '{0}' does not exist", target.PrimaryCribBin));
            if (!primary.IsBinType(BinTypes.Primary) || !string.Equals(primary.Item, target.Item, StringComparison.OrdinalIgnoreCase))
                return Fail(e, RuleSeverity.Error, string.Format(Properties.Resource.IDS_MSG_BINDOESNOTCONTAINITEM, target.PrimaryCribBin, target.Item));
            return true;
        }

        /// <summary>
        /// A secondary bin takes the consignment of its primary bin.
        /// </summary>
        protected static bool UpdateConsignment(STATION target, RuleArgs e)
        {
            STATION primary = target.IsBinType(BinTypes.Secondary) ? target.PrimaryBin : null;
            if (primary != null && target.Consignment != primary.Consignment)
                target.Consignment = primary.Consignment;
            return true;
        }

        protected static bool WarnForceOrderNotCaseSize(STATION target, RuleArgs e)
        {
            AltVendor vendor = target.PrimaryVendor;
            int caseSize = vendor != null ? vendor.CaseSize.GetValueOrDefault() : 0;
            if (caseSize > 1 && target.ForceOrder.GetValueOrDefault() % caseSize != 0)
                return Fail(e, RuleSeverity.Warning, string.Format("Force order quantity is not a multiple of the case size {0}", caseSize));
            return true;
        }

        /// <summary>
        /// The consignment of a bin that holds stock cannot change.
        /// </summary>
        protected static bool ConsignmentChangeRestriction(STATION target, RuleArgs e)
        {
            if (!target.IsNew && target.IsDirtyField("_consignment") && target.BinQuantity.GetValueOrDefault() != 0)
                return Fail(e, RuleSeverity.Error, string.Format("Consignment cannot change while bin {0} holds {1}", target.CribBin, target.BinQuantity));
            return true;
        }

        protected static bool WarnConsignmentChangeSecondaryBin(STATION target, RuleArgs e)
        {
            if (target.IsBinType(BinTypes.Secondary) && target.IsDirtyField("_consignment"))
                return Fail(e, RuleSeverity.Warning, "The consignment of a secondary bin follows its primary bin");
            return true;
        }

        protected static bool WarnConsignmentChange(STATION target, RuleArgs e)
        {
            if (!target.IsNew && target.IsDirtyField("_consignment"))
                return Fail(e, RuleSeverity.Information, "Consignment changed");
            return true;
        }

        protected static bool ConsignmentOptionChangeRestriction(STATION target, RuleArgs e)
        {
            if (target.ConsignmentOption.GetValueOrDefault() != (byte)ConsignmentOptions.None && target.Consignment.GetValueOrDefault() == 0)
                return Fail(e, RuleSeverity.Error, "A consignment option needs a consigned bin");
            return true;
        }

        protected static bool ConsignmentOptionChangeNotification(STATION target, RuleArgs e)
        {
            if (!target.IsNew && target.IsDirtyField("_consignmentOption"))
                return Fail(e, RuleSeverity.Information, "Consignment option changed");
            return true;
        }

        /// <summary>
        /// The supplier override must be a supplier item of the bin's item.
        /// </summary>
        protected static bool CheckOvrAltVendor(STATION target, RuleArgs e)
        {
            if (target.OvrAltVendorNo.GetValueOrDefault() == 0)
                return true;
            AltVendor vendor = target.PrimaryVendorOverride;
            if (vendor == null || !string.Equals(vendor.ItemNumber, target.Item, StringComparison.OrdinalIgnoreCase))
                return Fail(e, RuleSeverity.Error, string.Format("Supplier item {0} is not a supplier of item {1}", target.OvrAltVendorNo, target.Item));
            return true;
        }

        /// <summary>
        /// The supplier of the override must exist.
        /// </summary>
        protected static bool AllowedOvrVendorSiteID(STATION target, RuleArgs e)
        {
            AltVendor vendor = target.PrimaryVendorOverride;
            if (vendor != null && !string.IsNullOrEmpty(vendor.VendorNumber) && VENDOR.Get(vendor.VendorNumber) == null)
                return Fail(e, RuleSeverity.Error, string.Format(Properties.Resource.IDS_0_RECORDWITHKEYVALUE_1_DOESNOTEXISTSELECTANEXISTINGVALUE, "Supplier", vendor.VendorNumber));
            return true;
        }

        protected static bool StockFromCribBinNotAllowed(STATION target, RuleArgs e)
        {
            if (!string.IsNullOrEmpty(target.StockFromCribBin) && string.IsNullOrEmpty(target.Item))
                return Fail(e, RuleSeverity.Error, "A bin without an item cannot be stocked from another bin");
            return true;
        }

        protected static bool StockFromCribBinMustMatchItem(STATION target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(target.StockFromCribBin))
                return true;
            STATION from = Get(target.StockFromCribBin);
            if (from == null || !string.Equals(from.Item, target.Item, StringComparison.OrdinalIgnoreCase))
                return Fail(e, RuleSeverity.Error, string.Format(Properties.Resource.IDS_MSG_BINDOESNOTCONTAINITEM, target.StockFromCribBin, target.Item));
            return true;
        }

        protected static bool StockFromCribBinShouldDifferFromCribBin(STATION target, RuleArgs e)
        {
            if (string.Equals(target.StockFromCribBin, target.CribBin, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(target.CribBin))
                return Fail(e, RuleSeverity.Error, "A bin cannot be stocked from itself");
            return true;
        }

        /// <summary>
        /// A new bin takes the crib's default count type.
        /// </summary>
        protected static bool SetDefaultCountType(STATION target, RuleArgs e)
        {
            if (target.IsNew && !target.CountType.HasValue)
                target.CountType = GlobalSettingsCache.Get("CycleCounting", "DefaultCountType", 0);
            return true;
        }

        protected static bool MaxCheckoutTimeLimit(STATION target, RuleArgs e)
        {
            int maximum = GlobalSettingsCache.Get("Options", "OverdueLimitMax", 0);
            if (maximum > 0 && target.StationCheckOutTimeLimit.GetValueOrDefault() > maximum)
                return Fail(e, RuleSeverity.Error, string.Format(Properties.Resource.IDS_0_MUSTBELESSTHANOREQUALTO_1, "Check-out time limit", maximum));
            return true;
        }

        #endregion
    }
}
