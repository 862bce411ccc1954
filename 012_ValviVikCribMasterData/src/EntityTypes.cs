using System;
using System.Collections.Generic;

// Nested types of generated entities, written from their callers.
namespace ValviVik.CribMaster.Data
{
    public partial class RelationshipType
    {
        public enum PredefinedTypes
        {
            CrossReference = 1,
            Substitute = 2,
        }
    }

    public partial class PoType
    {
        /// <summary>
        /// The POTypeNo values.
        /// </summary>
        public enum Types : short
        {
            Standing = 0,
            Buy = 1,
            Purchase = 2,
            Repair = 3,
            Return = 4,
            Returns = 5,
            ReworkOrder = 6,
            ReworkSales = 7,
        }
    }

    public partial class ReasonCode
    {
        public enum MachineStatuses : byte
        {
            None = 0,
        }
    }
}

namespace ValviVik.CribMaster.Data
{
    public partial class Transfers
    {
        /// <summary>
        /// Column names for Sum and Count.
        /// </summary>
        public static class Meta
        {
            public const string Quantity = "Quantity";
        }
    }
}

namespace ValviVik.CribMaster.Data
{
    public partial class LicenseType
    {
        /// <summary>
        /// The names of the properties that raise change events.
        /// </summary>
        private static class PropertyChangedType
        {
            public const string LicenseTypeMember = "LicenseTypeMember";
            public const string Description = "Description";
        }

        /// <summary>
        /// The setters hand over a way to put the old value back; the mapper restores fields by
        /// name (_licenseTypeMember, _description), which is the name passed on.
        /// </summary>
        private void OnPropertyChanging(string propertyName, object oldValue, Action<object> restore)
        {
            OnPropertyChanging(propertyName, oldValue, "_" + char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1));
        }
    }
}
