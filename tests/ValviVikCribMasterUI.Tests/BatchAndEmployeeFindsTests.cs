using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Batch Transactions' check marks, an employee's password expiration, and the tool bags opened for an employee.</summary>
    public class BatchAndEmployeeFindsTests
    {
        /// <summary>In server mode over 1000 rows, Clear All answered No leaves the check marks as they were.</summary>
        [Fact]
        public void ClearAllAnsweredNoKeepsTheChecks()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("WITH RECURSIVE n(i) AS (SELECT 14001 UNION ALL SELECT i + 1 FROM n WHERE i < 15010) INSERT INTO BatchLog (BatchLogNo, BatchItemQualifier, BatchQuantity, BatchTransDate) SELECT i, '/I14', 1, '2001-01-01' FROM n");
            try
            {
                LayoutTests.OnMain(tabs =>
                {
                    var control = IssueReturnTests.Descendants(LayoutTests.Open(tabs, "BatchTransactionList")).OfType<BatchTransactionsControl>().Single();
                    ((WxGrid)LayoutTests.Field(control, "batchLogWxGrid")).ServerMode = true;
                    var checks = (Dictionary<int, BatchLog>)LayoutTests.Field(control, "_checked");
                    var row = (BatchLog)((DevExpress.XtraGrid.Views.Grid.GridView)LayoutTests.Field(control, "wxGridView1")).GetRow(0);
                    checks[row.BatchLogNo] = row; // checked by the user
                    using (IssueReturnTests.Answer(DialogResult.No))
                        ((BarItem)LayoutTests.Field(control, "barItemClearAll")).PerformClick();
                    Assert.Same(row, checks[row.BatchLogNo]);
                });
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM BatchLog WHERE BatchLogNo BETWEEN 14001 AND 15010");
            }
        }

        /// <summary>An employee's tab bound first to no record, then to an employee, lets a user with Change Password set the password's expiration.</summary>
        [Fact]
        public void PasswordExpirationIsEnabledOnceAChangeableEmployeeIsBound()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E1417', 'Doe, John')");
            LayoutTests.OnMain(tabs =>
            {
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
                var page = IssueReturnTests.Descendants(LayoutTests.Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(EMPLOYEE), "E1417"))).OfType<PropertyPageControl>().First();
                var info = (EmployeeInfoControl)page.Find(typeof(EmployeeInfoControl));
                page.SelectPageWithControl(info);
                Application.DoEvents();
                var employee = ((BindingSource)LayoutTests.Field(info, "eMPLOYEEBindingSource")).Current;
                var bind = typeof(EmployeeInfoControl).GetMethod("UpdateBindingSource", BindingFlags.Instance | BindingFlags.NonPublic);
                bind.Invoke(info, new object[] { new BindingSource() });
                bind.Invoke(info, new object[] { new BindingSource { DataSource = new List<object> { employee } } });
                Assert.True(((Control)LayoutTests.Field(info, "passwordExpirationDateEdit")).Enabled);
                Assert.True(((Control)LayoutTests.Field(info, "checkEditExpirePassword")).Enabled);
            });
        }

        /// <summary>Tool bag management opened for an employee shows, and its bags' employee cannot be changed.</summary>
        [Fact]
        public void ToolBagsForAnEmployeeOpenWithTheEmployeeLocked()
        {
            TestDatabase.EnsureCreated();
            LayoutTests.OnMain(tabs =>
            {
                using (var form = new Form())
                {
                    var control = new ToolBagManagementControl { EmployeeID = "E1416" };
                    form.Controls.Add(control);
                    form.Show();
                    Application.DoEvents();
                    var grid = (WxGrid)LayoutTests.Field(control, "toolbagGrid");
                    Assert.NotNull(LayoutTests.Field(control, "_tbdetailBindingSource")); // its wiring ran to the end
                    var view = (WxGridView)grid.MainGridView;
                    Assert.True(view.IsReadOnly(0, view.Columns["EmployeeID"]));
                }
            });
        }
    }
}
