using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Enumerations as lookup lists.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Each value of the enumeration as a pair of its number (as TKey) and its name, in the
        /// enumeration's order: Key is the value to store, Value the text to show.
        /// </summary>
        public static List<KeyValuePair<TKey, string>> GetEnumKeyValuePairs<TKey, TEnum>() where TEnum : struct
        {
            var pairs = new List<KeyValuePair<TKey, string>>();
            foreach (object value in Enum.GetValues(typeof(TEnum)))
            {
                TKey key = (TKey)Convert.ChangeType(value, typeof(TKey));
                pairs.Add(new KeyValuePair<TKey, string>(key, Enum.GetName(typeof(TEnum), value)));
            }
            return pairs;
        }
    }
}
