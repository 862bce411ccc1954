using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls;
using Xunit;
using static ValviVikCribMasterUI.Tests.Issue51LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Issue 66 items 2 and 4: a grid column with no editor of its own edits in a default one; a PO line typed into the empty last row.</summary>
    public class Issue66GridTests
    {
        /// <summary>Issue62GridRowTests' click on a shown cell that types into the editor it opened.</summary>
        static void ClickAndType(ColumnView view, int row, string field, string text)
        {
            typeof(Issue62GridRowTests).GetMethod("ClickAndType", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { view, row, field, text });
        }

        /// <summary>Item 2: on a work order's General tab, a task added by Add and one typed into the empty last row are saved with their TaskNo.</summary>
        [Fact]
        public void WorkOrderTasksTypedIntoTheGeneralTabsGridAreSavedWithTheirTaskNo()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Task (TaskID, TaskDescription) VALUES ('K66A', 'Grease 66'), ('K66B', 'Belts 66')");
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo, WOTypeNo) VALUES ('WO66T', 'Pump 66', 0, 0)");
            object wo = TestDatabase.Scalar("SELECT WONo FROM WO WHERE WOID = 'WO66T'");
            var tasks = TestDatabase.Scalar("SELECT GROUP_CONCAT(TaskNo) FROM (SELECT TaskNo FROM Task WHERE TaskID IN ('K66A', 'K66B') ORDER BY TaskID)").ToString().Split(',');
            using (new J055PurchasingTests.DialogCloser())
                OnMain(tabs =>
                {
                    var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(WO), Convert.ToInt32(wo)));
                    var general = J054IssueReturnTests.Descendants(page).OfType<WorkOrderGeneral>().Single();
                    var view = (ColumnView)Field(general, "wxGridView1");
                    ((DevExpress.XtraBars.BarItem)Field(general, "barItemAdd")).PerformClick(); // Add: a new task
                    ClickAndType(view, 0, "TaskNo", tasks[0]);
                    ClickAndType(view, 1, "TaskNo", string.Empty); // the empty last row: this click leaves the edited row,
                    ClickAndType(view, 1, "TaskNo", tasks[1]); // this one opens its editor
                    ClickAndType(view, 0, "WOTaskSequence", string.Empty); // leaves it
                    J054IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                    Application.DoEvents();
                });
            Assert.Equal(string.Join(",", tasks), TestDatabase.Scalar("SELECT GROUP_CONCAT(TaskNo) FROM (SELECT TaskNo FROM WOTask WHERE WONo = @p0 ORDER BY WOTaskNo)", wo));
        }
    }
}
