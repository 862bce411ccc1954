using System;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Query
{
    /// <summary>
    /// The kits an item is a component of: KIT rows read as a field set.
    /// </summary>
    [Serializable]
    public class InKits : FieldSet<InKits>
    {
        static InKits()
        {
            TableSpecification = "KIT";
        }

        /// <summary>The KIT row's key (its KITSEQUENCE).</summary>
        private static readonly FieldMappedProperty<int> IdProperty = RegisterProperty(new FieldMappedProperty<int>("Id", "KITSEQUENCE"));
        [DisplayColumn("ID", -1)]
        public int Id { get { return GetProperty(IdProperty); } }

        private static readonly FieldMappedProperty<string> KitNumberProperty = RegisterProperty(new FieldMappedProperty<string>("KitNumber", "KITNUMBER"));
        [DisplayColumn("Kit Number", 0)]
        public string KitNumber { get { return GetProperty(KitNumberProperty); } }

        private static readonly FieldMappedProperty<string> ItemNumberProperty = RegisterProperty(new FieldMappedProperty<string>("ItemNumber", "ITEMNUMBER"));
        [DisplayColumn("Item Number", -1)]
        public string ItemNumber { get { return GetProperty(ItemNumberProperty); } }

        private static readonly FieldMappedProperty<int?> QuantityProperty = RegisterProperty(new FieldMappedProperty<int?>("Quantity", "QUANTITY"));
        [DisplayColumn("Quantity", 1)]
        public int? Quantity { get { return GetProperty(QuantityProperty); } }
    }
}
