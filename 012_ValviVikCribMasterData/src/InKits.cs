using System;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data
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

        private static readonly FieldMappedProperty<string> KitNumberProperty = RegisterProperty(new FieldMappedProperty<string>("KitNumber", "KITNUMBER"));
        public string KitNumber { get { return GetProperty(KitNumberProperty); } }

        private static readonly FieldMappedProperty<string> ItemNumberProperty = RegisterProperty(new FieldMappedProperty<string>("ItemNumber", "ITEMNUMBER"));
        public string ItemNumber { get { return GetProperty(ItemNumberProperty); } }

        private static readonly FieldMappedProperty<int?> QuantityProperty = RegisterProperty(new FieldMappedProperty<int?>("Quantity", "QUANTITY"));
        public int? Quantity { get { return GetProperty(QuantityProperty); } }
    }
}
