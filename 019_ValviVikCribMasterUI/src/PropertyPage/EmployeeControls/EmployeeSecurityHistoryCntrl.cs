using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The security history tab of an employee: the changes of the employee's security
    /// (SecAuditHistory rows), newest first, read-only, read when the tab is shown.
    /// </summary>
    public class EmployeeSecurityHistoryCntrl : DelayedBindingControl
    {
        private readonly LazyChildrenGridControl lazyChildrenGridControl1;

        public EmployeeSecurityHistoryCntrl()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl { Name = "SecAuditHistoryList", Dock = DockStyle.Fill };
            lazyChildrenGridControl1.GetDataEvent += (s, args) =>
            {
                EMPLOYEE employee = lazyChildrenGridControl1.CurrentObject as EMPLOYEE;
                if (employee != null)
                {
                    args.DataSource = SecAuditHistory.GetReadOnlyList("EmployeeId={0}", "SecAuditDate DESC", employee.ID);
                }
            };
            Controls.Add(lazyChildrenGridControl1);
            Name = "EmployeeSecurityHistoryCntrl";
        }
    }
}
