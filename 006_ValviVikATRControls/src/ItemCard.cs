/*
 * Plain settable data holder for one item's identifiers, bin, description, picture and quantity,
 * with no validation.
 */
using DRAW = System.Drawing;

namespace ValviVik.ATR.Controls
{
    class ItemCard
    {
        public string Id { get; set; }
        public string ItemNumber { get; set; }
        public string CribBin { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The class neither creates nor disposes this image.
        /// </summary>
        public DRAW.Image Picture { get; set; }
        public int Quantity { get; set; }
    }
}
