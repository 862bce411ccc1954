using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The toolbag tab of an employee: the tool bags assigned to the employee (its Toolbag list),
    /// read-only; a bag's contents are managed in the tool bag management screen.
    /// </summary>
    public class EmployeeToolbagCntrl : DelayedBindingControl
    {
        private readonly LazyChildrenGridControl lazyChildrenGridControl1;

        public EmployeeToolbagCntrl()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl("Toolbag") { Dock = DockStyle.Fill, ReadOnly = true };
            Controls.Add(lazyChildrenGridControl1);
            Name = "EmployeeToolbagCntrl";
        }
    }
}
