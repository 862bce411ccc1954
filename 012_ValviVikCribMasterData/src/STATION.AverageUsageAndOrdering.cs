/*
 * Holds the reorder arithmetic and lookups of a stock bin record (STATION) held in a crib. The
 * average monthly usage is built from station history and cached in _computedAverageMonthlyUsage,
 * and MonthlyUsage is overwritten as a side effect. Price break candidates are weighed against the
 * current OrderQuantity, and CheckInventory picks a vendor and clears or rounds up its price
 * breaks. Static helpers find bins for an item, first by crib and then by crib area. Wrapper
 * properties map cycle count flags to stored fields, and bin quantity edits are routed through a
 * change object built by a factory that is set once for all instances.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using CSLA = Csla.WORMapper;
using ORM = Wilson.ORMapper;
using UTIL = ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	public partial class STATION: 
		PersistBase<STATION>, System.ICloneable, ISupportCustomFields, 
		UTIL.ICribContext, UTIL.IPrimaryDescription, ORM.IObjectSetKey, 
		UTIL.IAcceptRfidAssignment, CSLA.Validation.ICheckDeleteConstraint, 
		UTIL.IActiveRecord, UTIL.ISiteIDContext, UTIL.ILinkedFiles,
		CSLA.ISimpleTransaction, Csla.Core.ITrackStatus, ORM.IObjectHelper, IComparable<STATION>
    {                
        /// <summary>
        /// Resets the on order quantity to reflect the pending orders list
        /// </summary>
        public void ResetOnOrder()
        {
            // A zero result is stored as null, so a station with nothing pending reads as having
            // no on-order value rather than 0.
            OnOrder = ComputeOnOrder();
            if (OnOrder == 0)
            {
                OnOrder = null;
            }
        }

        private void RemovePendingOrders(Func<PendingOrder, bool> decide)
        {
            // The loop runs from the last index down so that RemoveAt never shifts an entry that
            // has not been visited yet; a forward loop would skip the entry after each removal.
            for (int j = PendingOrderList.Count - 1; j >= 0; j--)
            {
                PendingOrder order = PendingOrderList[j];
                if (decide(order))
                {
                    PendingOrderList.RemoveAt(j);
                }
            }
        }

        public double ComputeAverageMonthlyUsage()
        {
            // The result is computed only while the cache is empty, and the month count goes to a
            // local that is thrown away. Once the cache is set, even to 0, later calls return it
            // without reading history again.
            if (!_computedAverageMonthlyUsage.HasValue)
            {
                var count = -1;
                ComputeAverageMonthlyUsage(ref count);
            }

            return (_computedAverageMonthlyUsage ?? 0);
        }
        
        /// <summary>
        /// Computes the average monthly usage from the station history.
        /// Note that as a side-effect this function will change the MonthlyUsage property.
        /// </summary>
        /// <returns>The average monthly use.</returns>
        public double ComputeAverageMonthlyUsage(ref int countOfUsageMonthsAvailable)
        {
            Int32? result = 0;
            Int32? item = 0;

            using (new CSLA.RuleSuspender()) 
            {
                // start brand new.
                int monthCount = 0;
                // MonthlyUsage doubles as the running sum in the loop below, so it must start at
                // 0.
                MonthlyUsage = 0;
                #region calculate monthly usage from history
                // loop "usageMonths" times; we give the user a chance to modify # of months history used.
                int usageMonths = UTIL.GlobalSettingsCache.Get("Purchasing", "UsageMonths", 12);
                // Only an upper clamp is applied. A setting of zero or less makes both month loops
                // do nothing, which leaves monthCount at 0.
                if (usageMonths > UTIL.GlobalSettingsCache.MaxUsageMonths)
                    usageMonths = UTIL.GlobalSettingsCache.MaxUsageMonths;

                // let's count up the quantities at this station for the usage months.
                Int32?[] data = null;
                CSLA.SQLFilterBuilder filter = GetStationHistoryFilter(true);
                var histories = StationHistory.GetList(filter.GetFilterString(), string.Empty, filter.Parameters);
                if (histories.Count > 0)
                {
                    // A non-primary bin takes the Prev array of the first history record as it is,
                    // while a primary bin sums Prev month by month over every history record.
                    if (!IsBinType(BinTypes.Primary))
                    {
                        // in a satellite crib, the most recent month is ok.
                        data = histories[0].Prev;  // kind of crude, 12 months without any usage is possible.
                    }
                    else
                    {
                        // Index 0 is never used, because months run from 1 to usageMonths, so this
                        // array requires usageMonths to be at most 24.
                        data = new Int32?[25];
                        foreach (StationHistory yuck in histories)
                        {
                            // get sum of the usage months separately.
                            for (int j = 1; j <= usageMonths; j++)
                            {
                                // A month adds to the total only where that history has a value. A
                                // month that is null in every history stays null and is not
                                // counted, but a 0 in any one history makes it count.
                                if (yuck.Prev[j].HasValue)
                                    data[j] = data[j].GetValueOrDefault() + yuck.Prev[j];

                            }
                        }
                    }

                    // now, total # of months used.
                    for (int j = 1; j <= usageMonths; j++)
                    {
                        // Example with usageMonths 3 and data[1]=10, data[2]=null, data[3]=5:
                        // MonthlyUsage sums to 15 and monthCount becomes 2.
                        if (data[j].HasValue)
                        {
                            MonthlyUsage = (MonthlyUsage + data[j].Value);
                            monthCount++;
                        }
                    }
                }
                // The count of months that had data is passed back to the caller whether or not
                // any were found.
                countOfUsageMonthsAvailable = monthCount;
                if (monthCount >= 1)
                {
                    item = MonthlyUsage;
                    // MonthlyUsage keeps an integer average while the cache keeps the exact one.
                    // For a total of 15 over 2 months, MonthlyUsage becomes 7 and the method
                    // returns 7.5.
                    result = MonthlyUsage / monthCount;
                    MonthlyUsage = result;
                    _computedAverageMonthlyUsage = (double)item / monthCount;
                }
                else
                { 
                    MonthlyUsage = 0;
                    _computedAverageMonthlyUsage = 0;
                }
                #endregion
            }
            return (_computedAverageMonthlyUsage ?? 0);
        }
        
        
        public void CheckPriceBreak(Int32? prBreak, decimal? cost, double costOfOrdering, double costOfCarrying, ref decimal thisCost, int shortFall, double moUsage, int maxOrderQuantity, int minOrderQuantity)
        {
            // A break with no quantity, a zero quantity, no cost or a zero cost is ignored, and
            // OrderQuantity and thisCost are left unchanged.
            if (!prBreak.HasValue || prBreak.Value == 0 || !cost.HasValue || cost.Value == 0.0M)
                return;

            if(prBreak.Value > maxOrderQuantity)
                return;

            int quan;

            // Example: costOfOrdering 10, moUsage 5, costOfCarrying 0.2 and cost 4 give 1200/0.8 +
            // 0.5 = 1500.5. Its square root, about 38.7, truncates to 38, and shortFall is then
            // added.
            double saq = (24.0 * costOfOrdering * moUsage) / (costOfCarrying * (double)cost.Value) + 0.5;

            // When saq is small, the quantity falls back to the shortfall, and never less than 1.
            if (saq < 1)
                quan = Math.Max(1, shortFall);
            else
                quan = (int)Math.Sqrt(saq) + shortFall;

            // The minimum order quantity is applied first and the break quantity second, so the
            // break can push the quantity above the minimum.
            if (quan < minOrderQuantity)
                quan = minOrderQuantity;

            if (quan < prBreak.Value)
                quan = prBreak.Value;

            // The first candidate, or any candidate that needs a smaller quantity, is taken
            // outright along with its unit cost.
            if (!OrderQuantity.HasValue || quan < OrderQuantity.Value)
            {
                thisCost = cost.Value;
                OrderQuantity = quan;
                return;
            }

            if (OrderQuantity.HasValue)
            {
                // a and b are the carrying cost terms of the current quantity at the current cost
                // and of this candidate at its cost. total is the saving from the candidate's
                // lower unit price over quan units. The candidate replaces the current choice only
                // when that saving exceeds the extra carrying cost b - a.
                double a = OrderQuantity.Value / (moUsage * 2.0) * costOfCarrying * OrderQuantity.Value * (double)thisCost;
                double b = quan / (moUsage * 2.0) * costOfCarrying * quan * (double)cost.Value;
                double total = quan * (double)System.Convert.ToDouble(thisCost - cost.Value);
                if (total > (b - a))
                {
                    thisCost = cost.Value;
                    OrderQuantity = quan;
                }
            }
        }        
        
        public static void UpdateNewStockOf(string item, int crib)
        {
            // This finds inventory items whose ReworkedItemNumber equals the given item. For each
            // one with IncludeReworked equal to 1, every bin of that item in the crib is marked as
            // needing costing.
            IList<INVENTRY> items = INVENTRY.GetList("ReworkedItemNumber={0}", "", item);
            foreach (INVENTRY inventryItem in items)
            {
                if (inventryItem.IncludeReworked.HasValue && inventryItem.IncludeReworked.Value == 1)
                {
                    IList<STATION> col = STATION.GetList("Item = {0} AND Crib = {1}", "", inventryItem.ItemNumber, crib);
                    foreach (STATION binStation in col)
                    {
                        if (inventryItem.IncludeReworked.HasValue && inventryItem.IncludeReworked.Value != 0)
                        {
                            UTIL.MarkProcessingNeededFunctions.MarkProcessingNeeded(UTIL.ProcessingCodes.Costing, 0, 0, 0, binStation.CribBin, DateTime.Now, null, null);
                        }
                    } 
                }
            }
        }

        public bool CheckInventory(ref AltVendor altVendor, ref decimal cost, ref int caseSize, bool isSatellite)
        {
            // The return value is true only when no vendor was passed in and a fallback vendor was
            // found. A passed vendor, or no vendor at all, returns false.
            bool overrided = false;
            AltVendor prefPrimaryVendor = altVendor;

            // if we were passed a vendor that does not exist, we should still check for a vendor override
            // or primary vendor just as if we had been passed a null vendor
            if (prefPrimaryVendor == null)
            {
                overrided = true;
                // The station's vendor override is used only when OvrAltVendorNo is set and the
                // crib has a nonzero vendor option. Otherwise the item's primary vendor is used.
                if (OvrAltVendorNo.HasValue && CribObject != null && (CribObject.CribVendorOption ?? 0) != 0)
                {
                    if (PrimaryVendorOverride != null)
                        prefPrimaryVendor = PrimaryVendorOverride.Clone();
                }
                else
                    if (InventoryItem.PrimaryVendor != null)
                        prefPrimaryVendor = InventoryItem.PrimaryVendor.Clone();
            }

            if (prefPrimaryVendor == null)
                return false;
            if (prefPrimaryVendor.Cost != null)
                cost = prefPrimaryVendor.Cost.Value;
            else
                cost = 0.0M;

            // Satellite bins always order in units of 1 and ignore the vendor's case size.
            if (prefPrimaryVendor.CaseSize == null || isSatellite == true)
                caseSize = 1;
            else
                caseSize = prefPrimaryVendor.CaseSize.Value;

            // The breaks form a chain. A break is kept only if the one before it was kept, its
            // quantity is not below the previous quantity, and its cost is positive and not above
            // the previous cost. Example: Break1 50 and Break2 40 zero Break2, and that in turn
            // zeroes Breaks 3 to 6.
            if (prefPrimaryVendor.BreakQuantity1 == null || (prefPrimaryVendor.Cost1 == null || prefPrimaryVendor.Cost1 <= 0 || prefPrimaryVendor.Cost1 > prefPrimaryVendor.Cost))
                prefPrimaryVendor.BreakQuantity1 = 0;
            if (prefPrimaryVendor.BreakQuantity2 == null || (prefPrimaryVendor.BreakQuantity1 == 0 || prefPrimaryVendor.BreakQuantity2 < prefPrimaryVendor.BreakQuantity1 || prefPrimaryVendor.Cost2 == null || prefPrimaryVendor.Cost2 <= 0 || prefPrimaryVendor.Cost2 > prefPrimaryVendor.Cost1))
                prefPrimaryVendor.BreakQuantity2 = 0;
            if (prefPrimaryVendor.BreakQuantity3 == null || (prefPrimaryVendor.BreakQuantity2 == 0 || prefPrimaryVendor.BreakQuantity3 < prefPrimaryVendor.BreakQuantity2 || prefPrimaryVendor.Cost3 == null || prefPrimaryVendor.Cost3 <= 0 || prefPrimaryVendor.Cost3 > prefPrimaryVendor.Cost2))
                prefPrimaryVendor.BreakQuantity3 = 0;
            if (prefPrimaryVendor.BreakQuantity4 == null || (prefPrimaryVendor.BreakQuantity3 == 0 || prefPrimaryVendor.BreakQuantity4 < prefPrimaryVendor.BreakQuantity3 || prefPrimaryVendor.Cost4 == null || prefPrimaryVendor.Cost4 <= 0 || prefPrimaryVendor.Cost4 > prefPrimaryVendor.Cost3))
                prefPrimaryVendor.BreakQuantity4 = 0;
            if (prefPrimaryVendor.BreakQuantity5 == null || (prefPrimaryVendor.BreakQuantity4 == 0 || prefPrimaryVendor.BreakQuantity5 < prefPrimaryVendor.BreakQuantity4 || prefPrimaryVendor.Cost5 == null || prefPrimaryVendor.Cost5 <= 0 || prefPrimaryVendor.Cost5 > prefPrimaryVendor.Cost4))
                prefPrimaryVendor.BreakQuantity5 = 0;
            if (prefPrimaryVendor.BreakQuantity6 == null || (prefPrimaryVendor.BreakQuantity5 == 0 || prefPrimaryVendor.BreakQuantity6 < prefPrimaryVendor.BreakQuantity5 || prefPrimaryVendor.Cost6 == null || prefPrimaryVendor.Cost6 <= 0 || prefPrimaryVendor.Cost6 > prefPrimaryVendor.Cost5))
                prefPrimaryVendor.BreakQuantity6 = 0;
            // Kept breaks are rounded up to a whole number of cases, so case size 12 turns a break
            // of 50 into 60. Zeroed breaks stay 0, because 0 % 12 is 0.
            if (caseSize > 1)
            {
                if (prefPrimaryVendor.BreakQuantity1 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity1 = prefPrimaryVendor.BreakQuantity1 + (caseSize - (prefPrimaryVendor.BreakQuantity1 % caseSize));
                if (prefPrimaryVendor.BreakQuantity2 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity2 = prefPrimaryVendor.BreakQuantity2 + (caseSize - (prefPrimaryVendor.BreakQuantity2 % caseSize));
                if (prefPrimaryVendor.BreakQuantity3 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity3 = prefPrimaryVendor.BreakQuantity3 + (caseSize - (prefPrimaryVendor.BreakQuantity3 % caseSize));
                if (prefPrimaryVendor.BreakQuantity4 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity4 = prefPrimaryVendor.BreakQuantity4 + (caseSize - (prefPrimaryVendor.BreakQuantity4 % caseSize));
                if (prefPrimaryVendor.BreakQuantity5 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity5 = prefPrimaryVendor.BreakQuantity5 + (caseSize - (prefPrimaryVendor.BreakQuantity5 % caseSize));
                if (prefPrimaryVendor.BreakQuantity6 % caseSize != 0)
                    prefPrimaryVendor.BreakQuantity6 = prefPrimaryVendor.BreakQuantity6 + (caseSize - (prefPrimaryVendor.BreakQuantity6 % caseSize));
            }
            // The chosen vendor, with its price breaks changed, is passed back through the ref
            // parameter.
            altVendor = prefPrimaryVendor;
            return overrided;
        }

        /// <summary>
        /// Returns a list of stations for the item.
        /// </summary>
        /// <param name="ItemNumber">Item Number</param>
        /// <param name="crib">Crib number</param>
        public static IList<STATION> GetBinsForItem(string ItemNumber, int crib)
        {
            // By default the search uses AreaOption.Area and leaves out temporary bins.
            return GetBinsForItem(ItemNumber, crib, AreaOption.Area, false);
        }

        /// <summary>
        /// Returns a list of stations for the item.
        /// </summary>
        /// <param name="bIncludeTemp">Include temporary bins (BinType=1) in search results</param>
        public static IList<STATION> GetBinsForItem(string ItemNumber, int crib, AreaOption option, bool bIncludeTemp)
        {
            IList<STATION> stations = null;
            // CribThenArea searches the area only when the crib search found nothing. Area alone
            // always searches the area, because stations is still null at that point.
            if (option == AreaOption.CribOnly || option == AreaOption.CribThenArea)
            {
                string sqlFilter = "ITEM={0} AND CRIB={1}";
                if (!bIncludeTemp)
                    sqlFilter += " AND  (BinType IS NULL OR BinType <> 1) ";
                stations = GetList(sqlFilter, "BINQUANTITY DESC", ItemNumber, crib);
            }

            if (option == AreaOption.Area || option == AreaOption.CribThenArea)
            {
                if (stations == null || stations.Count == 0)
                {
                    Crib cr = Data.Crib.GetCachedCrib(crib);
                    // When the crib has no area, an area search is skipped, so with
                    // AreaOption.Area the method returns null rather than an empty list.
                    if (!String.IsNullOrEmpty(cr.CribArea))
                    {
                        // The area condition comes from the crib and is added as SQL text, while
                        // the item is passed as a parameter.
                        string sqlFilter = "ITEM={0} AND " + cr.GetAreaFilter();
                        if (!bIncludeTemp)
                            sqlFilter += " AND  (BinType IS NULL OR BinType <> 1) ";
                        stations = GetList(sqlFilter, "BINQUANTITY DESC", ItemNumber);
                    }
                }
            }

            return stations;
        }

        public static IList<STATION> FindStockFromCribBin(string ItemNumber, int crib, out int StockFromCrib)
        {
            // The item's own stock-from crib takes precedence over the crib's setting. When
            // neither is set, StockFromCrib is 0 and an empty list is returned.
            var sfc = INVENTRY.GetField<int>("ITEMSTOCKFROMCRIB", ItemNumber);
            if (sfc != 0)
            {
                StockFromCrib = sfc;
                return GetBinsForItem(ItemNumber, sfc, AreaOption.CribOnly, false);
            }
            var cr = Data.Crib.GetCachedCrib(crib);
            if ((cr.CribStockFromCrib ?? 0) != 0)
            {
                StockFromCrib = cr.CribStockFromCrib.Value;
                return GetBinsForItem(ItemNumber, StockFromCrib, AreaOption.CribOnly, false);
            }
            StockFromCrib = 0;
            return new List<STATION>(0);
        }

        public IList<PODETAIL> GetPODetails()
        {
            return PODETAIL.GetList("CriBin={0}", "", CribBin);
        }

        protected override void Init(bool markAsChild)
        {
            base.Init(markAsChild);
        }
        public int GetCrib()
        {
            return Crib;
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool IncludeInCycleCounting
        {
            get
            {
                // Any nonzero CountType counts as included, but the setter only ever writes 1 or
                // 0.
                return (0 != CountType.GetValueOrDefault());
            }
            set
            {
                if (value)
                    CountType = 1;
                else
                    CountType = 0;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool OverrideCycleCount
        {
            get
            {
                // The override is on exactly when OvrCycleCountClassNo has a value.
                return OvrCycleCountClassNo.HasValue;
            }
            set
            {
                // Turning the override on copies the class in effect at that moment, which is the
                // item's class. If the item has no class, the field stays null and the getter
                // still reports false.
                if (!value)
                    OvrCycleCountClassNo = null;
                else
                {
                    // initialize to current value of item
                    if (EffectiveCycleCountClass != null)
                        OvrCycleCountClassNo = EffectiveCycleCountClass.CycleCountClassNo;
                }
            }
        }
        public CycleCountClass EffectiveCycleCountClass
        {
            get
            {
                // The station override is checked first, then the item's class, and null is
                // returned when neither exists.
                if (OverrideCycleCount == true)
                    return CycleCountClass.Cache.ReadCache(OvrCycleCountClassNo.Value);

                if (InventoryItem != null && InventoryItem.CycleCountClassNo != null)
                    return CycleCountClass.Cache.ReadCache(InventoryItem.CycleCountClassNo.Value);

                return null;
            }
            set
            {
                // value must not be null. An item class of null compares as 0, and when there is
                // no inventory item the setter does nothing.
                if (InventoryItem != null)
                {
                    // if the item's class differs, store it as the override
                    if (InventoryItem.CycleCountClassNo.GetValueOrDefault() != value.CycleCountClassNo)
                        OvrCycleCountClassNo = value.CycleCountClassNo;
                    else
                        OvrCycleCountClassNo = null;
                }
            }
        }

        public static void SetQuantityChangeFactory(QuantityChangeFactory f)
        {
            // The factory is held in a static field, so it applies to every STATION instance that
            // is created after this call.
            _QuantityChangeFactory = f;
        }

        public UTIL.IBinQuantityChange BinQuantityChanger
        {
            get
            {
                // This returns null when the field has never been loaded, so a bin with no pending
                // change reads as having no changer.
                if (!FieldManager.FieldExists(BinQuantityChangerProperty)) return null;
                return GetProperty(BinQuantityChangerProperty);
            }
            set
            {
                SetProperty(BinQuantityChangerProperty, value);
            }
        }

        const string PropertyAdjustableBinQuantity = "AdjustableBinQuantity";
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Int32? AdjustableBinQuantity
        {
            get
            {
                // A pending change takes precedence, so callers see the requested quantity before
                // BinQuantity itself changes.
                if (BinQuantityChanger != null)
                    return BinQuantityChanger.NewBinQuantity;
                return BinQuantity;
            }
            set
            {
                // Setting the current BinQuantity cancels any pending request and still raises a
                // change notice. When no request is pending, setting the same value does nothing.
                if (value == BinQuantity)
                {
                    // if this does not result in a change, but there is a change request in progress, forget the request
                    if (BinQuantityChanger != null)
                    {
                        BinQuantityChanger = null;
                        // it could be that the user is asking for no change; so we should still mark as changed
                        PropertyHasChanged(PropertyAdjustableBinQuantity);
                        return;
                    }
                }
                else
                {
                    // if the change request is not set, set it; this will define the change over any other means to change property
                    if (_QuantityChangeFactory != null)
                    {
                        // The changer is created once through the factory and reused for later
                        // edits; a null value becomes a requested quantity of 0. Without a
                        // factory, any actual change throws.
                        if (BinQuantityChanger == null)
                            LoadProperty(BinQuantityChangerProperty, _QuantityChangeFactory(this));
                        BinQuantityChanger.NewBinQuantity = value.GetValueOrDefault();
                        PropertyHasChanged(PropertyAdjustableBinQuantity);
                        return;
                    }
                    throw new InvalidOperationException(Data.Properties.Resource.IDS_INTERFACEMUSTBEPROVIDEDFORINLINEQUANTITYCHANGES);
                }

            }
        }

        /// <summary>
        /// Returns # of associated secondary bins
        /// </summary>
        public int SecondaryBinCount
        {
            get
            {
                // Only bins with BinType 2 report a count, and each read runs a count query for
                // bins whose PrimaryCribBin is this bin.
                return (BinType.GetValueOrDefault() == 2)
                    ? STATION.Count("PrimaryCribBin = {0}", CribBin)
                    : 0;
            }
        }
    }
}
#pragma warning restore
