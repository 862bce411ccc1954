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
            }

            public string KitNumber { get; private set; }
            public string ItemNumber { get; private set; }
            public int Quantity { get; private set; }
            public int GoodQty { get; set; }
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

            private KitBOM()
            {
            }

            public string SerialID { get; private set; }
            public string CribBin { get; private set; }

            public IEnumerable<KitEssence> Components { get { return _components; } }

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
