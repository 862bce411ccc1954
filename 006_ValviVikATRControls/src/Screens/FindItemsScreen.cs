using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Finds where an item is stocked, in this crib or (AllCribs, when the suite is reachable) in
    /// every crib: the bins of the items whose number is the search term, or whose number or
    /// description holds it, with the quantity in each.
    /// </summary>
    public class FindItemsScreen : XtraUserControl, IHaveState
    {
        /// <summary>One bin found, from the kiosk's or the suite's STATION.</summary>
        public class FoundBin
        {
            public string Item { get; set; }
            public string Description1 { get; set; }
            public int Crib { get; set; }
            public string CribBin { get; set; }
            public int? BinQuantity { get; set; }
        }

        private const string Filter = "ITEM = {0} OR ITEM LIKE {1} OR ITEM IN (SELECT ITEMNUMBER FROM INVENTRY WHERE DESCRIPTION1 LIKE {1})";
        private readonly GridControl _grid = new GridControl();
        private string _searchTerm;

        public FindItemsScreen()
        {
            Name = "FindItemsScreen";
            ScreenLists.AddGrid(this, _grid, "Item", "Description1", "Crib", "CribBin", "BinQuantity");
        }

        /// <summary>Set before SearchTerm, which lists the bins.</summary>
        public bool AllCribs { get; set; }

        public string SearchTerm
        {
            get { return _searchTerm; }
            set
            {
                _searchTerm = value;
                Fill();
            }
        }

        private void Fill()
        {
            var found = new List<FoundBin>();
            string like = "%" + _searchTerm + "%";
            if (AllCribs && ATRLiteManager.Connected)
            {
                foreach (CribMaster.Data.STATION bin in CribMaster.Data.STATION.GetReadOnlyList(Filter, "ITEM, CRIB, CRIBBIN", _searchTerm, like))
                    found.Add(new FoundBin { Item = bin.Item, Description1 = bin.InventoryItem != null ? bin.InventoryItem.Description1 : null, Crib = bin.Crib, CribBin = bin.CribBin, BinQuantity = bin.BinQuantity });
            }
            else
            {
                foreach (Data.STATION bin in Data.STATION.GetReadOnlyList(Filter, "ITEM, CRIB, CRIBBIN", _searchTerm, like))
                    found.Add(new FoundBin { Item = bin.Item, Description1 = bin.Description1, Crib = bin.Crib, CribBin = bin.CribBin, BinQuantity = bin.BinQuantity });
            }
            _grid.DataSource = found;
        }

        public UIController.States MyState
        {
            get { return UIController.States.FindItems; }
        }
    }
}
