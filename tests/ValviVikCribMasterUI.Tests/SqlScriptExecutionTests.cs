using System;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class SqlScriptExecutionTests
    {
        /// <summary>
        /// SQL Script Execution: the Dispatcher's licence check refuses the page; behind it the
        /// page runs a script on the Base database: the UPDATE is counted in a rolled-back
        /// transaction, the user approves the count and it is run again and committed.
        /// </summary>
        [Fact]
        public void SQLScriptControl_ApprovedUpdateIsCommitted()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (63, 'Before', 'S63')");

            Application.DoEvents(); // no window message left from an earlier test ends the dialogs below
            bool licenceAsked = false;
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.ExecuteCommand("SQLScriptExecution", null), form =>
            {
                licenceAsked |= form is LicenseNotificationForm;
                form.DialogResult = DialogResult.Cancel;
                return form is LicenseNotificationForm;
            });
            Assert.True(licenceAsked);

            string approval = null;
            using (var control = new SQLScriptControl())
            {
                control.CreateControl(); // loads the database list as when the tab shows it
                var memo = (DevExpress.XtraEditors.MemoEdit)PurchasingTests.Field(control, "memoSql");
                memo.Text = "UPDATE Crib SET Name = 'After'\nWHERE Crib = 63\nGO";

                InventoryMaintenanceTests.AnswerDialogs(
                    () => ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemExecute")).PerformClick(),
                    form =>
                    {
                        approval = form.Text;
                        form.DialogResult = DialogResult.Yes;
                        return true;
                    });

                // The results grid shows the first command's outcome: the rows it changed.
                var grid = (DevExpress.XtraGrid.GridControl)PurchasingTests.Field(control, "gridResults");
                var shown = (System.Data.DataTable)grid.DataSource;
                Assert.Equal("rowsAffected", shown.Columns[0].ColumnName);
                Assert.Equal(1, Convert.ToInt32(shown.Rows[0][0]));
            }
            Assert.Equal("Approve/Deny SQL Command", approval);
            Assert.Equal("After", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 63"));
        }

        /// <summary>A line comment ends at its line: the WHERE on the next line still limits the UPDATE.</summary>
        [Fact]
        public void SQLScriptControl_LineCommentEndsAtItsLine()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (631, 'Before', 'S63'), (632, 'Before', 'S63')");
            using (var control = new SQLScriptControl())
            {
                control.CreateControl();
                var memo = (DevExpress.XtraEditors.MemoEdit)PurchasingTests.Field(control, "memoSql");
                memo.Text = "UPDATE Crib SET Name = 'After' -- rename one crib\nWHERE Crib = 631";
                InventoryMaintenanceTests.AnswerDialogs(
                    () => ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemExecute")).PerformClick(),
                    form =>
                    {
                        form.DialogResult = DialogResult.Yes;
                        return true;
                    });
            }
            Assert.Equal("After", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 631"));
            Assert.Equal("Before", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 632"));
        }
    }
}
