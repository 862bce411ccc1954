using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The location history tab of a work order, added to the property page by PropertyPageHelper:
    /// the locations the work order has been at (its WOLocationHistoryList), read when the tab is
    /// shown, as the Status History tab beside it shows WOStatusHistoryList.
    /// </summary>
    public class WorkOrderLocationHistory : DelayedBindingControl
    {
        protected LazyChildrenGridControl lazyChildrenGridControl1;

        public WorkOrderLocationHistory()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl("WOLocationHistoryList") { Dock = DockStyle.Fill, Name = "lazyChildrenGridControl1" };
            Controls.Add(lazyChildrenGridControl1);
        }
    }
}
