/*
 * Loads the satellite bins that are stocked from another bin and have a positive order-now
 * quantity, lets the user set how much to move into each, and on save moves that stock. Fetch goes
 * through the data portal to DataPortal_Fetch, which reads the current crib's bins ordered by bin.
 * GetList reads the bins the caller's filter picks, from any crib. Each row is built by Load,
 * which calls Refresh and then MarkOld. DataPortal_Update runs every transfer and order-now
 * reduction in one transaction, then rereads each bin, which clears TsfQuantity again.
 */
using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// A satellite bin of the current crib that is stocked from another bin (its StockFromCribBin)
    /// and needs stock now; TsfQuantity is what the user moves over from that bin.
    /// </summary>
    [Serializable]
    public class StationForBuddies : BusinessBase<StationForBuddies>
    {
        /// <summary>
        /// Stays null until the user picks a quantity, and Refresh resets it to null, so a row
        /// saved without one moves nothing.
        /// </summary>
        private int? _tsfQuantity;

        private StationForBuddies()
        {
            // Rows are child objects, so they are saved through the list's DataPortal_Update and
            // not one by one.
            MarkAsChild();
        }

        /// <summary>The satellite bins of the current crib that have a bin to stock from.</summary>
        public static StationForBuddiesList Fetch()
        {
            return DataPortal.Fetch<StationForBuddiesList>();
        }

        /// <summary>Every bin of the list gets what it needs now moved over (its order-now quantity).</summary>
        public static void ChooseAll(StationForBuddiesList stations)
        {
            // With an order-now quantity of 5, TsfQuantity becomes 5; a null order-now quantity
            // leaves it null, and the row is skipped on save.
            foreach (StationForBuddies row in stations)
                row.TsfQuantity = row.OrderNowQuantity;
        }

        internal static StationForBuddies Load(STATION bin)
        {
            StationForBuddies result = new StationForBuddies();
            result.Refresh(bin);
            // The row was read from an existing bin, so it is marked as not new once its values
            // are filled in.
            result.MarkOld();
            return result;
        }

        internal void Refresh(STATION bin)
        {
            CribBin = bin.CribBin;
            StockFromCribBin = bin.StockFromCribBin;
            ItemNumber = bin.Item;
            Quantity = bin.Quantity;
            OrderNowQuantity = bin.OrderNowQuantity;
            StationComments = bin.Comments;
            INVENTRY item = bin.InventoryItem;
            Description1 = item == null ? null : item.Description1;
            ItemComments = item == null ? null : item.Comments;
            // The bin's own primary vendor comes first, then the item's; if neither exists,
            // CaseSize is null.
            AltVendor vendor = bin.PrimaryVendor ?? (item == null ? null : item.PrimaryVendor);
            CaseSize = vendor == null ? null : vendor.CaseSize;
            // The field is set directly rather than through the property, so a refresh does not
            // raise a change for TsfQuantity.
            _tsfQuantity = null;
        }

        public string CribBin { get; private set; }
        public string StockFromCribBin { get; private set; }
        public string ItemNumber { get; private set; }
        public string Description1 { get; private set; }
        public int? Quantity { get; private set; }
        public int? CaseSize { get; private set; }
        public int? OrderNowQuantity { get; private set; }
        public string StationComments { get; private set; }
        public string ItemComments { get; private set; }

        /// <summary>The quantity to transfer from StockFromCribBin.</summary>
        public int? TsfQuantity
        {
            get { return _tsfQuantity; }
            set
            {
                if (_tsfQuantity != value)
                {
                    _tsfQuantity = value;
                    PropertyHasChanged("TsfQuantity");
                }
            }
        }

        /// <summary>
        /// Makes the base class's protected MarkOld callable from the list in this assembly.
        /// </summary>
        internal new void MarkOld()
        {
            base.MarkOld();
        }
    }

    /// <summary>The satellite bins to stock; saving transfers each TsfQuantity from the stocking bin.</summary>
    [Serializable]
    public class StationForBuddiesList : BusinessListBase<StationForBuddiesList, StationForBuddies>
    {
        private StationForBuddiesList()
        {
        }

        /// <summary>The satellite bins that need stock among the bins the filter selects (any crib).</summary>
        public static StationForBuddiesList GetList(string filter, string sort)
        {
            var list = new StationForBuddiesList();
            list.RaiseListChangedEvents = false;
            // The caller's filter is put into the SQL text as given, inside parentheses, so its OR
            // terms stay under the two fixed conditions.
            foreach (STATION bin in STATION.GetList("STOCKFROMCRIBBIN IS NOT NULL AND COALESCE(ORDERNOWQUANTITY, 0) > 0 AND (" + filter + ")", sort))
                list.Add(StationForBuddies.Load(bin));
            list.RaiseListChangedEvents = true;
            return list;
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            RaiseListChangedEvents = false;
            foreach (STATION bin in STATION.GetList("STOCKFROMCRIBBIN IS NOT NULL AND COALESCE(ORDERNOWQUANTITY, 0) > 0 AND CRIB = {0}", "CRIBBIN", Crib.CurrentCribNo))
                Add(StationForBuddies.Load(bin));
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            TransactionContext.ExecuteInTransaction("Base", tx =>
            {
                foreach (StationForBuddies row in this)
                {
                    // A null quantity counts as 0, and any quantity of 0 or less is skipped.
                    int quantity = row.TsfQuantity.GetValueOrDefault();
                    if (quantity <= 0)
                        continue;
                    CribStock.Transfer(tx, row.StockFromCribBin, row.CribBin, quantity, null, null);
                    // The order-now quantity is reduced but never goes below 0: 5 less 3 leaves 2,
                    // and 5 less 7 leaves 0.
                    tx.ExecuteCommand("UPDATE STATION SET OrderNowQuantity = CASE WHEN COALESCE(OrderNowQuantity, 0) > {0} THEN OrderNowQuantity - {0} ELSE 0 END WHERE CribBin = {1}", quantity, row.CribBin);
                }
            });
            // Runs after the transaction, so the rows show the saved quantities; a bin that no
            // longer exists keeps its old values but is still marked old.
            foreach (StationForBuddies row in this)
            {
                STATION bin = STATION.Get(row.CribBin);
                if (bin != null)
                    row.Refresh(bin);
                row.MarkOld();
            }
        }
    }
}
