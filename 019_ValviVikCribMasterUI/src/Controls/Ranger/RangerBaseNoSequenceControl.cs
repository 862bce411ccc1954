using System.Linq;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The record selection of report pages whose reports take no sequence: the base control with
    /// its own layout item for the warehouse toggle, which the base hides when the warehouse is
    /// not allowed.
    /// </summary>
    public class RangerBaseNoSequenceControl : RangerBaseControl
    {
        private readonly LayoutControlItem layoutControlItem6NS = new LayoutControlItem();

        public RangerBaseNoSequenceControl()
        {
            // Its pages (Purchase Order, RFID Label Reports) give it one row, 35 px: Printer and the warehouse
            // toggle; the base's Sequence/From/To row is not shown.
            var root = Controls.OfType<LayoutControl>().Single().Root;
            foreach (string name in new[] { "layoutControlItem4", "layoutControlItem3", "layoutControlItem5" }) root.Items[name].Visibility = LayoutVisibility.Never;
        }

        public LayoutControlItem LayoutControlItem6NS
        {
            get { return layoutControlItem6NS; }
        }
    }
}
