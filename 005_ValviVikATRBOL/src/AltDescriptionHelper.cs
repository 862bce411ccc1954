using System.Collections.Generic;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Helper class for managing the alt language description functionality
    /// </summary>
    public static class AltDescriptionHelper
    {
        /// <summary>
        /// Gets the preferred description for the item number
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        public static string GetPreferredDescription(string itemNumber)
        {
            Inventry item = Inventry.Get(itemNumber);
            return GetPreferredDescription(item);
        }

        /// <summary>
        /// Gets the prefered description for the item
        /// </summary>
        /// <param name="item">Item to get the alt language description for</param>
        /// <returns>Prefered alt language description</returns>
        public static string GetPreferredDescription(Inventry item)
        {
            // The employee's language wins; the configured default is used only when the employee
            // has none set, so a null or empty employee language never reaches the lookup.
            string emplang = (string.IsNullOrEmpty(ATRLiteManager.Global.EmployeeLanguage)) ? Settings.Default.DefaultLanguage : ATRLiteManager.Global.EmployeeLanguage;
            return GetPreferredDescription(item, emplang);
        }

        /// <summary>
        /// Gets the preferred description amonst a specific list of items
        /// </summary>
        /// <param name="items">Collection of items to alt language description for</param>
        /// <param name="itemNumber">Item number to get the description for</param>
        /// <returns>Preferred alt language description</returns>
        public static string GetPreferredDescription(Dictionary<string, Inventry> items, string itemNumber)
        {
            string emplang = (string.IsNullOrEmpty(ATRLiteManager.Global.EmployeeLanguage)) ? Settings.Default.DefaultLanguage : ATRLiteManager.Global.EmployeeLanguage;
            return GetPreferredDescription(items, itemNumber, emplang);
        }

        /// <summary>
        /// Gets the preferred description from a specific list of items using a certain language
        /// </summary>
        /// <param name="items">Collection of items to get the alt language description from</param>
        /// <param name="itemNumber">Item number to get the description for</param>
        /// <param name="language">Desired language</param>
        /// <returns>Preferred alt language description</returns>
        public static string GetPreferredDescription(Dictionary<string, Inventry> items, string itemNumber, string language)
        {
            // An unknown item number or an empty language yields an empty string rather than
            // throwing, so callers can bind the result directly.
            if (!string.IsNullOrEmpty(language) && items.ContainsKey(itemNumber))
                return GetPreferredDescription(items[itemNumber], language);
            else
                return string.Empty;
        }

        /// <summary>
        /// Gets the prefered description for an item using a specific language
        /// </summary>
        /// <param name="item">Item to retrieve the alt language info from</param>
        /// <param name="language">Language desired</param>
        /// <returns>Preferred alt language description</returns>
        public static string GetPreferredDescription(Inventry item, string language)
        {
            Settings settings = Settings.Default;

            // Both a missing item and an empty language give an empty string, never null.
            if (item == null || string.IsNullOrEmpty(language))
                return string.Empty;

            // Slots are tried in order 1 to 4 and the first match wins, so if two slots name the
            // same language the lower slot is used. Matching ignores case under the current
            // culture, so "fr" and "FR" pick the same slot.
            if (string.Equals(settings.AltLang1, language, System.StringComparison.CurrentCultureIgnoreCase))
                return item.AltLanguage1;
            else if (string.Equals(settings.AltLang2, language, System.StringComparison.CurrentCultureIgnoreCase))
                return item.AltLanguage2;
            else if (string.Equals(settings.AltLang3, language, System.StringComparison.CurrentCultureIgnoreCase))
                return item.AltLanguage3;
            else if (string.Equals(settings.AltLang4, language, System.StringComparison.CurrentCultureIgnoreCase))
                return item.AltLanguage4;
            else if (!string.IsNullOrEmpty(settings.AltDescField))
                return item.AltDescription;
            else
                return string.Empty;
        }
    }
}
