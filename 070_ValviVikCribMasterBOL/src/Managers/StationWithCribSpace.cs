using System;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// A bin with the crib space (tray) it belongs to, as the restock screen lists the bins that
    /// can take a transfer: read from STATION joined to CribSpace.
    /// </summary>
    [Serializable]
    public class StationWithCribSpace : FieldSet<StationWithCribSpace>
    {
        private static readonly FieldMappedProperty<string> CribBinProperty = RegisterProperty(new FieldMappedProperty<string>("CribBin", "STATION.CribBin"));
        private static readonly FieldMappedProperty<short?> CribProperty = RegisterProperty(new FieldMappedProperty<short?>("Crib", "STATION.Crib"));
        private static readonly FieldMappedProperty<string> ItemProperty = RegisterProperty(new FieldMappedProperty<string>("Item", "STATION.Item"));
        private static readonly FieldMappedProperty<int?> BinQuantityProperty = RegisterProperty(new FieldMappedProperty<int?>("BinQuantity", "STATION.BinQuantity"));
        private static readonly FieldMappedProperty<int?> BinCapacityProperty = RegisterProperty(new FieldMappedProperty<int?>("BinCapacity", "STATION.BinCapacity"));
        private static readonly FieldMappedProperty<int?> CribSpaceIdProperty = RegisterProperty(new FieldMappedProperty<int?>("CribSpaceId", "STATION.CribSpaceId"));
        private static readonly FieldMappedProperty<string> CribBinPrefixProperty = RegisterProperty(new FieldMappedProperty<string>("CribBinPrefix", "CribSpace.CribBinPrefix"));
        private static readonly FieldMappedProperty<string> BoxSizeProperty = RegisterProperty(new FieldMappedProperty<string>("BoxSize", "CribSpace.BoxSize"));

        static StationWithCribSpace()
        {
            TableSpecification = "STATION LEFT JOIN CribSpace ON STATION.CribSpaceId = CribSpace.CribSpaceNo";
        }

        [DisplayColumn("Crib-Bin", 0)]
        public string CribBin { get { return GetProperty(CribBinProperty); } }
        [DisplayColumn("Crib", -1)]
        public short? Crib { get { return GetProperty(CribProperty); } }
        [DisplayColumn("Item", 1)]
        public string Item { get { return GetProperty(ItemProperty); } }
        [DisplayColumn("Bin Qty", 2)]
        public int? BinQuantity { get { return GetProperty(BinQuantityProperty); } }
        [DisplayColumn("Capacity", 3)]
        public int? BinCapacity { get { return GetProperty(BinCapacityProperty); } }
        [DisplayColumn("Crib Space", -1)]
        public int? CribSpaceId { get { return GetProperty(CribSpaceIdProperty); } }
        [DisplayColumn("Crib-Bin Prefix", 4)]
        public string CribBinPrefix { get { return GetProperty(CribBinPrefixProperty); } }
        [DisplayColumn("Box Size", 5)]
        public string BoxSize { get { return GetProperty(BoxSizeProperty); } }
    }
}
