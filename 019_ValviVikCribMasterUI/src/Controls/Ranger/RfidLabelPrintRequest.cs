/*
 * Pairs a print quantity with an untyped object, passed as one request.
 */
namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    internal class RfidLabelPrintRequest
    {
        public int PrintQty { get; set; }

        public object CMObject { get; set; }
    }
}
