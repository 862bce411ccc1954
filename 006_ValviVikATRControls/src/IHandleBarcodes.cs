/*
 * Pairs a yes-or-no query on an id's barcode with handling it.
 */
namespace ValviVik.ATR.Controls
{
    public interface IHandleBarcodes
    {
        bool QueryBarcode(string id, string barCode);
        void HandleBarcode(string id, string barCode);
    }
}
