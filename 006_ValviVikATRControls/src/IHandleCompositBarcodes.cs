/*
 * Extends the single-barcode contract to sets of barcodes passed as string-keyed dictionaries; the
 * batch query answers with bools keyed by string.
 */
using System.Collections.Generic;

namespace ValviVik.ATR.Controls
{
    public interface IHandleCompositBarcodes : IHandleBarcodes
    {
        // =================================================================================
        Dictionary<string, bool> QueryBarcodes(Dictionary<string, string> barCodes);
        // =================================================================================
        void HandleBarcodes(Dictionary<string, string> barCodes);
    }
}
