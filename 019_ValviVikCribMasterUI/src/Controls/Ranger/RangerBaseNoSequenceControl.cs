using DevExpress.XtraLayout;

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

        public LayoutControlItem LayoutControlItem6NS
        {
            get { return layoutControlItem6NS; }
        }
    }
}
