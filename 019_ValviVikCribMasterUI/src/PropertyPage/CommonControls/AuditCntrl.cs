using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The Audit tab of a property page: the table audit history of the record (its AuditHistory
    /// list), read when the tab is shown.
    /// </summary>
    public class AuditCntrl : DelayedBindingControl
    {
        protected LazyChildrenGridControl lazyChildrenGridControl1;

        public AuditCntrl()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl("AuditHistory") { Dock = DockStyle.Fill, Name = "lazyChildrenGridControl1" };
            Controls.Add(lazyChildrenGridControl1);
        }
    }
}
