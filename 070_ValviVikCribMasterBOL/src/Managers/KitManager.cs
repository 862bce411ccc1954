using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Kits and their bills of material (KIT rows: a kit item number, its component items and
    /// quantities; a component that is a kit itself brings its own components).
    /// </summary>
    public static class KitManager
    {
        /// <summary>
        /// Takes a kit apart. A kit serial lets go of the serials in it (they keep their bin) and
        /// becomes Disassembled; a kit in a bin without a serial leaves the bin one less, and
        /// each component of its bill goes, with its quantity, into the first bin of the
        /// component's item in the kit's crib.
        /// </summary>
        public static void DisassembleKit(string cribBin, string serialId)
        {
            STATION kitBin = string.IsNullOrEmpty(cribBin) ? null : STATION.Get(cribBin);
            var entry = new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId(), SerialID = string.IsNullOrEmpty(serialId) ? null : serialId };
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                if (!string.IsNullOrEmpty(serialId))
                {
                    tx.ExecuteCommand("UPDATE ItemSerial SET ParentID = NULL WHERE ParentID = {0}", serialId);
                    tx.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, StatusDate = {1} WHERE SerialID = {2}", (int)GaugeStatuses.Disassembled, DateTimeHelper.CurrentTime, serialId);
                    return;
                }
                if (kitBin == null)
                    throw new InvalidOperationException(string.Format("Bin {0} does not exist.", cribBin));
                int crib = STATION.CribOf(kitBin.CribBin);
                foreach (KitEssence component in KitBOM.Get(new KitBOM.Criteria(kitBin.Item, kitBin.CribBin, 1)).Components)
                {
                    STATION into = WORMapperBusinessBase<STATION>.GetList("Item = {0} AND Crib = {1}", "CribBin", component.ItemNumber, crib).FirstOrDefault();
                    if (into == null)
                        throw new InvalidOperationException(string.Format("No bin of item {0} in crib {1}.", component.ItemNumber, crib));
                    CribStock.Adjust(tx, into, component.Quantity, entry);
                }
                CribStock.Adjust(tx, kitBin, -1, entry);
            });
        }

        /// <summary>
        /// Merges the components of the source kit into the destination kit: a component the
        /// destination lacks is added with its quantity; one both hold is treated as MergeOption
        /// says (its quantity added, raised to the source's where the destination has less, added
        /// as a separate line, or skipped). CreateXREF relates the source item to the destination
        /// item; InactivateSourceItem makes the source item inactive.
        /// </summary>
        public static void MergeKitComponents(KitComponentMerger merger)
        {
            string source = merger.SourceItemNumber, dest = merger.DestItemNumber;
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(dest) || string.Equals(source, dest, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Choose two different kits to merge.");
            List<KIT> sourceRows = WORMapperBusinessBase<KIT>.GetList("KitNumber = {0}", "KitSequence", source).ToList();
            List<KIT> destRows = WORMapperBusinessBase<KIT>.GetList("KitNumber = {0}", "KitSequence", dest).ToList();
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                foreach (KIT row in sourceRows)
                {
                    int quantity = row.Quantity ?? 1;
                    KIT existing = destRows.FirstOrDefault(d => string.Equals(d.ItemNumber, row.ItemNumber, StringComparison.OrdinalIgnoreCase));
                    if (existing == null || merger.MergeOption == MergedKitComponentOption.CreateSeparateKitComp)
                        tx.ExecuteCommand("INSERT INTO KIT (KitNumber, ItemNumber, Quantity) VALUES ({0}, {1}, {2})", dest, row.ItemNumber, quantity);
                    else if (merger.MergeOption == MergedKitComponentOption.AddToDestKitCompQty)
                        tx.ExecuteCommand("UPDATE KIT SET Quantity = {0} WHERE KitSequence = {1}", (existing.Quantity ?? 1) + quantity, existing.Id);
                    else if (merger.MergeOption == MergedKitComponentOption.AddToDestKitCompQtyIfInsufficient && (existing.Quantity ?? 1) < quantity)
                        tx.ExecuteCommand("UPDATE KIT SET Quantity = {0} WHERE KitSequence = {1}", quantity, existing.Id);
                }
                if (merger.CreateXREF)
                    tx.ExecuteCommand("INSERT INTO ItemRelationship (ItemNumber, RelatedItemNumber, RelatedQuantity) VALUES ({0}, {1}, {2})", source, dest, 1);
                if (merger.InactivateSourceItem)
                    tx.ExecuteCommand("UPDATE INVENTRY SET InactiveItem = {0} WHERE ItemNumber = {1}", 1, source);
            });
        }

        /// <summary>
        /// Builds kits in a bin: each component of the bill of the bin's item, with its quantity
        /// for each kit, is taken from the bins of the component's item in the kit's crib (in
        /// turn, as far as each holds), and the kit bin grows by the kits built.
        /// </summary>
        public static void AssembleKit(string cribBin, int quantity)
        {
            STATION kitBin = string.IsNullOrEmpty(cribBin) ? null : STATION.Get(cribBin);
            if (kitBin == null)
                throw new InvalidOperationException(string.Format("Bin {0} does not exist.", cribBin));
            if (quantity < 1)
                throw new InvalidOperationException("The quantity of kits to assemble must be at least 1.");
            var entry = new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId() };
            int crib = STATION.CribOf(kitBin.CribBin);
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                foreach (KitEssence component in KitBOM.Get(new KitBOM.Criteria(kitBin.Item, kitBin.CribBin, 1)).Components)
                {
                    int remaining = component.Quantity * quantity;
                    foreach (STATION from in WORMapperBusinessBase<STATION>.GetList("Item = {0} AND Crib = {1} AND BinQuantity > 0 AND CribBin <> {2}", "CribBin", component.ItemNumber, crib, kitBin.CribBin))
                    {
                        if (remaining == 0)
                            break;
                        int take = Math.Min(from.BinQuantity ?? 0, remaining);
                        CribStock.Adjust(tx, from, -take, entry);
                        remaining -= take;
                    }
                    if (remaining > 0)
                        throw new InvalidOperationException(string.Format("The bins of item {0} in crib {1} are short {2} for the kit.", component.ItemNumber, crib, remaining));
                }
                CribStock.Adjust(tx, kitBin, quantity, entry);
            });
        }

        /// <summary>One component of a kit: how many belong and how many came back good.</summary>
        [Serializable]
        public class KitEssence
        {
            internal KitEssence(KIT row)
            {
                KitNumber = row.KitNumber;
                ItemNumber = row.ItemNumber;
                Quantity = row.Quantity ?? 1;
                GoodQty = Quantity;
                ParentId = string.Empty;
                SerialId = string.Empty;
            }

            internal KitEssence(string kitNumber, ItemSerial serial)
            {
                KitNumber = kitNumber;
                ItemNumber = serial.ItemNumber;
                SerialId = serial.SerialID;
                ParentId = serial.ParentID ?? string.Empty;
                KitQuantity = 1;
            }

            public string KitNumber { get; private set; }
            public string ItemNumber { get; private set; }
            public int Quantity { get; private set; }
            public int GoodQty { get; set; }

            /// <summary>The kit serial the component belongs to (empty for the bill of an item).</summary>
            public string ParentId { get; private set; }

            /// <summary>The component's serial, for a serial that is in the kit; empty for a bill row.</summary>
            public string SerialId { get; private set; }

            /// <summary>Whether the component is a serial in the kit.</summary>
            public bool Serialized
            {
                get { return !string.IsNullOrEmpty(SerialId); }
            }

            /// <summary>How many of this entry are in the kit now.</summary>
            public int KitQuantity { get; private set; }

            internal void SetParent(string parentId)
            {
                ParentId = parentId;
            }

            public string Description1
            {
                get
                {
                    INVENTRY item = string.IsNullOrEmpty(ItemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(ItemNumber);
                    return item == null ? string.Empty : item.Description1;
                }
            }

            /// <summary>The bins that hold the component, after KitBOM.LocateBins.</summary>
            public List<ComponentQuantity> BinQuantities { get; internal set; } = new List<ComponentQuantity>();

            /// <summary>What the located bins cannot supply of the quantity the kit needs.</summary>
            public int ComputeShortage()
            {
                int held = BinQuantities.Sum(b => b.Quantity);
                return held >= Quantity ? 0 : Quantity - held;
            }

            /// <summary>A bin that holds the component and how many of the component to take from it.</summary>
            [Serializable]
            public class ComponentQuantity
            {
                internal ComponentQuantity(STATION bin, int quantity)
                {
                    Bin = bin;
                    Quantity = quantity;
                }

                public STATION Bin { get; private set; }
                public string CribBin { get { return Bin.CribBin; } }

                /// <summary>What the bin holds.</summary>
                public int? BinQuantity { get { return Bin.BinQuantity; } }

                /// <summary>What the kit takes from the bin (0 once earlier bins supply the component).</summary>
                public int Quantity { get; private set; }
            }

            /// <summary>The shortage of the component (ComputeShortage).</summary>
            public int Shortage
            {
                get { return ComputeShortage(); }
            }

            /// <summary>Orders components by their kit number.</summary>
            public class KitNumberSorter : IComparer<KitEssence>
            {
                public int Compare(KitEssence x, KitEssence y)
                {
                    return string.Compare(x.KitNumber, y.KitNumber, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        /// <summary>
        /// The complete bill of material of a serialized kit. GenerateTransfers asks, for each
        /// component short (GoodQty below Quantity) in a kit that did not verify, an open transfer
        /// of the missing quantity from a bin of the item in the kit's crib into the kit's bin.
        /// </summary>
        [Serializable]
        public class KitBOM
        {
            private readonly List<KitEssence> _components = new List<KitEssence>();

            public KitBOM()
            {
            }

            /// <summary>
            /// Which bill: a kit item's components, one level deep, and with a kit serial also the
            /// component serials that are in that kit.
            /// </summary>
            [Serializable]
            public class Criteria
            {
                public Criteria(string kitNumber, string cribBin, int levels)
                    : this(kitNumber, cribBin, levels, null)
                {
                }

                public Criteria(string kitNumber, string cribBin, int levels, string serialId)
                {
                    KitNumber = kitNumber;
                    CribBin = cribBin;
                    Levels = levels;
                    SerialId = serialId;
                }

                public string KitNumber { get; private set; }
                public string CribBin { get; private set; }
                public int Levels { get; private set; }
                public string SerialId { get; private set; }

                /// <summary>Also the components of components that are kits themselves.</summary>
                public bool Explode { get; set; }
            }

            /// <summary>Empties the bill.</summary>
            public void Init()
            {
                _components.Clear();
                SerialID = null;
                CribBin = null;
            }

            public static KitBOM Get(Criteria criteria)
            {
                var bom = new KitBOM { SerialID = criteria.SerialId, CribBin = criteria.CribBin };
                bom.AddBillRows(criteria.KitNumber, criteria, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                if (!string.IsNullOrEmpty(criteria.SerialId))
                {
                    foreach (ItemSerial serial in WORMapperBusinessBase<ItemSerial>.GetList("ParentId = {0}", "SerialID", criteria.SerialId))
                        bom._components.Add(new KitEssence(criteria.KitNumber, serial));
                }
                return bom;
            }

            private void AddBillRows(string kitNumber, Criteria criteria, HashSet<string> seen)
            {
                if (!seen.Add(kitNumber))
                    return;
                foreach (KIT row in WORMapperBusinessBase<KIT>.GetList("KitNumber = {0}", "KitSequence", kitNumber))
                {
                    var component = new KitEssence(row);
                    if (!string.IsNullOrEmpty(criteria.SerialId))
                        component.SetParent(criteria.SerialId);
                    _components.Add(component);
                    if (criteria.Explode)
                        AddBillRows(row.ItemNumber, criteria, seen);
                }
            }

            /// <summary>Finds, for each component, the bins that hold some of it.</summary>
            public KitBOM LocateBins()
            {
                foreach (KitEssence component in _components)
                {
                    int remaining = component.Quantity;
                    component.BinQuantities = new List<KitEssence.ComponentQuantity>();
                    foreach (STATION bin in WORMapperBusinessBase<STATION>.GetList("Item = {0} AND BinQuantity > 0", "CribBin", component.ItemNumber))
                    {
                        int take = Math.Max(0, Math.Min(bin.BinQuantity ?? 0, remaining));
                        component.BinQuantities.Add(new KitEssence.ComponentQuantity(bin, take));
                        remaining -= take;
                    }
                }
                return this;
            }

            /// <summary>
            /// Reserves the components from their located bins (after LocateBins), each taking its
            /// quantity from its bins in turn. A component the bins cannot fully supply is reserved,
            /// as far as they go, only with useIncomplete.
            /// </summary>
            public void AddKitItemsToReservation(Reservation reservation, bool useIncomplete)
            {
                foreach (KitEssence component in _components)
                {
                    if (component.ComputeShortage() > 0 && !useIncomplete)
                        continue;
                    foreach (KitEssence.ComponentQuantity quant in component.BinQuantities)
                    {
                        if (quant.Quantity > 0)
                            reservation.AddToReservation(quant.Bin, quant.Quantity);
                    }
                }
            }

            /// <summary>Adds each component, with its quantity, to the work order's items.</summary>
            public void AddKitItemsToWorkOrder(WO workOrder)
            {
                foreach (KitEssence component in _components)
                {
                    WOTaskItem item = workOrder.WOTaskItemList.AddNew();
                    item.WONo = workOrder.WONo;
                    item.ItemNumber = component.ItemNumber;
                    item.TaskQuantity = component.Quantity;
                }
            }

            /// <summary>
            /// Writes the kit's netting (after LocateBins) as pick list rows keyed by the current
            /// user: a row for each bin a component is taken from and one with no bin for what the
            /// bins cannot supply. The user's earlier rows go first.
            /// </summary>
            public void GenerateKitNettingData(string employeeId, IssueManager.IssueManager manager)
            {
                string userId = EMPLOYEE.GetCurrentUserId();
                string userName = EMPLOYEE.GetCurrentUserName();
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    tx.ExecuteCommand("DELETE FROM PICKLIST WHERE CribEmplNumber = {0}", userId);
                });
                foreach (KitEssence component in _components)
                {
                    foreach (KitEssence.ComponentQuantity quant in component.BinQuantities.Where(q => q.Quantity > 0))
                        SaveNettingRow(userId, userName, employeeId, manager, component, quant.CribBin, quant.Quantity);
                    int need = component.ComputeShortage();
                    if (need != 0)
                        SaveNettingRow(userId, userName, employeeId, manager, component, null, need);
                }
            }

            private static void SaveNettingRow(string userId, string userName, string employeeId, IssueManager.IssueManager manager, KitEssence component, string cribBin, int quantity)
            {
                PickList row = PickList.Create();
                row.CribEmplNumber = userId;
                row.CribEmplName = userName;
                row.EmployeeNumber = employeeId;
                row.EmployeeName = manager.EmployeeName;
                row.User1 = manager.User1;
                row.User2 = manager.User2;
                row.User3 = manager.User3;
                row.User4 = manager.User4;
                row.User5 = manager.User5;
                row.User6 = manager.User6;
                row.ItemNumber = component.ItemNumber;
                row.ItemName = component.Description1;
                row.CribBin = cribBin;
                row.Quantity = quantity;
                row.KitItemNumber = component.KitNumber;
                row.Save();
            }

            /// <summary>The components that their located bins cannot fully supply (after LocateBins).</summary>
            public IList<KitEssence> ComputeShortages()
            {
                return _components.Where(c => c.ComputeShortage() > 0).ToList();
            }

            /// <summary>
            /// Whether a kit serial lacks serials that its bill asks for (a serialized component
            /// with fewer serials in the kit than the bill's quantity).
            /// </summary>
            public static bool HasMissingComponents(ItemSerial kit)
            {
                KitBOM bom = Get(new Criteria(kit.ItemNumber, string.Empty, 1, kit.SerialID));
                foreach (KitEssence row in bom._components.Where(c => string.IsNullOrEmpty(c.SerialId)))
                {
                    INVENTRY item = WORMapperBusinessBase<INVENTRY>.Get(row.ItemNumber);
                    if (item == null || !item.IsSerialized)
                        continue;
                    int present = bom._components.Count(c => !string.IsNullOrEmpty(c.SerialId)
                        && string.Equals(c.ItemNumber, row.ItemNumber, StringComparison.OrdinalIgnoreCase));
                    if (present < row.Quantity)
                        return true;
                }
                return false;
            }

            public string SerialID { get; private set; }
            public string CribBin { get; private set; }

            /// <summary>
            /// The expiration date of a kit serial worked out again from the serials in it: the
            /// earliest of their expiration dates; null when none of them expires.
            /// </summary>
            public DateTime? GetRecalculatedKitExpirationDate(string kitNumber, string serialId)
            {
                DateTime? result = null;
                foreach (KitEssence component in _components.Where(c => c.Serialized
                    && string.Equals(c.KitNumber, kitNumber, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(c.ParentId, serialId, StringComparison.OrdinalIgnoreCase)))
                {
                    ItemSerial serial = WORMapperBusinessBase<ItemSerial>.Get(component.SerialId);
                    if (serial != null && serial.ExpirationDate.HasValue && (!result.HasValue || serial.ExpirationDate.Value < result.Value))
                        result = serial.ExpirationDate;
                }
                return result;
            }

            public List<KitEssence> Components { get { return _components; } }

            public static KitBOM GetCompleteBOM(ItemSerial kit)
            {
                var bom = new KitBOM { SerialID = kit.SerialID, CribBin = kit.CribBin };
                bom.AddComponents(kit.ItemNumber, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                return bom;
            }

            private void AddComponents(string kitNumber, HashSet<string> seen)
            {
                if (!seen.Add(kitNumber))
                    return;
                foreach (KIT row in WORMapperBusinessBase<KIT>.GetList("KitNumber = {0}", "KitSequence", kitNumber))
                {
                    _components.Add(new KitEssence(row));
                    AddComponents(row.ItemNumber, seen);
                }
            }

            public void GenerateTransfers(bool verified)
            {
                if (verified)
                    return;
                int crib = STATION.CribOf(CribBin);
                DateTime now = DateTimeHelper.CurrentTime;
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    foreach (KitEssence component in _components.Where(c => c.GoodQty < c.Quantity))
                    {
                        STATION from = WORMapperBusinessBase<STATION>.GetList("Item = {0} AND Crib = {1} AND CribBin <> {2}", "CribBin", component.ItemNumber, crib, CribBin).FirstOrDefault();
                        tx.ExecuteCommand("INSERT INTO Transfers (DateOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, KitSerialId, TransferStatus, CribFrom, CribTo) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})",
                            now, component.ItemNumber, component.Quantity - component.GoodQty, from == null ? null : from.CribBin, CribBin, SerialID,
                            (int)TransferStatus.TransferStatusValues.Open, from == null ? (int?)null : crib, crib);
                    }
                });
            }
        }
    }
}
