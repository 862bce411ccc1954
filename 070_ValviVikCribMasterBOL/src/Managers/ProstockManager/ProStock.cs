using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers.ProstockManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The bin layout of a ProStock crib: drawers (zones) of a master unit and its slaves, each a
    /// carousel or a set of lockers with a number of slots, and the items placed in them. A bin is
    /// named "drawer-slot" ("3-12" in a carousel, "3-L2" for a locker), as the machine driver
    /// reads it; an item's bin takes psSlotSize neighbouring slots of one drawer.
    /// </summary>
    [Serializable]
    public class ProStock : TransactionableObject<ProStock>
    {
        public delegate void Prostock_AssignmentProgress(int progress);

        [field: NonSerialized]
        public event Prostock_AssignmentProgress AssignmentProgessChanged;

        private readonly ProStockItemList _itemList = new ProStockItemList();
        private readonly BindingList<ProStockDrawer> _drawerList = new BindingList<ProStockDrawer>();
        private string _machineType = "TenDrawer";
        private int _slaveCount;
        private int _startingDrawerNo = 1;

        public ProStock()
        {
        }

        public static ProStock Get(short crib)
        {
            ProStock result = Create();
            result.CribNumber = crib;
            result.LoadFromBins(STATION.GetList("CRIB = {0}", "CRIBBIN", (int)crib));
            return result;
        }

        public bool HasExistingBins(short crib)
        {
            return STATION.Count("CRIB = {0}", (int)crib) > 0;
        }

        #region Settings

        public short CribNumber { get; set; }

        /// <summary>"TenDrawer" or "EightDrawer": the drawers of each unit.</summary>
        public string machineType
        {
            get { return _machineType; }
            set { _machineType = value; SyncDrawers(); }
        }

        /// <summary>The slave units beside the master unit.</summary>
        public int slaveCount
        {
            get { return _slaveCount; }
            set { _slaveCount = Math.Max(0, value); SyncDrawers(); }
        }

        public int startingDrawerNo
        {
            get { return _startingDrawerNo; }
            set { ChangeStartingDrawer(value); }
        }

        /// <summary>Each bin is looked for from the drawer after the one the last bin went to.</summary>
        public bool UseOffsetAssignment { get; set; }

        /// <summary>"TopDown" searches the drawers from the first, "BottomUp" from the last.</summary>
        public string searchMode { get; set; } = "TopDown";

        private int DrawersPerUnit
        {
            get { return string.Equals(_machineType, "EightDrawer", StringComparison.OrdinalIgnoreCase) ? 8 : 10; }
        }

        #endregion

        #region Lists and totals

        public ProStockItemList itemList
        {
            get { return _itemList; }
        }

        public BindingList<ProStockDrawer> drawerList
        {
            get
            {
                if (_drawerList.Count == 0)
                    SyncDrawers();
                return _drawerList;
            }
        }

        public int totalSlots { get; private set; }
        public int usedSlots { get; private set; }
        public int unusedSlots { get; private set; }

        /// <summary>The bins the item list asks for.</summary>
        public int totalItemAssignments
        {
            get { return _itemList.Sum(x => x.psBinsToFind); }
        }

        /// <summary>The slots the item list asks for.</summary>
        public int totalItemSlots
        {
            get { return _itemList.Sum(x => x.psBinsToFind * Math.Max(1, x.psSlotSize)); }
        }

        public bool AllAssignedSuccesfully
        {
            get { return _itemList.All(x => x.totalItemsAssigned >= x.psBinsToFind); }
        }

        /// <summary>Some items of the list are bins already in the database.</summary>
        public bool ContainsReconfigurationItems
        {
            get { return _itemList.Any(x => x.IsReconfiguring); }
        }

        public void DoTotals()
        {
            SyncDrawers();
            var active = _drawerList.Where(d => !d.disabled).ToList();
            totalSlots = active.Sum(d => d.lockerCount);
            usedSlots = active.Sum(d => d.UsedSlots);
            unusedSlots = totalSlots - usedSlots;
        }

        /// <summary>Keeps one drawer a zone of the units, numbered from startingDrawerNo.</summary>
        private void SyncDrawers()
        {
            int count = DrawersPerUnit * (1 + _slaveCount);
            while (_drawerList.Count > count)
                _drawerList.RemoveAt(_drawerList.Count - 1);
            while (_drawerList.Count < count)
                _drawerList.Add(new ProStockDrawer { drawerNo = _startingDrawerNo + _drawerList.Count, dType = "Carousel" });
        }

        public void ChangeStartingDrawer(int startingDrawer)
        {
            _startingDrawerNo = startingDrawer;
            for (int i = 0; i < _drawerList.Count; i++)
                _drawerList[i].drawerNo = startingDrawer + i;
        }

        #endregion

        #region Assignment

        /// <summary>Places the bins each item still needs; what finds no room stays unplaced.</summary>
        public void DoItemAssignments()
        {
            DoTotals();
            var order = _drawerList.Where(d => !d.disabled).ToList();
            if (string.Equals(searchMode, "BottomUp", StringComparison.OrdinalIgnoreCase))
                order.Reverse();
            int start = 0;
            foreach (ProStockAssignment item in _itemList)
            {
                if (item.IsReconfiguring)
                {
                    // bins in the database keep their slots; a count of 0 purges them on save
                    item.PostAssignmentPct = item.psBinsToFind == 0 ? 0 : 100;
                    continue;
                }
                int size = Math.Max(1, item.psSlotSize);
                while (item.totalItemsAssigned < item.psBinsToFind)
                {
                    int placedIn = -1;
                    for (int n = 0; n < order.Count && placedIn < 0; n++)
                    {
                        int index = UseOffsetAssignment ? (start + n) % order.Count : n;
                        if (order[index].TryPlace(item, size))
                            placedIn = index;
                    }
                    if (placedIn < 0)
                        break;
                    item.totalItemsAssigned++;
                    start = placedIn + 1;
                }
                item.PostAssignmentPct = item.psBinsToFind == 0 ? 100 : item.totalItemsAssigned * 100 / item.psBinsToFind;
            }
            DoTotals();
        }

        public void ClearItemFromAssignments(ProStockAssignment item)
        {
            foreach (ProStockDrawer drawer in _drawerList)
                drawer.Release(item);
            item.totalItemsAssigned = 0;
            item.PostAssignmentPct = 0;
            DoTotals();
        }

        /// <summary>Takes back every placement made in this session (keepItems false also empties the list).</summary>
        public void RedoProstockConfiguration(bool keepItems)
        {
            foreach (ProStockAssignment item in _itemList.Where(x => !x.IsReconfiguring).ToList())
                ClearItemFromAssignments(item);
            foreach (ProStockDrawer drawer in _drawerList)
                drawer.Release(null);
            if (!keepItems)
                _itemList.Clear();
            DoTotals();
        }

        /// <summary>Drops the items not in the database; those in it are set to 0 bins (purged on save).</summary>
        public void ClearItemList()
        {
            RedoProstockConfiguration(true);
            foreach (ProStockAssignment item in _itemList.ToList())
            {
                if (item.IsReconfiguring)
                    item.psBinsToFind = 0;
                else
                    _itemList.Remove(item);
            }
        }

        /// <summary>Makes every free slot an empty bin (no item), written on save.</summary>
        public void CreateEmptyBinList()
        {
            SyncDrawers();
            foreach (ProStockDrawer drawer in _drawerList.Where(d => !d.disabled))
                drawer.FillEmpty();
            DoTotals();
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes the layout: a bin for each placement (and each free slot after CreateEmptyBinList),
        /// and removes the bins of items set to 0 bins.
        /// </summary>
        public void CreateBinsWithItemAssignments()
        {
            var newBins = new List<KeyValuePair<string, ProStockAssignment>>();
            foreach (ProStockDrawer drawer in _drawerList.Where(d => !d.disabled))
                foreach (var placed in drawer.NewBins())
                    newBins.Add(placed);
            var purge = _itemList.Where(x => x.IsReconfiguring && x.psBinsToFind == 0).ToList();
            int total = Math.Max(1, newBins.Count + purge.Count);
            int done = 0;
            TransactionContext.ExecuteInTransaction("Base", tx =>
            {
                foreach (var placed in newBins)
                {
                    ProStockAssignment item = placed.Value;
                    string cribBin = CribNumber + "-" + placed.Key;
                    tx.ExecuteCommand("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, Quantity, BinCapacity, OrderPoint, Maximum) VALUES ({0}, {1}, {2}, {3}, 0, 0, {4}, {5}, {6})",
                        cribBin, (int)CribNumber, placed.Key, item == null ? null : item.psItem,
                        item == null ? (int?)null : item.psQtyPerBin, item == null ? (int?)null : item.psMIN, item == null ? (int?)null : item.psMAX);
                    OnProgress(++done * 100 / total);
                }
                foreach (ProStockAssignment item in purge)
                {
                    tx.ExecuteCommand("DELETE FROM STATION WHERE Crib = {0} AND Item = {1} AND COALESCE(BinQuantity, 0) = 0", (int)CribNumber, item.psItem);
                    OnProgress(++done * 100 / total);
                }
            });
            OnProgress(100);
        }

        private void OnProgress(int progress)
        {
            if (AssignmentProgessChanged != null)
                AssignmentProgessChanged(progress);
        }

        /// <summary>Rebuilds drawers and items from the crib's bins.</summary>
        private void LoadFromBins(IEnumerable<STATION> bins)
        {
            var parsed = new List<Tuple<int, string, STATION>>();
            foreach (STATION bin in bins)
            {
                string[] parts = (STATION.BinOf(bin.CribBin) ?? string.Empty).Split('-');
                int drawer;
                if (parts.Length == 2 && int.TryParse(parts[0], out drawer))
                    parsed.Add(Tuple.Create(drawer, parts[1], bin));
            }
            if (parsed.Count == 0)
                return;
            int first = parsed.Min(p => p.Item1);
            int last = parsed.Max(p => p.Item1);
            _startingDrawerNo = first;
            int drawers = last - first + 1;
            _machineType = drawers % 10 == 0 || drawers % 8 != 0 ? "TenDrawer" : "EightDrawer";
            _slaveCount = Math.Max(0, (drawers + DrawersPerUnit - 1) / DrawersPerUnit - 1);
            _drawerList.Clear();
            SyncDrawers();
            foreach (var group in parsed.GroupBy(p => p.Item1))
            {
                ProStockDrawer drawer = _drawerList.First(d => d.drawerNo == group.Key);
                drawer.dType = group.Any(p => p.Item2.StartsWith("L", StringComparison.OrdinalIgnoreCase)) ? "Locker" : "Carousel";
                drawer.lockerCount = group.Max(p => ProStockDrawer.SlotIndex(p.Item2)) + 1;
            }
            foreach (var group in parsed.Where(p => !string.IsNullOrEmpty(p.Item3.Item)).GroupBy(p => p.Item3.Item))
            {
                STATION sample = group.First().Item3;
                ProStockAssignment item = Create<ProStockAssignment>();
                item.psItem = group.Key;
                item.psBinsToFind = group.Count();
                item.psQtyPerBin = sample.BinCapacity.GetValueOrDefault();
                item.psMIN = sample.OrderPoint.GetValueOrDefault();
                item.psMAX = sample.Maximum.GetValueOrDefault();
                item.psSlotSize = 1;
                item.IsReconfiguring = true;
                item.totalItemsAssigned = item.psBinsToFind;
                item.PostAssignmentPct = 100;
                _itemList.Add(item);
                foreach (var p in group)
                    _drawerList.First(d => d.drawerNo == p.Item1).Occupy(ProStockDrawer.SlotIndex(p.Item2), 1, item, true);
            }
            foreach (var p in parsed.Where(p => string.IsNullOrEmpty(p.Item3.Item)))
                _drawerList.First(d => d.drawerNo == p.Item1).Occupy(ProStockDrawer.SlotIndex(p.Item2), 1, null, true);
            DoTotals();
        }

        private static T Create<T>() where T : TransactionableObject<T>
        {
            return TransactionableObject<T>.Create();
        }

        #endregion
    }

    /// <summary>The item list of a ProStock layout.</summary>
    [Serializable]
    public class ProStockItemList : BindingList<ProStockAssignment>
    {
        private bool _changed;

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset || Count > 0)
                _changed = true;
            base.OnListChanged(e);
        }

        /// <summary>Items were added, removed or edited since the list was made.</summary>
        public bool IsDirty
        {
            get { return _changed || this.Any(x => x.IsDirty); }
        }
    }

    /// <summary>One drawer (zone) of a ProStock unit and what its slots hold.</summary>
    [Serializable]
    public class ProStockDrawer
    {
        private readonly Dictionary<int, Slot> _slots = new Dictionary<int, Slot>();

        [Serializable]
        private class Slot
        {
            public ProStockAssignment Item;
            public int First;
            public bool Stored;
        }

        public int drawerNo { get; set; }

        /// <summary>"Carousel" or "Locker".</summary>
        public string dType { get; set; }

        /// <summary>The slots (carousel positions or lockers) of the drawer.</summary>
        public int lockerCount { get; set; }

        public bool disabled { get; set; }

        private bool IsLocker
        {
            get { return string.Equals(dType, "Locker", StringComparison.OrdinalIgnoreCase); }
        }

        internal int UsedSlots
        {
            get { return _slots.Keys.Count(k => k < lockerCount); }
        }

        /// <summary>The slot's name in a bin: "L3" (locker 3) or "3".</summary>
        internal string SlotName(int index)
        {
            return IsLocker ? "L" + (index + 1) : (index + 1).ToString();
        }

        internal static int SlotIndex(string slotName)
        {
            int n;
            string digits = slotName.TrimStart('L', 'l');
            return int.TryParse(digits, out n) ? n - 1 : 0;
        }

        internal void Occupy(int first, int size, ProStockAssignment item, bool stored)
        {
            for (int i = first; i < first + size; i++)
                _slots[i] = new Slot { Item = item, First = first, Stored = stored };
        }

        /// <summary>Places one bin of the item in the first run of free slots long enough.</summary>
        internal bool TryPlace(ProStockAssignment item, int size)
        {
            for (int first = 0; first + size <= lockerCount; first++)
            {
                bool free = true;
                for (int i = first; i < first + size && free; i++)
                    free = !_slots.ContainsKey(i);
                if (free)
                {
                    Occupy(first, size, item, false);
                    return true;
                }
            }
            return false;
        }

        internal void FillEmpty()
        {
            for (int i = 0; i < lockerCount; i++)
                if (!_slots.ContainsKey(i))
                    Occupy(i, 1, null, false);
        }

        internal void Release(ProStockAssignment item)
        {
            foreach (int key in _slots.Where(s => s.Value.Item == item && !s.Value.Stored).Select(s => s.Key).ToList())
                _slots.Remove(key);
        }

        /// <summary>The bins (bin name, item) placed in this session.</summary>
        internal IEnumerable<KeyValuePair<string, ProStockAssignment>> NewBins()
        {
            return _slots.Where(s => !s.Value.Stored && s.Key == s.Value.First)
                .OrderBy(s => s.Key)
                .Select(s => new KeyValuePair<string, ProStockAssignment>(drawerNo + "-" + SlotName(s.Key), s.Value.Item));
        }

        public string DrawerConfigurationName
        {
            get { return string.Format("Drawer {0} ({1}{2})", drawerNo, dType, disabled ? ", disabled" : string.Empty); }
        }

        public string DrawerSlotConfigurationDescription
        {
            get { return string.Format("{0} of {1} slots used", UsedSlots, lockerCount); }
        }

        public string DrawerSlotConfigurationDescription2
        {
            get
            {
                return string.Join(", ", _slots.Where(s => s.Key == s.Value.First && s.Value.Item != null)
                    .OrderBy(s => s.Key)
                    .Select(s => SlotName(s.Key) + ": " + s.Value.Item.psItem));
            }
        }

        /// <summary>A picture of the drawer: a box a slot, grey where used, labelled with the slot name.</summary>
        public Image SlotMap
        {
            get
            {
                const int cell = 32;
                int columns = Math.Max(1, Math.Min(lockerCount, 20));
                int rows = Math.Max(1, (lockerCount + columns - 1) / columns);
                Bitmap map = new Bitmap(columns * cell + 1, rows * cell + 1);
                using (Graphics g = Graphics.FromImage(map))
                using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < lockerCount; i++)
                    {
                        Rectangle box = new Rectangle(i % columns * cell, i / columns * cell, cell, cell);
                        if (_slots.ContainsKey(i))
                            g.FillRectangle(Brushes.LightGray, box);
                        g.DrawRectangle(Pens.Black, box);
                        g.DrawString(SlotName(i), font, Brushes.Black, box.X + 2, box.Y + 2);
                    }
                }
                return map;
            }
        }
    }
}

namespace ValviVik.CribMaster.BOL.Managers.ProstockManager
{
    /// <summary>An item of a ProStock layout: how many bins of it, their size in slots and stock levels.</summary>
    [Serializable]
    public class ProStockAssignment : TransactionableObject<ProStockAssignment>
    {
        public ProStockAssignment()
        {
        }

        public string psItem { get; set; }
        public int psQtyPerBin { get; set; }
        public int psBinsToFind { get; set; }
        public int psSlotSize { get; set; }
        public int psMIN { get; set; }
        public int psMAX { get; set; }

        /// <summary>The share (percent) of the bins asked for that found room.</summary>
        public int PostAssignmentPct { get; set; }

        /// <summary>The bins placed so far.</summary>
        public int totalItemsAssigned { get; set; }

        /// <summary>The item's bins are already in the database.</summary>
        public bool IsReconfiguring { get; set; }
    }
}
