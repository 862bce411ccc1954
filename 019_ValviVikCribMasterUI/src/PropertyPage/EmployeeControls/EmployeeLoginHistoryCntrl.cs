using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The login history tab of an employee: the employee's LoginHistory rows, newest first,
    /// read-only, read when the tab is shown.
    /// </summary>
    public class EmployeeLoginHistoryCntrl : DelayedBindingControl
    {
        private readonly LazyChildrenGridControl lazyChildrenGridControl1;

        public EmployeeLoginHistoryCntrl()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl { Name = "LoginHistoryList", Dock = DockStyle.Fill };
            lazyChildrenGridControl1.GetDataEvent += (s, args) =>
            {
                EMPLOYEE employee = lazyChildrenGridControl1.CurrentObject as EMPLOYEE;
                if (employee != null)
                {
                    args.DataSource = LoginHistory.GetReadOnlyList("EmployeeID={0}", "LoginHistoryDate DESC", employee.ID);
                }
            };
            Controls.Add(lazyChildrenGridControl1);
            Name = "EmployeeLoginHistoryCntrl";
        }
    }
}
