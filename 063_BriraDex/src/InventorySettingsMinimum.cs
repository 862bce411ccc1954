/*
 * System.Text.Json deserializes every JSON property of this type into ExtensionData, keyed by
 * property name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriraDex
{
    public class InventorySettingsMinimum
    {
        [JsonExtensionData]
        public Dictionary<string, object> ExtensionData { get; set; }
    }
}
