using System;
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Splits a scanned barcode into its identifier and its data. A barcode that carries an
    /// identifier starts with '/' (one or more): a '$' identifier is one of the suite's dollar
    /// codes (the longest that matches: "$TG" before "$T"), any other identifier is the single
    /// letter after the slashes (E employee, I item, S serial ID, B bin, W work order, the letters
    /// of the user tables, ...). Without an identifier the barcode is all data.
    /// </summary>
    public class BarCodeResolver
    {
        private static readonly string[] DefaultDollarIdentifiers =
        {
            "$1T", "$2T", "$1W", "$TG", "$UG", "$TB", "$T", "$U", "$S", "$X", "$P", "$O", "$A"
        };

        private static string[] _dollarIdentifiers = SortLongestFirst(DefaultDollarIdentifiers);

        private static string[] SortLongestFirst(IEnumerable<string> identifiers)
        {
            return identifiers.OrderByDescending(x => x.Length).ToArray();
        }

        /// <summary>
        /// Puts the dollar identifiers back to the suite's own.
        /// </summary>
        public void Reset()
        {
            _dollarIdentifiers = SortLongestFirst(DefaultDollarIdentifiers);
        }

        /// <summary>
        /// The barcode starts with '/' and has something after it.
        /// </summary>
        public static bool HasIdentifier(string data)
        {
            return !string.IsNullOrEmpty(data) && data[0] == '/' && data.TrimStart('/').Length > 0;
        }

        /// <summary>
        /// The identifier of the barcode, or an empty string when it has none.
        /// </summary>
        public static string GetBarCodeID(string data)
        {
            string value;
            return GetBarCodeID(data, out value);
        }

        /// <summary>
        /// Returns the identifier ("E", "$1T", ...) and gives the data after it in value; a barcode
        /// without an identifier returns an empty string and gives itself in value.
        /// </summary>
        public static string GetBarCodeID(string data, out string value)
        {
            value = data ?? string.Empty;
            if (!HasIdentifier(data))
                return string.Empty;

            string code = data.TrimStart('/');
            string id;
            if (code[0] == '$')
            {
                id = _dollarIdentifiers.FirstOrDefault(x => code.StartsWith(x, StringComparison.OrdinalIgnoreCase));
                if (id == null)
                    id = code.Substring(0, Math.Min(2, code.Length));
                id = code.Substring(0, id.Length).ToUpperInvariant();
            }
            else
            {
                id = code.Substring(0, 1).ToUpperInvariant();
            }
            value = code.Substring(id.Length);
            return id;
        }

        /// <summary>
        /// The data of the barcode, without its identifier.
        /// </summary>
        public static string ExtractBarCode(string data)
        {
            string value;
            GetBarCodeID(data, out value);
            return value;
        }
    }
}
