using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A row being added in a grid's new-item row is ended by Enter in its last cell and cancelled by Escape, also when its save is refused.</summary>
    public class NewRowTests
    {
        internal static void Key(Control target, Keys key)
        {
            Press(target, key);
            Application.DoEvents();
        }

        /// <summary>Two items typed one after the other into an empty ProStock item list, each ended by Enter in its last cell, are both listed.</summary>
        [Fact]
        public void EnterInTheNewItemRowsLastCellEndsTheRow()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, CribType) VALUES (671, 'ProStock 671', 10)");
            Dispatcher.CommandTable["ProStockManager"].RequiresLicense = false;
            try
            {
                OnMain(tabs =>
                {
                    var page = IssueReturnTests.Descendants(Open(tabs, "ProStockManager")).OfType<ProstockManager>().Single();
                    ((LookUpEdit)Field(page, "psCribNumber")).EditValue = (short)671;
                    var items = (ColumnView)Field(page, "gridView1");
                    var display = IssueReturnTests.Descendants(items.GridControl).OfType<DataGridView>().Single();
                    for (int row = 0; row < 2; row++)
                    {
                        GridRowTests.ClickAndType(items, row, "psMAX", (5 + row).ToString());
                        Key(((TextEdit)items.ActiveEditor).MaskBox, Keys.Enter);
                        Key(display, Keys.Right); // to the last cell
                        Key(display, Keys.Enter);
                    }
                    Assert.Equal(new[] { 5, 6 }, Enumerable.Range(0, items.RowCount).Select(r => System.Convert.ToInt32(items.GetRowCellValue(r, "psMAX"))).ToArray());
                });
            }
            finally { Dispatcher.CommandTable["ProStockManager"].RequiresLicense = true; }
        }

        /// <summary>In Edit Grid, a duplicate key typed into the new-item row is refused once, keeps the focus, and Escape drops it: no second row stays listed.</summary>
        [Fact]
        public void ARefusedNewRowKeepsTheFocusAndEscapeDropsIt()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E671', 'Doe, J67')");
            using (var dialogs = new PurchasingTests.DialogCloser())
            {
                OnMain(tabs =>
                {
                    var view = GridRowTests.OpenEmployeeEditGrid(tabs);
                    int rows = view.RowCount;
                    GridRowTests.ClickAndType(view, rows, "ID", "E671");
                    GridRowTests.ClickAndType(view, rows - 1, "Name", string.Empty);
                    Assert.True(view.IsNewItemRow(view.FocusedRowHandle));
                    Key(((TextEdit)view.ActiveEditor).MaskBox, Keys.Escape); // the cell's edit (the click opened the row's Name)
                    Key(IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single(), Keys.Escape); // the row
                    Assert.Equal(rows, view.RowCount);
                });
                Assert.Single(dialogs.Texts.Where(t => t.Contains("'E671' already exists")));
            }
        }
    
        /// <summary>One click on a work order's Tasks tab's empty Complete box starts a task; two Escapes cancel it, and the page closes with no question.</summary>
        [Fact]
        public void ATaskStartedByItsCompleteBoxIsCancelledByEscape()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo) VALUES ('W671', 'Pump', 0)");
            object wo = TestDatabase.Scalar("SELECT MAX(WONo) FROM WO WHERE WOID = 'W671'");
            using (var dialogs = new PurchasingTests.DialogCloser())
            {
                OnMain(tabs =>
                {
                    var form = (Form)Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.WO), System.Convert.ToInt32(wo)));
                    var page = IssueReturnTests.Descendants(form).OfType<PropertyPageControl>().Single();
                    page.TabbedControl.SelectedTabPage = page.TabbedControl.TabPages.Cast<DevExpress.XtraLayout.LayoutControlGroup>().Single(t => t.Text == "Tasks");
                    Application.DoEvents();
                    var tasks = (ColumnView)IssueReturnTests.Descendants(page).OfType<GridWithToolbar>().Single(g => g.Visible).GridControl.MainView;
                    var display = IssueReturnTests.Descendants(tasks.GridControl).OfType<DataGridView>().Single();
                    GridRowTests.ClickAndType(tasks, 0, "WOTaskComplete", string.Empty);
                    Key(display, Keys.Escape);
                    Key(display, Keys.Escape);
                    Assert.Equal(0, tasks.RowCount);
                    var header = form.MdiParent.Controls.OfType<ToolStrip>().Single().Items; // the page's tab closed by its button
                    header[header.IndexOf(header.Cast<ToolStripItem>().Single(i => i.Text == form.Text)) + 1].PerformClick();
                    Application.DoEvents();
                });
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM WOTask WHERE WONo = @p0", wo));
        }
    }
}
