/*
 * Recomputes a stock bin's reorder figures: its safety stock, order point, order quantity,
 * order-now quantity, excess floor and excess quantity. Its pending orders are then brought in
 * line with the result. ComputeOrderNeed reads purchasing settings, sums transfers, reservations
 * and related bins, and derives usage, lead time and the bin's stock position. It then applies
 * order limits, price breaks, case sizes and bin capacity in a fixed order. Finally it adds,
 * grows, shrinks or removes the Auto pending orders so their total matches the net need. An
 * optional StringBuilder receives a text report. IsCribOutOfStock is a separate check on the
 * summed bin quantity across a crib.
 */
using System;
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using Wilson.ORMapper;
using Csla.WORMapper.Util;
using Csla.Core;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;
using System.Linq;
using System.Collections.Generic;
using Csla;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace ValviVik.CribMaster.Data
{
    public partial class STATION : ValviVik.CribMaster.Data.PersistBase<STATION>
    {


        /// <summary>
        /// Recomputes the bin's safety stock, order point, order quantity and excess, then syncs
        /// its Auto and OffSiteAvailable pending orders to the result. When strOut is given it is
        /// cleared first and receives an explanation report.
        /// </summary>
        /// <summary>ComputeOrderNeed with no explanation report.</summary>
        /// <summary>True when no bin of the crib holds any of the item.</summary>
        public static bool IsCribOutOfStock(int crib, string item)
        {
            // The check tests the summed BINQUANTITY of every row for the crib and item, so
            // negative quantities can offset positive ones and a total of zero or less counts as
            // out of stock.
            return STATION.Sum<int>("BINQUANTITY", "Crib = {0} AND Item = {1}", crib, item) <= 0;
        }

        public void ComputeOrderNeed()
        {
            // Passing null turns off every report write below, because each one is guarded by a
            // null test on strOut.
            ComputeOrderNeed(null);
        }

        public void ComputeOrderNeed(StringBuilder strOut)
        {
            // The whole computation runs inside this using block, so the suspender is disposed on
            // each early return as well as at the normal end.
            using (Csla.WORMapper.RuleSuspender x = new RuleSuspender())
            {
                // The builder is emptied first so the report only describes this run.
                if (strOut != null)
                    strOut.Remove(0, strOut.Length);

                // The stamp is set before the bin-type checks, so temporary, secondary and
                // item-less bins also record that they were recalculated.
                DateLastRecalculated = DateTimeHelper.CurrentTime;

                // A null BinType is cast from 0, so a bin without a type takes the final branch,
                // which only returns early when there is no item.
                BinTypes binType = (BinTypes)(BinType ?? 0);

                // Temporary bins return here with no figures changed and their pending orders left
                // as they are.
                if (binType == BinTypes.Temporary)
                {
                    if (strOut != null)
                        strOut.Append(ValviVik.CribMaster.Data.Properties.Resource.IDS_THISISATEMPORARYBIN);
                    return;
                }
                else if (binType == BinTypes.Secondary && !string.IsNullOrEmpty(PrimaryCribBin))
                {
                    // The primary bin's own figures include the quantities of its secondary bins
                    // (see the PrimaryCribBin sums below). A secondary bin therefore queues a
                    // delayed ComputeOrderNeed on its primary instead of ordering for itself,
                    // unless it names itself as its primary.
                    if (string.Compare(CribBin, PrimaryCribBin, true) != 0)
                        MarkProcessingNeededFunctions.DelayedUpdateBin(PrimaryCribBin, 0, DelayedUpdateFlags.ComputeOrderNeed);

                    // A secondary bin never orders on its own, so its order-now quantity is zeroed
                    // and any Auto or OffSiteAvailable pending orders are dropped.
                    OrderNowQuantity = 0;
                    if (!string.IsNullOrEmpty(CribBin))
                        RemovePendingOrders(po => po.IsPendingOrderType(PendingOrderType.Types.Auto) || po.IsPendingOrderType(PendingOrderType.Types.OffSiteAvailable));

                    if (strOut != null)
                        strOut.Append("This is a Secondary Bin");
                    return;
                }
                else
                {
                    // Without an item there is nothing to price or order, so the method returns
                    // early; pending orders are removed only when CribBin is set.
                    if (string.IsNullOrEmpty(Item) || InventoryItem == null)
                    {
                        if (!string.IsNullOrEmpty(CribBin))
                        {
                            RemovePendingOrders(po => po.Type == (int)PendingOrderType.Types.Auto || po.Type == (int)PendingOrderType.Types.OffSiteAvailable);
                            if (strOut != null)
                                strOut.Append("This Bin has no Item Number");
                        }
                        return;
                    }
                }

                // set up nescessary information

                // report:  Maximum Months Supply 
                int maxMonthsSupply = GlobalSettingsCache.Get("Purchasing", "MaxMonthsSupply", 12);

                // Flags are stored as integers, so any nonzero value turns the option on.
                bool addShortfall = GlobalSettingsCache.Get("Purchasing", "AddShortFall", 0) != 0;
                bool transferSurplus = GlobalSettingsCache.Get("Purchasing", "TransferSurplus", 0) != 0;
                int stockFormula = GlobalSettingsCache.Get("Purchasing", "SafetyStockFormula", 0);

                bool autoCaseSize = GlobalSettingsCache.Get("Purchasing", "AutoTransferCaseSize", false);
                int autoDelete = GlobalSettingsCache.Get("Purchasing", "AutoDeleteSysTransfers", 0);

                // One extra day is always added to the configured lead days, and the result is
                // floored at zero. For example, a setting of 0 gives 1 and a setting of -5 gives
                // 0.
                int moreLeadDays = Math.Max(0,1 + GlobalSettingsCache.Get("Purchasing", "MoreLeadDays", 0));
                // This option picks which of the two reservation queries below uses the Default
                // flag: 1 selects the add query and 2 selects the minimum query. Each query
                // otherwise uses Min.
                int reservationOption = GlobalSettingsCache.Get("Purchasing", "DefaultReservationOrderOption", 1);

                int currSiteNo = SiteProfile.GetCurrentSiteNo();
                // reservationTransfers gathers the bin's additional needs, namely open outgoing
                // transfers plus the reservation add quantity. It is added back wherever the stock
                // position is compared with the order point.
                int reservationTransfers = 0;
                int reservationMinQty = 0;

                if (binType == BinTypes.Primary)
                {
                    // A primary bin counts transfers leaving itself and any secondary bin pointing
                    // at it. Only transfers from this site or with no site are counted, and only
                    // those whose TransferStatus is null or 0.
                    TransfersOut = Transfers.Sum<int>(Transfers.Meta.Quantity, 
                        "(CribBinFrom = {0} OR CribBinFrom IN(Select CribBin FROM Station WHERE Station.PrimaryCribBin = {1})) AND (FromSiteNo = 0 OR FromSiteNo IS NULL OR FromSiteNo = {2}) AND (TransferStatus IS NULL OR TransferStatus=0)", CribBin, CribBin, currSiteNo);

                }
                else
                {
                    TransfersOut = Transfers.Sum<int>(Transfers.Meta.Quantity, 
                        "CribBinFrom = {0} AND (FromSiteNo = 0 OR FromSiteNo IS NULL OR FromSiteNo = {1}) AND (TransferStatus IS NULL OR TransferStatus=0)", CribBin, currSiteNo);
                }
                
                reservationTransfers += TransfersOut.Value;

                
                // A nonzero precalculated value is used as given. Zero means no precalculation, so
                // the reservation query runs instead.
                if (_precalcedReservationAddQty != 0)
                    ReservationAddQty = _precalcedReservationAddQty;
                else
                {
                    // The lead-time window is the override average lead time, else the stored
                    // average, else 0, plus moreLeadDays. It is 0 when ReservationsUseLeadTime is
                    // off. For example, AvgLeadTime 10 with MoreLeadDays 0 gives 11 days. The
                    // AvgLeadTime used here is the value from before it may be reset further down.
                    ReservationAddQty = Reservation.GetOpenQuantity(CribBin, 
                    GlobalSettingsCache.Get("Purchasing", "OrderForOpenReservations", 0) != 0,(BinType == 2),
                    ((GlobalSettingsCache.Get("Purchasing", "ReservationsUseLeadTime", 1) == 0) ? 0 : (OverrideAvgLeadTime ?? AvgLeadTime ?? 0) + moreLeadDays),
                    (Reservation.OrderOptionFlags)((byte)(Reservation.OrderOptionFlags.AddInflight | ((reservationOption == 1) ? Reservation.OrderOptionFlags.Default : Reservation.OrderOptionFlags.Min))));
                }




                // Inbound transfers use the same primary and secondary grouping as outbound ones,
                // but with no status filter, so every matching transfer counts as incoming.
                if (IsBinType(BinTypes.Primary))
                {
                    TransfersIn = Transfers.Sum<int>(Transfers.Meta.Quantity, "(CribBinTo = {0} OR CribBinTo IN(Select CribBin FROM Station WHERE Station.PrimaryCribBin = {1} )) AND (ToSiteNo = 0 OR ToSiteNo IS NULL OR ToSiteNo = {2})", CribBin, CribBin, currSiteNo);
                }
                else
                {
                    TransfersIn = Transfers.Sum<int>(Transfers.Meta.Quantity, "CribBinTo = {0} AND (ToSiteNo = 0 OR ToSiteNo IS NULL OR ToSiteNo = {1})", CribBin, currSiteNo);
                }


                // cost, breakQuantity and av are passed to CheckInventory by reference. Their
                // results drive the order-cost formula, the price breaks and the case rounding
                // below.
                decimal cost = 0.0m;
                int breakQuantity = 0;

                // A missing crib gives order type 0.
                int crOrdType = CribObject?.CribOrderType ?? 0;

                AltVendor av = null;

                // The last argument is true when the bin is stocked from another bin, or when
                // surplus transfer is on without automatic case size.
                CheckInventory(ref av, ref cost, ref breakQuantity, !String.IsNullOrEmpty(StockFromCribBin) || transferSurplus && !autoCaseSize);

                // Carry cost is stored as text and parsed into a fraction of unit cost.
                string strTemp = GlobalSettingsCache.Get("Purchasing", "CarryCost", ".25");
                double carryCost = .25;
                double.TryParse(strTemp, out carryCost);


                // Critical items read a separate safety stock ratio setting.
                strTemp = GlobalSettingsCache.Get("Purchasing",
                    (InventoryItem.CriticalItemOption ?? 0) != 0 ? "SafetyStockCritical" : "SafetyStock", ".70");
                double safetyStockRatio = .70;
                double.TryParse(strTemp, out safetyStockRatio);

                bool isReworkable = InventoryItem.IsItemType(ItemTypes.Reworkable);
                // A reworkable item with no reworked item number is rework-only. Those bins are
                // ordered from PendingRework, and the excess figures are skipped when that is
                // positive.
                bool isReworkOnly = isReworkable && string.IsNullOrEmpty(InventoryItem.ReworkedItemNumber);

                STATION reworkStation = null;
                // A rework station is looked up only when the item is reworkable, names a reworked
                // item and has IncludeReworked set. Its stock and incoming quantities are then
                // added to this bin's position.
                if (isReworkable && !string.IsNullOrEmpty(InventoryItem.ReworkedItemNumber)
                    && (InventoryItem.IncludeReworked ?? 0) != 0)
                {
                    reworkStation = STATION.GetFirst("Item = {0} AND Crib = {1}", string.Empty, InventoryItem.ReworkedItemNumber, Crib);
                }


                int usageMonths = 0;
                // usageMonths reports how many months of history the average rests on. It later
                // decides whether excess may be reported.
                double avgUsage = ComputeAverageMonthlyUsage(ref usageMonths);


                // Any override of 0 or more replaces the computed average, so -1 turns the
                // override off.
                if (OverrideMonthlyUsage != null && OverrideMonthlyUsage > -1)
                    avgUsage = OverrideMonthlyUsage.Value;

                double orderLeadMonths;
                double orderLeadTime;


                // The transfer path is taken when the bin is stocked from another bin, or when
                // surplus transfer is on and either the crib or the item names a different crib to
                // stock from. That path uses the transfer order cost and transfer lead time.
                if (!String.IsNullOrEmpty(StockFromCribBin)
                    || (transferSurplus
                        && ((CribObject != null && CribObject.CribStockFromCrib != null)
                            || (InventoryItem.ItemStockFromCrib != null && Crib != InventoryItem.ItemStockFromCrib.Value))))
                {
                    strTemp = GlobalSettingsCache.Get("Purchasing", "CostOfTransfer", "2.50");

                    // Lead times are in days and are converted at 30 days a month. For example, a
                    // 3-day transfer gives 0.1 months, and both stored lead times are reset to 3.
                    orderLeadTime = GlobalSettingsCache.Get("Purchasing", "LeadTimeTransfer", 3);
                    orderLeadMonths = orderLeadTime / 30.0;

                    AvgLeadTime = (int)orderLeadTime;
                    MaxLeadTime = (int)orderLeadTime;
                }
                else
                {
                    strTemp = GlobalSettingsCache.Get("Purchasing", "CostOfOrder", "2.00");
                    orderLeadTime = GlobalSettingsCache.Get("Purchasing", "LeadTime", 7);

                    // A purchase with a known average lead time keeps it but floors it at 0.033333
                    // months, one 30th of a month. With no average, the default lead time is used
                    // and stored. For example, 7 days gives about 0.233 months.
                    if (AvgLeadTime != null)
                    {

                        orderLeadMonths = AvgLeadTime.Value / 30.0;

                        if (orderLeadMonths < .033333)
                            orderLeadMonths = .033333;
                    }
                    else
                    {
                        orderLeadMonths = orderLeadTime / 30.0;
                        AvgLeadTime = (int)orderLeadTime;
                        MaxLeadTime = (int)orderLeadTime;
                    }
                }


                // cost2 is the cost of placing one order or transfer, taken from whichever setting
                // the branch above chose.
                double cost2 = 2;
                double.TryParse(strTemp, out cost2);

                // A lead-time override of 0 or more days replaces the order lead time and skips
                // the one-day floor.
                if (OverrideAvgLeadTime != null && OverrideAvgLeadTime >= 0)
                    orderLeadMonths = OverrideAvgLeadTime.Value / 30d;


                // This follows the same pattern as the reservation add quantity, but uses the
                // AddMinimum flag.
                if (_precalcedReservationMinnQty != 0)
                    ReservationMinQty = _precalcedReservationMinnQty;
                else
                {
                    ReservationMinQty = Reservation.GetOpenQuantity(CribBin, 
                    GlobalSettingsCache.Get("Purchasing", "OrderForOpenReservations", 0) != 0,(BinType == 2),
                    ((GlobalSettingsCache.Get("Purchasing", "ReservationsUseLeadTime", 1) == 0) ? 0 : (OverrideAvgLeadTime ?? AvgLeadTime ?? 0) + moreLeadDays),
                    (Reservation.OrderOptionFlags)((byte)(Reservation.OrderOptionFlags.AddMinimum | ((reservationOption == 2) ? Reservation.OrderOptionFlags.Default : Reservation.OrderOptionFlags.Min))));
                }

                // After this step reservationTransfers holds TransfersOut plus ReservationAddQty.
                reservationMinQty = ReservationMinQty.Value;
                reservationTransfers += ReservationAddQty.Value;

                double leadTime;

                // leadTime is the longest lead time in months. It is never shorter than the order
                // lead time, so a missing MaxLeadTime falls back to orderLeadMonths. For example,
                // MaxLeadTime 45 gives 1.5 months.
                if (OverrideMaxLeadTime != null)
                    leadTime = OverrideMaxLeadTime.Value;
                else if (MaxLeadTime != null)
                    leadTime = MaxLeadTime.Value;
                else
                    leadTime = 0;

                leadTime /= 30.0;

                if (leadTime < orderLeadMonths)
                    leadTime = orderLeadMonths;


                // The int casts truncate, so adding 0.5 rounds positive values half up. With usage
                // 30 a month, order lead 0.5 months, ratio 0.7 and max lead 1.5 months: the
                // default gives 30*0.5*0.7+0.5 = 11. Case 1 gives 30*0.7*(1.5-0.5)+0.5 = 21,
                // because the order lead cancels out. Case 2 gives 30*0.7+0.5 = 21.
                switch (stockFormula)
                {
                    case 1:// Stock = Round(0.5 + Safety Stock Ratio * (Lead Time (months) / Avg Monthly Part Usage) * AMPU * (Max Lead Time – Lead Time) / (Lead Time)) 
                        SafetyStock = (int)(0.5 + avgUsage * orderLeadMonths * safetyStockRatio * (leadTime - orderLeadMonths) / orderLeadMonths);
                        break;
                    case 2:// Stock = Round(0.5 + Safety Stock Ratio * MOUSAGE) 
                        SafetyStock = (int)((avgUsage * safetyStockRatio) + 0.5);
                        break;
                    default: // Stock = Round(0.5 + Safety Stock Ratio * Lead Time (months) * AMPU) 
                        SafetyStock = (int)((avgUsage * orderLeadMonths * safetyStockRatio) + 0.5);
                        break;

                }

                // Negative usage can make the formula negative, so the stored safety stock is
                // floored at zero.
                if (SafetyStock < 0)
                    SafetyStock = 0;

                // An override of 0 or more changes only the local value used for the order point.
                // The stored SafetyStock keeps the computed figure.
                int safetyStock = SafetyStock.Value;

                if (OverrideSafetyStock != null && OverrideSafetyStock.Value > -1)
                    safetyStock = OverrideSafetyStock.Value;


                /*Order Point = Round(0.8 + Avg Monthly Usage * Lead Time(months) + Safety Stock) */
                OrderPoint = (int)Math.Max(0, (int)((avgUsage * orderLeadMonths + 0.8 + safetyStock)));

                // The order point is usage times lead time plus safety stock plus 0.8, then
                // truncated, so a fraction of 0.2 or more rounds up. For example, 26.3 becomes 27.
                // When usage, safety stock and this month's usage are all zero, -1 marks that
                // nothing needs stocking.
                if (avgUsage + safetyStock + (UsageThisMonth ?? 0) == 0.0)
                    OrderPoint = -1;

                int orderPoint = (int)OrderPoint;

                // An override replaces only the local order point. One below -1 also becomes the
                // reservation minimum when none was found, and it raises minNeeded further down by
                // -orderPoint-1.
                if (OverrideOrderPoint != null)
                {
                    orderPoint = OverrideOrderPoint.Value;

                    if (orderPoint < -1 && reservationMinQty == 0)
                        reservationMinQty = orderPoint;

                }



                int forceOrder = (ForceOrder ?? 0);

                // Null quantities are written back as 0, so the stored record and the arithmetic
                // below agree.
                if (Quantity == null)
                    Quantity = 0;

                if (OnOrder == null)
                    OnOrder = 0;

                int quantity = Quantity.Value;
                // On-order counts inbound transfers as well as open orders.
                int onOrder = OnOrder.Value + TransfersIn.Value;
                int primaryQuantity = 0;
                int primaryOnOrder = 0;

                // A primary bin's stock includes the Quantity of every secondary bin pointing at
                // it.
                if (IsBinType(BinTypes.Primary))
                {
                    primaryQuantity = STATION.Sum<int>(STATION.Meta.Quantity, "PrimaryCribBin={0}", CribBin);
                    quantity += primaryQuantity;
                }

                // For reworkable items, in-place mode replaces the position with bin quantities,
                // adding those of secondaries and of the rework station. Otherwise the rework
                // station's quantity, on-order and inbound transfers are added on top of this
                // bin's figures.
                if (InventoryItem.IsItemType(ItemTypes.Reworkable))
                {
                    // compute for reworked parts

                    // if reworkable is "in place", then only quantity or bin quantity matters
                    if ((InventoryItem.UseInPlantQuantity ?? 0) == 1)
                    {
                        // A null BinQuantity counts as zero here without being written back.
                        if (BinQuantity == null)
                            quantity = 0;
                        else
                            quantity = BinQuantity.Value;

                        if (binType == BinTypes.Primary)
                        {
                            primaryQuantity = 0;
                            // This replaces the Quantity-based sum added earlier, because quantity
                            // was reset from BinQuantity above.
                            primaryQuantity = STATION.Sum<int>(STATION.Meta.BinQuantity, "PrimaryCribBin={0}", CribBin);
                            quantity += primaryQuantity;
                        }

                        if (reworkStation != null)
                        {
                            if (reworkStation.BinQuantity != null)
                                quantity += reworkStation.BinQuantity.Value;

                            if (reworkStation.IsBinType(BinTypes.Primary))
                            {
                                primaryQuantity = 0;
                                primaryQuantity = STATION.Sum<int>(STATION.Meta.BinQuantity, "PrimaryCribBin={0}", reworkStation.CribBin);
                                quantity += primaryQuantity;
                            }
                        }
                    }
                    else if (reworkStation != null)
                    {
                        if (reworkStation.Quantity != null)
                            quantity += reworkStation.Quantity.Value;

                        if (reworkStation.IsBinType(BinTypes.Primary))
                        {
                            primaryQuantity = 0;
                            primaryQuantity = STATION.Sum<int>(STATION.Meta.Quantity, "PrimaryCribBin={0}", reworkStation.CribBin);
                            quantity += primaryQuantity;
                        }

                        if (reworkStation.OnOrder != null)
                        {
                            onOrder += reworkStation.OnOrder.Value;

                            if (reworkStation.IsBinType(BinTypes.Primary))
                            {
                                primaryOnOrder = STATION.Sum<int>(STATION.Meta.OnOrder, "PrimaryCribBin={0}", reworkStation.CribBin);
                                onOrder += primaryOnOrder;
                            }
                        }
                        int reworkTransfersIn = 0;
                        if (reworkStation.IsBinType(BinTypes.Primary))
                        {
                            // This transfer filter for the rework station counts only transfers
                            // with a null or matching ToSiteNo.
                            reworkTransfersIn = Transfers.Sum<int>(Transfers.Meta.Quantity, "(CribBinTo={0} OR CribBinTo IN(Select CribBin FROM Station WHERE Station.PrimaryCribBin={1})) AND (ToSiteNo IS NULL OR ToSiteNo={2})", reworkStation.CribBin, reworkStation.CribBin, currSiteNo);
                        }
                        else
                        {
                            reworkTransfersIn = Transfers.Sum<int>(Transfers.Meta.Quantity, "CribBinTo={0} AND (ToSiteNo IS NULL OR ToSiteNo={1})", reworkStation.CribBin, currSiteNo);
                        }

                        onOrder += reworkTransfersIn;
                    }
                }
                else if (InventoryItem.IsItemType(ItemTypes.Durable))
                {
                    // Durable items switch to bin quantity when they use in-plant quantity or when
                    // DurableByBinQuantity is on. A null BinQuantity is stored as 0 here.
                    if ((InventoryItem.UseInPlantQuantity ?? 0) == 1
                        || GlobalSettingsCache.Get("Purchasing", "DurableByBinQuantity", 0) != 0)
                    {
                        if (BinQuantity == null)
                            BinQuantity = 0;

                        quantity = BinQuantity.Value;
                        if (binType == BinTypes.Primary)
                        {
                            primaryQuantity = 0;
                            primaryQuantity = STATION.Sum<int>(STATION.Meta.BinQuantity, "PrimaryCribBin={0}", CribBin);
                            quantity += primaryQuantity;
                        }
                    }
                }




                // With AddShortFall on, the amount the position falls below the order point is
                // added to the order. For example, order point 26, quantity 10 and on-order 5 give
                // 11.
                int requireQuantity = 0;
                if (addShortfall)
                {
                    requireQuantity = Math.Max(0, orderPoint - quantity - onOrder);
                }

                // The cap is the usage over MaxMonthsSupply months, less the stock position, plus
                // additional needs, and it is at least 1. For example, 30*12 - 10 - 5 + 0 = 345.
                // It is int.MaxValue when the setting is 0 or usage is not positive.
                int maxOrderQuantity = 0;
                if (maxMonthsSupply == 0 || avgUsage <= 0)
                {
                    maxOrderQuantity = int.MaxValue;
                }
                else if (avgUsage > 0)
                {
                    double work = (double)avgUsage * maxMonthsSupply - quantity - onOrder + reservationTransfers;

                    if (work < 1)
                        maxOrderQuantity = 1;
                    else
                        maxOrderQuantity = (int)work;
                }


                // Only a positive Maximum switches to order-up-to-maximum logic.
                int maximum = 0;

                if (Maximum != null && Maximum > 0)
                    maximum = Maximum.Value;


                // The effective stock position is kept in a field after all the rework and durable
                // adjustments.
                _quantityCalcedForOrderCheck = quantity;

                // When carry cost times unit cost is zero or less, an economic order size cannot
                // be computed, so the order fills to the larger of order point and maximum, at
                // least 1. Otherwise it is sqrt(24*orderCost*usage/(carry*cost) + 0.5) plus the
                // shortfall. For example, 2, 30, .25 and 4 give sqrt(1440.5), which is 37.
                if (carryCost * (double)cost <= 0)
                {
                    OrderQuantity = Math.Max(1, Math.Max(orderPoint - quantity - onOrder, maximum - quantity - onOrder));
                }
                else
                {
                    double insideSqrt = ((24 * cost2 * (double)avgUsage) / ((carryCost * (double)cost)) + 0.5);

                    if (insideSqrt < 1)
                        OrderQuantity = Math.Max(1, requireQuantity);
                    else
                        OrderQuantity = (int)Math.Sqrt(insideSqrt) + requireQuantity;
                }

                // A positive cap always trims the computed order quantity.
                if (maxOrderQuantity > 0
                    && OrderQuantity > maxOrderQuantity)
                    OrderQuantity = maxOrderQuantity;

                // This is the smallest order that lifts the position above the order point after
                // additional needs, floored at 1. Negative stock counts as zero. For example, 26 -
                // 10 - 5 + 0 + 1 = 12.
                _minOrderQuantity = orderPoint - Math.Max(0, quantity) - onOrder + reservationTransfers + 1;
                if (_minOrderQuantity < 1)
                    _minOrderQuantity = 1;

                // Each of these conditions blocks automatic ordering, but a positive ForceOrder
                // still overrides them in the decision below.
                bool dontOrder = false;

                if (StopOrdering || (CribObject != null && CribObject.CribStopOrdering.GetValueOrDefault(false)))
                    dontOrder = true;

                if (IsSurplus != null && IsSurplus.Value)
                    dontOrder = true;

                if (crOrdType == (int)ValviVik.CribMaster.Data.Crib.OrderingType.SurplusCrib)
                    dontOrder = true;

                if (InventoryItem.InactiveItem == true)
                    dontOrder = true;

                if (AutoDelete.GetValueOrDefault(false))
                    dontOrder = true;


                // A rework-only bin with pending rework orders exactly that quantity and calls
                // UpdateNewStockOf. The excess calculation is skipped.
                bool reworkOrdered = isReworkOnly && PendingRework != null && PendingRework > 0;

                // After the rework case comes the decision chain. Blocked bins order nothing, and
                // bins whose position after additional needs is above the order point and at least
                // the reservation minimum also order nothing, unless forced. Every other case
                // computes a quantity.
                if (reworkOrdered)
                {
                    OrderNowQuantity = PendingRework;
                    UpdateNewStockOf(InventoryItem.ItemNumber, Crib);
                }
                else if (forceOrder == 0 && dontOrder)
                    OrderNowQuantity = 0;
                else if (forceOrder == 0 && quantity + onOrder - reservationTransfers > orderPoint
                    && quantity + onOrder - reservationTransfers >= reservationMinQty)
                    OrderNowQuantity = 0;
                else
                {
                    // With a maximum, the order is the largest of the reservation shortfall,
                    // ForceOrder, the order-point shortfall and the gap to maximum. For example,
                    // maximum 50, quantity 10 and on-order 5 give 35.
                    if (maximum > 0)
                        OrderNowQuantity = Math.Max(reservationMinQty - quantity - onOrder + reservationTransfers, Math.Max(forceOrder, Math.Max(orderPoint - quantity - onOrder + reservationTransfers, maximum - quantity - onOrder + reservationTransfers)));
                    else
                    {

                        // Each of the supplier's six price breaks goes to CheckPriceBreak in turn
                        // with the same economic-order inputs, and cost is passed by reference.
                        if (av != null)
                        {
                            CheckPriceBreak(av.BreakQuantity1, av.Cost1, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                            CheckPriceBreak(av.BreakQuantity2, av.Cost2, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                            CheckPriceBreak(av.BreakQuantity3, av.Cost3, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                            CheckPriceBreak(av.BreakQuantity4, av.Cost4, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                            CheckPriceBreak(av.BreakQuantity5, av.Cost5, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                            CheckPriceBreak(av.BreakQuantity6, av.Cost6, cost2, carryCost, ref cost, requireQuantity, avgUsage, maxOrderQuantity, _minOrderQuantity);
                        }


                        // The order is raised to at least what the reservation minimum requires
                        // beyond the current position and additional needs.
                        if (OrderQuantity == null || OrderQuantity < reservationMinQty + reservationTransfers - quantity - onOrder)
                            OrderQuantity = reservationMinQty + reservationTransfers - quantity - onOrder;

                        OrderNowQuantity = OrderQuantity + requireQuantity;
                    }

                    // Adjustments are applied in this order: supplier minimum, bin minimum,
                    // override, minimum need, larger price break, case size, cap, bin capacity and
                    // force. A later step overrides an earlier one.
                    if (OrderNowQuantity != 0)
                    {
                        int orderNow = OrderNowQuantity.Value;

                        // supplier and bin minimum order quantities
                        if (av != null && String.IsNullOrEmpty(StockFromCribBin)
                            && av.MinOrder != null && orderNow < av.MinOrder.Value)
                            orderNow = av.MinOrder.Value;

                        if (MinOrder != null && orderNow < MinOrder.Value)
                            orderNow = MinOrder.Value;

                        // A positive override replaces the quantity, but the minimum-need floor
                        // that follows can still raise it.
                        if (OverrideOrderQuantity != null && OverrideOrderQuantity > 0)
                            orderNow = OverrideOrderQuantity.Value;

                        // The minimum need is the order-point shortfall plus additional needs plus
                        // 1. An order point below -1 adds -orderPoint-1. For example, order point
                        // 26, quantity 10, on-order 5 and needs 0 give 12.
                        int minNeeded = orderPoint - quantity - onOrder + reservationTransfers + 1 + (orderPoint < -1 ? -orderPoint - 1 : 0);
                        if (orderNow < minNeeded)
                            orderNow = minNeeded;

                        // move up to a larger price break when it costs no more in total
                        if (String.IsNullOrEmpty(StockFromCribBin) && av != null)
                        {
                            // Breaks are scanned from the sixth down to the first. Any larger
                            // break whose total cost is no more than the original total replaces
                            // the quantity. For example, 40 at 5.00 costs 200, and a break of 50
                            // at 3.90 costs 195, so 50 is taken. orderCost is not recomputed, so
                            // each break is compared with the original total.
                            cost = av.GetCost(orderNow);
                            decimal orderCost = cost * orderNow;

                            int?[] breakQuantities = { av.BreakQuantity6, av.BreakQuantity5, av.BreakQuantity4, av.BreakQuantity3, av.BreakQuantity2, av.BreakQuantity1 };
                            decimal?[] breakCosts = { av.Cost6, av.Cost5, av.Cost4, av.Cost3, av.Cost2, av.Cost1 };

                            for (int n = 0; n < breakQuantities.Length; n++)
                            {
                                if (breakQuantities[n] != null && breakQuantities[n].Value > orderNow
                                    && breakQuantities[n].Value * breakCosts[n] <= orderCost)
                                    orderNow = breakQuantities[n].Value;
                            }
                        }

                        // Orders are rounded up to whole cases. For example, 37 with a case of 12
                        // becomes 48. Without a maximum, an order over the cap is cut to whole
                        // cases, for example 345 becomes 336. It is never less than one case and
                        // never below the order-point shortfall plus 1, rounded up.
                        if (breakQuantity > 1)
                        {
                            int caseLeft = orderNow % breakQuantity;
                            if (caseLeft > 0)
                                orderNow += breakQuantity - caseLeft;

                            if (maximum == 0 && orderNow > maxOrderQuantity)
                            {
                                orderNow = maxOrderQuantity;
                                orderNow -= orderNow % breakQuantity;
                                if (orderNow < breakQuantity)
                                    orderNow = breakQuantity;

                                if (orderNow < orderPoint - quantity - onOrder + 1)
                                {
                                    orderNow = orderPoint - quantity - onOrder + 1;
                                    caseLeft = orderNow % breakQuantity;
                                    if (caseLeft > 0)
                                        orderNow += breakQuantity - caseLeft;
                                }
                            }
                        }
                        else if (maximum == 0 && orderNow > maxOrderQuantity)
                        {
                            // Without a case size, the cap still applies, but never below the
                            // order-point shortfall plus 1.
                            orderNow = maxOrderQuantity;

                            if (orderNow < orderPoint - quantity - onOrder + 1)
                                orderNow = orderPoint - quantity - onOrder + 1;
                        }

                        // A primary bin's capacity includes the capacity of its secondary bins,
                        // but only when the primary has a capacity of its own.
                        int binCapacity = BinCapacity ?? 0;
                        if (binCapacity > 0 && binType == BinTypes.Primary)
                            binCapacity += STATION.Sum<int>(STATION.Meta.BinCapacity, "PrimaryCribBin={0}", CribBin);

                        // An order that would overfill the bin is cut to the space left, rounded
                        // down to whole cases and floored at zero. A positive override is still
                        // restored afterwards.
                        if (binCapacity > 0 && quantity + onOrder + orderNow > binCapacity)
                        {
                            orderNow = binCapacity - quantity - onOrder;
                            if (breakQuantity > 1)
                                orderNow -= orderNow % breakQuantity;
                            if (orderNow < 0)
                                orderNow = 0;

                            if (OverrideOrderQuantity != null && OverrideOrderQuantity > 0)
                                orderNow = OverrideOrderQuantity.Value;
                        }

                        // ForceOrder is applied last, so it wins over the capacity and cap limits.
                        if (forceOrder > 0)
                            orderNow = Math.Max(forceOrder, orderPoint - quantity - onOrder + reservationTransfers + 1);

                        OrderNowQuantity = orderNow;
                    }
                }

                if (!reworkOrdered)
                {
                    double monthsToExcessFloor = 2;
                    double.TryParse(GlobalSettingsCache.Get("Purchasing", "MonthsToExcessFloor", "2.00"), out monthsToExcessFloor);
                    int minUsageMonths = GlobalSettingsCache.Get("Purchasing", "MinUsageMonthsToComputeExcessFloor", 3);
                    // The excess floor is usage over MonthsToExcessFloor months, rounded. When
                    // ordering is allowed it is raised to order point + 1. For example, 30*2 gives
                    // 60, which stays at 60 with order point 26.
                    int excessFloor = (int)(avgUsage * monthsToExcessFloor + 0.5);

                    if (excessFloor < 0)
                        excessFloor = 0;

                    if (excessFloor < orderPoint + 1 && !dontOrder)
                        excessFloor = orderPoint + 1;

                    ExcessFloor = excessFloor;

                    // Excess is computed only when nothing is to be ordered now and the item is
                    // expendable or has an override floor.
                    if (OrderNowQuantity.Value <= 0
                        && (InventoryItem.IsItemType(ItemTypes.Expendable) || OverrideExcessFloor != null))
                    {

                        if (OverrideExcessFloor != null)
                        {
                            excessFloor = OverrideExcessFloor.Value;

                            if (excessFloor < orderPoint + 1 && !dontOrder)
                                excessFloor = orderPoint + 1;

                        }

                        ValviVik.CribMaster.Data.Crib.OrderingType ct = (ValviVik.CribMaster.Data.Crib.OrderingType)crOrdType;


                        // Surplus bins and these crib types report no excess at all, so
                        // ExcessQuantity is null rather than 0.
                        if (IsSurplus == true
                            || ct == ValviVik.CribMaster.Data.Crib.OrderingType.SurplusCrib
                            || ct == ValviVik.CribMaster.Data.Crib.OrderingType.ReworkCrib
                            || ct == ValviVik.CribMaster.Data.Crib.OrderingType.NoExcess
                            || ct == ValviVik.CribMaster.Data.Crib.OrderingType.CentralStocking
                            )
                        {
                            ExcessQuantity = null;
                        }
                        else
                        {
                            // Expendable items measure excess from BinQuantity and others from
                            // Quantity. Both use the stored values, not the adjusted position.
                            // With ExcessIgnoreIncoming off, on-order counts too. For example, 100
                            // + 5 - 60 - 0 gives 45.
                            int ignore = GlobalSettingsCache.Get("Purchasing", "ExcessIgnoreIncoming", 0);

                            if (ignore != 0)
                            {
                                if (InventoryItem.IsItemType(ItemTypes.Expendable))
                                    ExcessQuantity = (BinQuantity ?? 0) - excessFloor - reservationTransfers;
                                else
                                    ExcessQuantity = (Quantity ?? 0) - excessFloor - reservationTransfers;
                            }
                            else
                            {
                                if (InventoryItem.IsItemType(ItemTypes.Expendable))
                                    ExcessQuantity = (BinQuantity ?? 0) + onOrder - excessFloor - reservationTransfers;
                                else
                                    ExcessQuantity = (Quantity ?? 0) + onOrder - excessFloor - reservationTransfers;
                            }

                            // Negative excess is floored at zero.
                            if (ExcessQuantity == null || ExcessQuantity < 0)
                                ExcessQuantity = 0;

                            // Without an override floor, excess is hidden until usage history
                            // covers at least MinUsageMonthsToComputeExcessFloor months.
                            if (ExcessQuantity != null && ExcessQuantity != 0
                                && OverrideExcessFloor == null && minUsageMonths > usageMonths)
                                ExcessQuantity = 0;
                        }

                    }
                    else
                    {
                        // A bin that is ordering has no excess, and non-expendable items also lose
                        // their floor.
                        ExcessQuantity = 0;

                        if (!InventoryItem.IsItemType(ItemTypes.Expendable))
                            ExcessFloor = null;
                    }
                }


                // Manual pending orders count as already ordered and are subtracted from the
                // target. Auto, OffSiteAvailable and NoMoreTransfers quantities are summed so that
                // only the difference is applied to the Auto orders.
                int orderQuantity = OrderNowQuantity.Value;
                int originalOrder = 0;
                int pendingManAutoCount = 0;
                int pendingAutotOSCount = 0;

                foreach (var po in PendingOrderList)
                {
                    if (po.IsPendingOrderType(PendingOrderType.Types.Auto)
                        || po.IsPendingOrderType(PendingOrderType.Types.Manual)
                        || po.IsPendingOrderType(PendingOrderType.Types.OffSiteAvailable)
                        || po.IsPendingOrderType(PendingOrderType.Types.NoMoreTransfers))
                    {
                        pendingManAutoCount++;

                        if (po.IsPendingOrderType(PendingOrderType.Types.Manual))
                            originalOrder += po.NeedQuantity ?? 0;
                        else
                            pendingAutotOSCount += po.NeedQuantity ?? 0;
                    }
                }

                orderQuantity -= originalOrder;

                // Case rounding and the cap are applied again to the net quantity left after
                // manual orders are taken out.
                if (orderQuantity > 0)
                {
                    if (breakQuantity > 1)
                    {

                        int caseLeft = orderQuantity % breakQuantity;
                        if (caseLeft > 0)
                            orderQuantity += breakQuantity - caseLeft;

                        if (maximum == 0 && orderQuantity > maxOrderQuantity)
                        {
                            orderQuantity = maxOrderQuantity;
                            orderQuantity -= orderQuantity % breakQuantity;
                            if (orderQuantity < breakQuantity)
                                orderQuantity = breakQuantity;

                            if (orderQuantity < orderPoint - quantity - onOrder + 1 - originalOrder)
                            {
                                orderQuantity = orderPoint - quantity - onOrder + 1 - originalOrder;
                                caseLeft = orderQuantity % breakQuantity;
                                if (caseLeft > 0)
                                    orderQuantity += breakQuantity - caseLeft;
                            }
                        }
                    }
                    else if (maximum == 0 && OrderNowQuantity > maxOrderQuantity)
                    {
                        OrderNowQuantity = maxOrderQuantity;

                        if (orderQuantity < orderPoint - quantity - onOrder + 1 - originalOrder)
                            orderQuantity = orderPoint - quantity - onOrder + 1 - originalOrder;
                    }

                    // Only non-primary bins re-check capacity against the net quantity here.
                    if (binType != BinTypes.Primary && BinCapacity != null && BinCapacity.Value > 0)
                    {
                        if (quantity + onOrder + orderQuantity - originalOrder > BinCapacity.Value)
                        {
                            orderQuantity = BinCapacity.Value - quantity - onOrder;
                            if (breakQuantity > 1)
                                orderQuantity -= orderQuantity % breakQuantity;
                            if (orderQuantity < 0)
                                orderQuantity = 0;

                            if (OverrideOrderQuantity != null && OverrideOrderQuantity > 0)
                                orderQuantity = OverrideOrderQuantity.Value;
                        }
                    }

                    if (forceOrder > 0)
                    {
                        orderQuantity = Math.Max(forceOrder, orderPoint - quantity - onOrder + reservationTransfers + 1 - originalOrder);
                    }


                }

                // The stored order-now quantity is the net need after manual orders, never
                // negative.
                if (orderQuantity < 0)
                    orderQuantity = 0;

                OrderNowQuantity = orderQuantity;


                bool reworkWithoutPending = isReworkOnly && (PendingRework == null || PendingRework == 0);

                // Pending orders are adjusted only when a supplier is known and the bin is
                // rework-only with pending rework, or is purchasing a nonzero quantity. Every
                // other case drops the Auto and OffSiteAvailable orders instead.
                if (!reworkWithoutPending
                    && (isReworkOnly || orderQuantity != 0)
                    && (isReworkOnly || String.IsNullOrEmpty(StockFromCribBin)) && av != null)
                {
                    // needQuantity is the change to apply across existing automatic orders. For
                    // example, a target of 48 with 30 already pending adds 18.
                    int needQuantity = orderQuantity - pendingAutotOSCount;
                    PendingOrder autoOrder = null;

                    int i = 0;

                    while (needQuantity != 0)
                    {
                        // The index persists across passes of the while loop. It finds the next
                        // pending order that is not Manual, OpenTransfer or Temp.
                        for (; i < PendingOrderList.Count; i++)
                        {
                            autoOrder = PendingOrderList[i];

                            if (autoOrder.IsPendingOrderType(PendingOrderType.Types.Manual)
                                || autoOrder.IsPendingOrderType(PendingOrderType.Types.OpenTransfer)
                                || autoOrder.IsPendingOrderType(PendingOrderType.Types.Temp))
                            {
                                continue;
                            }
                            break;
                        }

                        // A positive need with no automatic order left to adjust becomes one new
                        // Auto order.
                        if (needQuantity > 0 && i >= PendingOrderList.Count)
                        {
                            autoOrder = PendingOrderList.AddNew();
                            autoOrder.PendingOrderType = (byte)PendingOrderType.Types.Auto;
                            autoOrder.NeedQuantity = needQuantity;
                            needQuantity = 0;
                        }
                        else if (!isReworkOnly)
                        {
                            // The need is added to the order. A total of zero removes it and
                            // stops. A negative total removes it and carries the remainder to the
                            // next order, with i left unchanged because removal shifts that order
                            // into slot i. For example, -40 against 30 leaves -10.
                            int newNeedQty = autoOrder.NeedQuantity.GetValueOrDefault() + needQuantity;
                            if (newNeedQty == 0)
                            {
                                PendingOrderList.Remove(autoOrder);
                                break;
                            }
                            else if (newNeedQty < 0)
                            {
                                needQuantity = newNeedQty;
                                PendingOrderList.Remove(autoOrder);

                                autoOrder = null;
                                continue;
                            }
                            else
                            {
                                autoOrder.NeedQuantity = newNeedQty;
                                needQuantity = 0;
                            }

                        }

                        // A rework-only bin's order carries the pending rework quantity and is
                        // typed Manual.
                        if (isReworkOnly)
                        {
                            autoOrder.NeedQuantity = PendingRework.GetValueOrDefault(0);
                            autoOrder.Type = (int)PendingOrderType.Types.Manual;
                            needQuantity = 0;
                        }
                        else
                            autoOrder.Type = (int)PendingOrderType.Types.Auto;

                        autoOrder.ItemNumber = InventoryItem.ItemNumber;

                        // Supplier details and the unit cost at the order's own quantity come from
                        // the chosen alternate vendor.
                        if (av != null)
                        {
                            autoOrder.VendorNumber = av.VendorNumber;
                            autoOrder.VendorItemNumber = av.VendorItemNumber;
                            autoOrder.SalesTaxable = av.SalesTaxable ?? 0;
                            autoOrder.AltVendorNo = av.RecNumber;
                            autoOrder.Cost = av.GetCost(autoOrder.NeedQuantity.GetValueOrDefault());
                        }
                        else
                        {
                            autoOrder.VendorNumber = null;
                            autoOrder.VendorItemNumber = null;
                            autoOrder.SalesTaxable = 0;
                            autoOrder.AltVendorNo = null;
                            autoOrder.Cost = 0;
                        }

                        autoOrder.CribBin = CribBin;
                        autoOrder.Crib = this.Crib;

                        autoOrder.Description1 = InventoryItem.Description1;
                        autoOrder.Description2 = InventoryItem.Description2;
                        autoOrder.Special = InventoryItem.Special;

                        autoOrder.MinOrderQuantity = _minOrderQuantity;

                        autoOrder.PendingOrderUPCCode = InventoryItem.UPCCode;
                        autoOrder.RequiresInspection = (byte)(InventoryItem.RequiresInspection ?? 0);

                        // A non-negative need means the adjustment is complete. Only a remaining
                        // reduction moves on to the next order.
                        if (needQuantity >= 0)
                            break;

                        i++;
                        if (i >= PendingOrderList.Count)
                            break;
                    }
                }
                else
                {
                    RemovePendingOrders(po => po.IsPendingOrderType(PendingOrderType.Types.Auto) || po.IsPendingOrderType(PendingOrderType.Types.OffSiteAvailable));
                }

                // The report lists the inputs and limits behind the result.
                if (strOut != null)
                {
                    DateTime now = DateTimeHelper.Now;

                    strOut.Append(Resource.IDS_CRIBBIN + " - " + CribBin);
                    strOut.Append(" Calc Analyze ");
                    strOut.AppendLine(now.ToString("G"));

                    strOut.Append("\r\n");


                    if (!String.IsNullOrEmpty(StockFromCribBin))
                    {
                        strOut.AppendFormat("Stock From Bin = {0}\r\n", StockFromCribBin);
                    }
                    else if (PrimaryVendor == null)
                        strOut.Append("NO PRIMARY SUPPLIER\r\n");

                    if (IsBinType(BinTypes.Primary))
                    {
                        strOut.Append("PRIMARY BIN\r\n");
                    }
                    if (crOrdType == (int)ValviVik.CribMaster.Data.Crib.OrderingType.SurplusCrib)
                    {
                        strOut.Append("SURPLUS CRIB\r\n");
                    }
                    strOut.AppendFormat("Avg Lead Time = {0}\tSaftey Stock Ratio {1}\r\n", orderLeadMonths, safetyStockRatio);
                    strOut.AppendFormat("Monthly Usage = {0}\tCount of Usage Months Available = {1}\r\n", avgUsage, usageMonths);
                    strOut.AppendFormat("Min Order Quantity = {0}\tOrderPoint-max(0,Quantity)-OnOrder+AdditionalNeeds+1\r\n", _minOrderQuantity);

                    // An uncapped maximum (int.MaxValue) is left out of the report by this
                    // threshold.
                    if (maxOrderQuantity < 10000000)
                        strOut.AppendFormat("Max Order Quantity = {0}\t(MoUsage*MaxMonthsSupply)-Quantity-OnOrder+AdditionalNeeds\r\n", maxOrderQuantity);

                    if (addShortfall)
                        strOut.AppendFormat("ADD Short Fall Qty = {0}\tOrderPoint-Quantity-OnOrder\r\n", requireQuantity);

                    if (IsBinType(BinTypes.Primary))
                    {
                        // This check uses the stored quantities and only the primary's own
                        // capacity. Nullable comparison makes it false when any of them is null.
                        if (BinCapacity != null && BinCapacity > 0
                            && Quantity + OnOrder + OrderNowQuantity > BinCapacity)
                        {
                            strOut.AppendFormat("Bin Capacity = {0}\r\n", BinCapacity);
                        }
                    }

                    if (forceOrder > 0)
                        strOut.AppendFormat("Force Order = {0}\r\n", ForceOrder);

                    if (breakQuantity > 1)
                        strOut.AppendFormat("CaseSize = {0}\r\n", breakQuantity);
                }
            }
        }
    }
}
