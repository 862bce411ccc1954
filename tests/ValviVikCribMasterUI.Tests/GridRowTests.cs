using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A grid validates an edited row when it is left, and shows the new-item row a record is typed into.</summary>
    public class GridRowTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        internal static void Send(Control target, int message, int wParam, int lParam = 0)
        {
            WndProc.Invoke(target, new object[] { Message.Create(target.Handle, message, (IntPtr)wParam, (IntPtr)lParam) });
            Application.DoEvents();
        }

        /// <summary>Clicks a cell of the shown grid's row (the last row is the new-item row), then types the text into the editor the click opened.</summary>
        internal static void ClickAndType(ColumnView view, int row, string field, string text)
        {
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == field).Index, row, false);
            Send(display, 0x201, 1, ((cell.Y + 5) << 16) | (cell.X + 5));
            Send(display, 0x202, 0, ((cell.Y + 5) << 16) | (cell.X + 5));
            foreach (char c in text)
                Send(((TextEdit)view.ActiveEditor).MaskBox, 0x102, c);
        }

        /// <summary>Opens the employee list and turns on its Edit Grid mode.</summary>
        internal static ColumnView OpenEmployeeEditGrid(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs)
        {
            var tab = Open(tabs, "EmployeeObjectList");
            ((DevExpress.XtraBars.BarButtonItem)Field(IssueReturnTests.Descendants(tab).OfType<WxGridHost>().Single(), "barItemEditGrid")).Down = true;
            return (ColumnView)IssueReturnTests.Descendants(tab).OfType<WxGrid>().First().MainView;
        }

        /// <summary>ProStock Manager's slot totals count the Locker Count typed into a drawer as soon as its row is left.</summary>
        [Fact]
        public void ProStockSlotTotalsCountALockerCountWhenItsRowIsLeft()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, CribType) VALUES (621, 'ProStock 621', 10)");
            Dispatcher.CommandTable["ProStockManager"].RequiresLicense = false;
            try
            {
                OnMain(tabs =>
                {
                    var page = IssueReturnTests.Descendants(Open(tabs, "ProStockManager")).OfType<ProstockManager>().Single();
                    ((LookUpEdit)Field(page, "psCribNumber")).EditValue = (short)621;
                    var drawers = (ColumnView)Field(page, "gridView2");
                    ClickAndType(drawers, 0, "lockerCount", "4");
                    ClickAndType(drawers, 1, "lockerCount", "5");
                    Assert.Equal("4", ((TextEdit)Field(page, "psTotalSlots")).Text);
                    ClickAndType(drawers, 2, "lockerCount", "6");
                    Assert.Equal("9", ((TextEdit)Field(page, "psUnusedSlots")).Text);
                });
            }
            finally { Dispatcher.CommandTable["ProStockManager"].RequiresLicense = true; }
        }

        /// <summary>In the employee list's Edit Grid, a record typed into the new-item row is saved when the row is left.</summary>
        [Fact]
        public void ARecordTypedIntoAnEditGridsNewItemRowIsSaved()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E625', 'Doe, J62')");
            using (new PurchasingTests.DialogCloser()) // a refused save's message is closed, not left waiting
            OnMain(tabs =>
            {
                var view = OpenEmployeeEditGrid(tabs);
                int rows = view.RowCount;
                ClickAndType(view, rows, "ID", "E626");
                ClickAndType(view, rows, "Name", "Roe, R62");
                Assert.Equal(rows, view.RowCount);
                ClickAndType(view, rows - 1, "Name", string.Empty); // the row above, shown with the new-item row in a long list
                Assert.Equal(rows + 1, view.RowCount);
            });
            Assert.Equal("Roe, R62", TestDatabase.Scalar("SELECT Name FROM EMPLOYEE WHERE ID = 'E626'"));
        }

        /// <summary>A record refused as it is saved (its key already taken) shows the refusal once, not again as the list rebinds.</summary>
        [Fact]
        public void ARefusedNewItemRowShowsItsMessageOnce()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E627', 'Doe, J62')");
            using (var dialogs = new PurchasingTests.DialogCloser())
            {
                OnMain(tabs =>
                {
                    var view = OpenEmployeeEditGrid(tabs);
                    int rows = view.RowCount;
                    ClickAndType(view, rows, "ID", "E627");
                    ClickAndType(view, rows - 1, "Name", string.Empty);
                });
                Assert.Single(dialogs.Texts.Where(t => t.Contains("'E627' already exists")));
            }
        }
    }
}
